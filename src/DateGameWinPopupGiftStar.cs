/*
 * Spawns a star at a root's origin and flies it along a curve to a target, then calls the caller's
 * callback and discards the star.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TabTale;
using ZenmeNia;
using UnityEngine;

public class DateGameWinPopupGiftStar : GameView
{
    public static DateGameWinPopupGiftStar Creat(Transform pRoot)
    {
        DateGameWinPopupGiftStar tStar = CocoLoad.Instantiate<DateGameWinPopupGiftStar>("WinPopupStar", pRoot, CocoLoad.TransStayOption.Non);
        // Resets the star to the root's origin, whatever position the prefab stores.
        tStar.transform.localPosition = Vector3.zero;
        return tStar;
    }

    /// <summary>
    /// 星星飛行動畫  
    /// </summary>
    /// <param name="pTarget">飛行目標</param>
    /// <param name="pTime">時間</param>
    /// <param name="pMiddle">途徑點位置</param>
    /// <param name="pFlyEnd">飛行結束</param>
    public void Fly(Transform pTarget, float pTime, Vector3 pMiddle, Action pFlyEnd)
    {
        Vector3 tTarget = pTarget.position;
        Vector3 startPos = transform.position;
        Vector3 tagetPos = pTarget.transform.position;
        // LeanTween reads these four points as a Bezier curve made of a start, two control points
        // and an end, and here both control points are pMiddle.
        List<Vector3> tPath = new List<Vector3>() { startPos, pMiddle, pMiddle, tagetPos };        
        LeanTween.move(gameObject, tPath.ToArray(), pTime).setOnComplete(() =>
        {
            CocoAudio.PlayOnTarget(this.gameObject, "sound_effect/button_click_09", false);
            pFlyEnd();
            gameObject.transform.localScale = Vector3.zero;
            Destroy(gameObject, 2f);
        });
    }
}
