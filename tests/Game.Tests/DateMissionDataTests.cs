using System.IO;
using System.Linq;
using System.Text.Json;
using Game;
using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Job 18: a mission's date (DateGameMissionData, DateGameSceneDB, DateGameGLDSynchronize).
    public class DateMissionDataTests
    {
        /// <summary>
        /// This key must match the one DateGameSceneDB saves its bag under.
        /// </summary>
        const string BagKey = "DateGameSceneDB_RandomScene_Key";

        [Fact]
        public void DateDataTakesASavedSceneTheLevelsRowAndWatchersThatFitIt()
        {
            TestGame.Boot();
            var data = DateGameMissionData.GetMissionData(3);

            // The expected row is read from the shipped JSON, so the test follows the data file.
            var row = JsonDocument.Parse(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "DateGameGLDLevels.json")))
                .RootElement.EnumerateArray().Single(r => r.GetProperty("sceneLevel").GetInt32() == 3);
            Assert.Equal(row.GetProperty("sceneTime").GetSingle(), data.sceneLevelData.sceneTime);
            Assert.Equal(row.GetProperty("ObserverLevelList").GetArrayLength(), data.observerDatas.Count);
            foreach (var watcher in data.observerDatas)
            {
                var kind = watcher.ObserverData.observerInfo;
                Assert.Contains(data.sceneData.sceneID, kind.scenes);
                Assert.Contains(watcher.watchPoint, data.sceneData.watchPoints);
                // Each watcher's point must fit its kind: same move state and an allowed
                // direction.
                Assert.True(kind.moveState == watcher.watchPoint.MoveState && kind.RightDir(watcher.watchPoint.DirState));
            }
            // No two watchers are of the same type.
            Assert.Equal(data.observerDatas.Count, data.observerDatas.Select(w => w.ObserverData.observerType).Distinct().Count());
            var bag = JsonMapper.ToObject<int[]>(PlayerPrefs.GetString(BagKey));
            // Eight scenes, one drawn: seven stay in the saved bag, and the drawn one is not among
            // them.
            Assert.Equal(7, bag.Length);
            Assert.DoesNotContain((int)data.sceneData.sceneID, bag);
        }

        [Fact]
        public void EveryDateSceneComesOnceBeforeAnyRepeatsAcrossARestart()
        {
            TestGame.Boot();
            var seen = Enumerable.Range(0, 5).Select(_ => DateGameMissionData.GetMissionData(0).sceneData.sceneID).ToList();
            var restarted = new DateGameSceneDB();
            restarted.Init();
            // The new DB reloads the bag from PlayerPrefs. Eight distinct scenes across the
            // restart show that the bag carried over.
            seen.AddRange(Enumerable.Range(0, 3).Select(_ => restarted.GetSceneData().sceneID));
            Assert.Equal(8, seen.Distinct().Count());
            // The ninth draw refills the bag, leaving seven again.
            Assert.NotNull(restarted.GetSceneData());
            Assert.Equal(7, JsonMapper.ToObject<int[]>(PlayerPrefs.GetString(BagKey)).Length);
        }

        [Fact]
        public void LevelsAboveFiftyCycleThroughTheHardestFive()
        {
            TestGame.Boot();
            // Level 51 gives 46, 55 gives 45 and 59 gives 49. A negative level gives 0, and 50
            // stays 50.
            Assert.Equal(new[] { 46, 45, 49, 0, 50 }, new[] { 51, 55, 59, -3, 50 }.Select(l => DateGameMissionData.GetMissionData(l).sceneLevelData.sceneLevel));
        }
    }
}
