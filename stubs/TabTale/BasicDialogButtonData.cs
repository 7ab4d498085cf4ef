// Stand-in for the publisher SDK's BasicDialogButtonData (TabTale): a dialog button's caption and what it does.
namespace TabTale
{
    public class BasicDialogButtonData
    {
        public string caption;

        public BasicDialogButtonData() { }
        public BasicDialogButtonData(string caption) { this.caption = caption; }

        /// <summary>Runs the button's action (none here).</summary>
        public virtual void Dispatch() { }
    }
}
