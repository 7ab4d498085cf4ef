using System.IO;
using UnityEngine;
using Xunit;
using ZenmeNia;

namespace Game.Tests
{
    // Job 24: SaveImageSignal -> SaveImageCommand (the nail scene's photo popup saving its photo is in NailTests).
    public class SaveImageTests
    {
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
