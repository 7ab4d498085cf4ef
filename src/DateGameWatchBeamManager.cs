/*
 * Draws beams from observers to targets, pooling beam items under a root. It listens to two
 * injected signals: the watch signal aims a beam at the midpoint between two kiss role heads, and
 * the run signal uses the caller's offset. Each request takes an idle pooled item or instantiates
 * a new one, configures it and starts its coroutine on this component.
 */
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;
using strange.extensions.mediation.impl;
using Game;
using UnityEngine.UI;

public class DateGameWatchBeamManager : TabTale.GameView
{
    #region Extenel Data
    public Transform m_Root;
    public RectTransform m_RootRect;
	readonly string _BeamItemPrafabPath = "BeamItemRoot";

    [Inject]
    public ObserberWatchBeamSingle WatchBeamSingle { get; set; }

    [Inject]
    public RunObserberWatchBeamSingle RunWatchBeamSingle{get; set; }
    #endregion

    #region Interface
    /// <summary>
    /// Static, so the choice of beam coroutine outlives this instance; OnDestroy resets it to
    /// false.
    /// </summary>
    public static bool isSceondFlowGod = false;

	List<DateGameWatchBeamItem> _Cache = new List<DateGameWatchBeamItem>();

	public Camera uiCamera{
		get;
		set;
	}

	public Camera mainCamera{
		get;
		set;
	}

	public Canvas uiCanvas{
		get;
		set;
	}

	public Transform kissRoleMainHead{
		get;
		set;
	}

	public Transform kissRoleLessHead{
		get;
		set;
	}

	#endregion

	protected override void AddListeners()
	{
		base.AddListeners ();
        WatchBeamSingle.AddListener(ShowBeam);
        RunWatchBeamSingle.AddListener(ShowRunBeam);
	}

	protected override void RemoveListeners()
	{
        WatchBeamSingle.RemoveListener(ShowBeam);
        RunWatchBeamSingle.RemoveListener(ShowRunBeam);
        base.RemoveListeners ();
	}

    /// <summary>
    /// pOffset is not read here; the head offset is fixed at 0.05 up. Both kiss head transforms
    /// must be set before the signal fires.
    /// </summary>
    public void ShowBeam(Transform pStart, float pObserverTime, Vector3 pOffset)
    {
        var tItem = GetIdleBeamItem();
        tItem.OriginTransform = pStart;
        tItem.TargetPosition = Vector3.Lerp(kissRoleMainHead.transform.position,
                                        kissRoleLessHead.transform.position,0.5f);
        tItem.BeamTime = pObserverTime;
        tItem.ShowTime = 0.2f;
        tItem.headBoneOffset = new Vector3(0,0.05f,0);

        
        if (!isSceondFlowGod)
        {
            StartCoroutine(tItem.ShowBeam());
        }
        else
        {
            StartCoroutine(tItem.ShowFlowSceondBeam());
        }
        
    }

    public void ShowRunBeam(Transform pStart, float pObserverTime, Vector3 pOffset)
    {
        var tItem = GetIdleBeamItem();
        tItem.OriginTransform = pStart;
        tItem.BeamTime = pObserverTime;
        tItem.ShowTime = 0.2f;
        tItem.headBoneOffset = pOffset;
        StartCoroutine(tItem.ShowRunBeam());
    }

    public DateGameWatchBeamItem GetIdleBeamItem()
	{
		// An item is reused once its isBeamShowing flag is false. Cameras and canvas are copied
		// only when an item is created, so later changes to these properties do not reach existing
		// items.
		var tItem =_Cache.Find((item)=>{return !item.isBeamShowing;});
		if(tItem == null)
        {
            tItem = CocoLoad.Instantiate <DateGameWatchBeamItem>(_BeamItemPrafabPath, m_Root, CocoLoad.TransStayOption.Non);
			_Cache.Add(tItem);

			tItem.uiCamera = uiCamera;
			tItem.uiRect = m_RootRect;
			tItem.uiCanvas = uiCanvas;
			tItem.mainCamera = mainCamera;
		}

		return tItem;
	}

	protected override void OnDestroy ()
	{
        isSceondFlowGod = false;
        base.OnDestroy ();
	}
}
