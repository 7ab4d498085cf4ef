using System;
using ZenmeNia;
using System.Collections.Generic;

/// <summary>
/// the server of Home actually is HomeCategory
/// because of Unity Serializable Problem,
/// we use HomeCategory key to define what we
/// want to random;
/// </summary>
public class HomeServer : Singleton<HomeServer> {

    public override void Init()
    {
    }

    /// <summary>
    /// Randoms the index of the character
    /// and refresh the server;
    /// server and HomeCategory all player the important;
    /// </summary>
    /// <returns>The character indexs.</returns>
    public List<GameCharacterHomeData> RandomHomeData(List<HomeCategory> pCategories)
    {
        List<GameCharacterHomeData> tData = new List<GameCharacterHomeData>();
        pCategories.ForEach((category) => {
            GameCharacterHomeData pData = new GameCharacterHomeData();
            pData.category = category;
            pData.index = category.RandomIndex();
            tData.Add(pData);
        });
        return tData;
    }
}
