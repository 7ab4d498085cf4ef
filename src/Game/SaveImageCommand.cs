using System;
using System.IO;
using strange.extensions.command.impl;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Saves a captured image (SaveImageSignal: its file path and a callback) to the photo album,
    /// the "Album" folder under Application.persistentDataPath, and tells the callback whether it was saved.
    /// </summary>
    public class SaveImageCommand : Command
    {
        [Inject]
        public string path { get; set; }

        [Inject]
        public Action<bool> onSaved { get; set; }

        public override void Execute()
        {
            bool saved = false;
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    string album = Path.Combine(Application.persistentDataPath, "Album");
                    Directory.CreateDirectory(album);
                    File.Copy(path, Path.Combine(album, Path.GetFileName(path)), true);
                    saved = true;
                }
            }
            catch (Exception e)
            {
                Debug.LogError("SaveImageCommand: " + e.Message);
            }
            if (onSaved != null)
            {
                onSaved(saved);
            }
        }
    }
}
