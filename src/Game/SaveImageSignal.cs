using System;
using strange.extensions.signal.impl;

namespace Game
{
    /// <summary>Saves the image file at the path to the photo album; the callback tells whether it was saved.</summary>
    public class SaveImageSignal : Signal<string, Action<bool>> { }
}
