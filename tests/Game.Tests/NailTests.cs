/*
 * Plays the nail salon by clicking category tabs and item buttons and by tapping fingers on
 * screen, then reads what each finger wears through the role's CCNailControl. Enter boots the game
 * and returns that control, Tab and Click find buttons by name, and Worn turns a category's items
 * into texture indices ordered by finger. Item clicks are read back at once, while tabs, finger
 * taps and the state button are each followed by two seconds of running so the scene settles
 * before the next step. The tests also cover clearing, saving a photo and the hand's skin colour.
 */
using System.IO;
using System.Linq;
using Game;
using TabTale.Plugins.Ads;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZenmeNia;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    // Job 11: the nail salon (NailSceneManager, NailUIControl, NailRoleEntity, CCNailControl, NailColliderControl, the
    // nail buttons, TakePhotoPopup).
    public class NailTests
    {
        static CCNailControl Enter()
        {
            TestGame.Boot();
            TestGame.Enter(TallenorSceneID.NailSalon);
            EngineHost.RunSeconds(2);
            // The control lives under the current role and is looked up after two seconds in the
            // salon.
            return CocoRoot.GetInstance<CocoRoleControl>().CurRole.GetComponentInChildren<CCNailControl>();
        }

        static void Tab(string category)
        {
            // First throws when no category button has that name, which fails the test.
            EventHost.Click(Object.FindObjectsOfType<NailCategoryButton>().First(b => b.name == category).gameObject);
            EngineHost.RunSeconds(2);
        }

        static void Click(string name)
        {
            // No time is run after the click, because the tests read the worn items straight away.
            EventHost.Click(Object.FindObjectsOfType<NailItemButton>().First(b => b.name == name).gameObject);
        }

        static int[] Worn(CCNailControl nails, NailCategory category)
        {
            // GetItems may return null for a category with nothing on it; it becomes an empty
            // array so the asserts can check for an empty result.
            NailItemTag[] tags = nails.GetItems(category) ?? new NailItemTag[0];
            // Ordering by finger index keeps the result stable, e.g. Polish_003 on all five
            // fingers reads {3, 3, 3, 3, 3}.
            return tags.OrderBy(t => t.index).Select(t => t.texture_index).ToArray();
        }

        [Fact]
        public void ItemsGoOnEveryFingerClearAndThePhotoIsSaved()
        {
            CCNailControl nails = Enter();
            Assert.Equal(new[] { "Shape", "Polish", "Pattern", "Rhinestone", "Ring", "Bracelets" },
                Object.FindObjectsOfType<NailCategoryButton>().Select(b => b.name));

            Click("Shape_002");
            Tab("Polish");
            Click("Polish_003");
            // A rewarded ad is marked ready before the Pattern and Bracelets tabs are opened.
            RewardedAds.SetReadyForTest(true);
            Tab("Pattern");
            Click("Pattern_002");
            Tab("Bracelets");
            Click("Bracelets_001");
            // With no finger picked, an item goes on all five fingers, and the number in its name
            // is the texture index, e.g. Shape_002 gives 2 on each finger.
            Assert.Equal(new[] { 2, 2, 2, 2, 2 }, Worn(nails, NailCategory.Shape));
            Assert.Equal(new[] { 3, 3, 3, 3, 3 }, Worn(nails, NailCategory.Polish));
            Assert.Equal(new[] { 2, 2, 2, 2, 2 }, Worn(nails, NailCategory.Pattern));
            Assert.Equal(0, nails.GetItem(NailCategory.Bracelets, 0).index);

            // The clear button is found among the item buttons and takes off the open tab's items,
            // here the bracelet.
            Click("NailClearButton");
            Assert.Empty(Worn(nails, NailCategory.Bracelets));

            EventHost.Click(GameObject.Find("TakePhoto"));
            EngineHost.RunSeconds(3);
            EventHost.Click(GameObject.Find("Save"));
            // Single fails unless exactly one shot file is in the cache folder; saving must also
            // put a file of the same name in the Album folder.
            string shot = Directory.GetFiles(Application.temporaryCachePath, "shot_*.png").Single();
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Album", Path.GetFileName(shot))));
        }

        /// <summary>The finger taps a finger of the hand where the camera sees it, and the camera moves to it.</summary>
        static void TapFinger(CCNailControl nails, int finger)
        {
            // The Shape collider of the finger marks where to tap, and its world position is
            // turned into a screen point for the mouse.
            Vector3 nail = nails.ColliderControl.GetColliderTag(NailCategory.Shape, finger).transform.position;
            EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(nail));
            EngineHost.SetMouseButton(0, true);
            // The button is held for one step, so the press and the release fall in different
            // frames.
            EngineHost.Step();
            EngineHost.SetMouseButton(0, false);
            EngineHost.RunSeconds(2);
        }

        /// <summary>
        /// Presses the state button and waits two seconds while the camera moves.
        /// </summary>
        static void TapStateButton()
        {
            EventHost.Click(GameObject.Find("StateButton"));
            EngineHost.RunSeconds(2);
        }

        // The state button lets a tap pick a finger; a polish goes on that finger alone; the button takes the camera
        // back to the hand, where another finger is picked for another polish.
        [Fact]
        public void TappedFingerTakesThePolish()
        {
            CCNailControl nails = Enter();
            Tab("Polish");
            TapStateButton();
            TapFinger(nails, 2);
            // The tap is recorded as the selected finger in GameRecordStateModel.
            Assert.Equal(2, CocoRoot.GetInstance<GameRecordStateModel>().CurSelectFinger);
            Click("Polish_003");

            // The first of the two presses takes the camera back to the hand, and the second lets
            // the next tap pick a finger.
            TapStateButton();
            TapStateButton();
            TapFinger(nails, 4);
            Click("Polish_006");

            // Each polish sits only on its tapped finger, as the (finger, texture) pairs (2, 3)
            // and (4, 6), with no entry for any other finger.
            Assert.Equal(new[] { (2, 3), (4, 6) }, nails.GetItems(NailCategory.Polish).Select(t => (t.index, t.texture_index)).OrderBy(t => t));
            // Any exception the engine host caught during the taps fails the test here.
            Assert.Empty(EngineHost.Exceptions);
        }

        static void VideoTab(string category)
        {
            // Marks a rewarded ad ready, then opens the tab.
            RewardedAds.SetReadyForTest(true);
            Tab(category);
        }

        // A rhinestone takes a finger's pattern off; the one ring sits on a finger 2-5 of the left hand (and the same
        // finger of the right, 5 further on), another finger at each click.
        [Fact]
        public void RhinestoneReplacesPatternAndRingMovesEachClick()
        {
            CCNailControl nails = Enter();
            VideoTab("Pattern");
            Click("Pattern_001");
            VideoTab("Rhinestone");
            Click("Rhinestone_002");
            // Rhinestone_002 removes the pattern from every finger and puts texture 2 on each of
            // the five.
            Assert.Empty(Worn(nails, NailCategory.Pattern));
            Assert.Equal(new[] { 2, 2, 2, 2, 2 }, Worn(nails, NailCategory.Rhinestone));

            VideoTab("Ring");
            // The variable last starts at 0, outside 2-5, so the first click passes the NotEqual
            // check whatever finger it picks.
            int last = 0;
            for (int i = 0; i < 4; i++)
            {
                Click("Ring_001");
                int[] fingers = nails.GetItems(NailCategory.Ring).Select(t => t.index).OrderBy(f => f).ToArray();
                // Each click leaves exactly two ring entries, a left finger in 2-5 and that finger
                // plus 5, e.g. 3 and 8.
                Assert.Equal(2, fingers.Length);
                Assert.InRange(fingers[0], 2, 5);
                Assert.Equal(fingers[0] + 5, fingers[1]);
                // A finger only has to differ from the one before, so four clicks may come back to
                // a finger picked two clicks earlier.
                Assert.NotEqual(last, fingers[0]);
                last = fingers[0];
            }
        }

        [Fact]
        public void NailHandTakesTheRoleSkinColour()
        {
            Enter();
            CocoRoleEntity role = CocoRoot.GetInstance<CocoRoleControl>().CurRole;
            Color skin = role.Body.GetRenderer(CocoRoleRendererID.Body).material.color;
            Color hand = role.transform.Find("hand_001").GetComponent<SkinnedMeshRenderer>().material.color;
            // Checking that the skin is not white keeps the equality below from passing on two
            // untinted white materials.
            Assert.NotEqual(Color.white, skin);
            Assert.Equal(skin, hand);
        }
    }
}
