/*
 * Reads a control's Tag through the class's Get helper, as an extension method.
 */
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    public static partial class SafeThread
    {
        public static object GetTag(this Control c) { return Get(c, () => c.Tag); }
    }
}
