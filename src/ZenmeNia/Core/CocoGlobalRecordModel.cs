using TabTale;

namespace ZenmeNia
{
	/// <summary>
	/// Saved app-wide counters: how many sessions were started, how long the game has been played
	/// and whether the first-time flow is over. TallenorStartModule counts a session on each start;
	/// CocoMainController adds the play time.
	/// </summary>
	public class CocoGlobalRecordModel : StateModel<CocoGlobalRecordData>
	{
		/// <summary>Sessions started, this one included.</summary>
		public int SessionNumber
		{
			get { return _data.sessionNumber; }
		}

		/// <summary>Total play time in whole minutes.</summary>
		public int GameDuration
		{
			get { return (int)(_data.gameSeconds / 60); }
		}

		public bool FirstTimeFlowOver
		{
			get { return _data.firstTimeFlowOver; }
			set
			{
				_data.firstTimeFlowOver = value;
				Save();
			}
		}

		public void StartSession()
		{
			_data.sessionNumber++;
			Save();
		}

		/// <summary>Adds play time; saved when a whole minute is passed.</summary>
		public void AddPlayTime(float seconds)
		{
			int minutes = GameDuration;
			_data.gameSeconds += seconds;
			if (GameDuration != minutes)
				Save();
		}
	}
}
