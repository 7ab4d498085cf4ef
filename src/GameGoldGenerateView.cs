using TabTale;
using UnityEngine;
using ZenmeNia;

/// <summary>
/// The stars of a scene: each GenerateStarSingal(count, rate, screen position) puts count tokens (GameGoldMoveView,
/// prefab "GoldMove") under this object, at that screen position (none: here), worth rate between them. A token
/// flies to the score bar when tapped, swiped over or left waiting, and the bar takes its value.
/// </summary>
public class GameGoldGenerateView : GameView
{
    [Inject]
    public GenerateStarSingal generateStarSingal { get; set; }

    protected override void AddListeners()
    {
        base.AddListeners();
        generateStarSingal.AddListener(Generate);
    }

    protected override void RemoveListeners()
    {
        generateStarSingal.RemoveListener(Generate);
        base.RemoveListeners();
    }

    void Generate(int count, int rate, Vector3 screenPosition)
    {
        for (int i = 0; i < count; i++)
        {
            // A landed token destroys its parent, so each one gets a holder of its own.
            GameObject holder = new GameObject("GoldMoveHolder", typeof(RectTransform));
            holder.transform.SetParent(transform, false);
            if (screenPosition != Vector3.zero)
                holder.transform.position = CCTool.GetScreenToUIWorldPos(screenPosition);
            holder.transform.localPosition += new Vector3((i - (count - 1) * 0.5f) * 80f, 0, 0);
            GameGoldMoveView token = CocoLoad.Instantiate<GameGoldMoveView>("GoldMove", holder.transform);
            token.value = rate / count + (i < rate % count ? 1 : 0);
            token.isLeft = i % 2 == 1;
        }
    }
}
