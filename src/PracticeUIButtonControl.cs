/*
 * Manages the practice action buttons and the small-bubble tap round. Init hides every button and
 * shows three with distinct ActionTypes at random slots from six fixed positions. Using a button
 * calls HideActionBtn, which starts GenerateNewBubble to spawn bubbles every 0.2 s up to the
 * level's count. While it spawns, isGenerateBubble makes DanceSceneManager ignore action clicks.
 * Tapping every bubble calls SetActionBtnEnable, which clears the bubbles, swaps a new button in
 * for the used one and re-shows the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TabTale;
using System;
using System.Linq;
using ZenmeNia;
using Game;

public class PracticeUIButtonControl : GameView
{
    [Inject]
    public GameRecordStateModel gameRecordStateModel { get; set; }

    ActionPlayAnimationButton[] m_ActionBtns;

    System.Random random = new System.Random();

    public List<ActionPlayAnimationButton> m_CanShowActionBtns;
    List<ActionType> m_TypesList;

    List<Vector3> usePostion;
    List<Vector3> unusePostion;
    ActionPlayAnimationButton removeButton;

    List<GameObject> smallBubbleList;
    int tappedBubbleCount;
    public bool isGenerateBubble;      //是否正在产小气泡

    Coroutine generateBubbleCoroutine;

    [SerializeField]
    GameObject ParentMiniBubble;

    [SerializeField]
    GameObject handTip;

    /// <summary>
    /// Init takes three of the six slots. Each later swap takes one slot and returns the replaced
    /// button's, so three stay free.
    /// </summary>
    private void InitPositon()
    {
        usePostion = new List<Vector3>();
        unusePostion = new List<Vector3>();
        unusePostion.Add(new Vector3(-234, -27, 0));
        unusePostion.Add(new Vector3(202, 118, 0));
        unusePostion.Add(new Vector3(204, -216, 0));
        unusePostion.Add(new Vector3(261, -50, 0));
        unusePostion.Add(new Vector3(-160, -202, 0));
        unusePostion.Add(new Vector3(-157, 139, 0));
    }

    private void SetBubblePostion(Transform pTarget)
    {
        // Next excludes its upper bound, so every free slot can be picked, and the chosen slot
        // moves to the used list. At least one free slot is needed.
        int tIndex = random.Next(0, unusePostion.Count);
        pTarget.localPosition = unusePostion[tIndex];
        usePostion.Add(unusePostion[tIndex]);
        unusePostion.Remove(unusePostion[tIndex]);
    }

    public void Init()
    {
        InitPositon();

        m_ActionBtns = gameObject.GetComponentsInChildren<ActionPlayAnimationButton>();

        HideAllActionBtn();

        m_CanShowActionBtns = new List<ActionPlayAnimationButton>();

        m_TypesList = new List<ActionType>();
        // Random buttons are drawn until three distinct GymTypes are listed, skipping any whose
        // type is already present. The child buttons must therefore cover at least three types, or
        // this loop never ends.
        while (m_TypesList.Count < 3)
        {
            int tNextIndex = random.Next(0, m_ActionBtns.Length);
            if (!m_TypesList.Contains(m_ActionBtns[tNextIndex].GymType))
            {
                m_CanShowActionBtns.Add(m_ActionBtns[tNextIndex]);
                m_TypesList.Add(m_ActionBtns[tNextIndex].GymType);
                SetBubblePostion(m_ActionBtns[tNextIndex].transform);

                m_ActionBtns[tNextIndex].Show();            
            }
        }
    }

    public void ShowActionBtns(ActionPlayAnimationButton button = null)
    {
        // The used button is excluded from the draw so it cannot reappear at once, though another
        // button with the same type can.
        m_CanShowActionBtns.Remove(button);
        m_TypesList.Remove(button.GymType);
       
        while (m_TypesList.Count < 3)
        {
            int tNextIndex = random.Next(0, m_ActionBtns.Length);
            if (!m_TypesList.Contains(m_ActionBtns[tNextIndex].GymType)&&
                (m_ActionBtns[tNextIndex]!=button))
            {
                m_CanShowActionBtns.Add(m_ActionBtns[tNextIndex]);
                m_TypesList.Add(m_ActionBtns[tNextIndex].GymType);
                SetBubblePostion(m_ActionBtns[tNextIndex].transform);

                m_ActionBtns[tNextIndex].Show();
            }
        }
        // The used button's slot is freed only after the draw, so its replacement never lands on
        // the spot just vacated.
        unusePostion.Add(button.transform.localPosition);    
    }

    public void SetActionBtnStatus(ActionPlayAnimationButton button)
    {
        // Only the first three listed buttons are touched. SetButtonEnable(false) hides a button,
        // and true re-shows it with a fresh pop and an empty fill.
        for (int i = 0; i < m_CanShowActionBtns.Count; i++)
        {
            if (i < 3)
            {
                if (button == m_CanShowActionBtns[i])
                {
                    m_CanShowActionBtns[i].SetButtonEnable(true);
                }
                else
                {
                    m_CanShowActionBtns[i].SetButtonEnable(false);
                }
            }
        }
    }

    public void SetActionBtnEnable()
    {
        DestoryAllSmallBubble();
        // Clearing the bubbles also ends spawning. ShowActionBtns then refills the list to three,
        // and the loop re-shows each listed button.
        ShowActionBtns(removeButton);

        for (int i = 0; i < m_CanShowActionBtns.Count; i++)
        {
            if (i < 3)
            {
                m_CanShowActionBtns[i].SetButtonEnable(true);
            }      
        }    
    }

    public void HideAllActionBtn()
    {
        for (int i = 0; i < m_ActionBtns.Length; i++)
        {
            // Sets the scale directly, without a tween and without touching each button's click
            // flag, so all buttons vanish at once.
            m_ActionBtns[i].transform.localScale = Vector3.zero;
        }
    }

    public void HideActionBtn(ActionPlayAnimationButton button)
    {
        button.Hide();
        m_CanShowActionBtns.Remove(button);

        // Remembered so SetActionBtnEnable can hand it to ShowActionBtns when the bubble round
        // ends.
        removeButton = button;

        generateBubbleCoroutine = StartCoroutine(GenerateNewBubble(button.m_NormalIcon));
    }

    public IEnumerator GenerateNewBubble(Sprite iconSprite)
    {
        isGenerateBubble = true;

        smallBubbleList = new List<GameObject>();
        tappedBubbleCount = 0;

        var miniBubblePos = new List<Image>();
        if(ParentMiniBubble!=null)
        {
            // Child Images of ParentMiniBubble serve as preset spots, each used once. When they
            // run out, a bubble goes to a random spot with integer x in -350..349 and y in
            // -250..249.
            miniBubblePos = ParentMiniBubble.GetComponentsInChildren<Image>().ToList();
        } 

        while (isGenerateBubble)
        {
            GameObject smallBubble = CocoLoad.Instantiate("SmallBubble", transform, CocoLoad.TransStayOption.Non);
            float localPosX = UnityEngine.Random.Range(-350, 350);
            float localPosY = UnityEngine.Random.Range(-250, 250);
            smallBubble.transform.localScale = Vector3.zero;
            float scale = UnityEngine.Random.Range(1.0f, 1.4f);
            LeanTween.scale(smallBubble, Vector3.one * scale, 0.2f);

            CocoAudio.PlaySound("Sound_effect/burst", false);           

            if (miniBubblePos.Count>0)
            {       
                int index = UnityEngine.Random.Range(0, miniBubblePos.Count);
                smallBubble.transform.localPosition = miniBubblePos[index].transform.localPosition;
                miniBubblePos.Remove(miniBubblePos[index]);
                smallBubble.GetComponentInChildren<SmallBubbleButton>().OnButtonClick += OnSmallBubbleClick;


                // Only on a preset spot: the hand tip marks the first bubble while the record
                // lacks SmallBubbleTip. The key is set at once, so the tip appears only once per
                // saved record.
                if(smallBubbleList.Count==0 && !gameRecordStateModel.HasKey("SmallBubbleTip"))
                {
                    gameRecordStateModel.SetData("SmallBubbleTip", true);             
                    handTip.transform.position = smallBubble.transform.position;
                    handTip.SetActive(true);
                } 
            }
            else
            {
                smallBubble.transform.localPosition = new Vector3(localPosX, localPosY, 0);
                smallBubble.GetComponentInChildren<SmallBubbleButton>().OnButtonClick += OnSmallBubbleClick;
            }          

            smallBubbleList.Add(smallBubble);
            GameRecordStateModel stateModel = CocoRoot.GetInstance<GameRecordStateModel>();
            // The level's clicker rate is truncated to an int score for each bubble.
            int score = (int)CupidLevelControl.GetInstance().LevelConfig.GetClickerTaskRate(stateModel.CupidLevel);
            smallBubble.GetComponentInChildren<SmallBubbleButton>().initButton(iconSprite, score);

            int count = CupidLevelControl.GetInstance().LevelConfig.GetClickerTaskCount(stateModel.CupidLevel);

            // Count is compared after adding. With a count of 5, bubbles appear at 0, 0.2, 0.4,
            // 0.6 and 0.8 s, and spawning ends right after the fifth.
            if(smallBubbleList.Count == count)
            {
                isGenerateBubble = false;
            }

            yield return new WaitForSeconds(0.2f);
        }
        
    }

    private void OnSmallBubbleClick(bool isClick)
    {
        // Every tap is counted, but the round ends only once spawning has stopped. E.g. 3 taps
        // with 3 bubbles spawned and a fourth still due do nothing.
        handTip.SetActive(false);
        // The action's last bubble tapped: the bubbles are cleared and the action buttons come back.
        if (++tappedBubbleCount == smallBubbleList.Count && !isGenerateBubble)
        {
            SetActionBtnEnable();
        }
    }

    public void DestoryAllSmallBubble()
    {
        // Spawning is stopped before the destroy loop, so no bubble appears after the clear.
        isGenerateBubble = false;
        if(generateBubbleCoroutine!=null)
        {
            StopCoroutine(generateBubbleCoroutine);
        }    

        foreach (var item in smallBubbleList)
        {
            Destroy(item);
        }
    }
}
