using System;
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    /// <summary>
    /// The thread-safe helpers of SafeThread in the extension form the forms call them with
    /// (form.ShowModalMessageBox(...); control.InvokeMethod(...) is in ControlExtensions.MessageBoxAndInvoke.cs). Kept apart
    /// from SafeThread, whose static forms take the same parameters.
    /// </summary>
    public static partial class ControlExtensions
    {
        public static DialogResult ShowModalMessageBox(this Form owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return SafeThread.ShowModalMessageBox(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
