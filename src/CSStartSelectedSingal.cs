using strange.extensions.signal.impl;

/// <summary>A cover shoot start item was chosen.</summary>
public class CSStartSelectedSingal : Signal { }
