/*
 * Checks when the map's special offer starts, how it shows itself and when it ends, by setting
 * play records and the offer's end time and reading the map's offer button, its countdown text and
 * the open popups. The first test reaches the offer with enough sessions and play time and ends it
 * through a purchase result. The second shows that play time alone is not enough, that the popup
 * opens by itself only once, and that an expired offer is not renewed.
 */
using System.Linq;
using TabTale;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;

namespace Game.Tests
{
    // Job 21, offers: the map's special offer (SpecialOfferManager, SpecialOfferPopup): a 24-hour offer once a
    // player has played enough, shown once by itself, hidden once bought.
    public class SpecialOfferTests
    {
        static GameRecordStateModel Record => CocoRoot.GetInstance<GameRecordStateModel>();

        [Fact]
        public void AnOfferStartsAfterEnoughPlayAndEndsWhenBought()
        {
            TestGame.Boot(name => MissionScenes.LoadMap(name));
            Record.IsFirstTaskComplete = true;
            Record.IsCupidDressTipComplete = true;
            var played = CocoRoot.GetInstance<CocoGlobalRecordModel>();
            played.StartSession();
            played.StartSession();
            played.AddPlayTime(41 * 60); // three sessions, 41 minutes
            TestGame.Enter(TallenorSceneID.Map);
            // Three seconds are enough for the countdown to start, so a fresh 24-hour offer reads,
            // for example, 23:59:57.
            EngineHost.RunSeconds(3);

            var offer = (SpecialOfferManager)MapScene.Get(Object.FindObjectOfType<GameMapSceneManager>(), "specialOfferManager");
            Assert.True(offer.uiBtn.activeSelf);
            Assert.StartsWith("23:59:", offer.timeText.text);
            var popups = (ModalityManager)CocoRoot.GetInstance<IModalityManager>();
            // Single fails if the offer popup opened twice or not at all.
            AppModalHandle popup = popups.Open.Single(h => h.PrefabPath == "SpecialOffer"); // shown once by itself
            Assert.StartsWith("23:59:", popup.Popup.transform.Find("Panel/Offer/Time").GetComponent<Text>().text);
            Assert.True(Record.HasKey("AutoShowPopup"));

            // Bought (the store's purchase result): the countdown and the map's offer button go.
            BillingService.MarkPurchasedForTest("SpecialOffer");
            CocoRoot.GetInstance<IAPPurchaseDoneSignal>().Dispatch(new PurchaseIAPResult(
                new InAppPurchasableItem { id = "SpecialOffer" }, PurchaseIAPResultCode.Success, BillerErrors.NO_ERROR));
            Assert.False(popup.Popup.transform.Find("Panel/Offer/Time").gameObject.activeSelf);
            Assert.False(offer.uiBtn.activeSelf);
        }

        [Fact]
        public void TheOfferWaitsForPlayShowsItselfOnceAndComesOnceARecord()
        {
            TestGame.Boot(name => MissionScenes.LoadMap(name));
            Record.IsFirstTaskComplete = true;
            Record.IsCupidDressTipComplete = true;
            var popups = (ModalityManager)CocoRoot.GetInstance<IModalityManager>();
            System.Func<SpecialOfferManager> offer = () => (SpecialOfferManager)MapScene.Get(Object.FindObjectOfType<GameMapSceneManager>(), "specialOfferManager");
            var played = CocoRoot.GetInstance<CocoGlobalRecordModel>();
            // An hour of play in a single session does not start the offer.
            played.AddPlayTime(60 * 60);
            TestGame.Enter(TallenorSceneID.Map);
            EngineHost.RunSeconds(2);
            Assert.False(offer().uiBtn.activeSelf); // one session only
            Assert.Empty(popups.Open);

            played.StartSession();
            played.StartSession();
            // The map is not re-entered: the offer starts while the map is already open, once the
            // session count is reached.
            EngineHost.RunSeconds(2);
            AppModalHandle popup = popups.Open.Single(h => h.PrefabPath == "SpecialOffer");
            EventHost.Click(popup.Popup.transform.Find("Close").gameObject);
            EngineHost.RunSeconds(1);
            Assert.False(popup.IsOpen);
            // Leaving for the cover page and coming back reloads the map's offer.
            TestGame.Enter(TallenorSceneID.CoverPage);
            TestGame.Enter(TallenorSceneID.Map);
            EngineHost.RunSeconds(2);
            Assert.True(offer().uiBtn.activeSelf);
            Assert.Empty(popups.Open); // not by itself a second time

            // Moving the end a second into the past ends the offer within the next two seconds.
            Record.specialOfferTime = System.DateTime.Now.AddSeconds(-1); // the 24 hours are over
            EngineHost.RunSeconds(2);
            Assert.False(offer().uiBtn.activeSelf);
            Assert.True(Record.specialOfferTime < System.DateTime.Now); // no second offer
        }
    }
}
