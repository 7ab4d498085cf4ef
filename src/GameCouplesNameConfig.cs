using System.Collections.Generic;
using Game;
using LitJson;
using UnityEngine;

///	The class to manage couples name config
public class GameCouplesNameConfig : JsonData
{
    /// girls name list by couples
    public List<string> girls;
    
    /// boys name list by couples
    public List<string> boys;
    
    public GameCouplesNameConfig(){}

    /// <summary> Get the couples girls name.</summary>
    /// <returns> Girl couples name.</returns>
    public string[] GetGirlCouplesName()
    {
        return GetSameCouplesName(girls);
    }

    /// <summary> Get the couples boys name.</summary>
    /// <returns> Boy couples name.</returns>
    public string[] GetBoyCouplesName()
    {
        return GetSameCouplesName(boys);
    }

    /// <summary> Get the couples name from current player role.</summary>
    /// <returns> Couples name.</returns>
    public string[] GetNormalCouplesName(GameRoleID roleId)
    {
        // Get the current couples name from current mission.
        List<string> currentMissionCouples = Singleton<MissionController>.GetInstance().GetMissionCouplesName();
        
        // Copies are used so that removing names taken by current missions leaves the config lists
        // unchanged.
        List<string> defaultGirlNames = new List<string>(girls);
        List<string> defaultBoyNames = new List<string>(boys);
        int girlNameIndex = -1;
        int boyNameIndex = -1;
        // The girls and boys lists are paired by position. A name found in either list removes
        // that same position from both lists, so the remaining pairs stay aligned.
        for (int i = 0; i < currentMissionCouples.Count; i++)
        {
            girlNameIndex = defaultGirlNames.IndexOf(currentMissionCouples[i]);
            boyNameIndex = defaultBoyNames.IndexOf(currentMissionCouples[i]);
            if (girlNameIndex != -1)
            {
                defaultGirlNames.RemoveAt(girlNameIndex);
                defaultBoyNames.RemoveAt(girlNameIndex);
            }

            if (boyNameIndex != -1)
            {
                defaultGirlNames.RemoveAt(boyNameIndex);
                defaultBoyNames.RemoveAt(boyNameIndex);
            }
        }
        
        string[] couplesNames = new string[2];
        int randomIndex = Random.Range(0, defaultGirlNames.Count - 1);
        // The player's own gender comes first: a girl role gets [girl, boy], any other role gets
        // [boy, girl].
        if (RoleUtils.IsGirl(roleId))
        {
            couplesNames[0] = defaultGirlNames[randomIndex];
            couplesNames[1] = defaultBoyNames[randomIndex];
        }
        else
        {
            couplesNames[0] = defaultBoyNames[randomIndex];
            couplesNames[1] = defaultGirlNames[randomIndex];
        }

        return couplesNames;
    }
    
    // Get the couples name without current missions
    private string[] GetSameCouplesName(List<string> list)
    {
        // Get the current couples name from current mission.
        List<string> currentMissionCouples = Singleton<MissionController>.GetInstance().GetMissionCouplesName();

        // Only exact names used by current missions are removed, and the remaining names keep
        // their config order.
        List<string> defaultNames = new List<string>(list);        
        for (int i = 0; i < currentMissionCouples.Count; i++)
        {
            defaultNames.Remove(currentMissionCouples[i]);
        }
        
        int randomIndex = Random.Range(0, defaultNames.Count / 2 - 1);        
        string[] couplesNames = new string[2];
        // The doubled index selects one couple's two slots. For example, a random value of 1 gives
        // slots 2 and 3.
        randomIndex *= 2;
        couplesNames[0] = defaultNames[randomIndex];
        couplesNames[1] = defaultNames[randomIndex + 1];
        return couplesNames;
    }
}
