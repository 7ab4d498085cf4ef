/*
 * Holds the saved counters CocoGlobalRecordModel reads and changes: sessions started, seconds
 * played and the first-time flag.
 */
using TabTale;

namespace ZenmeNia
{
	/// <summary>The saved state behind CocoGlobalRecordModel.</summary>
	public class CocoGlobalRecordData : IStateData
	{
		public int sessionNumber;
		/// <summary>
		/// The model shows whole minutes, so 150 seconds reads as 2.
		/// </summary>
		public double gameSeconds;
		public bool firstTimeFlowOver;

		public string GetStateName()
		{
			return "CocoGlobalRecordState";
		}

		public string ToLogString()
		{
			return "CocoGlobalRecordState: sessions=" + sessionNumber + " seconds=" + gameSeconds + " firstTimeFlowOver=" + firstTimeFlowOver;
		}

		public IStateData Clone()
		{
			// All three fields are values, so the copy shares nothing with this one.
			return (IStateData)MemberwiseClone();
		}
	}
}
