/*
 * Describes how a story dialog is laid out and behaves, and supplies preset builders for it.
 * CocoStoryDialogDataModel holds the settings with their defaults: a mask that can be tapped away,
 * a tip after 4 s and no auto close. CocoStoryDialogDB builds models per speaker and side,
 * starting from a general left, right, top or bottom preset and then overriding positions and a
 * speaker name. The intro and mission builders map a StoryPerfabType to a prefab path and share
 * one timing profile.
 */
using System;
using UnityEngine;
using ZenmeNia;
using Game;
using UnityEngine.UI;
using TabTale.Plugins.Ads;

public class CocoStoryDialogDataModel
{
    /// <summary>
    /// Vector2 values assigned to these two positions in the builders get a z of 0.
    /// </summary>
    public Vector3 itemRootPosition = Vector3.zero;
    public Vector3 TextRootPosition = Vector3.zero;
    /// <summary>
    /// Defaults to one empty line, so an unset model still has a text entry.
    /// </summary>
    public string[] contentTexts = new string[] { string.Empty };
    public string headIconPath = string.Empty;
    /// <summary>
    /// Both values are in seconds. Most builders below change them to 2 and 5 while also switching
    /// tipEnable and autoClose on.
    /// </summary>
    public float tipDelayTime = 4;
    public float autoCloseTime = 8;
    public bool canClickMaskClose = true;
    public bool hasMask = true;
    public string name = string.Empty;
    public bool backEvent = true;
    public bool BackEventResponse = true;
    public bool tipEnable;
    public bool buttonEnable;
    public bool autoClose;
    public StoryPerfabType ItemPerfabType;
    public GameRoleID gameRoleID = GameRoleID.Cupid;
    public bool canClickDialogClose = true;
    public System.Action m_buttonClickAction;
    /// <summary>
    /// Null by default; a builder whose type matches no case leaves it unset.
    /// </summary>
    public string ItemPerfabPath;
    /// <summary>
    /// True for builders that take a head image path, false for those that take a GameRoleID.
    /// </summary>
    public bool isUIRole = true;

    /// <summary>
    /// Default text sizes per language; no builder here changes them.
    /// </summary>
    public int englishFontSize = 33;
    public int chineseFontSize = 28;
}

public static class CocoStoryDialogDB
{
    /// <summary>
    /// Left-side dialog using a head image. It sets no tip or auto close, so the model's timing
    /// defaults remain.
    /// </summary>
    public static CocoStoryDialogDataModel GeneralLeft(string pHeadPath,string[] pTexts)
    {
        return new CocoStoryDialogDataModel
        {
            headIconPath = pHeadPath,
            contentTexts = pTexts,
            ItemPerfabType = StoryPerfabType.Left,
            isUIRole = true,
            ItemPerfabPath = "StoryDialogLeft",
            itemRootPosition = new Vector2(-410,140),
            TextRootPosition = new Vector2(120, 50)
        };
    }

    public static CocoStoryDialogDataModel GeneralLeft(GameRoleID pRoleId,string[] pTexts)
    {
        return new CocoStoryDialogDataModel
        {
            gameRoleID = pRoleId,
            contentTexts = pTexts,
            isUIRole = false,
            ItemPerfabType = StoryPerfabType.Left,
            ItemPerfabPath = "StoryDialogLeft",
            itemRootPosition = new Vector2(-410, 140),
            TextRootPosition = new Vector2(120, 50)
        };
    }

    /// <summary>
    /// Right-side presets differ from left ones in timing: they close after 5 s and show the tip
    /// after 2 s.
    /// </summary>
    public static CocoStoryDialogDataModel GeneralRight(string pHeadPath, string[] pTexts)
    {
        return new CocoStoryDialogDataModel
        {
            headIconPath = pHeadPath,
            contentTexts = pTexts,
            ItemPerfabType = StoryPerfabType.Right,
            ItemPerfabPath = "StoryDialogRight",
            itemRootPosition = new Vector2(356, 208),
            TextRootPosition = new Vector2(-21,-35),
            autoClose = true,
            autoCloseTime = 5,
            tipEnable = true,
            tipDelayTime = 2
        };
    }

    public static CocoStoryDialogDataModel GeneralRight(GameRoleID pRoleId, string[] pTexts)
    {
        return new CocoStoryDialogDataModel
        {
            gameRoleID = pRoleId,
            contentTexts = pTexts,
            isUIRole = false,
            ItemPerfabType = StoryPerfabType.Right,
            ItemPerfabPath = "StoryDialogRight",
            itemRootPosition = new Vector2(356, 208),
            TextRootPosition = new Vector2(-21, -35),
            autoClose = true,
            autoCloseTime = 5,
            tipEnable = true,
            tipDelayTime = 2
        };
    }


    /// <summary>
    /// No ItemPerfabType is set, so it stays at the enum's default value.
    /// </summary>
    public static CocoStoryDialogDataModel GeneralTop(string pHeadPath, string[] pTexts)
    {
        return new CocoStoryDialogDataModel
        {
            headIconPath = pHeadPath,
            contentTexts = pTexts,
            ItemPerfabPath = "StoryDialogTop",
            itemRootPosition = new Vector3(-21, 509, 0),
            autoClose = true,
            autoCloseTime = 5,
            tipEnable = true,
            tipDelayTime = 2
        };
    }

    /// <summary>
    /// Keeps every other default: zero positions, no tip and no auto close.
    /// </summary>
    public static CocoStoryDialogDataModel GeneralBottom(string pHeadPath, string[] pTexts)
    {
        return new CocoStoryDialogDataModel
        {
            headIconPath = pHeadPath,
            contentTexts = pTexts,
            ItemPerfabPath = "StoryDialogBottom"
        };
    }

    /// <summary>
    /// Any type other than Left, including Down or the numbered variants, gets the right-side
    /// preset.
    /// </summary>
    static CocoStoryDialogDataModel RoleData(string pHeadName, StoryPerfabType pType, string[] pTexts)
    {
        CocoStoryDialogDataModel tData;
        if (pType == StoryPerfabType.Left)
        {
            tData = GeneralLeft(pHeadName, pTexts);
        }
        else
        {
             tData = GeneralRight(pHeadName, pTexts);
        }
        return tData;
    }

    /// <summary>
    /// The speaker name is set after the preset is built, replacing the model's empty default.
    /// </summary>
    public static CocoStoryDialogDataModel CaptainData(StoryPerfabType pType,string[] pTexts)
    {
        var tData = RoleData("StoryCaptain", pType, pTexts);
        tData.name = "Kim";
        return tData;
    }

    public static CocoStoryDialogDataModel MeanData(StoryPerfabType pType, string[] pTexts)
    {
        var tData = RoleData("StoryMean", pType, pTexts);
        // Overrides only the text offset, and only for Left and Right. Any other type keeps the
        // right preset's offset of (-21,-35).
        if (pType == StoryPerfabType.Left)
        {
            tData.TextRootPosition = new Vector2(-65, 10);
        }
        else if(pType== StoryPerfabType.Right)
        {
            tData.TextRootPosition = new Vector2(-75, 35);
        }
        tData.name = "Harper";
        return tData;
    }

    public static CocoStoryDialogDataModel JudgeData(StoryPerfabType pType, string[] pTexts)
    {
        var tData = RoleData("StoryJudge", pType, pTexts);
        tData.name = "Judge";
        return tData;
    }

    /// <summary>
    /// Each type chooses one prefab path. Left alone sits at (89,573); every other case uses
    /// (-28,553). A type with no matching case keeps a null prefab path.
    /// </summary>
    public static CocoStoryDialogDataModel IntroDJData(StoryPerfabType pType, string[] pTexts)
    {

        CocoStoryDialogDataModel tData =new CocoStoryDialogDataModel();
        if(pType==StoryPerfabType.Left)
        {
            tData.ItemPerfabPath = "StoryDialogDJLeft";
            tData.itemRootPosition = new Vector3(89, 573, 0);
        }
        else if(pType==StoryPerfabType.Left01)
        {
            tData.ItemPerfabPath = "StoryDialogDJLeft_Button";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else if (pType == StoryPerfabType.Right)
        {
            tData.ItemPerfabPath = "StoryDialogDJRight";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else if (pType == StoryPerfabType.Right01)
        {
            tData.ItemPerfabPath = "StoryDialogIntroRight01";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else if (pType == StoryPerfabType.Right02)
        {
            tData.ItemPerfabPath = "StoryDialogIntroRight02";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else if (pType == StoryPerfabType.Down)
        {
            tData.ItemPerfabPath = "StoryDialogDJDown";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else if (pType == StoryPerfabType.Right_Task)
        {
            tData.ItemPerfabPath = "StoryDialogDJRight_task";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else if (pType == StoryPerfabType.Right_Small)
        {
            tData.ItemPerfabPath = "StoryDialogIntroRightSmall";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else if (pType == StoryPerfabType.Lefe_Small)
        {
            tData.ItemPerfabPath = "StoryDialogDJLeftSmall";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else
        {
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }

        // Timing shared by the intro and mission builders: tip after 2 s, auto close after 5 s,
        // with the mask and back event on.
        tData.tipEnable = true;
        tData.tipDelayTime = 2f;
        tData.hasMask = true;
        tData.backEvent = true;
        tData.autoClose = true;
        tData.autoCloseTime = 5;
        tData.contentTexts = pTexts;
        tData.name = "Presenter";

        return tData;
    }

    /// <summary>
    /// Same settings as the type-based version's non-Left cases, but the caller supplies the prefab
    /// path directly.
    /// </summary>
    public static CocoStoryDialogDataModel IntroDJData(string perfabPath, string[] pTexts)
    {
        return new CocoStoryDialogDataModel
        {
            ItemPerfabPath = perfabPath,
            itemRootPosition = new Vector3(-28, 553, 0),
            tipEnable = true,
            tipDelayTime = 2f,
            hasMask = true,
            backEvent = true,
            autoClose = true,
            autoCloseTime = 5,
            contentTexts = pTexts,
            name = "Presenter",
        };
    }

    /// <summary>
    /// Produces the same model as the path-based IntroDJData.
    /// </summary>
    public static CocoStoryDialogDataModel MissionLeft(string perfabPath, string[] pTexts)
    {
        return new CocoStoryDialogDataModel
        {
            ItemPerfabPath = perfabPath,
            itemRootPosition = new Vector3(-28, 553, 0),
            tipEnable = true,
            tipDelayTime = 2f,
            hasMask = true,
            backEvent = true,
            autoClose = true,
            autoCloseTime = 5,
            contentTexts = pTexts,
            name = "Presenter",
        };
    }

    /// <summary>
    /// Covers fewer types than IntroDJData. Left01, Right_Small and Lefe_Small fall to the last
    /// branch and keep a null prefab path.
    /// </summary>
    public static CocoStoryDialogDataModel MissionLeft(StoryPerfabType pType,string[] pTexts)
    {

        CocoStoryDialogDataModel tData = new CocoStoryDialogDataModel();
        if (pType == StoryPerfabType.Left)
        {
            tData.ItemPerfabPath = "StoryDialogMissionLeft";
            tData.itemRootPosition = new Vector3(89, 573, 0);
        }
        else if (pType == StoryPerfabType.Right)
        {
            tData.ItemPerfabPath = "StoryDialogDJRight";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else if (pType == StoryPerfabType.Right01)
        {
            tData.ItemPerfabPath = "StoryDialogIntroRight01";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else if (pType == StoryPerfabType.Right02)
        {
            tData.ItemPerfabPath = "StoryDialogIntroRight02";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else if (pType == StoryPerfabType.Down)
        {
            tData.ItemPerfabPath = "StoryDialogDJDown";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else if (pType == StoryPerfabType.Right_Task)
        {
            tData.ItemPerfabPath = "StoryDialogDJRight_task";
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        else
        {
            tData.itemRootPosition = new Vector3(-28, 553, 0);
        }
        tData.tipEnable = true;
        tData.tipDelayTime = 2f;
        tData.hasMask = true;
        tData.backEvent = true;
        tData.autoClose = true;
        tData.autoCloseTime = 5;
        tData.contentTexts = pTexts;
        tData.name = "Presenter";

        return tData;
    }

    public static CocoStoryDialogDataModel BasketballCaptainData(StoryPerfabType pType, string[] pTexts)
    {
        var tData = RoleData("StoryBasketball", pType, pTexts);
        tData.name = "Liam";

        return tData;
    }

    /// <summary>
    /// Unlike the other role builders, this sets no speaker name, so name stays empty.
    /// </summary>
    public static CocoStoryDialogDataModel CharacterData(StoryPerfabType pType, string[] pTexts)
    {
        var tData = RoleData("StoryCharacter", pType, pTexts);
        return tData;
    }

    /// <summary>
    /// Starts from the top preset, so it closes after 5 s with a tip after 2 s. It then moves the
    /// item to the left and gives it a text offset.
    /// </summary>
    public static CocoStoryDialogDataModel KissData(string[] pTexts)
    {
        var tData = GeneralTop("StoryKIss", pTexts);
        tData.itemRootPosition = new Vector2(-340, 150);
        tData.TextRootPosition = new Vector2(60, 50);
        return tData;
    }

}
