namespace ZenmeNia
{
    /// <summary>Which game font a text uses.</summary>
    public enum GameFontStyle
    {
        None,
        Title,
        Text,
        PhotoText
    }
}
