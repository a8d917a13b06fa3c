using System.Drawing;

namespace SharedFormsClasses.Style
{
    /// <summary>Colours of the applications' style (002_SonaVuManagement: the highlight of last inputs).</summary>
    public static partial class Colors
    {
        public static readonly Color ORANGE_GENERAL = Color.FromArgb(255, 192, 128);
    }
}
