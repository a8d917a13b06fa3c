using System.Drawing;

namespace SharedFormsClasses.Style
{
    /// <summary>Colours of the applications' common style.</summary>
    public static partial class Colors
    {
        /// <summary>Highlight of inputs whose values come from earlier entries, not from the Extranet.</summary>
        public static readonly Color ORANGE_GENERAL = Color.FromArgb(255, 153, 0);
    }
}
