using strange.extensions.signal.impl;

/// <summary>The cover shoot gives its stars.</summary>
public class CSCreateStarSignal : Signal { }
