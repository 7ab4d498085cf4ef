using ZenmeNia;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

///	The class for single click signal.
public class OnItemClickSignal : Signal { }
