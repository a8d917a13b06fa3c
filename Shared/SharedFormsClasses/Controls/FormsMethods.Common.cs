using System;
using System.Drawing;
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    public static partial class FormsMethods
    {
        /// <summary>
        /// Shows a calibration due date in the boxes (red once passed, "-" when none) and tells
        /// whether it is still in the future.
        /// </summary>
        public static bool CheckCalibrationDate(DateTime dueDate, params TextBox[] boxes)
        {
            bool ok = dueDate > DateTime.Now;
            foreach (TextBox box in boxes)
            {
                if (box == null) continue;
                SafeThread.SetText(box, dueDate == DateTime.MinValue ? "-" : dueDate.ToString("yyyy-MM-dd"));
                SafeThread.SetForeColor(box, ok ? SystemColors.ControlText : Color.Red);
            }
            return ok;
        }

        /// <summary>Enables or disables every control of a group box (waiting for the UI thread when the form is closing).</summary>
        public static void SetGroupBoxControlEnability(this Control.ControlCollection controls, bool enable, bool formIsClosed)
        {
            foreach (Control c in controls)
            {
                if (formIsClosed || !c.InvokeRequired) SafeThread.SetEnability(c, enable);
                else c.BeginInvoke(new MethodInvoker(() => c.Enabled = enable));
            }
        }
    }
}
