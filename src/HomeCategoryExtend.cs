/*
 * Extension methods on HomeCategory that read option lists from one lazily created HomeData and
 * turn a category plus an index into an effect: a random index, a material color, blend shape
 * weights or a texture path. ItemCount reads the list as Color32 for skin colors and as int
 * otherwise, and that count bounds both random picks and the blend shape loops. Skin color picks
 * are not uniform: they come in order from a fixed queue that refills when it runs out.
 */
using System.Collections;
using System.Collections.Generic;
using ZenmeNia;
using TabTale;
using UnityEngine;

///<summary>
/// 根據Category，回傳對應的總數，或使用RandomIndex取得相對應的值
///</summary>
public static class HomeCategoryExtend
{
    /// <summary>
    /// Created on the first read of HomeData and then shared by every call.
    /// </summary>
    private static HomeData _HomeData;
    private static HomeData HomeData
    {
        get
        {
            if (_HomeData == null)
            {
                _HomeData = new HomeData();
            }
            return _HomeData;
        }
    }

    /// <summary>
    /// 隨機取得Index
    /// </summary>
    public static int RandomIndex(this HomeCategory pCategory)
    {
        int tLength = ItemCount(pCategory);
        // Skin colors ignore the count and take the next entry of the fixed sequence; other
        // categories pick from 0 to count-1, because the int overload of Random.Range excludes its
        // upper bound.
        if(pCategory == HomeCategory.Boy_SkinColor || pCategory == HomeCategory.Girl_SkinColor)
        {
            return GetSkinColor();
        }
        return UnityEngine.Random.Range(0, tLength);
    }

    /// <summary>
    /// Boy and girl skin categories share this queue, so both draw from one sequence.
    /// </summary>
    static List<int> _SkinColor = new List<int>();

    private static int GetSkinColor()
    {
        // Each call removes the front entry, and an empty queue is refilled with the same 30
        // values, so picks repeat in that order: the first calls return 0, 1, 2, 1.
        if(_SkinColor == null || _SkinColor.Count == 0)
        {
            _SkinColor = new List<int>{ 0, 1, 2, 1, 3, 4, 0, 2, 4, 3, 0, 5, 1, 2, 3, 2, 4, 0, 1, 3, 4, 0, 3, 1, 2, 3, 0, 5, 1, 2 };
        }

        var tResult = _SkinColor[0];
        _SkinColor.RemoveAt(0);
        return tResult;
    }

    ///<summary>
    /// 取得任意種類的值
    ///</summary>
    private static T GetValue<T>(this HomeCategory pCategory, int pIndex)
    {
        T tResult = default(T);
        var tList = GetItemList<T>(pCategory);
        // tList is null when the category has no data or the stored list is not a List<T>, and
        // then default(T) is returned; an index outside the list throws from the indexer.
        if (tList != null)
        {
            tResult = tList[pIndex];
        }
        return tResult;
    }

    private static List<T> GetItemList<T>(this HomeCategory pCategory)
    {
        // GetData returns object, so the as-cast yields null on a type mismatch instead of
        // throwing.
        var tList = HomeData.GetData(pCategory);
        return tList as List<T>;
    }

    #region SetRenderColorAndTexture
    
    /// <summary>
    /// 刷Material的顏色
    /// </summary>
    public static void SetRenderColor(this HomeCategory pCatergory, SkinnedMeshRenderer pRenderer, int pTargetIndex)
    {
        if(pRenderer == null)
        {
            UnityEngine.Debug.LogError("SkinnedMeshRenderer is null");
            return;
        }

        // Every material on the renderer gets the same color.
        var tColor = GetValue<Color32>(pCatergory, pTargetIndex);
        Material[] tArray = pRenderer.materials;
        tArray.ForEach(item =>
        {
            item.color = tColor;
        });
    }

    #endregion

    /// <summary>
    /// 依Category種類，判斷應該BlendShape那一個index開始
    /// </summary>
    public static void SetBlendShape(this HomeCategory pCatergory, SkinnedMeshRenderer pRenderer, int pTargetIndex)
    {
        // For example, FaceSize starts at 6, so target index 2 drives blend shape 8 to full
        // weight.
        int tSatrtIndex = ItemStartIndex(pCatergory);
        pCatergory.SetBlendShapeWithStartIndex(pRenderer, pTargetIndex, tSatrtIndex);
    }

    /// <summary>
    /// For meshes that hold only this category's block of blend shapes (the eyeball, brow and lash
    /// meshes for eye size): the block starts at 0.
    /// </summary>
    public static void SetBlendShapeWithStartIndex(this HomeCategory pCatergory, SkinnedMeshRenderer pRenderer, int pTargetIndex)
    {
        pCatergory.SetBlendShapeWithStartIndex(pRenderer, pTargetIndex, 0);
    }

    ///<summary>
    ///傳入對應的臉部 Index 和 要顯示的值
    ///</summary>
    public static void SetBlendShapeWithStartIndex(this HomeCategory pCatergory, SkinnedMeshRenderer pRenderer, int pTargetIndex, int pStartIndex)
    {
        if(pRenderer == null)
        {
            UnityEngine.Debug.LogError("SkinnedMeshRenderer is null");
            return;
        }
        // Writes exactly ItemCount weights from pStartIndex: pStartIndex + pTargetIndex gets 100
        // and the rest get 0. For EyeSize (start 18, count 6, target 3), shapes 18–23 are written
        // and 21 is full. A target outside 0 to count-1 leaves the whole block at 0.
        int tStart = pStartIndex;
        int tCount = ItemCount(pCatergory);
        for (int i = 0; i < tCount; i++)
        {
            int tIndex = tStart + i;
            pRenderer.SetBlendShapeWeight(tIndex, pTargetIndex == i ? 100 : 0);
        }
    }

    /// <summary>
    /// 取得美術眼睛或眉毛的材質路徑
    /// </summary>
    /// <returns>The texture path.</returns>
    ///<param name="pCatergory">categoroy</param>
    ///<param name="pIndex">index 0</param>
    public static string GetTexturePath(this HomeCategory pCatergory, int pIndex)
    {
        string tResult = string.Empty;
        switch (pCatergory)
        {
            case HomeCategory.Boy_EyeTexture:
                tResult = "Role/boy_eye/common/textures/boy_eye_";
                break;
            case HomeCategory.Boy_BrowTexture:
                tResult = "Role/boy_brow/common/textures/boy_brow_";
                break;
            case HomeCategory.Girl_EyeTexture:
                tResult = "Role/girl_eye/common/textures/girl_eye_";
                break;
            case HomeCategory.Girl_BrowTexture:
                tResult = "Role/girl_eyebrow/common/textures/girl_eyebrow_";
                break;
        }

        // Categories outside the switch return the empty string unchanged.
        if (!string.IsNullOrEmpty(tResult))
        {
            //因為美術圖片命名的關係，要加001, 002,....
            int tIndex = pCatergory.GetValue<int>(pIndex);
            tResult = string.Format("{0}{1:D3}", tResult, tIndex);
        }

        return tResult;
    }


    /// <summary>
    /// 取得該Category中BlendShape，開始的Index
    /// </summary>
    private static int ItemStartIndex(HomeCategory pCatergory)
    {
        int tIndex;
        switch (pCatergory)
        {
            case HomeCategory.MouthSize:
                tIndex = 0;
                break;
            case HomeCategory.FaceSize:
                tIndex = 6;
                break;
            case HomeCategory.NoseSize:
                tIndex = 12;
                break;
            case HomeCategory.EyeSize:
                tIndex = 18;
                break;
            default:
                tIndex = 0;
                break;
        }
        return tIndex;
    }

    /// <summary>
    /// 取得Category中，共有幾個選項
    /// </summary>
    public static int ItemCount(this HomeCategory pCatergory)
    {
        ICollection tCollection;
        switch (pCatergory)
        {
            case HomeCategory.Girl_SkinColor:
            case HomeCategory.Boy_SkinColor:
                tCollection = pCatergory.GetItemList<Color32>();
                break;
            default:
                tCollection = pCatergory.GetItemList<int>();
                break;
        }
        // The category needs a list in HomeData, since tCollection is null here for any other
        // category.
        return tCollection.Count;
    }
    
}
