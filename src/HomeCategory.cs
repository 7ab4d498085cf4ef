/// <summary>Body settings of a role (skin colour, face shapes, eye and brow textures, hats, hand tint).</summary>
public enum HomeCategory
{
    Girl_SkinColor,
    Boy_SkinColor,
    EyeSize,
    FaceSize,
    NoseSize,
    MouthSize,
    Girl_EyeTexture,
    Boy_EyeTexture,
    Girl_BrowTexture,
    Boy_BrowTexture,
    GirlHat,
    BoyHat,
    NailGirl,
    NailBoy,
    RandomIndex
}
