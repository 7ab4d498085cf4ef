namespace Game
{
    /// <summary>Whether the item with the id is worn.</summary>
    public delegate bool DCheckItemDressed(string id);
}
