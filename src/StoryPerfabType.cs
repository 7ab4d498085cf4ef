/// <summary>Which story-dialog prefab a dialog line uses.</summary>
public enum StoryPerfabType
{
    Left,
    Left01,
    Right,
    Right01,
    Right02,
    Down,
    Right_Task,
    Right_Small,
    Lefe_Small
}
