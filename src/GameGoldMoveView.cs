/*
 * A collectible icon plays an intro animation, idles with random shakes, then flies to the object
 * named "statesIcon" when it is clicked, dragged over or when its idle timer runs out. Update
 * drives a small timeline through curStatusIndex and playAnimStepIndex. FlyToTarget is the single
 * entry for every trigger: it stops the timeline and shaking, then starts the flight unless the
 * icon is already flying. When the flight ends, the icon sends its value through the finish signal
 * and destroys its parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TabTale;
using ZenmeNia;
using Game;
using TabTale.Plugins.Ads;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameGoldMoveView : GameView,IPointerClickHandler, IDragHandler, IEndDragHandler
{
    [Inject]
    public GoldFlyToScoreBarFinishSignal goldFlyToScoreBarFinishSignal { get; set; } 

    [Inject]
    public Game.GameGlobalData m_GameData { get; set; }

    /// <summary>
    /// When true, the flight ends at a scale of -0.48 on x, so the icon stays horizontally mirrored
    /// while it shrinks.
    /// </summary>
    public bool isLeft = false;
    /// <summary>
    /// Amount sent with the finish signal when the icon lands; the score bar adds it to its total.
    /// </summary>
    public int value = 1;
    public ParticleSystem starPar;
    Camera uiCamera;
    /// <summary>
    /// Set once a flight starts; together with the disabled raycastTarget, it keeps FlyToTarget
    /// from launching the same icon twice.
    /// </summary>
    public bool isPlaingAni = false;
    /// <summary>
    /// Seconds the icon idles after its intro animation before it flies by itself.
    /// </summary>
    private float destoryTime = 50;
    protected override void OnRegister ()
    {
        base.OnRegister();
        // OnDrag needs this camera to cast rays from screen points.
        uiCamera = GameObject.Find("Camera_UI").GetComponent<Camera>();
        SetIcon();
    }

    protected override void OnUnRegister ()
    {
        base.OnUnRegister();
    }

    void SetIcon()
    {
        SetSceneSprite(GetComponent<Image>());

        GetComponent<Image>().SetNativeSize();
    }

    /// <summary>
    /// Only the listed scenes swap in a fresh copy of the heart sprite; any other scene keeps the
    /// prefab's sprite, and SetIcon then resizes the image to whichever sprite is in place.
    /// </summary>
    private void SetSceneSprite(Image pImg)
    {
        switch (m_GameData.CurSceneID)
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

    public void OnPointerClick(PointerEventData eventData)
    {
        FlyToTarget();
    }

    /// <summary>
    /// A drag collects every icon under the pointer that is not already flying, not only the icon
    /// the drag started on.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        List<GameGoldMoveView> list = GoldGetComponents<GameGoldMoveView>(uiCamera, eventData.position);
        foreach (GameGoldMoveView goldMove in list)
        {
            if (!goldMove.isPlaingAni)
            {
                goldMove.FlyToTarget();
            }
        }
        
    }

    public void OnEndDrag(PointerEventData eventData)
    {

    }
    int curStatusIndex = 0;
    private bool isPlayDownAudio = false;
    private float timeRecord = 0;
    private bool playShakePos = false;
    int playAnimStepIndex = 0;
    float shakePosTimeRecord = 0;
    /// <summary>
    /// curStatusIndex 0 advances the idle timeline whenever its timer has passed; FlyToTarget sets
    /// it to 1, which freezes the timeline.
    /// </summary>
    private void Update()
    {
        switch (curStatusIndex)
        {
            case 0:
                if (timeRecord < Time.time)
                {
                    PlayTargetAnimation();
                }
                break;
            case 1:
                break;
        }
        PlayShakePosition();
    }

    /// <summary>
    /// Each call advances one step: step 0 plays GoldMove and waits 2.7 s, step 1 starts the stars
    /// and shaking and waits destoryTime (50 s), and step 2 launches the flight. timeRecord starts
    /// at 0, so step 0 runs on the first frame.
    /// </summary>
    void PlayTargetAnimation()
    {
        switch (playAnimStepIndex)
        {
            case 0:
                timeRecord = Time.time + 2.7f;
                GetComponent<Animation>().Play("GoldMove");
                playAnimStepIndex = 1;
                break;
            case 1:
                starPar.Play();
                playShakePos = true;
                playAnimStepIndex = 2;
                timeRecord = Time.time + destoryTime;
                // Range with int arguments returns 2 or 3, so shakes come every 2 or 3 whole
                // seconds.
                shakePosTimeRecord = Time.time + UnityEngine.Random.Range(2, 4);
                break;
            case 2:
                FlyToTarget();
                playAnimStepIndex = 3;
                break;
        }
    }

    void PlayShakePosition()
    {
        if (playShakePos)
        {
            if (shakePosTimeRecord < Time.time)
            {
                shakePosTimeRecord = Time.time + UnityEngine.Random.Range(2, 4);
                GetComponent<Animation>().Play("GoldPunch");
            }
        }
    }
    /// <summary>
    /// 星星动画效果
    /// </summary>
    public void FlyToTarget()
    {
        curStatusIndex = 1;
        isPlayDownAudio = true;
        playShakePos = false;
        // State is cleared before the guard, so a repeated call on a flying icon still halts its
        // idle animations but returns without a second launch.
        GetComponent<Animation>().Stop();
        if (!GetComponent<Image>().raycastTarget || isPlaingAni)
        {
            return;
        }
        StartToTarget();
    }

    void StartToTarget()
    {
        GetComponent<Image>().raycastTarget = false;
        isPlaingAni = true;
        // If no object named statesIcon exists, the icon is marked as flying and unclickable but
        // does not move.
        if (GameObject.Find("statesIcon") != null)
        {
            // The helper object sits under the same parent at the target's world position, so its
            // localPosition is in the same space as this icon's, which the local path needs.
            var enduringTarget = new GameObject();
            enduringTarget.transform.parent = this.transform.parent;
            enduringTarget.transform.position = GameObject.Find("statesIcon").transform.position;

            Vector3[] path = new Vector3[4];
            path[0] = transform.localPosition;
            path[3] = enduringTarget.transform.localPosition;
            // LeanTween reads a four-point array as a bezier curve: start, two control points,
            // end. With both controls at the midpoint the path is nearly straight; for example,
            // from (0,0) to (200,100) both controls sit at (100,50).
            path[1] = new Vector3((transform.localPosition.x + enduringTarget.transform.localPosition.x) / 2, (transform.localPosition.y + enduringTarget.transform.localPosition.y) / 2, 0);
            path[2] = path[1];

            Hashtable ht = new Hashtable();
            ht.Add("path", path);
            CocoAudio.PlaySound(CocoAudioID.Button_Click_06);
            LeanTween.moveLocal(transform.gameObject, path, .8f).setOnComplete(GoldDestorySelf);
            if (isLeft)
            {
                LeanTween.scale(transform.gameObject, new Vector3(-.48f, .48f, 0), .8f);
            }
            else
            {
                LeanTween.scale(transform.gameObject, new Vector3(.48f, .48f, 0), .8f);
            }
        }
        
    }

    void GoldDestorySelf()
    {
        goldFlyToScoreBarFinishSignal.Dispatch(value);
        CocoAudio.PlaySound(CocoAudioID.Button_Click_08);
        // This destroys the parent, so the icon is expected to sit inside its own container
        // object.
        Destroy(transform.parent.gameObject);
    }
    /// <summary>
    /// Uses 3D physics rays up to 1000 units long, so it finds only objects with 3D colliders.
    /// GetComponentInChildren also checks the hit object itself, and the list is empty when nothing
    /// is hit.
    /// </summary>
    public static List<T> GoldGetComponents<T>(Camera camera, Vector3 ScreenPos) where T : MonoBehaviour
    {
        var ray = camera.ScreenPointToRay(ScreenPos);
        var hits = Physics.RaycastAll(ray, 1000);
        List<RaycastHit> resHits = new List<RaycastHit>(hits);
        List<T> ts = new List<T>();
        foreach (var item in resHits)
        {
            var t = item.transform.GetComponentInChildren<T>();
            if (t != null)
            {
                ts.Add(t);
            }
        }

        return ts;
    }
}
