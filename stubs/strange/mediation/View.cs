// Stand-in for StrangeIoC's View: a MonoBehaviour injected by the first context's injection binder when it wakes.
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        bool autoRegister = true;

        /// <summary>True once a context's injection binder has filled this view's [Inject] members.</summary>
        public bool registeredWithContext { get; set; }

        /// <summary>Whether the view injects itself on Awake (or on Start, when no context existed at Awake).</summary>
        public virtual bool autoRegisterWithContext
        {
            get { return autoRegister; }
            set { autoRegister = value; }
        }

        protected virtual void Awake()
        {
            if (autoRegisterWithContext && !registeredWithContext) RegisterWithContext();
        }

        protected virtual void Start()
        {
            if (autoRegisterWithContext && !registeredWithContext) RegisterWithContext();
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>Fills this view's [Inject] members from the first context, if there is one.</summary>
        void RegisterWithContext()
        {
            var context = Context.firstContext;
            if (context == null || context.injectionBinder == null) return;
            context.injectionBinder.Inject(this);
            registeredWithContext = true;
        }
    }
}
