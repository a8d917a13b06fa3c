/*
 * Exposes the form's images as static properties that are built on request instead of being loaded
 * from files. Each getter passes a key name, a colour, a short sign and a pixel size to the shared
 * icon helper and returns its bitmap. Status images use the 24-pixel default, the refresh and view
 * buttons use 20 pixels, and the connection picture uses 96. A new image needs only one more
 * property line with its own key.
 */
using System.Drawing;

namespace VigilantManagement.Properties
{
    /// <summary>
    /// Images of the form (status icons, buttons). No image files are shipped: each image is drawn
    /// once, a coloured disc with a sign, when first asked for.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Single route to the drawing helper, so every property gets the same 24-pixel default
        /// unless it passes a size of its own.
        /// </summary>
        private static Bitmap Icon(string name, Color color, string sign, int size = 24)
        {
            return SharedFormsClasses.Style.DrawnIcons.Get(name, color, sign, size);
        }

        public static Bitmap status_question { get { return Icon("status_question", Color.Gray, "?"); } }
        public static Bitmap status_unchecked { get { return Icon("status_unchecked", Color.Firebrick, "x"); } }
        public static Bitmap status_checked { get { return Icon("status_checked", Color.ForestGreen, "v"); } }
        public static Bitmap error { get { return Icon("error", Color.Red, "!"); } }
        public static Bitmap refresh { get { return Icon("refresh", Color.SteelBlue, "R", 20); } }
        public static Bitmap view { get { return Icon("view", Color.SteelBlue, "V", 20); } }
        public static Bitmap circle_question { get { return Icon("circle_question", Color.Gray, "?"); } }
        public static Bitmap circle_check_green { get { return Icon("circle_check_green", Color.ForestGreen, "v"); } }
        public static Bitmap circle_warning_yellow { get { return Icon("circle_warning_yellow", Color.Goldenrod, "!"); } }
        public static Bitmap circle_warning_orange { get { return Icon("circle_warning_orange", Color.DarkOrange, "!"); } }
        public static Bitmap circle_error_red { get { return Icon("circle_error_red", Color.Red, "x"); } }
        public static Bitmap VigilantConnectionTest { get { return Icon("VigilantConnectionTest", Color.SteelBlue, "PC", 96); } }
    }
}
