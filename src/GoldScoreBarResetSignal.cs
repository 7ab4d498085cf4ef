/*
 * A strange signal type that carries no payload to its listeners.
 */
using strange.extensions.signal.impl;

public class GoldScoreBarResetSignal : Signal
{
}
