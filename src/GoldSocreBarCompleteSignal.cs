using strange.extensions.signal.impl;

/// <summary>The star bar is full: the scene's mission task is done.</summary>
public class GoldSocreBarCompleteSignal : Signal { }
