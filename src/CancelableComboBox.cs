using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AIS220_Device_Monitor
{
    /// <summary>
    /// ToolStripComboBox that raises SelectionChanging before SelectedIndexChanged so a handler can
    /// reject the new selection.
    /// </summary>
    public class CancelableComboBox : ToolStripComboBox
    {
        public event EventHandler<CancelEventArgs> SelectionChanging;

        private int _previousIndex = -1;

        public CancelableComboBox()
        {
            // In the constructor no item exists yet, so this is expected to stay -1.
            this._previousIndex = this.SelectedIndex;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Call user code... (cancelable)
            if (SelectionChanging != null)
            {
                var args = new CancelEventArgs();
                SelectionChanging(this, args);

                if (args.Cancel)
                {
                    // Restore combo to the previous index
                    this.BeginUpdate();
                    // Setting SelectedIndex re-enters this override; if the handler cancels again,
                    // the restore repeats for the same previous index.
                    this.SelectedIndex = _previousIndex;
                    this.EndUpdate();

                    // Subscribers to SelectedIndexChanged are never notified of a cancelled
                    // change.
                    return; // Do NOT update _previousIndex; do NOT call base (we consumed the event)
                }
            }

            // Not cancelled → remember current selection and proceed
            this._previousIndex = this.SelectedIndex;
            base.OnSelectedIndexChanged(e);
        }
    }
}
