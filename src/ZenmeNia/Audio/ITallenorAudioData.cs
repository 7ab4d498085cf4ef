using Game;

namespace ZenmeNia
{
	/// <summary>The game's table of sounds: the clip path of an audio id.</summary>
	public interface ITallenorAudioData
	{
		/// <summary>A clip path of the id (one of them picked at random); null when the id has none.</summary>
		string GetAudioPath(CocoAudioID id);
	}
}
