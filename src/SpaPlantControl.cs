using TabTale;
using UnityEngine;

/// <summary>
/// The spa's tool stand: for each step it shows the tools of that step (its child named after the
/// step, e.g. "Steam") and hides the others; Hide puts all tools away.
/// </summary>
public class SpaPlantControl : GameView
{
    [Inject]
    public SpaCategorySignal categorySignal { get; set; }

    protected override void AddListeners()
    {
        base.AddListeners();
        categorySignal.AddListener(ShowTools);
    }

    protected override void RemoveListeners()
    {
        categorySignal.RemoveListener(ShowTools);
        base.RemoveListeners();
    }

    private void ShowTools(SpaCategory category)
    {
        gameObject.SetActive(true);
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(child.name == category.ToString());
        }
    }

    public void Hide()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
    }
}
