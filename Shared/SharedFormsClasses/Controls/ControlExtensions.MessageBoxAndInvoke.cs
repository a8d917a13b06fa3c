using System.Threading;
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    /// <summary>SafeThread helpers in the extension forms 017's forms call them with.</summary>
    public static partial class ControlExtensions
    {
        public static DialogResult ShowModalMessageBox(this Form owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return SafeThread.ShowModalMessageBox(owner, text, caption, buttons, icon);
        }

        /// <summary>Runs a method on the control's thread and waits for it.</summary>
        public static void InvokeMethod(this Control c, ThreadStart method)
        {
            SafeThread.InvokeMethod(c, method, true);
        }
    }
}
