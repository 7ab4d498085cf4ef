/*
 * Registers the game's sound effects and background music under audio IDs, each with its resource
 * path, and then maps each scene to a list of background tracks. InitAudioDatas fills both tables.
 * GetSceneBgMusicID reads the scene table to choose a track. The scene table is built only inside
 * InitAudioDatas, so a lookup depends on that method having run first.
 */
using UnityEngine;
using System.Collections.Generic;
using ZenmeNia;

namespace Game
{
    public class GameAudioData : CocoAudioBaseData
    {
        /// <summary>
        /// Each scene maps to an array of candidate tracks, and GetSceneBgMusicID picks one at
        /// random. Several scenes share a track: Gym and both club date scenes use the same music.
        /// </summary>
        Dictionary<TallenorSceneID, CocoAudioID[]> m_SceneBgMusics;

        public GameAudioData() : base()
        {

        }

        /// <summary>
        /// Each AddAudioData call pairs an ID with an array of resource paths. Every entry here
        /// supplies exactly one path.
        /// </summary>
        public override void InitAudioDatas()
        {
            AddAudioData(CocoAudioID.Button_Click_01, new string[] { "sound_effect/button_click_01" });
            AddAudioData(CocoAudioID.Button_Click_02, new string[] { "sound_effect/button_click_02" });
            AddAudioData(CocoAudioID.Button_Click_03, new string[] { "sound_effect/button_click_03" });
            AddAudioData(CocoAudioID.Button_Click_04, new string[] { "sound_effect/button_click_04" });
            AddAudioData(CocoAudioID.Button_Click_05, new string[] { "sound_effect/button_click_05" });
            AddAudioData(CocoAudioID.Button_Click_06, new string[] { "sound_effect/button_click_06" });
            AddAudioData(CocoAudioID.Button_Click_07, new string[] { "sound_effect/button_click_07" });
            AddAudioData(CocoAudioID.Button_Click_08, new string[] { "sound_effect/score_add_to_bar_1.25" });

            AddAudioData(CocoAudioID.bgm_activites_music, new string[] { "bgm/activities_music" });
            AddAudioData(CocoAudioID.bgm_cover_map_music, new string[] { "bgm/map_music" });
            AddAudioData(CocoAudioID.bgm_dategame_music, new string[] { "bgm/date_music" });
            AddAudioData(CocoAudioID.bgm_gym_club_music, new string[] { "bgm/gym_club_date_music" });

            // The scene table is built after the audio entries are registered, so every ID it
            // lists already has a path.
            InitSceneBgMusics();
        }

        void InitSceneBgMusics()
        {
            // The None entry is the fallback for scenes that have no entry of their own, so it
            // must stay in this table.
            m_SceneBgMusics = new Dictionary<TallenorSceneID, CocoAudioID[]>
            {
                { TallenorSceneID.None, new CocoAudioID[] { CocoAudioID.bgm_activites_music } },
                { TallenorSceneID.Map, new CocoAudioID[] { CocoAudioID.bgm_cover_map_music } },

                // GYM && Nightclub
                { TallenorSceneID.Gym, new CocoAudioID[] { CocoAudioID.bgm_gym_club_music } },
                { TallenorSceneID.DateGame_Nightclub, new CocoAudioID[] { CocoAudioID.bgm_gym_club_music } },
                { TallenorSceneID.DateGame_GYM, new CocoAudioID[] { CocoAudioID.bgm_gym_club_music } },

                // DateGame
                { TallenorSceneID.DateGame_Cinema, new CocoAudioID[] { CocoAudioID.bgm_dategame_music } },
                { TallenorSceneID.DateGame_Home, new CocoAudioID[] { CocoAudioID.bgm_dategame_music } },
                { TallenorSceneID.DateGame_Park, new CocoAudioID[] { CocoAudioID.bgm_dategame_music } },
                { TallenorSceneID.DateGame_Restaurant, new CocoAudioID[] { CocoAudioID.bgm_dategame_music } },
                { TallenorSceneID.DateGame_School, new CocoAudioID[] { CocoAudioID.bgm_dategame_music } },
                { TallenorSceneID.DateGame_Shopping, new CocoAudioID[] { CocoAudioID.bgm_dategame_music } },

            };
        }

        public CocoAudioID GetSceneBgMusicID(TallenorSceneID sceneId)
        {
            // If the lookup for the scene yields null, the None entry's list is used, so an
            // unlisted scene gets the activities music.
            var musics = m_SceneBgMusics.GetValue(sceneId) ?? m_SceneBgMusics.GetValue(TallenorSceneID.None);
            // Every array holds one ID, so the random pick always returns that track until more
            // tracks are added.
            return musics.GetRandomItem();
        }
    }
}
