/// <summary>
/// Pairs a string key with an integer value, typed as LitJson JSON data.
/// </summary>
public class CupidBlendParam : LitJson.JsonData
{
    public string key;

    public int value;
}
