using strange.extensions.signal.impl;

/// <summary>A spa step is finished; the next one starts.</summary>
public class SpaNextSignal : Signal<SpaCategory> { }
