using System.Threading;
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    public static partial class ControlExtensions
    {
        /// <summary>Runs the method on the control's thread unless the form is already closed.</summary>
        public static void InvokeMethod(this Control c, ThreadStart method, bool formIsClosed)
        {
            if (!formIsClosed)
                SafeThread.InvokeMethod(c, method, true);
        }
    }
}
