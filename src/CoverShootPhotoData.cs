using ZenmeNia;
using Game;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Layout and type data for one cover photo.
/// </summary>
public class CoverShootPhotoData : BeanBase
{
    public CoverPhotoID photoID;
    public CancasType cancasType;
    public CoverShootType shootType;
    public bool flip;
    public int line;
    public int number;
    public int col;
}

public enum CancasType
{
    /// <summary>
    /// 普通
    /// </summary>
    Common,
    /// <summary>
    /// 激素普通
    /// </summary>
    Special_1,
    /// <summary>
    /// 激素cover
    /// </summary>
    Special_2,
    /// <summary>
    /// 纠结
    /// </summary>
    Special_3,
    /// <summary>
    /// 训练
    /// </summary>
    Special_4,
}

/// <summary>
/// Values are explicit and used as dictionary keys. CS_Cover_01 must stay 0, because the scene
/// control compares PhotoID with 0.
/// </summary>
public enum CoverPhotoID
{
    /// <summary>
    /// cover shoot 女pose1
    /// </summary>
    CS_Cover_01 = 0,
    /// <summary>
    /// cover shoot 女pose2
    /// </summary>
    CS_Cover_02 = 1,
    /// <summary>
    /// cover shoot 女pose3
    /// </summary>
    CS_Cover_03 = 3,
    /// <summary>
    /// cover shoot 纠结1
    /// </summary>
    CS_FANS_ANGER_01 = 4,
}
