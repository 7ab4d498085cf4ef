// Stand-in for LeanTween's LeanTweenType: the easing curves the game uses.
public enum LeanTweenType
{
    linear,
    easeInBack,
    easeInOutQuad,
    easeInOutQuart,
    easeInOutSine,
    easeInSine,
    easeOutBack,
    easeOutCubic,
    easeOutElastic,
    easeOutQuad,
    easeOutSine,
}
