/*
 * Start button that, the first time it is clicked while the shared
 * CocoGlobalData.m_GamePlayIsStarted flag is false, sets that flag and dispatches the injected
 * session-start signal before the base click handling. Its scale also pulses with LeanTween while
 * idle and freezes while pressed.
 */
using UnityEngine;
using strange.extensions.command.impl;
using UnityEngine.UI;
using TabTale;
using ZenmeNia;
using strange.extensions.injector;

public class GameStartButton : CocoStartButton 
{
	[Inject]
	public PsdkSessionStartSignal psdkSessionStartSignal { get; set; }
    protected override void Start()
    {
        base.Start();
        PlayPingpong();
    }
    protected override void OnClick()
    {
		// The flag stops the signal from being sent again on later clicks for as long as it stays
		// true.
		if (!(ZenmeNia.CocoGlobalData.m_GamePlayIsStarted))
		{
			ZenmeNia.CocoGlobalData.m_GamePlayIsStarted = true;
			psdkSessionStartSignal.Dispatch ();
		}
        base.OnClick();
    }

    protected override void OnButtonPress(bool press)
    {
        base.OnButtonPress(press);
        if (press)
        {
            StopPingpong();
        }
        else
        {
            PlayPingpong();
        }
    }

    protected override void PlayPingpong()
    {
        LeanTween.cancel(this.gameObject);
        // Cancelling first drops any running loop. The elastic settle to scale 1 then hands off to
        // an endless ping-pong between 1 and 1.1.
        LeanTween.scale(this.gameObject, Vector3.one, 0.8f).setEase(LeanTweenType.easeOutElastic).setOnComplete(() =>
        {
            LeanTween.scale(this.gameObject, Vector3.one * 1.1f, 1f).setLoopPingPong();
        });
    }

    protected override void StopPingpong()
    {
        this.transform.localScale = Vector3.one * 1.1f;

        LeanTween.cancel(this.gameObject);
    }
}
