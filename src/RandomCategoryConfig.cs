/*
 * Groups random_info entries by scene and gender, then picks one entry at random. Entries with
 * rv_category 1 are kept apart from the rest. A rate from the level config for the player's cupid
 * level decides which of the two pools to draw from. InitConfig must run before
 * GetRandomCategoryInfo, which reads the dictionary it builds.
 */
using System;
using System.Collections.Generic;
using ZenmeNia;
using Game;
using LitJson;
using UnityEngine;


///	The class to manage random category config.
public class RandomCategoryConfig : JsonData
{
    public List<RandomCategoryInfo> random_info;
    /// key is scene_gender
    private Dictionary<string, List<RandomCategoryInfo>> m_categoryInfoDic;

    public RandomCategoryConfig()
    { }

    /// <summary> Init config file and handle read file only once.</summary>
    public void InitConfig()
    {
        m_categoryInfoDic = new Dictionary<string, List<RandomCategoryInfo>>();
        for (int i = 0; i < random_info.Count; i++)
        {
            // Entries are grouped under keys such as "Makeup_Girl", built from scene_id and gender
            // as they appear in the data.
            string key = GetKey(random_info[i].scene_id, random_info[i].gender);
            if (!m_categoryInfoDic.ContainsKey(key))
            {
                m_categoryInfoDic[key] = new List<RandomCategoryInfo>();
            }
            m_categoryInfoDic[key].Add(random_info[i]);
        }
    }

    /// <summary> Random category info by scene and gender.</summary>
    public RandomCategoryInfo GetRandomCategoryInfo(TallenorSceneID sceneId, bool isGirl)
    {
        List<RandomCategoryInfo> infos = null;
        // The gender string must match the gender values in the data for the key to be found.
        string gender = isGirl ? "Girl" : "Boy";
        string key = GetKey(sceneId.ToString(), gender);
        if (m_categoryInfoDic.TryGetValue(key, out infos))
        {
            List<RandomCategoryInfo> rvInfos = new List<RandomCategoryInfo>();
            List<RandomCategoryInfo> normalInfo = new List<RandomCategoryInfo>();
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i].rv_category == 1)
                {
                    rvInfos.Add(infos[i]);
                }
                else
                {
                    normalInfo.Add(infos[i]);
                }
            }

            GameRecordStateModel model = CocoRoot.GetInstance<GameRecordStateModel>();
            float rvRate = Singleton<CupidLevelControl>.GetInstance().LevelConfig.GetRvRate(model.CupidLevel);
            
            float value = UnityEngine.Random.Range(0f, 1f);            
            // For example, an rvRate of 0.2 sends about one draw in five to the rv pool. When the
            // chosen pool is empty the result is null, and the method does not fall back to the
            // other pool.
            if (value < rvRate)
            {
                int rvIndex = UnityEngine.Random.Range(0, rvInfos.Count);
                if (rvInfos.Count == 0)
                {
                    return null;
                }
                return rvInfos[rvIndex];
            }
            else
            {
                int index = UnityEngine.Random.Range(0, normalInfo.Count);
                if (normalInfo.Count == 0)
                {
                    return null;
                }
                return normalInfo[index];
            }   
        }

        // No entries for this scene and gender gives null, which InitItemList treats as having no
        // child rule.
        return null;
    }
    
    private string GetKey(string sceneId, string gender)
    {
        return string.Format("{0}_{1}", sceneId, gender);
    }
}
