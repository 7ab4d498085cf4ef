/*
 * Binds four nail-scene signals after the base module sets up its signals, and unbinds the same
 * four after the base cleanup.
 */
namespace ZenmeNia
{
	//美甲场景Module
	public class NailSceneModule : CocoSceneModuleBase
	{
		protected override void InitSignals()
		{
			base.InitSignals();
            Bind<NailHideStateGuideSingal>();
            Bind<Game.NailShapeMoveSetSignal>();
            Bind<NailItemClickSingal>();
            Bind<Game.NailCleanSignal>();
        }

        protected override void CleanSignals()
        {
            base.CleanSignals();
            Unbind<NailHideStateGuideSingal>();
			Unbind<Game.NailShapeMoveSetSignal>();
			Unbind<NailItemClickSingal>();
			Unbind<Game.NailCleanSignal>();
        }
    }
}
