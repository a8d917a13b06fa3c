using System;
using System.Drawing;
using System.Windows.Forms;
using SingletonLogger.Logger;

namespace SharedFormsClasses.Controls
{
    /// <summary>
    /// The thread-safe helpers of SafeThread in the extension form the forms call them with
    /// (form.ShowModalMessageBox(...), logBox.AppendText(...); control.InvokeMethod(...) is in ControlExtensions.017.cs). Kept apart
    /// from SafeThread, whose static forms take the same parameters.
    /// </summary>
    public static partial class ControlExtensions
    {
        public static DialogResult ShowModalMessageBox(this Form owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return SafeThread.ShowModalMessageBox(owner, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>Appends a coloured line to a log box from any thread (see TextBoxLogger).</summary>
        public static void AppendText(this RichTextBox box, string text, Color color, bool bold = false, bool displayDateTime = true)
        {
            TextBoxLogger.AppendText(box, text, color, bold, displayDateTime);
        }
    }
}
