using System.Linq;
using TabTale;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenmeNia;
using static Game.Tests.MapTests;

namespace Game.Tests
{
    // Job 19: the ranking opened from the map (the countries of countryjson and the player ranked by the saved fans),
    // countries from countryjson and the country scores.
    public class RankingTests
    {
        // The ranking opened from the map's button by a returning player with the saved fans; its rows once the player's
        // row has moved to its rank.
        static RankItemButton[] OpenRanking(int fans)
        {
            EnterMap(1, before: () => Saved.GirlFans = fans); // the player's couple, whose role names the player
            return OpenRanking();
        }

        static RankItemButton[] OpenRanking()
        {
            EventHost.Click(UnityEngine.Object.FindObjectsOfType<GamePopupButton>().Single(b => b.ButtonKey == "RankPopup").gameObject);
            EngineHost.Step(2);
            var popup = UnityEngine.Object.FindObjectOfType<RankPopupControl>();
            Assert.True(popup != null && popup.Active);
            EngineHost.RunSeconds(6);
            Assert.Empty(Thrown);
            return popup.GetComponentsInChildren<RankItemButton>();
        }

        [Fact]
        public void TheMapsButtonOpensTheRankingOfTheCountriesAndThePlayerRanksByTheSavedFans()
        {
            RankItemButton[] rows = OpenRanking(0);
            RankItemButton mine = rows.Single(r => r.MyData.isMy);
            var others = rows.Where(r => r != mine).ToList();
            // A row for each country drawn by group, named after it, not the player's own; the player under them.
            int drawn = RankData.Instance.GameCountryGroups.Count;
            Assert.InRange(others.Count, drawn - 1, drawn); // one less when a draw hit the player's own country
            foreach (RankItemButton row in others)
            {
                CountryJsonInfo country = CountryJsonData.Instance.GetCountryInfoByIndex(CountryJsonData.Instance.CountryIconNameToIndex(row.MyData.countrySimpleName));
                Assert.Equal(country.IconPath, row.MyData.countrySimpleName);
                Assert.Equal(country.En, row.transform.Find("Item/Name").GetComponent<Text>().text);
                Assert.Equal(country.Group, row.MyData.countryGroup);
            }
            Assert.Equal(others.Count, others.Select(r => r.MyData.countrySimpleName).Distinct().Count());
            Assert.DoesNotContain(others, r => r.MyData.countrySimpleName == CountryJsonData.Instance.GetRecordCountryIcon());
            Assert.Equal(rows.Length, mine.level); // no fans: last
            Assert.Equal(rows.Length.ToString(), mine.transform.Find("Item/Rank").GetComponent<Text>().text);
            Assert.True(mine.transform.Find("Mine").gameObject.activeSelf);
            Assert.Equal(Saved.GetRoleNameByRoleID(CocoRoot.GetInstance<GameGlobalData>().CurGameRoleId), mine.transform.Find("Item/Name").GetComponent<Text>().text);
            CountryJsonData.Instance.RecordCountryIndex = CountryJsonData.Instance.CountryCodeToIndex("FR");
            CocoRoot.GetInstance<CocoPopupClosedSignal>().Dispatch("SelectCountryPopup"); // the player picked a country
            Assert.Equal("fr", mine.transform.Find("Flag").GetComponent<Image>().sprite.name);

            CocoRoot.GetInstance<BackButtonService>().PressBackButton();
            EngineHost.RunSeconds(1);
            Assert.Null(UnityEngine.Object.FindObjectOfType<RankPopupControl>());

            // More fans than every country: the player's row climbs from the bottom to the top, the rows it passes move
            // down one; the rank is saved for the next opening.
            rows = OpenRanking(500);
            mine = rows.Single(r => r.MyData.isMy);
            Assert.Equal(1, mine.level);
            Assert.Equal(Enumerable.Range(1, rows.Length), rows.Select(r => r.level).OrderBy(l => l));
            Assert.Equal("500", mine.transform.Find("Item/Fans").GetComponent<Text>().text);
            Assert.Equal(1, Saved.CharacterLastIndex);
            CocoRoot.GetInstance<BackButtonService>().PressBackButton();
            EngineHost.RunSeconds(1);
            rows = OpenRanking(); // opened again, the player's row is shown at its rank
            Assert.Equal(rows.Select((r, i) => i + 1), rows.Select(r => r.level));
            Assert.True(rows[0].MyData.isMy);
        }

        [Fact]
        public void ANewPlayerOpensTheRankingDuringTheMapsIntroBeforeTheFirstMission()
        {
            EnterMap(created: 0, before: () => Saved.IsFirstTaskComplete = false); // a fresh save: the map's intro
            EngineHost.RunSeconds(1);
            EventHost.Click(CocoStoryDialogManager.Instance.transform.Find("Canvas/Mask").gameObject); // the first dialog
            EngineHost.RunSeconds(1);
            Assert.Null(Singleton<MissionController>.GetInstance().GetCurMissionData());
            RankItemButton mine = OpenRanking().Single(r => r.MyData.isMy);
            Assert.Equal(Saved.GetRoleNameByRoleID(GameRoleID.Tallenor), mine.transform.Find("Item/Name").GetComponent<Text>().text);
            Assert.Contains(Saved.RankItemDataList, r => r.isMy);
            EventHost.Click(UnityEngine.Object.FindObjectOfType<RankPopupControl>().transform.Find("Panel/Close").gameObject);
            EngineHost.RunSeconds(1);
            Assert.Null(UnityEngine.Object.FindObjectOfType<RankPopupControl>());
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
        public void TheCountryRankingListsCountryjsonAndThePlayerRanksAboveTheFirstCountryItsFansBeat()
        {
            TestGame.Boot();
            CountryScoreDataTool tool = CountryScoreDataTool.Instance;
            var scores = CocoRoot.GetInstance<GameCountryScoreStateModel>();
            Assert.Equal(CountryJsonData.Instance.GetCountryCount(), scores.CountryDataList.Count);
            CountryData mine = scores.CountryDataList.Single(c => c.isMy);
            Assert.Equal(CountryJsonData.Instance.GetRecordCountryIcon(), mine.countrySimpleName);
            Assert.Equal(CountryJsonData.Instance.GetRecordCountryName(), mine.countryName);
            Assert.Equal(8, tool.curCountryIndex); // no fans: a tie beats no country, the rank stays

            scores.CountryDataList.First(c => c.countrySimpleName == "Flags/de").score = 30;
            scores.CountryDataList.First(c => c.countrySimpleName == "Flags/jp").score = 10;
            CocoRoot.GetInstance<GameRecordStateModel>().GirlFans = 10;
            tool.SortCountryDataList();
            Assert.Equal(new[] { "Flags/de", "Flags/jp" }, scores.CountryDataList.Take(2).Select(c => c.countrySimpleName));
            tool.CheckLevel(); // 10 fans tie Japan, beat the third
            Assert.Equal(3, tool.curCountryIndex);
        }
    }
}
