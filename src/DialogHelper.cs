/*
 * Extension method that shows a form modally and, when the owner is a Form, places it centered
 * over that owner.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AIS220_Device_Monitor
{
    public static class DialogHelper
    {
        public static DialogResult ShowCentered(this Form dialog, IWin32Window owner)
        {
            // Center on owner before it's shown
            if (owner is Form parentForm)
            {
                dialog.StartPosition = FormStartPosition.Manual;

                dialog.Load += (s, e) =>
                {
                    // Uses integer division: a parent at X 100 with width 800 and a dialog of
                    // width 400 give X 300.
                    dialog.Location = new Point(
                        parentForm.Location.X + (parentForm.Width - dialog.Width) / 2,
                        parentForm.Location.Y + (parentForm.Height - dialog.Height) / 2
                    );
                };
            }
            return dialog.ShowDialog(owner);
        }
    }
}
