/*
 * Parameterless strange signal; dispatching it notifies listeners with no arguments.
 */
using strange.extensions.signal.impl;

public class GetAllDressItemSignal : Signal
{
    public GetAllDressItemSignal()
    {
    }
}
