using strange.extensions.signal.impl;

/// <summary>The cover shoot's photo cover is shown (true) or hidden (false).</summary>
public class CSCoverShowSingal : Signal<bool> { }
