using strange.extensions.signal.impl;

/// <summary>The scene is being left.</summary>
public class EndSceneSignal : Signal { }
