using System;
using System.IO;
using TabTale;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;

namespace Game.Tests
{
    // Job 24: SaveImageSignal -> SaveImageCommand, from the nail scene's photo popup.
    public class SaveImageTests
    {
        [Fact]
        public void TheNailPhotoIsSavedToTheAlbumAndThePopupCloses()
        {
            TestGame.Boot();
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            // The nail scene's photo popup: its photo image, scaled node and Save button.
            var popup = new GameObject("TakePhotoPopup").AddComponent<TakePhotoPopup>();
            var scale = new GameObject("Scale");
            scale.transform.SetParent(popup.transform, false);
            var photo = new GameObject("Photo").AddComponent<Image>();
            photo.transform.SetParent(scale.transform, false);
            var save = new GameObject("Save").AddComponent<CocoUINormalButton>();
            save.transform.SetParent(scale.transform, false);
            save.ButtonKey = "Save";
            EngineHost.SetSerializedField(popup, "PhotoImage", photo);
            EngineHost.SetSerializedField(popup, "m_ScaleParent", scale);
            EngineHost.Step(2);

            popup.ShowPopup(); // the nail scene's "TakePhoto"
            EngineHost.RunSeconds(1);
            string shot = Assert.Single(Directory.GetFiles(Application.temporaryCachePath, "shot_*.png"));
            EventHost.Click(save.gameObject);
            EngineHost.RunSeconds(1);
            string album = Path.Combine(Application.persistentDataPath, "Album");
            Assert.Equal(File.ReadAllBytes(shot), File.ReadAllBytes(Assert.Single(Directory.GetFiles(album))));
            Assert.Equal(Vector3.zero, popup.transform.localScale); // hidden once saved
        }

        [Fact]
        public void AMissingImageIsReportedNotSaved()
        {
            TestGame.Boot();
            bool? saved = null;
            CocoRoot.GetInstance<SaveImageSignal>().Dispatch(Path.Combine(Application.temporaryCachePath, "none.png"), ok => saved = ok);
            Assert.False(saved);
            Assert.False(Directory.Exists(Path.Combine(Application.persistentDataPath, "Album")));
        }
    }
}
