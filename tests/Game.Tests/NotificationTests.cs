using System;
using System.Linq;
using TabTale;
using UnityEngine;
using Xunit;
using ZenmeNia;

namespace Game.Tests
{
    // Job 25: the map registers notifications once the third tutorial task is done; the request
    // (RequestGeneralLocalNotificationSignal) runs GameNotificationCommand, which hands them to the notification service.
    public class NotificationTests
    {
        static GameRecordStateModel Record => CocoRoot.GetInstance<GameRecordStateModel>();

        [Fact]
        public void TheMapRegistersNotificationsOnceTheTutorialIsDone()
        {
            TestGame.Boot(name => MissionScenes.LoadMap(name));
            LocalNotificationService.CancelAll();
            Record.IsFirstTaskComplete = true;
            Record.IsCupidDressTipComplete = true;
            TestGame.Enter(TallenorSceneID.Map);
            EngineHost.RunSeconds(2);
            Assert.Empty(LocalNotificationService.Scheduled); // the third task is not done yet

            Record.IsThirdTaskComplete = true;
            TestGame.Enter(TallenorSceneID.CoverPage);
            TestGame.Enter(TallenorSceneID.Map);
            EngineHost.RunSeconds(2);
            LocalNotification daily = Assert.Single(LocalNotificationService.Scheduled);
            Assert.Equal(TimeSpan.FromHours(24), daily.delay);

            LocalNotificationService.CancelAll();
            TestGame.Enter(TallenorSceneID.CoverPage);
            TestGame.Enter(TallenorSceneID.Map);
            EngineHost.RunSeconds(2);
            Assert.Empty(LocalNotificationService.Scheduled); // registered once
        }

        [Fact]
        public void AGiftBoxStillClosedGetsItsOwnNotification()
        {
            TestGame.Boot();
            long now = (long)(DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0).ToLocalTime()).TotalSeconds;
            Record.CupidRVGiftOpenTime = new[] { now - 10, now + 3600 }; // one open again, one opening in an hour
            CocoRoot.GetInstance<RequestGeneralLocalNotificationSignal>().Dispatch();
            Assert.Equal(new[] { "daily", "gift_box" }, LocalNotificationService.Scheduled.Select(n => n.id));
            Assert.InRange(LocalNotificationService.Scheduled[1].delay.TotalSeconds, 3590, 3600);
        }
    }
}
