/*
 * A progress bar fills as collected icons arrive. setValue handles each landing: it bounces the
 * TargetGold icon, adds the amount up to MAX_VALUE and computes a target fill and a per-frame
 * step. Update then animates the fill toward that target, updates the text and, on reaching full,
 * dispatches the completion signals. resetHandler empties the bar. TaskCompleteMove sends
 * TargetGold to a given position, shrinks it and then restores it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TabTale;
using Game;
using System.Collections;
using ZenmeNia;

public class GoldScoreBarView : GameView
{
    [Inject]
    public GoldFlyToScoreBarFinishSignal goldFlyToScoreBarFinishSignal { get; set; }

    [Inject]
    public GoldScoreBarResetSignal goldScoreBarResetSignal { get; set; }

    [Inject]
    public GoldSocreBarCompleteSignal goldScoreBarCompleteSignal { get; set; }

    [Inject]
    public Game.GameGlobalData gameGlobalData { get; set; }
    [Inject]
    public TaskCompleteAnimSignal taskCompleteAnimSignal { get; set; }

    [Inject]
    public FinishedStarCompleteSignal finishedStarCompleteSignal { get; set; }

    public GameObject Progress;
    public Text TextScore;

    public GameObject TargetGold;

    public float value;

    private Image imgPro;
    private float crt_pro;
    /// <summary>
    /// Serves as the score ceiling and as the text's denominator; the fill fraction is value
    /// divided by this.
    /// </summary>
    private int MAX_VALUE = 100;
    private Vector3 GoldScale = new Vector3(1f, 1f, 1f);

    /// <summary>
    /// imgPro is fetched here so that resetHandler, called from Start, can already use it.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        if (imgPro == null)
        {
            imgPro = Progress.GetComponent<Image>();
        }
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        taskCompleteAnimSignal.AddListener(TaskCompleteMove);
    }

    protected override void RemoveListeners()
    {
        taskCompleteAnimSignal.RemoveListener(TaskCompleteMove);
        base.RemoveListeners();
    }

    protected override void Start()
    {
        base.Start();
        TargetGold.transform.localScale = GoldScale;
        SetSceneSprite(TargetGold.GetComponent<Image>());
        TargetGold.GetComponent<Image>().SetNativeSize();
        resetHandler();
    }

    private void SetSceneSprite(Image pImg)
    {
        switch (gameGlobalData.CurSceneID)
        {
            case TallenorSceneID.DressUp:
            case TallenorSceneID.Makeup:
            case TallenorSceneID.NailSalon:
            case TallenorSceneID.Spa:
            case TallenorSceneID.Gym:
            case TallenorSceneID.Kiss:
            case TallenorSceneID.Dance:
                pImg.sprite = Instantiate(Resources.Load<Sprite>("progress bar_heart_small"));
                break;
        }
    }

    protected override void OnRegister()
    {
        base.OnRegister();
        goldFlyToScoreBarFinishSignal.AddListener(setValue);
        goldScoreBarResetSignal.AddListener(resetHandler);
    }

    /// <summary>
    /// Each landing restarts the bounce from GoldScale: up to 1.3 times over 0.08 s, then back over
    /// 0.15 s. The child particle effect toggles: it stops if playing and plays otherwise.
    /// </summary>
    void setValue(int add)
    {
        CocoAudio.PlayOnTarget(gameObject, "sound_effect/bar_fill_up-1.26", false);
        TargetGold.transform.localScale = GoldScale;
        LeanTween.scale(TargetGold, GoldScale * 1.3f, .08f).setOnComplete(() => LeanTween.scale(TargetGold, GoldScale, .15f));
        var par = TargetGold.GetComponentInChildren<ParticleSystem>();
        if (par != null)
        {
            if (par.isPlaying)
            {
                par.Stop();
            }
            else
            {
                par.Play();
            }

        }
        // At the cap the bounce and sound still play, but nothing is added.
        if (value >= MAX_VALUE)
            return;
        value += add;
        // The lower bound is value itself, so this only caps upward: 95 plus 10 becomes 100.
        value = Mathf.Clamp(value, value, MAX_VALUE);
        // value is a float, so this divides as floats: 30 gives 0.3. The step covers the gap in
        // about 25 frames, with a minimum of 0.005 per frame; from empty to 0.3 the step is 0.012.
        crt_pro = value / MAX_VALUE;
        add_off = (crt_pro - imgPro.fillAmount) / 25f;
        add_off = Mathf.Max(add_off, 0.005f);
    }

    /// <summary>
    /// tFinish is not cleared here, so the completion signals fire at most once per component
    /// lifetime.
    /// </summary>
    void resetHandler()
    {
        imgPro.fillAmount = 0;
        value = 0;
        TextScore.text = "0/" + MAX_VALUE;
        crt_pro = 0;
    }

    private float add_off;
    bool tFinish = false;
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.W))
        {
            ZenmeNia.CocoMainController.ShowPopup("FinishedStarPrefab", TabTale.IModalMaskType.NonMasked, Game.CocoAudioID.None);
        }
        // The fill may pass crt_pro by part of one step. The text shows the fill as a whole number
        // out of 100; for example, 0.299 shows 29.
        if (imgPro != null && imgPro.fillAmount < crt_pro)
        {
            imgPro.fillAmount += add_off;
            TextScore.text = (int)(imgPro.fillAmount * 100) + "/" + MAX_VALUE;
            if (imgPro.fillAmount >= 1&&  !tFinish)
            {
                tFinish = true;
                //星级活动
                goldScoreBarCompleteSignal.Dispatch();
                finishedStarCompleteSignal.Dispatch();
                CocoAudio.PlaySound("sound_effect/score_show-1.24");
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Progress = null;
        imgPro = null;
        TextScore = null;
    }

    protected override void OnUnRegister()
    {
        base.OnUnRegister();
        goldFlyToScoreBarFinishSignal.RemoveListener(setValue);
        goldScoreBarResetSignal.RemoveListener(resetHandler);

    }

    //任务完成动画
    private void TaskCompleteMove(Vector3 position)
    {
        if (TargetGold != null)
        {
            StartCoroutine(CompleteMove(position));
        }

    }
    /// <summary>
    /// The move (0.8 s) and the shrink (starting 0.5 s in, lasting 0.8 s) overlap. When the shrink
    /// ends, the icon returns to its recorded world position at scale one. The null check covers
    /// the icon being destroyed before the tween finishes.
    /// </summary>
    private IEnumerator CompleteMove(Vector3 position)
    {
        Vector3 recordPosition = TargetGold.transform.position;
        CocoAudio.PlaySound("sound_effect/button_click_16");
        LeanTween.move(TargetGold, position, .8f).setEaseInOutSine();
        yield return new WaitForSeconds(.5f);
        LeanTween.scale(TargetGold, Vector3.zero, .8f).setEaseInOutSine().setOnComplete(
        () => 
        {
            if(TargetGold != null)
            {
                TargetGold.transform.position = recordPosition;
                TargetGold.transform.localScale = Vector3.one;
            }
          
        }

            );
    }
}
