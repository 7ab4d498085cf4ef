using UnityEngine;

/// <summary>
/// One animation a character plays: the animator state's name, the sound played with it (a
/// Resources path, may be empty), its wrap mode (Loop never finishes), the normalized time it
/// starts at and the name of the clip asset it comes from.
/// </summary>
public class CCAnimationData
{
	public readonly string AnimName;
	public readonly string SoundPath;
	public readonly WrapMode Wrap;
	public readonly float StartTime;
	public readonly string AssetName;

	public CCAnimationData(string animName, string soundPath, WrapMode wrap)
		: this(animName, soundPath, wrap, 0f, null)
	{
	}

	public CCAnimationData(string animName, string soundPath, WrapMode wrap, float startTime, string assetName)
	{
		AnimName = animName;
		SoundPath = soundPath;
		Wrap = wrap;
		StartTime = startTime;
		AssetName = assetName;
	}
}
