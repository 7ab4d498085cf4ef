using strange.extensions.signal.impl;

/// <summary>The star bar's stars have all arrived after the bar was filled: the scene is complete.</summary>
public class FinishedStarCompleteSignal : Signal { }
