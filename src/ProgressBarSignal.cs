/*
 * A strange signal type whose dispatch passes one int to each listener.
 */
using strange.extensions.signal.impl;

public class ProgressBarSignal : Signal<int>
{
}
