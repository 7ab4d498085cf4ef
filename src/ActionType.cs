/// <summary>The practice actions of the kiss and dance scenes.</summary>
public enum ActionType
{
    KissAir,
    KissHand,
    KissPillow,
    Dance01,
    Dance02,
    Dance03,
    Dance04,
    Dance05
}
