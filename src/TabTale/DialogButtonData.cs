/*
 * Dialog button that runs a caller-given action on Dispatch; by default it does nothing.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using TabTale;

namespace TabTale
{
    public class DialogButtonData : BasicDialogButtonData
    {
        public System.Action dispatchAction = () => {};
        
        public DialogButtonData() {}

        /// <summary>
        /// Action must be non-null, since it replaces the no-op default that Dispatch calls
        /// directly.
        /// </summary>
        public DialogButtonData( string caption, System.Action action ) : base( caption ) { dispatchAction = action; }

        public override void Dispatch()
        {
            dispatchAction();
        }
    }
}
