/*
 * Drives one action bubble button. It pops in, bobs up and down, and fills m_ImageFull in
 * random-sized steps; once the fill counts as full, presses and clicks are ignored. m_CanClick is
 * the shared gate: SetButtonEnable, Show and Hide set it, and OnButtonPress and OnClick return
 * early while it is false. Show resets the fill, mirrors the button when it sits on the positive-x
 * side of its parent, scales it to 1.2 and starts AutoMove. Hide only shrinks it to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZenmeNia;

public class ActionPlayAnimationButton : CocoUINormalButton
{
    [SerializeField]
    private Image m_ImageBG;
    [SerializeField]
    private Image m_ImageFull;
    [SerializeField]
    private Image m_ImageIcon;
    [SerializeField]
    private ActionType m_GymType;

    [SerializeField]
    private Sprite m_NormalBG;
    [SerializeField]
    private Sprite m_DisableBG;

    [SerializeField]
    private Sprite m_NormalFull;
    [SerializeField]
    private Sprite m_DisableFull;

    [SerializeField]
    public Sprite m_NormalIcon;
    [SerializeField]
    private Sprite m_DisableIcon;

    [SerializeField]
    private ParticleSystem m_ButtonParticle;

    public float m_FillValue = 0.5f;

    [SerializeField]
    private bool isOverturn;

    private bool m_CanClick = true;

    public MoveType type=MoveType.moveType1;

    protected override void Start()
    {
        base.Start();
        m_ImageFull.fillAmount = 0;

        // Random.Range with ints excludes the maximum, so tRandom is 2, 3 or 4 and each fill step
        // is 1/2, 1/3 or 1/4. With 3, three calls to ShowFillEffect reach the full threshold. This
        // overwrites the 0.5 default.
        int tRandom = Random.Range(2, 5);
        m_FillValue = 1f / tRandom;
    }

    public void SetButtonEnable(bool enable)
    {
        m_CanClick = enable;
        ChangeStatus();
    }

    private void ChangeStatus()
    {
        if (m_CanClick)
        {
            Show();
        }
        else
        {
            Hide();
        }
    }

    public ActionType GymType
    {
        get
        {
            return m_GymType;
        }
    }

    public IEnumerator ShowFillEffect()
    {
        // Touch input stays off for the 0.3 s tween, and the matching WaitForSeconds turns it back
        // on only after the tween is done.
        CocoMainController.Instance.TouchEnable = false;
        float start = m_ImageFull.fillAmount;
        float end = start + m_FillValue;
        // The tween can overshoot 1: a fill of 0.75 plus a 0.5 step runs to 1.25. Values above 1
        // are therefore clamped for display.
        LeanTween.value(start, end, 0.3f).setOnUpdate(delegate (float value) {
            if (value <=1)
            {
                m_ImageFull.fillAmount = value;
            }
            else
            {
                m_ImageFull.fillAmount = 1;
            }
        });
        yield return new WaitForSeconds(0.3f);
        CocoMainController.Instance.TouchEnable = true;       
    }

    protected override void OnButtonPress(bool press)
    {
        if(!m_CanClick)
        {
            return;
        }

        if (IsFillAmount())
            return;
        base.OnButtonPress(press);
    }

    protected override void OnClick()
    {
        if (!m_CanClick)
        {
            return;
        }

        if (IsFillAmount())
            return;

        base.OnClick();
        // Stopping first makes Play restart the particle burst from its beginning, even if the
        // previous burst is still running.
        m_ButtonParticle.Stop();
        m_ButtonParticle.Play();
    }

    public bool IsFillAmount()
    {
        // The 0.99 threshold lets summed float steps such as three thirds count as full even when
        // rounding leaves them just below 1.
        return m_ImageFull.fillAmount >= 0.99f;
    }

    public void Show()
    {
        m_CanClick = true;
        m_ImageFull.fillAmount = 0;

        if (transform.localPosition.x > 0)
        {
            isOverturn = true;
            m_ImageIcon.transform.localScale =new Vector3(-1,1,1);
        }
        else
        {
            isOverturn = false;
            m_ImageIcon.transform.localScale = new Vector3(1, 1, 1);
        }

        // Cancels the running bob and any unfinished Hide shrink on this object, so the new scale
        // and move tweens do not fight them.
        LeanTween.cancel(gameObject);

        if(isOverturn)
        {
            // Keeps the inherited m_OriginalScale equal to the tween's end value, negative in x
            // when mirrored.
            m_OriginalScale = new Vector3(-1.2f , 1.2f, 1.2f);
            LeanTween.scale(gameObject, new Vector3(-1.2f, 1.2f, 1.2f), 0.3f).setEase(LeanTweenType.easeOutBack);
        }
        else
        {
            m_OriginalScale = Vector3.one * 1.2f;
            LeanTween.scale(gameObject, Vector3.one * 1.2f, 0.3f).setEase(LeanTweenType.easeOutBack);
        }

        AutoMove();
    }

    public void Hide()
    {
        m_CanClick = false;
        LeanTween.scale(gameObject, Vector3.zero, 0.3f).setEase(LeanTweenType.easeInBack);
    }

    void AutoMove()
    {
        float startY = transform.localPosition.y;

        // A button with a local y between -100 and 0 (e.g. the slot at y -27) starts ping-ponging
        // at once. Any other y, e.g. 118, first dips 10 units over 1.5 s and then ping-pongs from
        // there up to startY + 20.
        if (startY > -100 && startY < 0)
        {
            type = MoveType.moveType2;
        }
        else
        {
            type = MoveType.moveType1;
        }

        switch (type)
        {
            case MoveType.moveType1:
                LeanTween.moveLocalY(gameObject, startY - 10, 1.5f).setOnComplete(() =>
                {
                    LeanTween.moveLocalY(gameObject, startY + 20, 3).setLoopPingPong();
                });
                break;
            case MoveType.moveType2:
                LeanTween.moveLocalY(gameObject, startY + 20, 3).setLoopPingPong();
                break;
            default:
                break;
        }     
    }
    
}
