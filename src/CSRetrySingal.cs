using strange.extensions.signal.impl;

/// <summary>The cover shoot is retried.</summary>
public class CSRetrySingal : Signal { }
