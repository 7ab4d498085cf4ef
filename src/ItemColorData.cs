/// <summary>
/// One item of item_color: its scene (TallenorSceneID name), category, colour group and id, and
/// random_info (ones digit 1: may be asked for by category; tens digit 1: by colour).
/// </summary>
public class ItemColorData
{
    public string scene;
    public string category;
    public int color_id;
    public string item_id;
    public int random_info;
}
