using System.Threading;
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    public static partial class SafeThread
    {
        /// <summary>
        /// InvokeMethod on a form (002_SonaVuManagement passes method groups and lambdas, which
        /// fit both the ThreadStart and the Action overload; a form argument picks this one).
        /// </summary>
        public static void InvokeMethod(Form f, ThreadStart method, bool wait)
        {
            InvokeMethod((Control)f, method, wait);
        }
    }
}
