using System.Collections.Generic;
using System.Linq;
using TabTale;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;

namespace Game.Tests
{
    // Job 19: the rankings: the top-50 popup, the fans ranking popup over the saved rows, countries from countryjson
    // and the country scores.
    public class RankingTests
    {
        static T Add<T>(Component parent, string name) where T : Component
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        static GameObject Add(Component parent, string name)
        {
            return Add<RectTransform>(parent, name).gameObject;
        }

        [Fact]
        public void TheTopFiftyPopupRanksThePlayerFirst()
        {
            TestGame.Boot();
            Singleton<MissionController>.GetInstance().HandleCreateMission(); // the player's couple
            // The popup as its prefab holds it: the rows' parent and the inactive row template.
            var popup = new GameObject("RankPopup").AddComponent<RankPopup>();
            popup.gameObject.SetActive(false);
            var parent = Add<RectTransform>(popup, "Rows");
            var template = Add<RankItem>(popup, "Template");
            template.gameObject.SetActive(false);
            foreach (var (field, child) in new[] { ("m_rankText", "Rank"), ("m_name", "Name"), ("m_fans", "Fans") })
                EngineHost.SetSerializedField(template, field, Add<Text>(template, child));
            EngineHost.SetSerializedField(template, "m_rankImg", Add<Image>(template, "Medal"));
            EngineHost.SetSerializedField(template, "m_headIcon", Add<Image>(template, "Head"));
            EngineHost.SetSerializedField(popup, "m_parent", parent.transform);
            EngineHost.SetSerializedField(popup, "m_template", template);
            popup.gameObject.SetActive(true);
            EngineHost.Step(60);

            RankItem[] rows = parent.GetComponentsInChildren<RankItem>();
            Assert.Equal(50, rows.Length);
            string Text(RankItem row, string child) => row.transform.Find(child).GetComponent<Text>().text;
            Assert.Equal("Coco", Text(rows[0], "Name"));
            Assert.Equal("4900000", Text(rows[0], "Fans"));
            Assert.Equal("0", Text(rows[49], "Fans"));
            Assert.Equal("ranking_1st", rows[0].transform.Find("Medal").GetComponent<Image>().sprite.name);
            Assert.False(rows[0].transform.Find("Rank").gameObject.activeSelf);
            Assert.Equal("4", Text(rows[3], "Rank"));
            Assert.Equal("07", rows[6].transform.Find("Head").GetComponent<Image>().sprite.name);
        }

        [Fact]
        public void TheFansRankingShowsTheSavedRowsAndKeepsThePlayersPlace()
        {
            TestGame.Boot();
            Singleton<MissionController>.GetInstance().HandleCreateMission(); // the player's couple
            var record = CocoRoot.GetInstance<GameRecordStateModel>();
            // The saved ranking rows, the player's among them.
            record.RankItemDataList.AddRange(new[]
            {
                new RankCharacterData { Name = "Laura", fansNum = 500 },
                new RankCharacterData { Name = "Coco", fansNum = 300, isMy = true },
                new RankCharacterData { Name = "Tina", fansNum = 100 },
            });

            // The popup as its prefab holds it: the panel scaled in from its origin, the gym list (content under
            // a scroll view, laid out by a grid), the country list, masks, particles and the debug panel.
            var popup = new GameObject("RankPopupControl", typeof(RectTransform)).AddComponent<RankPopupControl>();
            popup.gameObject.SetActive(false);
            var panel = Add<RectTransform>(popup, "Panel");
            var gym = Add(panel, "Gym");
            var scroll = Add<ScrollRect>(gym.transform, "Scroll");
            ((RectTransform)scroll.transform).sizeDelta = new Vector2(400, 300);
            var content = Add<GridLayoutGroup>(Add<RectTransform>(scroll, "Viewport"), "Content");
            content.cellSize = new Vector2(400, 100);
            var fields = new Dictionary<string, object>
            {
                { "m_ScaleParent", panel.transform }, { "m_Origin", Add<RectTransform>(popup, "Origin").transform },
                { "m_GymParent", gym }, { "m_GymContent", (RectTransform)content.transform },
                { "m_CountryParent", Add(panel, "Country") }, { "m_CountryContent", Add<RectTransform>(panel, "CountryContent") },
                { "m_LevelupPar", Add<ParticleSystem>(panel, "Fireworks") }, { "m_CountryBtnPar", Add<ParticleSystem>(panel, "CountryFx") },
                { "m_Mask", Add(popup, "Mask") }, { "m_LoadingMask", Add(panel, "Loading") },
                { "m_DebugModePanel", Add(panel, "Debug") }, { "m_CloseDebug", Add<CocoUINormalButton>(panel, "CloseDebug") },
                { "handTip", Add(panel, "HandTip") }, { "bgButton", Add(panel, "Bg") },
            };
            foreach (var field in fields)
                EngineHost.SetSerializedField(popup, field.Key, field.Value);
            Add<RankRecordTimeView>(popup, "RecordTime");
            popup.gameObject.SetActive(true);
            EngineHost.RunSeconds(3);

            RankItemButton[] rows = content.GetComponentsInChildren<RankItemButton>();
            Assert.Equal(new[] { 1, 2, 3 }, rows.Select(r => r.level));
            Assert.Equal("500", rows[0].transform.Find("Item/Fans").GetComponent<Text>().text);
            Assert.Equal(new[] { false, true, false }, rows.Select(r => r.transform.Find("Mine").gameObject.activeSelf));
            CountryJsonData.Instance.RecordCountryIndex = CountryJsonData.Instance.CountryCodeToIndex("FR");
            CocoRoot.GetInstance<CocoPopupClosedSignal>().Dispatch("SelectCountryPopup"); // the player picked a country
            Assert.Equal("fr", rows[1].transform.Find("Flag").GetComponent<Image>().sprite.name);
            Assert.Equal(50, record.CharacterLastIndex);
            Assert.True(popup.Active);
            Assert.True((System.DateTime.Now - CocoRoot.GetInstance<GameTimeRecordStateModel>().RecordTime).TotalMinutes < 1);

            CocoRoot.GetInstance<BackButtonService>().PressBackButton();
            EngineHost.RunSeconds(1);
            Assert.True(popup == null);
        }

        [Fact]
        public void CountriesComeFromCountryjsonAndTheChosenOneIsKept()
        {
            TestGame.Boot();
            CountryJsonData countries = CountryJsonData.Instance;
            Assert.Equal(countries.GetCountryCount(), CountryJsonData.Instance.GetCountryJsonInfoListByGroup(EGroupType.A).Count
                + new[] { EGroupType.B, EGroupType.C, EGroupType.D }.Sum(g => countries.GetCountryJsonInfoListByGroup(g).Count));
            Assert.Equal("Flags/us", countries.GetCountryIcon("US"));
            Assert.Equal(1, countries.RecordCountryIndex);
            int us = countries.CountryCodeToIndex("US");
            countries.RecordCountryIndex = us; // chosen in the country popup

            TestGame.Restart();
            Assert.Equal("US", CountryJsonData.Instance.RecordCountryCode);
            CountryJsonData.Instance.InitSpecialCountry();
            var drawn = Enumerable.Range(0, 16).Select(i => CountryJsonData.Instance.GetSpecialCountry()).ToList();
            Assert.Equal(15, drawn.Count(d => d != ""));
            Assert.Contains("Flags/il", drawn); // the player's own flag is in the list already
            Assert.Equal("", drawn[15]);
        }

        [Fact]
        public void CountryScoresSortDownAndThePlayerRanksAboveTheFirstCountryItBeats()
        {
            TestGame.Boot();
            var scores = CocoRoot.GetInstance<GameCountryScoreStateModel>();
            scores.CountryDataList = new List<CountryData>
            {
                new CountryData { countrySimpleName = "Flags/fr", score = 0 },
                new CountryData { countrySimpleName = "Flags/de", score = 30 },
                new CountryData { countrySimpleName = "Flags/jp", score = -5 },
                new CountryData { countrySimpleName = "Flags/cn", score = 10 },
            };
            CountryScoreDataTool tool = CountryScoreDataTool.Instance;
            tool.SortCountryDataList();
            Assert.Equal(new[] { "Flags/de", "Flags/cn", "Flags/fr", "Flags/jp" }, scores.CountryDataList.Select(c => c.countrySimpleName));
            tool.CheckLevel(); // the player's score, 0, ties France and beats Japan
            Assert.Equal(4, tool.curCountryIndex);
        }
    }
}
