/// <summary>
/// Stages of the cover shoot UI flow, each mapped to a panel by GetPrefabName.
/// </summary>
public enum CoverShootStep
{
    SelectPhoto,
    FilterSticker,
    Uploaing,
    Preview,
}
