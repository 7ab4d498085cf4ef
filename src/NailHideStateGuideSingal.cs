using strange.extensions.signal.impl;

/// <summary>Hide the nail salon's finger-select guide.</summary>
public class NailHideStateGuideSingal : Signal { }
