/// <summary>
/// The spa steps' order and their layers: each step that leaves something on the face (dirt,
/// mask, pimples, nose dots, dullness, eye bags, spots) has its own layer of the face paint kit,
/// filled from its mask texture and erased by the step.
/// </summary>
public static class SpaCategoryExtensions
{
    /// <summary>The step after this one (SpaData.GetCategory's order); the last step stays last.</summary>
    public static SpaCategory GetNext(this SpaCategory category)
    {
        SpaCategory[] steps = SpaData.GetCategory();
        int index = System.Array.IndexOf(steps, category);
        return index >= 0 && index + 1 < steps.Length ? steps[index + 1] : category;
    }

    /// <summary>The paint kit layer of the step (layer 0 is the face itself).</summary>
    public static int GetPaintLayer(this SpaCategory category)
    {
        return (int)category + 1;
    }

    public static string GetMaskName(this SpaCategory category)
    {
        return "Role/girl_spa/common/textures/girl_spa_" + category.ToString().ToLower();
    }
}
