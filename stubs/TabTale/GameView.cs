// Stand-in for the publisher SDK's GameView (TabTale): a strange view that registers on Start and unregisters on OnDestroy.
using strange.extensions.mediation.impl;

namespace TabTale
{
    /// <summary>
    /// A strange view (injected when it wakes). Start registers it: OnRegister, then AddListeners.
    /// OnDestroy unregisters a registered view: RemoveListeners, then OnUnRegister.
    /// </summary>
    public class GameView : View
    {
        bool registered;

        protected override void Start()
        {
            base.Start();
            registered = true;
            OnRegister();
            AddListeners();
        }

        protected override void OnDestroy()
        {
            if (registered)
            {
                registered = false;
                RemoveListeners();
                OnUnRegister();
            }
            base.OnDestroy();
        }

        protected virtual void OnDisable() { }
        protected virtual void OnRegister() { }
        protected virtual void OnUnRegister() { }
        protected virtual void AddListeners() { }
        protected virtual void RemoveListeners() { }
    }
}
