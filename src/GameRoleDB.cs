using System.Collections.Generic;
using Game;
using LitJson;
using UnityEngine;
using ZenmeNia;

/// <summary>
/// One role of a mission (or an observer of a date): which role it is, its name, the dress items
/// it wears, its makeup and its body settings. Saved with the missions.
/// </summary>
public class GameRoleDB
{
    public GameRoleID roleID;
    public string name;
    public List<string> dressupData = new List<string>();
    public List<GameCharacterMakeupData> makeupData = new List<GameCharacterMakeupData>();
    public List<GameCharacterHomeData> homeData = new List<GameCharacterHomeData>();

    public GameRoleDB()
    {
    }

    public GameRoleDB(GameRoleID roleId, string roleName)
    {
        roleID = roleId;
        name = roleName;
    }

    /// <summary>The role's name, as the observers set it for the role object they create.</summary>
    [JsonIgnore]
    public string roleName
    {
        get { return name; }
        set { name = value; }
    }

    public List<string> GetDressUpData()
    {
        return dressupData;
    }

    /// <summary>Body settings drawn for each new role: skin colour, face shapes, eye and brow textures.</summary>
    static readonly HomeCategory[] GirlHomeCategories =
    {
        HomeCategory.Girl_SkinColor, HomeCategory.EyeSize, HomeCategory.FaceSize, HomeCategory.NoseSize,
        HomeCategory.MouthSize, HomeCategory.Girl_EyeTexture, HomeCategory.Girl_BrowTexture
    };

    static readonly HomeCategory[] BoyHomeCategories =
    {
        HomeCategory.Boy_SkinColor, HomeCategory.EyeSize, HomeCategory.FaceSize, HomeCategory.NoseSize,
        HomeCategory.MouthSize, HomeCategory.Boy_EyeTexture, HomeCategory.Boy_BrowTexture
    };

    /// <summary>
    /// A new role of the given kind, named after it, in a random outfit (top, bottom, shoes, hair)
    /// with random body settings and no makeup.
    /// </summary>
    public static GameRoleDB RandomRoleDB(GameRoleID roleId)
    {
        bool isGirl = RoleUtils.IsGirl(roleId);
        GameRoleDB db = new GameRoleDB();
        db.roleID = roleId;
        db.name = roleId.ToString();
        db.dressupData = GameCreateRoleTool.Instance.GetRandomDressData(RoleUtils.Gender(roleId));
        db.dressupData.RemoveAll(string.IsNullOrEmpty);
        foreach (HomeCategory category in isGirl ? GirlHomeCategories : BoyHomeCategories)
        {
            db.homeData.Add(new GameCharacterHomeData { category = category, index = category.RandomIndex() });
        }
        return db;
    }

    /// <summary>A body size: the weight (0 to 100) of the body mesh's size blend shape.</summary>
    public static float RandomBodySize()
    {
        return Random.Range(0f, 100f);
    }

    /// <summary>
    /// Sets the body size of a role's body mesh (blend shape 0). Girls' bodies take at most half of
    /// it, so they stay slimmer than boys of the same size.
    /// </summary>
    public static void SetRoleBodySize(bool isGirl, CocoRoleEntity role, float size)
    {
        if (role == null || role.Body == null)
        {
            return;
        }
        SkinnedMeshRenderer body = role.Body.GetRenderer(CocoRoleRendererID.Body);
        if (body != null)
        {
            body.SetBlendShapeWeight(0, isGirl ? size * 0.5f : size);
        }
    }
}
