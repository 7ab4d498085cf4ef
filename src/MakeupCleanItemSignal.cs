using strange.extensions.signal.impl;

/// <summary>Clear the makeup of one face area.</summary>
public class MakeupCleanItemSignal : Signal<MakeupClearTag> { }
