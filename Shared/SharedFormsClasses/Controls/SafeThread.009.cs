using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;

namespace SharedFormsClasses.Controls
{
    public static partial class SafeThread
    {
        /// <summary>Enables or disables the tab of a tab page.</summary>
        public static void SetTabEnability(this UltraTabPageControl page, bool enabled)
        {
            if (page != null) page.Tab.SetTabEnability(enabled);
        }

        /// <summary>The group box helper of FormsMethods in the extension form (controls.SetGroupBoxControlEnability(...)).</summary>
        public static void SetGroupBoxControlEnability(this Control.ControlCollection controls, bool enable, bool formIsClosed)
        {
            FormsMethods.SetGroupBoxControlEnability(controls, enable, formIsClosed);
        }
    }
}
