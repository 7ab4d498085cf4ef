/*
 * Holds the current role's makeup choice per category as a texture index in a lazily created
 * singleton, and mirrors each change into the current mission's main entity. The constructor seeds
 * eight categories with 0, then InitMakeupRoleData replaces them with the saved entries when a
 * mission and main entity exist. SetData, GetTextureIndex and ContainsData act only on categories
 * listed in ShowRecordCategory. Remove skips that check, and for beards or moustache it also drops
 * a dress-up entry.
 */
using ZenmeNia;
using System.Collections.Generic;

namespace Game
{
    public class MakeupRoleData
    {
        /// <summary>
        /// Categories not in this list are neither stored nor reported; for example, Beards is
        /// absent, so SetData(Beards, 1) does nothing. Entries are only read here, never changed.
        /// </summary>
        public List<TallenorMakeupCategory> ShowRecordCategory = new List<TallenorMakeupCategory>()
                                                                 {
                                                                     TallenorMakeupCategory.Painting,
                                                                     TallenorMakeupCategory.Eyebrow,
                                                                     TallenorMakeupCategory.Eyecolor,
                                                                     TallenorMakeupCategory.Eyelash,
                                                                     TallenorMakeupCategory.Eyeline,
                                                                     TallenorMakeupCategory.Eyeshadow,
                                                                     TallenorMakeupCategory.Lipgloss,
                                                                     TallenorMakeupCategory.Lipstick,
                                                                     TallenorMakeupCategory.Cheek,
                                                                     TallenorMakeupCategory.ForeheadPainting,
                                                                     TallenorMakeupCategory.Eyecolor_Boy,
                                                                     TallenorMakeupCategory.Cheek_Boy,
                                                                     TallenorMakeupCategory.Painting_Boy,
                                                                     TallenorMakeupCategory.boy_eyebrow,
                                                                     TallenorMakeupCategory.BoySkinColor,
                                                                     TallenorMakeupCategory.GirlSkinColor,
                                                                     TallenorMakeupCategory.BoyHairColor,
                                                                     TallenorMakeupCategory.GirlHairColor,
                                                                     TallenorMakeupCategory.BoyBeardColor,
                                                                     TallenorMakeupCategory.BoyMoustacheColor
                                                                 };

        /// <summary>
        /// Created by the first access to Instance.
        /// </summary>
        private static MakeupRoleData _this;

        /// <summary>
        /// One texture index per category; a missing key means nothing is recorded.
        /// </summary>
        private Dictionary <TallenorMakeupCategory, int> m_SavaData;

        /// <summary>
        /// The eight zero entries are defaults. InitMakeupRoleData clears them whenever a mission
        /// and main entity exist, even if the saved list is empty, so they survive only when there
        /// is no such mission or entity.
        /// </summary>
        public MakeupRoleData()
        {
            m_SavaData = new Dictionary <TallenorMakeupCategory, int>();
            m_SavaData.Add(TallenorMakeupCategory.Eyecolor,     0);
            m_SavaData.Add(TallenorMakeupCategory.Eyecolor_Boy, 0);
            m_SavaData.Add(TallenorMakeupCategory.Eyebrow,      0);
            m_SavaData.Add(TallenorMakeupCategory.boy_eyebrow,  0);

            m_SavaData.Add(TallenorMakeupCategory.BoySkinColor,  0);
            m_SavaData.Add(TallenorMakeupCategory.GirlSkinColor, 0);

            m_SavaData.Add(TallenorMakeupCategory.BoyHairColor,  0);
            m_SavaData.Add(TallenorMakeupCategory.GirlHairColor, 0);

            InitMakeupRoleData();
        }

        public static MakeupRoleData Instance
        {
            get
            {
                if (_this == null)
                {
                    _this = new MakeupRoleData();
                }

                return _this;
            }
        }

        /// <summary>
        /// Can be called again to reload from the mission. Null saved entries are skipped, and a
        /// later entry for the same category overwrites an earlier one.
        /// </summary>
        public void InitMakeupRoleData()
        {
            MissionData tCurMissionData = Singleton <MissionController>.GetInstance().GetCurMissionData();
            if (tCurMissionData == null)
            {
                return;
            }

            GameRoleDB tGameRoleDB = tCurMissionData.GetMainEntity();
            if (tGameRoleDB == null)
            {
                return;
            }

            m_SavaData.Clear();
            for (int i = 0; i < tGameRoleDB.makeupData.Count; ++i)
            {
                GameCharacterMakeupData tGameCharacterMakeupData = tGameRoleDB.makeupData[i];
                if (tGameCharacterMakeupData == null)
                {
                    continue;
                }

                m_SavaData[tGameCharacterMakeupData.m_CurMakeupCategory] = tGameCharacterMakeupData.m_Index;
            }
        }

        /// <summary>
        /// Builds new data objects only for recorded categories that also appear in
        /// GameMakeupData's category list; stored entries are not handed out.
        /// </summary>
        public List <GameCharacterMakeupData> GetGameCharacterMakeUpDataList()
        {
            List <GameCharacterMakeupData> tResult = new List <GameCharacterMakeupData>();
            GameMakeupData                 tGameMakeupData = CocoRoot.GetInstance<GameMakeupData>();
            List <TallenorMakeupCategoryData>  tCategoryDataList = tGameMakeupData.GetCategoryList();
            foreach (TallenorMakeupCategory tCategory in m_SavaData.Keys)
            {
                for (int i = 0; i < tCategoryDataList.Count; ++i)
                {
                    if (tCategoryDataList[i].Category == tCategory)
                    {
                        GameCharacterMakeupData tData = new GameCharacterMakeupData();
                        tData.m_CurMakeupCategory = tCategory;
                        tData.m_Index             = m_SavaData[tCategory];
                        tResult.Add(tData);

                        break;
                    }
                }
            }

            return tResult;
        }

        /// <summary>
        /// The in-memory value is updated before the mission check, so it changes even when nothing
        /// can be persisted. Every saved entry with this category gets the new index, and a new
        /// entry is added only when none matched.
        /// </summary>
        public void SetData(TallenorMakeupCategory category, int textureIndex)
        {
            if (!ShowRecordCategory.Contains(category))
            {
                return;
            }

            if (m_SavaData.ContainsKey(category))
            {
                m_SavaData[category] = textureIndex;
            }
            else
            {
                m_SavaData.Add(category, textureIndex);
            }

            MissionData tCurMissionData = Singleton <MissionController>.GetInstance().GetCurMissionData();
            if (tCurMissionData == null)
            {
                return;
            }

            GameRoleDB tGameRoleDB = tCurMissionData.GetMainEntity();
            if (tGameRoleDB == null)
            {
                return;
            }

            bool tFind = false;
            for (int i = 0; i < tGameRoleDB.makeupData.Count; ++i)
            {
                if (tGameRoleDB.makeupData[i].m_CurMakeupCategory == category)
                {
                    tGameRoleDB.makeupData[i].m_Index = textureIndex;
                    tFind                             = true;
                }
            }

            if (!tFind)
            {
                tGameRoleDB.makeupData.Add(new GameCharacterMakeupData(category, textureIndex));
            }
        }

        /// <summary>
        /// Does not check ShowRecordCategory. Only the last saved makeup entry for the category is
        /// removed. For beards and moustache, one dress-up entry whose value contains the mapped
        /// dress-up category name is also removed, searching from the end.
        /// </summary>
        public void Remove(TallenorMakeupCategory category)
        {
            if (m_SavaData.ContainsKey(category))
            {
                m_SavaData.Remove(category);
            }

            MissionData tCurMissionData = Singleton <MissionController>.GetInstance().GetCurMissionData();
            if (tCurMissionData == null)
            {
                return;
            }

            GameRoleDB tGameRoleDB = tCurMissionData.GetMainEntity();
            if (tGameRoleDB == null)
            {
                return;
            }

            for (int i = tGameRoleDB.makeupData.Count - 1; i >= 0; --i)
            {
                if (tGameRoleDB.makeupData[i].m_CurMakeupCategory == category)
                {
                    tGameRoleDB.makeupData.RemoveAt(i);
                    break;
                }
            }

            if (category == TallenorMakeupCategory.Beards
                || category == TallenorMakeupCategory.Moustache)
            {
                string pDressUpCategory = GameMakeupData.MakeupCategory2DressUpCategory(category);
                for (int i = tGameRoleDB.dressupData.Count - 1; i >= 0; --i)
                {
                    if (tGameRoleDB.dressupData[i].Contains(pDressUpCategory))
                    {
                        tGameRoleDB.dressupData.Remove(tGameRoleDB.dressupData[i]);
                        break;
                    }
                }
            }
        }

        //移除所有需要更换顺序的部件
        public void RemoveAll()
        {
            // Clears both the girl and boy painting regardless of the role's gender. Each call
            // looks up the mission again and persists on its own.
            Remove(TallenorMakeupCategory.Painting);
            Remove(TallenorMakeupCategory.Painting_Boy);
            Remove(TallenorMakeupCategory.Cheek);
            Remove(TallenorMakeupCategory.Eyeshadow);
        }

        /// <summary>
        /// True only when the category is recorded and its stored index equals textureIndex.
        /// </summary>
        public bool ContainsData(TallenorMakeupCategory category, int textureIndex)
        {
            if (!ShowRecordCategory.Contains(category))
            {
                return false;
            }

            if (!m_SavaData.ContainsKey(category))
            {
                return false;
            }

            return m_SavaData[category] == textureIndex;
        }

        /// <summary>
        /// The category argument is checked first for beard and moustache colors; in every other
        /// case the data's own category is used. A boy hair color also sets the beard and moustache
        /// colors, so data with m_Index 3 writes 3 to all three.
        /// </summary>
        public void SetData(TallenorMakeupItemData data, TallenorMakeupCategory category)
        {
            if (category == TallenorMakeupCategory.BoyBeardColor)
            {
                SetData(TallenorMakeupCategory.BoyBeardColor, data.m_Index);
            }
            else if (category == TallenorMakeupCategory.BoyMoustacheColor)
            {
                SetData(TallenorMakeupCategory.BoyMoustacheColor, data.m_Index);
            }
            else if (data.Category == TallenorMakeupCategory.BoyHairColor)
            {
                SetData(TallenorMakeupCategory.BoyHairColor, data.m_Index);
                SetData(TallenorMakeupCategory.BoyMoustacheColor, data.m_Index);
                SetData(TallenorMakeupCategory.BoyBeardColor, data.m_Index);
            }
            else
            {
                SetData(data.Category, data.m_Index);
            }
        }

        /// <summary>
        /// A null item counts as not applied.
        /// </summary>
        public bool ContainsData(TallenorMakeupItemData data)
        {
            if (data == null)
            {
                return false;
            }

            return ContainsData(data.Category, data.m_Index);
        }

        /// <summary>
        /// Returns -1 for an unlisted or unrecorded category. GetItemIndexs treats -1 as the signal
        /// to fall back to parsing dress ids.
        /// </summary>
        public int GetTextureIndex(TallenorMakeupCategory category)
        {
            if (!ShowRecordCategory.Contains(category))
            {
                return -1;
            }

            if (!m_SavaData.ContainsKey(category))
            {
                return -1;
            }

            return m_SavaData[category];
        }
    }
}
