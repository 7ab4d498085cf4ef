/*
 * Holds a suit's blend-shape parameters and applies their values to skinned mesh renderers.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 读取Cupid 衣服blendShape 属性的类
/// </summary>
public class CupidBlendShapeInfo: LitJson.JsonData
{
    public string suit_name;

    public string conflict_name;

    public List<CupidBlendParam> shape_params;

    public CupidBlendShapeInfo()
    {

    }

    public void SetBlendShapeInfo(List<SkinnedMeshRenderer> renders)
    {
        //设置blendshape 参数
        for (int i = 0; i < shape_params.Count; ++i)
        {
            for (int j = 0; j < renders.Count; ++j)
            {
                // The list position i doubles as the blend-shape index, so shape_params order must
                // match each renderer's blend-shape order.
                renders[j].SetBlendShapeWeight(i, (float)shape_params[i].value);
            }
        }
    }

}
