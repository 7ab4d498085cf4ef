/*
 * Holds the fixed data for the date-game scenes and deals them out in a random order that survives
 * restarts. Init builds one DateGameSceneData per scene, each with a scene ID, a
 * SceneKissRoleState, a string key and its SceneWatchPoint entries. GetSceneData() draws an ID
 * from a bag of remaining IDs, removes it and saves the rest to PlayerPrefs as JSON.
 * GetSceneData(pId) takes a requested scene out of the bag without drawing. Both call
 * InitDateGameScene first, which loads the saved bag or refills it with all IDs from 101 to 199,
 * so each ID is dealt once per cycle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using TabTale;
public class DateGameSceneDB : Singleton<DateGameSceneDB>
{
    /// <summary>
    /// Scene records built by Init; lookups match on sceneID, so an ID in the bag with no record
    /// here makes GetSceneData return null.
    /// </summary>
    private List<DateGameSceneData> _Data;

    /// <summary>
    /// IDs not yet dealt in the current cycle, as plain ints; null until InitDateGameScene first
    /// runs, and written to PlayerPrefs after every random draw.
    /// </summary>
    private List<int> _RandomScene;
    /// <summary>
    /// PlayerPrefs key under which the bag is stored as a JSON int array; changing it makes
    /// existing installs start a fresh cycle, and the old entry stays behind unread.
    /// </summary>
    private string _Scenekey = "DateGameSceneDB_RandomScene_Key";
    /// <summary>
    /// Builds _Data from scratch, so a second call replaces all eight scene records rather than
    /// adding to them; it does not touch the bag.
    /// </summary>
    public override void Init()
    {
        _Data = new List<DateGameSceneData>();

        #region Nightclub
        // Each record takes its scene ID, a SceneKissRoleState and a string key; the state is
        // Stand here and for school, gym and shopping, and Seat for park, restaurant, cinema and
        // home.
        DateGameSceneData data_Nightclub = new DateGameSceneData(Game.TallenorSceneID.DateGame_Nightclub
                                                                        , SceneKissRoleState.Stand
                                                                        , "location_bar");

        // Watch points take a side, a DateGameMove kind and three vectors; the two Nightclub Stand
        // points mirror each other, (1,0,-2) against (-1,0,-2), and 0.38 against -0.38 in the
        // third vector.
        data_Nightclub.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Stand
                                                                       , new Vector3(1, 0, -2)
                                                                       , Vector3.zero
                                                                       , new Vector3(0.38f, 0.96f, 0.65f)));
        data_Nightclub.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Stand
                                                                                    , new Vector3(-1, 0, -2)
                                                                                    , Vector3.zero
                                                                                    , new Vector3(-0.38f, 0.96f, 0.65f)));
        // Move points use Vector3.zero as the third vector; the Nightclub, Park, School and
        // Shopping scenes each have exactly one, and each is on the Left side.
        data_Nightclub.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Move
                                                                        , new Vector3(3, 0, -1)
                                                                        , new Vector3(0, 0, 0)
                                                                        , Vector3.zero));
        _Data.Add(data_Nightclub);
        #endregion

        #region DateGameSceneDB_ParkData
        DateGameSceneData data_Park = new DateGameSceneData(Game.TallenorSceneID.DateGame_Park
                                                             , SceneKissRoleState.Seat
                                                             , "location_park");

        data_Park.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Stand
                                                                                      , new Vector3(1.35f, 0, -2.74f)
                                                                                      , Vector3.zero
                                                                                      , new Vector3(0.47f, 0.97f, 0.75f)));
        data_Park.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Stand
                                                                              , new Vector3(-1.4f, 0, -3.2f)
                                                                        , Vector3.zero
                                                                        , new Vector3(-0.05f, 0.97f, 0.75f)));
        // Vector3.down * 15 is (0, -15, 0); some Seat points set only this y component of the
        // second vector, as Home does with Vector3.up * 10 and Vector3.up * 50.
        data_Park.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Seat
                                                    , new Vector3(-0.5f, 0, -2.65f)
                                                    , Vector3.down * 15
                                                    , new Vector3(0.47f, 0.97f, 0.75f)));
        data_Park.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left
                                                        , DateGameMove.Move
                                                        , new Vector3(3, 0, -1.5f)
                                                        , new Vector3(0, 0, 0)
                                                        , Vector3.zero));
        _Data.Add(data_Park);
        #endregion

        #region DateGameSceneDB_RestaurantData
        DateGameSceneData data_Restaurant = new DateGameSceneData(Game.TallenorSceneID.DateGame_Restaurant
                                                             , SceneKissRoleState.Seat
                                                             , "location_restrant");

        data_Restaurant.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Stand
                                                                                      , new Vector3(1.56f, 0, -2.56f)
                                                                                      , Vector3.zero
                                                                                      , new Vector3(0.64f, 1.17f, 1.39f)));
        data_Restaurant.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Seat
                                                                              , new Vector3(1.018f, 0, -4.3f)
                                                                        , new Vector3(0, 0, 0)
                                                                        , new Vector3(0.27f, 1.06f, 0.52f)));
        // In the Restaurant only this point has a non-zero y in its first vector, and its second
        // vector (0, -10, 0) equals Vector3.down * 10.
        data_Restaurant.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Seat
                                                    , new Vector3(-0.99f, -0.02f, -2.629f)
                                                    , new Vector3(0, -10, 0)
                                                    , new Vector3(-0.21f, 1.06f, 0.52f)));
        
        _Data.Add(data_Restaurant);
        #endregion

        #region Cinema
        DateGameSceneData data_Cinema = new DateGameSceneData(Game.TallenorSceneID.DateGame_Cinema
                                                     , SceneKissRoleState.Seat
                                                     , "location_cinema");

        // Every Cinema watch point is Seat, two per side, and both Right points share the third
        // vector (-0.26, 0.96, 0.73), the mirror of the Left ones.
        data_Cinema.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Seat
                                                                              , new Vector3(0.7f, 0, -0.95f)
                                                                        , Vector3.zero
                                                                        , new Vector3(0.26f, 0.96f, 0.73f)));
        data_Cinema.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Seat
                                                                              , new Vector3(0.5f, 0.25f, -1.9f)
                                                                        , Vector3.zero
                                                                        , new Vector3(0.26f, 0.96f, 0.73f)));
        data_Cinema.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Seat
                                                    , new Vector3(-0.5f, 0.2f, -1.9f)
                                                    , Vector3.zero
                                                    , new Vector3(-0.26f, 0.96f, 0.73f)));
        data_Cinema.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Seat
                                                        , new Vector3(-0.75f, 0, -0.95f)
                                                        , Vector3.zero
                                                        , new Vector3(-0.26f, 0.96f, 0.73f)));
        _Data.Add(data_Cinema);
        #endregion

        #region DateGameSceneDB_SchoolData
        DateGameSceneData data_school = new DateGameSceneData(Game.TallenorSceneID.DateGame_School
                                                     , SceneKissRoleState.Stand
                                                     , "location_school");

        data_school.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Stand
                                                                      , new Vector3(1.6f, 0, -0.39f)
                                                                      , Vector3.zero
                                                                      , new Vector3(0.75f, 1.28f, 3.5f)));
        data_school.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Stand
                                                                              , new Vector3(-1f, 0, 0)
                                                                        , Vector3.zero
                                                                        , new Vector3(0.3f, 1.28f, 3.5f)));

        // Stand_School is a separate DateGameMove value, used by this point alone among the scenes
        // built here.
        data_school.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Stand_School
                                                    , new Vector3(0.7f, 0, 0)
                                                    , Vector3.zero
                                                    , new Vector3(0.06f, 1.36f, 4.17f)));

        data_school.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Move
                                                        , new Vector3(3, 0, 1.15f)
                                                        , new Vector3(0, 0, 0)
                                                        , Vector3.zero));
        _Data.Add(data_school);
        #endregion

        #region Gym
        // Gym, Restaurant, Cinema and Home have no Move point, so code reading watch points cannot
        // assume every scene contains each DateGameMove kind.
        DateGameSceneData data_Gym = new DateGameSceneData(Game.TallenorSceneID.DateGame_GYM
                                                     , SceneKissRoleState.Stand
                                                     , "location_GYM");

        data_Gym.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Stand
                                                                      , new Vector3(1.61f, 0, -1.41f)
                                                                      , Vector3.zero
                                                                      , new Vector3(0.56f, 1.18f, 2.51f)));
        data_Gym.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Stand
                                                                              , new Vector3(-0.91f, 0, -2.07f)
                                                                        , Vector3.zero
                                                                        , new Vector3(-0.43f, 1.1f, 2.36f)));

        data_Gym.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Stand
                                                    , new Vector3(-1.65f, 0, -1.12f)
                                                    , Vector3.zero
                                                    , new Vector3(-0.45f, 1.18f, 3.0f)));

        _Data.Add(data_Gym);
        #endregion

        #region Home
        DateGameSceneData data_Home = new DateGameSceneData(Game.TallenorSceneID.DateGame_Home
                                                             , SceneKissRoleState.Seat
                                                             , "location_home");

        // Every Home point is Seat; the three differ in their second vector, (0,-15,0), (0,10,0)
        // and (0,50,0).
        data_Home.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Seat
                                                                                      , new Vector3(1.33f, 0, -2.7f)
                                                                                      , Vector3.down * 15
                                                                                      , new Vector3(0.624f, 0.84f, 0.41f)));
        data_Home.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Seat
                                                                              , new Vector3(-0.5f, 0, -2.3f)
                                                                        , Vector3.up * 10
                                                                        , new Vector3(-0.05f, 0.84f, 0.41f)));
        data_Home.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Seat
                                                    , new Vector3(-1.3f, 0, -2f)
                                                    , Vector3.up * 50
                                                    , new Vector3(-0.32f, 0.96f, 0.9f)));
        _Data.Add(data_Home);

        #endregion

        #region Shopping
        DateGameSceneData data_shopping = new DateGameSceneData(Game.TallenorSceneID.DateGame_Shopping
                                             , SceneKissRoleState.Stand
                                             , "location_shop");

        data_shopping.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Stand
                                                                      , new Vector3(1.35f, 0, -3.07f)
                                                                      , Vector3.zero
                                                                      , new Vector3(0.5f, 1.12f, 0.57f)));
        data_shopping.AddWatchPoint(new SceneWatchPoint(DateGameDir.Right, DateGameMove.Stand
                                                                              , new Vector3(-1.21f, 0, -3.05f)
                                                                        , Vector3.zero
                                                                        , new Vector3(-0.5f, 1.12f, 0.57f)));

        data_shopping.AddWatchPoint(new SceneWatchPoint(DateGameDir.Left, DateGameMove.Move
                                                        , new Vector3(3, 0, -1.4f)
                                                        , new Vector3(0, 0, 0)
                                                        , Vector3.zero));
        // Shopping is the eighth and last record; the scene IDs here need to match the
        // Game.TallenorSceneID values between 101 and 199, which are what feed the random bag.
        _Data.Add(data_shopping);
        #endregion

    }

    public DateGameSceneData GetSceneData()
    {
        InitDateGameScene();
        // GetRandomItem picks from the remaining IDs; after InitDateGameScene the list is
        // non-empty unless the enum has no value from 101 to 199.
        int sceneId = _RandomScene.GetRandomItem();
        // Removing the drawn ID is what prevents repeats: with a bag of 101, 102, 103, drawing 102
        // leaves 101 and 103, and once both are drawn the empty list makes the next call refill
        // all three.
        _RandomScene.Remove(sceneId);
        // Saving right after each draw keeps the cycle across restarts; an empty list is saved as
        // [] and refilled on the next call.
        PlayerPrefs.SetString(_Scenekey, JsonMapper.ToJson(_RandomScene));
        Game.TallenorSceneID tSceneId = (Game.TallenorSceneID)sceneId;
        // The cast ID is matched against sceneID; List.Find returns null if no record carries that
        // ID.
        DateGameSceneData data = _Data.Find(
            delegate (DateGameSceneData item)
            { return item.sceneID == tSceneId; }
            );
        return data;

    }

    /// <summary>
    /// Returns the record for a specific scene and takes that scene out of the bag, so the next
    /// random draw in this cycle cannot repeat it.
    /// </summary>
    public DateGameSceneData GetSceneData(Game.TallenorSceneID pId)
    {
        InitDateGameScene();
        int key = (int)pId;
        if (key <= 100 || key >= 200)
        {
            key = 101;
            Debug.LogError("TallenorSceneID Error !!!!!");
        }
        // Removal is skipped for IDs already dealt; the change is not saved here and reaches
        // PlayerPrefs only with the next random draw's save.
        if (_RandomScene.Contains(key))
        {
            _RandomScene.Remove(key);
        }
        // Returns null when no record has sceneID equal to pId.
        return _Data.Find(
            delegate (DateGameSceneData item)
            { return item.sceneID == pId; }
            );
    }

    /// <summary>
    /// Reads the saved bag at most once per run. Whenever the bag is missing or empty, it is
    /// refilled with every Game.TallenorSceneID value from 101 to 199.
    /// </summary>
    private void InitDateGameScene()
    {
        // Only a null list is loaded from PlayerPrefs; the saved text must be a JSON array of
        // ints, as written by GetSceneData().
        if (_RandomScene == null && PlayerPrefs.HasKey(_Scenekey))
        {
            _RandomScene = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString(_Scenekey));
        }
        // An empty list, whether loaded or left after the last draw, is treated the same as a
        // missing one.
        if (_RandomScene == null || _RandomScene.Count == 0)
        {
            _RandomScene = new List<int>();

            var keys = Enum.GetValues(typeof(Game.TallenorSceneID));
            // Each enum value is unboxed straight to int, which requires the enum's underlying
            // type to be int; IDs outside 101 to 199 never enter the bag.
            foreach (int item in keys)
            {
                if (item > 100 && item < 200)
                {
                    _RandomScene.Add(item);
                }
            }
        }
    }
}
