/*
 * Broadcasts a category and texture index so that item buttons can mark their selection.
 */
using strange.extensions.signal.impl;
using UnityEngine;

public class NailItemClickSingal : Signal<NailCategory, int>
{
}
