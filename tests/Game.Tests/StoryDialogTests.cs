/*
 * Shows preset story dialogs through the boot's dialog manager and checks each way one closes: a
 * tap on the mask, its X, its button, its timer, the back button and the close-all signal.
 * ShowDialog runs as a coroutine on the manager and takes the data, a callback for the dialog's
 * button and one for its closing. Shown reads the newest item under the manager, and Line reads
 * its bubble text. The tests change the preset data's flags before showing, and the counters show
 * which callback each way of closing calls.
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
    // Job 23: story dialogs from the presets (CocoStoryDialogDB) shown by the boot's dialog manager and closed.
    public class StoryDialogTests
    {
        // The newest dialog item (a closed one stays under the manager, slid out of sight).
        static CocoStoryDialogItemControl Shown()
        {
            // LastOrDefault gives null once no item is left under the manager.
            return CocoStoryDialogManager.Instance.GetComponentsInChildren<CocoStoryDialogItemControl>().LastOrDefault();
        }

        static string Line(CocoStoryDialogItemControl item)
        {
            return item.transform.Find("Bubble/Text").GetComponent<Text>().text;
        }

        [Fact]
        public void APresetDialogShowsItsLineAndATapOnTheMaskClosesIt()
        {
            TestGame.Boot();
            CocoStoryDialogManager manager = CocoStoryDialogManager.Instance;
            CocoStoryDialogDataModel data = CocoStoryDialogDB.MissionLeft(StoryPerfabType.Left, new[] { "txt_story_1_13_cupid" });
            // With the timer off, only the mask tap can close this dialog during the test.
            data.autoClose = false;
            bool closed = false, buttonClosed = false;
            manager.StartCoroutine(manager.ShowDialog(data, () => buttonClosed = true, () => closed = true));
            EngineHost.RunSeconds(1);

            CocoStoryDialogItemControl item = Shown();
            // Unity names an instantiated copy with "(Clone)"; removing it leaves the prefab name.
            Assert.Equal("StoryDialogMissionLeft", item.name.Replace("(Clone)", ""));
            Assert.Equal("txt_story_1_13_cupid", Line(item));
            Assert.Equal("Presenter", item.transform.Find("Name/Text").GetComponent<Text>().text);
            Assert.True(manager.isUseMask);
            EngineHost.RunSeconds(3);
            Assert.True(item.transform.Find("Tip").gameObject.activeSelf); // tipDelayTime 2 s

            // A mask tap calls the close callback and not the button's, and gives up the mask.
            EventHost.Click(manager.transform.Find("Canvas/Mask").gameObject);
            EngineHost.RunSeconds(1);
            Assert.True(closed);
            Assert.Equal(89 + 1000, item.transform.localPosition.x); // slid out
            Assert.False(buttonClosed);
            Assert.False(manager.isUseMask);
        }

        [Fact]
        public void TheCloseXClosesADialogThatAllowsItAndTheButtonClosesOne()
        {
            TestGame.Boot();
            CocoStoryDialogManager manager = CocoStoryDialogManager.Instance;
            // The map intro's dialog as GameMapIntroManager shows it: no timer, no mask, its X tapped.
            CocoStoryDialogDataModel intro = CocoStoryDialogDB.IntroDJData("txt_story_2_3_cupid", new[] { "txt_story_2_3_cupid" });
            // The chained assignment sets all three flags false at once.
            intro.autoClose = intro.hasMask = intro.canClickMaskClose = false;
            int closed = 0;
            manager.StartCoroutine(manager.ShowDialog(intro, null, () => closed++));
            EngineHost.RunSeconds(1);
            EventHost.Click(Shown().transform.Find("Close").gameObject);
            EngineHost.RunSeconds(1);
            Assert.Equal(1, closed);

            // Settings that keep the X away (scaled to nothing, out of a finger's reach); the dialog's button closes it.
            CocoStoryDialogDataModel asked = CocoStoryDialogDB.IntroDJData("StoryDialogDJLeft_Button", new[] { "a" });
            asked.autoClose = asked.canClickDialogClose = false;
            asked.buttonEnable = true;
            bool buttonClosed = false;
            manager.StartCoroutine(manager.ShowDialog(asked, () => buttonClosed = true, () => closed++));
            EngineHost.RunSeconds(1);
            CocoStoryDialogItemControl item = Shown();
            Assert.Equal(Vector3.zero, item.transform.Find("Close").localScale);
            EventHost.Click(item.transform.Find("Button").gameObject);
            EngineHost.RunSeconds(1);
            Assert.True(buttonClosed);
            // The counter is shared with the first dialog, so 2 means this one closed once too.
            Assert.Equal(2, closed);
        }

        [Fact]
        public void DialogsCloseByTimerBackButtonOrTheCloseAllSignal()
        {
            TestGame.Boot();
            CocoStoryDialogManager manager = CocoStoryDialogManager.Instance;
            int closed = 0;
            manager.StartCoroutine(manager.ShowDialog(CocoStoryDialogDB.GeneralRight("StoryCaptain", new[] { "a" }), null, () => closed++));
            EngineHost.RunSeconds(5);
            Assert.Equal(0, closed);
            // The dialog is still open at five seconds but has closed by six and a half.
            EngineHost.RunSeconds(1.5f); // autoCloseTime: 5 s after the line is in
            Assert.Equal(1, closed);

            CocoStoryDialogDataModel left = CocoStoryDialogDB.GeneralLeft("StoryCaptain", new[] { "b", "c" });
            left.canClickMaskClose = false;
            manager.StartCoroutine(manager.ShowDialog(left, null, () => closed++));
            // Ten seconds pass with the dialog still on its first line.
            EngineHost.RunSeconds(10);
            CocoStoryDialogItemControl item = Shown();
            Assert.Equal("b", Line(item));
            // Neither the direct mask-close call nor the back button closes this dialog: it moves
            // on to its second line, and the close count stays at one.
            manager.OnMaskClose();
            CocoRoot.GetInstance<BackButtonService>().PressBackButton();
            EngineHost.RunSeconds(1);
            Assert.Equal("c", Line(item));

            CocoSignals.CocoCloseAllStoryDialog.Dispatch();
            EngineHost.Step(2);
            Assert.Null(Shown());
            Assert.False(manager.isUseMask);
            // The close-all signal removes the dialog and its mask without calling its close
            // callback, so the count stays at one.
            Assert.Equal(1, closed);
        }
    }
}
