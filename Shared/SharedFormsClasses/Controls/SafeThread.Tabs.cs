/*
 * Sets an UltraTab's Visible or Enabled, or a tab control's SelectedTab, by running the assignment
 * through Run on the tab control. A null tab is ignored, and a tab with no TabControl gets the
 * property set directly on the calling thread.
 */
using Infragistics.Win.UltraWinTabControl;

namespace SharedFormsClasses.Controls
{
    public static partial class SafeThread
    {
        public static void SetTabVisibility(this UltraTab tab, bool visible)
        {
            if (tab == null) return;
            if (tab.TabControl != null) Run(tab.TabControl, () => tab.Visible = visible); else tab.Visible = visible;
        }

        public static void SetTabEnability(this UltraTab tab, bool enabled)
        {
            if (tab == null) return;
            if (tab.TabControl != null) Run(tab.TabControl, () => tab.Enabled = enabled); else tab.Enabled = enabled;
        }

        public static void SetSelectedTab(this UltraTabControl c, UltraTab tab) { Run(c, () => c.SelectedTab = tab); }
    }
}
