/// <summary>Spa steps, in the order they are played.</summary>
public enum SpaCategory
{
    Cleanser,
    Mask,
    Pimple,
    PimpleSwab,
    Nosestrip,
    Steam,
    Pouch,
    Concealer,
    Perfume
}
