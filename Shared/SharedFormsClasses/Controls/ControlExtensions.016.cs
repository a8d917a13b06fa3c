using System;
using System.Drawing;
using System.Windows.Forms;
using SingletonLogger.Logger;

namespace SharedFormsClasses.Controls
{
    /// <summary>
    /// The thread-safe helpers of SafeThread in the extension form the forms call them with
    /// (control.InvokeMethod(...), form.ShowModalMessageBox(...), logBox.AppendText(...)). Kept apart
    /// from SafeThread, whose static forms take the same parameters.
    /// </summary>
    public static partial class ControlExtensions
    {
        /// <summary>Runs a method on the control's thread and waits for it.</summary>
        public static void InvokeMethod(this Control c, Action method)
        {
            SafeThread.InvokeMethod(c, new System.Threading.ThreadStart(method), true);
        }

        public static DialogResult ShowModalMessageBox(this Form owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return SafeThread.ShowModalMessageBox(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
