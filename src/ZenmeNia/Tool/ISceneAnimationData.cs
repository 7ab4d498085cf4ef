/// <summary>A scene's choice of the animation a character plays next (null: none).</summary>
public interface ISceneAnimationData
{
	CCAnimationData GetNextAnimData();
}
