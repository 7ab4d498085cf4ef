/// <summary>Nail salon item categories; the order is used by ranges (Shape..Bracelets) and int casts.</summary>
public enum NailCategory
{
    Shape,
    Polish,
    Pattern,
    Sticker,
    Rhinestone,
    Ring,
    Bracelets
}
