/// <summary>How an onlooker stands at a watch point: standing, seated, walking across, or the school spot.</summary>
public enum DateGameMove
{
    Stand,
    Seat,
    Move,
    Stand_School
}
