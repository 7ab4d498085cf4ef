/*
 * Fixed option tables for character customization: six Color32 skin colors per gender, six-step
 * lists for eye, face, nose and mouth size, and texture number lists for boy and girl eyes and
 * brows. GetData returns the list for a category as object, or null for any other category.
 * Callers cast the result back to List<Color32> or List<int>.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// HomeData
/// 含括：膚色(男女第一組膚色相同，但美術媒材不同) - SkinColor
///		  眼睛大小 - EyeSize
///		　臉頰大小 - FaceSize
///		  鼻子大小 - NoseSize
///		  嘴巴大小 - MouthSize
///		  眉毛材質 - Boy - BrowTexture;  Girl - BrowTexture
///		  眼睛材質 - Boy - EyeTexture;   Girl - EyeTexture
/// </summary>
public class HomeData
{
    //膚色
    private List<Color32> _BoySkinColor = new List<Color32>
    {
        new Color32(160, 154, 154, 255),
        new Color32(145, 129, 128, 255),
        new Color32(125, 101, 88, 255),
        new Color32(112, 89, 81, 255),
        new Color32(100, 77, 61, 255),
        new Color32(88, 63, 50, 255)
    };

    //膚色
    private List<Color32> _GirlSkinColor = new List<Color32>
    {
        new Color32(147, 130, 130, 255),
        new Color32(140, 110, 107, 255),
        new Color32(120, 95, 82, 255),
        new Color32(100, 74, 65, 255),
        new Color32(90, 67, 51, 255),
        new Color32(70, 46, 34, 255),
    };

    /// <summary>
    /// The size lists hold 0 to 5, so each value equals its position; their count of six sets the
    /// blend shape block size.
    /// </summary>
    private List<int> _EyeSize = new List<int>
    {
        0, 1, 2, 3, 4, 5
    };

    private List<int> _FaceSize = new List<int>
    {
        0, 1, 2, 3, 4, 5
    };

    private List<int> _NoseSize = new List<int>
    {
        0, 1, 2, 3, 4, 5
    };

    private List<int> _MouthSize = new List<int>
    {
        0, 1, 2, 3, 4, 5
    };

    /// <summary>
    /// Texture lists start at 1, so index i yields texture number i + 1; boys have 8 options and
    /// girls 10.
    /// </summary>
    private List<int> _Boy_EyeTexture = new List<int>
    {
        1, 2, 3, 4, 5, 6, 7, 8
    };

    private List<int> _Boy_BrowTexture = new List<int>
    {
        1, 2, 3, 4, 5, 6, 7, 8
    };

    private List<int> _Girl_EyeTexture = new List<int>
    {
         1, 2, 3, 4, 5, 6, 7, 8, 9, 10
    };

    private List<int> _Girl_BrowTexture = new List<int>
    {
         1, 2, 3, 4, 5, 6, 7, 8, 9, 10
    };

    public HomeData()
    {
    }

    /// <summary>
    /// Returns the list instance held by this object itself, so a caller that changes it changes it
    /// for later calls as well.
    /// </summary>
    public object GetData(HomeCategory pCategory)
    {
        switch (pCategory)
        {
            case HomeCategory.EyeSize:
                return _EyeSize;
            case HomeCategory.FaceSize:
                return _FaceSize;
            case HomeCategory.NoseSize:
                return _NoseSize;
            case HomeCategory.MouthSize:
                return _MouthSize;
            case HomeCategory.Girl_SkinColor:
                return _GirlSkinColor;
            case HomeCategory.Boy_SkinColor:
                return _BoySkinColor;
            case HomeCategory.Boy_EyeTexture:
                return _Boy_EyeTexture;
            case HomeCategory.Boy_BrowTexture:
                return _Boy_BrowTexture;
            case HomeCategory.Girl_EyeTexture:
                return _Girl_EyeTexture;
            case HomeCategory.Girl_BrowTexture:
                return _Girl_BrowTexture;
            default:
                return null;
        }

    }
}
