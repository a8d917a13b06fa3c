using System;
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    /// <summary>Helpers of the forms' layout.</summary>
    public static partial class FormsMethods
    {
        /// <summary>
        /// Splitter distance to restore: the saved one (forms save SplitterDistance on close) when
        /// it fits in the container, otherwise three quarters of its height.
        /// </summary>
        public static int GetSplitterDistance(int savedDistance, int containerHeight)
        {
            if (savedDistance > 0 && savedDistance < containerHeight) return savedDistance;
            return Math.Max(containerHeight * 3 / 4, 1);
        }
    }
}
