namespace ZenmeNia
{
	/// <summary>Something a rewarded video unlocks: the key the video is asked under, and what runs when it was watched.</summary>
	public interface ICocoLockableStateControl
	{
		string GetRVKey();

		void OnRvReleased();
	}
}
