/*
 * Replaces every pending local notification with a fresh set each time it runs: a fixed reminder
 * 24 hours out and, when a saved cupid gift-box open time still lies ahead, one notice timed for
 * the earliest of them.
 */
using System;
using strange.extensions.command.impl;
using TabTale;
using ZenmeNia;

namespace Game
{
    /// <summary>
    /// Schedules the game's local notifications (RequestGeneralLocalNotificationSignal): a reminder a
    /// day later, and one when the first cupid gift box opens again.
    /// </summary>
    public class GameNotificationCommand : Command
    {
        /// <summary>
        /// The Unix epoch moved to local time, so DateTime.Now minus it gives whole seconds since
        /// 1970.
        /// </summary>
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0).ToLocalTime();

        public override void Execute()
        {
            LocalNotificationService.CancelAll();
            LocalNotificationService.Schedule(new LocalNotification
            {
                id = "daily",
                message = "Cupid has new couples waiting for you!",
                delay = TimeSpan.FromHours(24)
            });

            GameRecordStateModel record = CocoRoot.GetInstance<GameRecordStateModel>();
            long now = (long)(DateTime.Now - Epoch).TotalSeconds;
            long next = long.MaxValue;
            // Keeps the smallest time that is still ahead and skips zero or past entries. Example:
            // times {0, now+3600} give next = now+3600 and a delay of 3600 seconds.
            foreach (long openTime in record.CupidRVGiftOpenTime)
            {
                if (openTime > now && openTime < next)
                {
                    next = openTime;
                }
            }
            // If next is still long.MaxValue, no time lay ahead and no gift notice is scheduled.
            if (next != long.MaxValue)
            {
                LocalNotificationService.Schedule(new LocalNotification
                {
                    id = "gift_box",
                    message = "A cupid gift box is ready to open!",
                    delay = TimeSpan.FromSeconds(next - now)
                });
            }
        }
    }
}
