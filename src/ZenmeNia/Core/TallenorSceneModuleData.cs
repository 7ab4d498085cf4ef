using System;
using Game;

namespace ZenmeNia
{
	/// <summary>
	/// One row of the scene table: a scene id, the name the scene is loaded by, the scene module
	/// type bound while the scene is on (null: none) and the transition prefab to play when
	/// entering it (null: the default transition).
	/// </summary>
	public class TallenorSceneModuleData
	{
		public TallenorSceneID SceneID { get; private set; }
		public string SceneName { get; private set; }
		public Type ModuleType { get; private set; }
		public string TransitionName { get; private set; }

		public TallenorSceneModuleData(TallenorSceneID sceneID, string sceneName, Type moduleType, string transitionName)
		{
			if (moduleType != null && !typeof(CocoSceneModuleBase).IsAssignableFrom(moduleType))
				throw new ArgumentException(moduleType + " is not a CocoSceneModuleBase", "moduleType");
			SceneID = sceneID;
			SceneName = sceneName;
			ModuleType = moduleType;
			TransitionName = transitionName;
		}
	}
}
