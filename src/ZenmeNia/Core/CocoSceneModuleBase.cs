namespace ZenmeNia
{
	/// <summary>
	/// A scene's module: CocoMainController.EnterScene binds it in when its scene is entered and
	/// takes it out when the scene is left (TallenorSceneModuleData names it).
	/// </summary>
	public class CocoSceneModuleBase : TallenorModuleBase
	{
	}
}
