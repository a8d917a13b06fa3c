using Infragistics.Win.UltraWinTabControl;

namespace SharedFormsClasses.Controls
{
    public static partial class SafeThread
    {
        /// <summary>Shows or hides the tab of a tab page.</summary>
        public static void SetTabVisibility(this UltraTabPageControl page, bool visible)
        {
            if (page != null) page.Tab.SetTabVisibility(visible);
        }
    }
}
