/*
 * Gives the helpers of the other SafeThread parts a second set of extension names. Each method
 * either forwards to one helper (SetText, GetChecked and the like) or wraps a single property
 * access in a lambda for Get or Run. SafeGetItems copies what GetItems returns into a new List, so
 * the caller's list does not follow later changes to the control's items. The tab methods take a
 * tab page and pass its Tab on to the UltraTab methods in the Tabs part.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;

namespace SharedFormsClasses.Controls
{
    /// <summary>
    /// The thread-safe control helpers under their Safe* extension names (as 017's CONMONSense
    /// form calls them), and the tab helpers taking the tab's page.
    /// </summary>
    public static partial class SafeThread
    {
        public static void SafeSetTextValue(this Control c, string text) { SetText(c, text); }
        public static string SafeGetText(this Control c) { return GetText(c); }
        public static void SafeSetForeColor(this Control c, Color color) { SetForeColor(c, color); }
        public static void SafeSetVisibility(this Control c, bool visible) { SetVisibility(c, visible); }
        public static void SafeSetEnability(this Control c, bool enabled) { SetEnability(c, enabled); }
        public static bool SafeGetEnability(this Control c) { return Get(c, () => c.Enabled); }
        public static void SafeSetSize(this Control c, Size size) { Run(c, () => c.Size = size); }
        public static void SafeInvoke(this Control c, Action method) { Run(c, method); }
        public static void SafeSetImage(this PictureBox c, Image image) { SetImage(c, image); }
        public static void SafeSetCheckedvalue(this CheckBox c, bool value) { SetCheckedValue(c, value); }
        public static bool SafeGetChecked(this CheckBox c) { return GetChecked(c); }
        public static void SafeSetSelectedItem(this ComboBox c, object item) { SetSelectedItem(c, item); }
        public static object SafeGetSelectedItem(this ComboBox c) { return GetSelectedItem(c); }
        public static void SafeSetSelectedIndex(this ComboBox c, int index) { SetSelectedIndex(c, index); }
        public static int SafeGetSelectedIndex(this ComboBox c) { return GetSelectedIndex(c); }
        public static object SafeGetItemFromIndex(this ComboBox c, int index) { return GetItemFromIndex(c, index); }
        public static void SafeAddItem(this ComboBox c, object item) { AddItem(c, item); }
        public static System.Collections.Generic.List<object> SafeGetItems(this ComboBox c) { return new System.Collections.Generic.List<object>(GetItems(c)); }
        public static void SafeClearItems(this ComboBox c) { Run(c, () => c.Items.Clear()); }

        /// <summary>
        /// page.Tab is an UltraTab, so this call binds to the UltraTab overload and does not call
        /// itself again. A null page throws here when Tab is read, while a null Tab is ignored by
        /// that overload.
        /// </summary>
        public static void SetTabVisibility(this UltraTabPageControl page, bool visible) { SetTabVisibility(page.Tab, visible); }
        public static void SetTabEnability(this UltraTabPageControl page, bool enabled) { SetTabEnability(page.Tab, enabled); }
    }
}
