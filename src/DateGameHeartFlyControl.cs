/*
 * Flies a heart sprite between two points and plays a sound when it arrives. Create spawns it from
 * a prefab, PlayAnim runs the flight, and StopAnim cancels the tweens and hides it.
 */
using UnityEngine;
using ZenmeNia;
using strange.extensions.mediation.impl;
using Game;
using UnityEngine.UI;

public class DateGameHeartFlyControl : MonoBehaviour
{
    #region Extenel Data
    private float _FlyTime = 1f;
    #endregion

    #region Interface
    public static DateGameHeartFlyControl Create(Transform pTrans)
    {
        DateGameHeartFlyControl tItem = CocoLoad.Instantiate<DateGameHeartFlyControl>("DateGameFlyHeart", pTrans, CocoLoad.TransStayOption.Non);
        return tItem;
    }

    /// <summary>
    /// Only the first and fourth path entries are read, so callers must pass at least four points.
    /// On arrival, scale zero hides the heart at once, while deactivation waits 1.3 seconds.
    /// </summary>
    public void PlayAnim(params Vector3[] pPath)
    {
        transform.position = pPath[0];
        gameObject.transform.localScale = Vector3.one * 0.5f;
        gameObject.SetActive(true);
        LeanTween.scale(gameObject, Vector3.one, _FlyTime);
        LeanTween.move(gameObject, pPath[3], _FlyTime).
            setOnComplete(
            () =>
            {
                CocoAudio.PlayOnTarget(gameObject,"sound_effect/button_click_23", false);
                gameObject.transform.localScale = Vector3.zero;
                LeanTween.delayedCall(1.3f, () => { gameObject.SetActive(false); });
            }).setEase(LeanTweenType.easeOutCubic);
    }

    public void StopAnim()
    {
        LeanTween.cancel(gameObject);
        gameObject.SetActive(false);
    }

    #endregion
}
