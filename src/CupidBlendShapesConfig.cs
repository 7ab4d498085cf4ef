/*
 * Applies blend shape settings to the renderers of a role's worn dress items, using entries read
 * from JSON data. SetCupidBlendShape first asks GetActiveShapeInfo which entries apply: an entry
 * qualifies when its suit is worn and its conflict item is worn too. If none qualify, the last
 * worn entry whose conflict is "other" is used instead, which may leave a single null that the
 * caller skips. Each chosen entry then writes its blend shape info onto the renderers of the dress
 * item named by its suit.
 */
using System.Collections.Generic;
using UnityEngine;
using ZenmeNia;

public class CupidBlendShapesConfig : LitJson.JsonData
{
    public List<CupidBlendShapeInfo> blend_shapes;

    public void SetCupidBlendShape(CocoRoleEntity entity)
    {
        // Both checks are needed because GetActiveShapeInfo reads the dress ids directly.
        if (entity == null || entity.Dress == null)
            return;

        List<CupidBlendShapeInfo> cupidInfos = GetActiveShapeInfo(entity);

        if (cupidInfos.Count == 0)
            return;
        
        for (int i = 0; i < cupidInfos.Count; i++)
        {
            // Null entries come from GetActiveShapeInfo when nothing matched and no "other" entry
            // is worn.
            if(cupidInfos[i] == null || cupidInfos[i].conflict_name == "cupid_suit_007")
                continue;

            CocoDressItemModelSet dressItemModel = entity.Dress.GetDressItem(cupidInfos[i].suit_name);
            if (dressItemModel != null)
            {
                for (int j = 0; j < dressItemModel.ItemRenderers.Count; j++)
                {
                    CupidBlendShapeInfo shapeInfo = cupidInfos[i];
                    shapeInfo.SetBlendShapeInfo(dressItemModel.ItemRenderers);
                }
            }
        }
    }

    List<CupidBlendShapeInfo> GetActiveShapeInfo(CocoRoleEntity entity)
    {
        List<string> allActiveDressIds = entity.Dress.GetAllDressIds();
        
        List<CupidBlendShapeInfo> shapeInfos = new List<CupidBlendShapeInfo>();

        CupidBlendShapeInfo otherInfo = null;
        
        // Example: worn ids {A, B} with entries (A, conflict B) and (A, other) gives [(A, B)];
        // with only A worn it gives [(A, other)].
        for (int i = 0; i < blend_shapes.Count; i++)
        {
            CupidBlendShapeInfo info = blend_shapes[i];
            
            if(!allActiveDressIds.Contains(info.suit_name) || info.conflict_name == "cupid_suit_007")
                continue;

            if (info.conflict_name == "other")
            {
                otherInfo = info;
            }
            else if (allActiveDressIds.Contains(info.conflict_name))
            {
                shapeInfos.Add(info);
            }
        }

        // 其他情况则说明只存在 主体， 只需添加其他情况
        if (shapeInfos.Count == 0)
            shapeInfos.Add(otherInfo);
        
        return shapeInfos;
    }
}
