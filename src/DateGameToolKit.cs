/*
 * Maps cupid weapon ID strings to the data used when the cupid fires, picks flirt prop names for a
 * date pair, and sends mission analytics events. The weapon lookups share one grouping: 001, 002
 * and 006 together, 005 with 008, and 003, 004 and 007 each alone. That group decides the
 * animation index, cast time, bone and sound, while ShouldHideBullet splits the IDs its own way.
 * Unknown or null IDs fall into the 001 group for every lookup except ShouldHideBullet, which
 * answers false for them. Mission events go through CocoFlurry.LogEventDeltaDNA, and the start
 * event is sent at most once per mission ID, guarded by a PlayerPrefs flag.
 */
using System;
using System.Collections.Generic;
using ZenmeNia;
using Game;
using TabTale;
using UnityEngine;
using UnityEngine.UI;

public static class DateGameToolKit
{
    private static Dictionary<string, int> weaponIndexMap;
    private static Dictionary<string, int> weaponTimeMap;
    private static Dictionary<string, int> weaponBoneMap;

    /// <summary>
    /// Returns an animation index from 0 to 4; for example "cupid_weapon_005" and
    /// "cupid_weapon_008" both give 3, and "cupid_weapon_004" gives 4.
    /// </summary>
    public static int GetCupidWeaponAnim(string pWeaponId)
    {
        int index = 0;
        switch (pWeaponId)
        {
            // The default label shares the first group's block, so an unknown ID, null included,
            // yields index 0 instead of an error.
            default:
            case "cupid_weapon_001":
            case "cupid_weapon_002":
            case "cupid_weapon_006":
                index = 0;
                break;
            case "cupid_weapon_003":
                index = 1;
                break;
            case "cupid_weapon_007":
                index = 2;
                break;
            case "cupid_weapon_005":
            case "cupid_weapon_008":
                index = 3;
                break;
            case "cupid_weapon_004":
                index = 4;
                break;
        }

        return index;
    }

    /// <summary>
    /// Returns the cast time for the weapon; "cupid_weapon_004" gives the same 1 as the default
    /// group, while 005 and 008 give the shortest value, 0.433.
    /// </summary>
    public static float GetCupidWeaponStartCastTime(string pWeaponId)
    {
        float time = 1F;
        switch (pWeaponId)
        {
            default:
            case "cupid_weapon_001":
            case "cupid_weapon_002":
            case "cupid_weapon_006":
                time = 1F;
                break;
            case "cupid_weapon_003":
                time = 0.7F;
                break;
            case "cupid_weapon_007":
                time = 0.6F;
                break;
            case "cupid_weapon_005":
            case "cupid_weapon_008":
                time = 0.433F;
                break;
            case "cupid_weapon_004":
                time = 1F;
                break;
        }

        return time;
    }

    /// <summary>
    /// Returns a bone name for the weapon; 007, 005 and 008 all resolve to "Bone055", even though
    /// they differ in animation index and sound.
    /// </summary>
    public static string GetCupidWeaponBubbleBone(string pWeaponId)
    {
        string boneName = "Bone056";
        switch (pWeaponId)
        {
            default:
            case "cupid_weapon_001":
            case "cupid_weapon_002":
            case "cupid_weapon_006":
                boneName = "Bone056";
                break;
            case "cupid_weapon_003":
                boneName = "Dummy005";
                break;
            case "cupid_weapon_007":
                boneName = "Bone055";
                break;
            case "cupid_weapon_005":
            case "cupid_weapon_008":
                boneName = "Bone055";
                break;
            case "cupid_weapon_004":
                boneName = "Bone069";
                break;
        }

        return boneName;
    }

    /// <summary>
    /// With no default, any ID not listed returns false, including 005, 006, 008 and null, so
    /// hiding is chosen per weapon.
    /// </summary>
    public static bool ShouldHideBullet(string pWeaponId)
    {
        bool hideBullet = false;
        switch (pWeaponId)
        {
            case "cupid_weapon_001":
            case "cupid_weapon_002":
            case "cupid_weapon_003":
            case "cupid_weapon_004":
            case "cupid_weapon_007":
                hideBullet = true;
                break;
        }
        return hideBullet;
    }

    /// <summary>
    /// Returns a path under "sound_effect/"; the initial value equals the default branch, so every
    /// path through the switch yields one of the five listed sounds.
    /// </summary>
    public static string GetCupidWeaponSound(string pWeaponId)
    {
        string audio = "sound_effect/cupid@archery";
        switch (pWeaponId)
        {
            default:
            case "cupid_weapon_001":
            case "cupid_weapon_002":
            case "cupid_weapon_006":
                audio = "sound_effect/cupid@archery";
                break;
            case "cupid_weapon_003":
                audio = "sound_effect/cupid@rocket";
                break;
            case "cupid_weapon_007":
                audio = "sound_effect/cupid@darts";
                break;
            case "cupid_weapon_005":
            case "cupid_weapon_008":
                audio = "sound_effect/cupid@stick";
                break;
            case "cupid_weapon_004":
                audio = "sound_effect/cupid@slingshot";
                break;
        }
        return audio;
    }

    /// <summary>
    /// Classifies the pair with the main role first: a girl main and a boy second give GirlBoy, the
    /// reverse gives BoyGirl, and same-gender pairs give GirlGirl or BoyBoy.
    /// </summary>
    private static MissionFactoryRolesGender GetMissionGender(GameRoleID pMian, GameRoleID pLess)
    {
        bool isMainGirl = RoleUtils.IsGirl(pMian);
        bool isLessGirl = RoleUtils.IsGirl(pLess);
        if (isMainGirl != isLessGirl)
        {
            return isMainGirl
                ? MissionFactoryRolesGender.GirlBoy
                : MissionFactoryRolesGender.BoyGirl;
        }

        if (isMainGirl)
        {
            return MissionFactoryRolesGender.GirlGirl;
        }

        return MissionFactoryRolesGender.BoyBoy;
    }

    /// <summary>
    /// pStand selects the kiss01 name over the kiss02 one, and pIndex 1, 2 and 4 select the three
    /// props; any other index leaves the empty string. For example, two boys with pStand true and
    /// index 2 give "fower_boyboy@date_kiss01_flirt_main".
    /// </summary>
    public static string GetFlirtProp(GameRoleID pMian, GameRoleID pLess, bool pStand, int pIndex)
    {
        var g = GetMissionGender(pMian, pLess);
        var propName = string.Empty;
        switch (g)
        {
            case MissionFactoryRolesGender.BoyBoy:
                if (pIndex == 1)
                {
                    propName = pStand ? "chocolate_boyboy@date_kiss01_flirt_main" : "chocolate_boyboy@date_kiss02_flirt_main";
                }
                else if (pIndex == 2)
                {
                    propName = pStand ? "fower_boyboy@date_kiss01_flirt_main" : "fower_boyboy@date_kiss02_flirt_main";
                }
                else if (pIndex == 4)
                {
                    propName = pStand ? "ice_boyboy@date_kiss01_flirt_main" : "ice_boyboy@date_kiss02_flirt_main";
                }
                break;
            // Girl pairs use the shared prop names with the "_main" suffix, while boy pairs above
            // also carry "_boyboy".
            case MissionFactoryRolesGender.GirlGirl:
                if (pIndex == 1)
                {
                    propName = pStand ? "chololate@date_kiss01_flirt_main" : "chololate@date_kiss02_flirt_main";
                }
                else if (pIndex == 2)
                {
                    propName = pStand ? "flower@date_kiss01_flirt_main" : "flower@date_kiss02_flirt_main";
                }
                else if (pIndex == 4)
                {
                    propName = pStand ? "ice@date_kiss01_flirt_main" : "ice@date_kiss02_flirt_main";
                }
                break;
            // Both GirlBoy and BoyGirl land here, so mixed pairs get the names without "_main",
            // whichever role is the girl.
            default:
                if (pIndex == 1)
                {
                    propName = pStand ? "chololate@date_kiss01_flirt" : "chololate@date_kiss02_flirt";
                }
                else if (pIndex == 2)
                {
                    propName = pStand ? "flower@date_kiss01_flirt" : "flower@date_kiss02_flirt";
                }
                else if (pIndex == 4)
                {
                    propName = pStand ? "ice@date_kiss01_flirt" : "ice@date_kiss02_flirt";
                }
                break;
        }
        return propName;
    }

    /// <summary>
    /// Builds a new six-entry list on every call and returns one entry through the GetRandomItem
    /// extension.
    /// </summary>
    public static string GetCupidRandomIdleAnim()
    {
        List<string> animList = new List<string> {"fly_pose01", "fly_pose02", "fly_pose03","fly_pose04","fly_pose05","fly_pose06"};
        return animList.GetRandomItem();
    }
    
    /// <summary>
    /// Sends a "levelUp" event keyed on the finish count, passed as a string under "levelUpName"
    /// and as an integer under "userLevel"; it has no once-only guard, so each call sends again.
    /// </summary>
    public static void DDNASent(int tMissionFinishCount)
    {
        Dictionary<string, object> tDic = new Dictionary<string, object>();
        tDic.Add("skinName", String.Empty);
        tDic.Add("levelUpName", tMissionFinishCount.ToString());
        tDic.Add("userLevel", tMissionFinishCount);
        CocoFlurry.LogEventDeltaDNA("levelUp", tDic);
    }

    /// <summary>
    /// Sends "missionStarted" once per mission real ID. The PlayerPrefs key, for example
    /// "MissionStarted_3" for ID 3, is checked first and written only after the event is logged, so
    /// replays of the same mission send nothing.
    /// </summary>
    public static void DDNAMissionStarted(MissionData pMission)
    {
        if (pMission == null)
        {
            Debug.LogError("!!!!! Mission is null");
            return;
        }

        string missionID = pMission.m_realID.ToString();
        string isSent = "MissionStarted_" + missionID;
        if (PlayerPrefs.HasKey(isSent))
        {
            return;
        }

        Dictionary<string, object> tDic = new Dictionary<string, object>();
        tDic.Add("missionID", missionID);
        tDic.Add("missionName", missionID);
        // A real ID of 0 is reported as the tutorial.
        tDic.Add("isTutorial", pMission.m_realID == 0);
        CocoFlurry.LogEventDeltaDNA("missionStarted", tDic);
        PlayerPrefs.SetInt(isSent, 1);
    }

    /// <summary>
    /// Unlike the start event, completion has no PlayerPrefs guard, so it is logged on every call.
    /// </summary>
    public static void DDNAMissionCompleted(MissionData pMission)
    {
        if (pMission == null)
        {
            Debug.LogError("!!!!! Mission is null");
            return;
        }

        string missionID = pMission.m_realID.ToString();
        Dictionary<string, object> tDic = new Dictionary<string, object>();
        tDic.Add("missionID", missionID);
        tDic.Add("missionName", missionID);
        tDic.Add("isTutorial", pMission.m_realID == 0);
        CocoFlurry.LogEventDeltaDNA("missionCompleted", tDic);
    }
}
