using Game;

namespace ZenmeNia
{
	/// <summary>What names a button: its id (First) and its key (Second).</summary>
	public class CocoUIButtonIDProperty
	{
		public TallenorUIButtonID First;
		public string Second;

		public CocoUIButtonIDProperty(string key) : this(TallenorUIButtonID.None, key)
		{
		}

		public CocoUIButtonIDProperty(TallenorUIButtonID id, string key)
		{
			First = id;
			Second = key;
		}
	}
}
