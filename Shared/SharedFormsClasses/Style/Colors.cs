using System.Drawing;

namespace SharedFormsClasses.Style
{
    /// <summary>Colours of the forms' common style (highlights of fields filled from earlier inputs...).</summary>
    public static partial class Colors
    {
        public static readonly Color ORANGE_GENERAL = Color.FromArgb(255, 192, 128);
    }
}
