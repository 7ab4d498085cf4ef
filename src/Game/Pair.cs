/*
 * Holds two values of any types in public mutable fields, both set by the constructor.
 */
namespace Game
{
    /// <summary>Two values kept together.</summary>
    public class Pair<TFirst, TSecond>
    {
        public TFirst First;
        public TSecond Second;

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }
    }
}
