using strange.extensions.signal.impl;

/// <summary>A spa step has started (its tools show).</summary>
public class SpaCategorySignal : Signal<SpaCategory> { }
