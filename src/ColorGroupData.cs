/// <summary>One colour group of item_color: its id and its name's text key.</summary>
public class ColorGroupData
{
    public int color_id;
    public string color_name;
}
