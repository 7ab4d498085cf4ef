using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;

/// <summary>
/// The hair colours (girl and boy lists, index from 1) and how a colour is put on a role: each
/// material of the hair, beard or moustache dress item gets the colour's hue, saturation and light
/// settings (saturationFix = min, ratio, add; lightFix = max, ratio, add) and is named after it.
/// </summary>
public class HairColorData
{
    static HairColorData _instance;

    public static HairColorData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new HairColorData();
            }
            return _instance;
        }
    }

    public List<HairPaintingData> GirlPaintingDatas { get; private set; }
    public List<HairPaintingData> BoyPaintingDatas { get; private set; }

    HairColorData()
    {
        GirlPaintingDatas = MakeList(new float[] { 0f, 0.08f, 0.95f, 0.12f, 0.6f, 0.75f, 0.3f, 0.5f });
        BoyPaintingDatas = MakeList(new float[] { 0f, 0.08f, 0.05f, 0.12f, 0.6f, 0.75f, 0.3f, 0.5f });
        // Colour 1 of each list is the natural colour: the material keeps its own hue.
        GirlPaintingDatas[0].replaceHue = false;
        BoyPaintingDatas[0].replaceHue = false;
    }

    static List<HairPaintingData> MakeList(float[] hues)
    {
        List<HairPaintingData> list = new List<HairPaintingData>();
        for (int i = 0; i < hues.Length; i++)
        {
            list.Add(new HairPaintingData { index = i + 1, hue = hues[i] });
        }
        return list;
    }

    public void SetHairMaterial(CocoRoleEntity role, int index)
    {
        SetMaterial(role, "hair", index);
    }

    /// <summary>The same colouring, for the makeup and hair-salon scenes.</summary>
    public void SetHairMaterialInMakeUp(CocoRoleEntity role, int index)
    {
        SetMaterial(role, "hair", index);
    }

    public void SetBeardMaterial(CocoRoleEntity role, int index)
    {
        SetMaterial(role, "beards", index);
    }

    public void SetMoustacheMaterial(CocoRoleEntity role, int index)
    {
        SetMaterial(role, "moustache", index);
    }

    /// <summary>Cupid's brow follows his hair colour.</summary>
    public void SetCupidBlowMaterial(CocoRoleEntity role)
    {
        GameCreateRoleTool.Instance.SetCupidBrowEffect(role);
    }

    void SetMaterial(CocoRoleEntity role, string idPart, int index)
    {
        if (role == null || role.Dress == null)
        {
            return;
        }
        foreach (CocoDressItemModelSet item in role.Dress.GetAllDressItems())
        {
            string id = item.ItemHolder != null ? item.ItemHolder.id : string.Empty;
            if (!id.Contains(idPart) || item.ItemRenderers == null)
            {
                continue;
            }
            List<HairPaintingData> list = id.Contains("girl") ? GirlPaintingDatas : BoyPaintingDatas;
            HairPaintingData data = list.Find(d => d.index == index);
            if (data == null)
            {
                continue;
            }
            foreach (SkinnedMeshRenderer renderer in item.ItemRenderers)
            {
                Apply(renderer.material, data);
            }
        }
    }

    static void Apply(Material material, HairPaintingData data)
    {
        material.name = string.Format("color_{0:D3}", data.index);
        if (data.replaceHue)
        {
            material.SetColor("_Hue", Color.HSVToRGB(data.hue, 1f, 1f));
        }
        material.SetFloat("_SaturMin", data.saturationFix.x);
        material.SetFloat("_SaturRatio", data.saturationFix.y);
        material.SetFloat("_SaturAdd", data.saturationFix.z);
        material.SetFloat("_LightMax", data.lightFix.x);
        material.SetFloat("_LightRatio", data.lightFix.y);
        material.SetFloat("_LightAdd", data.lightFix.z);
    }
}
