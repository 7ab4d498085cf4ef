/*
 * Binds the dress-up category and item click signals, along with one CocoDressupData value, while
 * the dress-up scene module is alive, and then releases them in reverse order.
 */
using ZenmeNia;

namespace Game
{
    /// <summary>The dress-up scene's module: its tabs and item clicks, and the dress-up tab data.</summary>
    public class TallenorDressupSceneModule : CocoSceneModuleBase
    {
        protected override void InitSignals()
        {
            base.InitSignals();
            Bind<CocoDressupCategoryBtnClickSignal>();
            Bind<CocoDressupItemBtnClickSignal>();
        }

        protected override void CleanSignals()
        {
            Unbind<CocoDressupCategoryBtnClickSignal>();
            Unbind<CocoDressupItemBtnClickSignal>();
            base.CleanSignals();
        }

        protected override void InitDatas()
        {
            base.InitDatas();
            // A single new CocoDressupData is bound when the module sets up its data and unbound
            // in CleanDatas.
            BindValue(new CocoDressupData());
        }

        protected override void CleanDatas()
        {
            Unbind<CocoDressupData>();
            base.CleanDatas();
        }
    }
}
