using strange.extensions.signal.impl;

/// <summary>Stars worth the value reached the star bar.</summary>
public class GoldFlyToScoreBarFinishSignal : Signal<int> { }
