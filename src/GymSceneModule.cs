using ZenmeNia;

/// <summary>The gym scene's module. The gym's practice views use only the game-wide bindings, so it binds nothing of its own.</summary>
public class GymSceneModule : CocoSceneModuleBase
{
}
