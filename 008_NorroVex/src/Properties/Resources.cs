/*
 * Exposes the form's status images as static properties; each getter passes a name, colour, sign
 * and size to a shared drawing helper and returns the bitmap it gives back.
 */
using System.Drawing;

namespace NorroVex.Properties
{
    /// <summary>
    /// Images of the form (status icons). No image files are shipped: each image is drawn once, a
    /// coloured disc with a sign, when first asked for.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Icon(string name, Color color, string sign, int size = 24)
        {
            // Nothing is stored in this class, so every property read calls the helper again.
            return SharedFormsClasses.Style.DrawnIcons.Get(name, color, sign, size);
        }

        public static Bitmap status_question { get { return Icon("status_question", Color.Gray, "?"); } }
        public static Bitmap status_checked { get { return Icon("status_checked", Color.ForestGreen, "v"); } }
        public static Bitmap status_unchecked { get { return Icon("status_unchecked", Color.Firebrick, "x"); } }
        public static Bitmap status_loading { get { return Icon("status_loading", Color.SteelBlue, "..."); } }
        /// <summary>
        /// Same colour and sign as status_checked but its own name, so the helper sees it as a
        /// separate request.
        /// </summary>
        public static Bitmap check { get { return Icon("check", Color.ForestGreen, "v"); } }
        public static Bitmap error { get { return Icon("error", Color.Red, "!"); } }
        /// <summary>
        /// The only image that overrides the default size of 24; it asks for 20.
        /// </summary>
        public static Bitmap link { get { return Icon("link", Color.SteelBlue, "@", 20); } }
        public static Bitmap circle_question { get { return Icon("circle_question", Color.Gray, "?"); } }
        public static Bitmap circle_warning_yellow { get { return Icon("circle_warning_yellow", Color.Goldenrod, "!"); } }
        public static Bitmap circle_warning_orange { get { return Icon("circle_warning_orange", Color.DarkOrange, "!"); } }
    }
}
