using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SharedFormsClasses.Style
{
    /// <summary>
    /// Images drawn instead of shipped image files: a coloured disc with a sign, drawn once per name
    /// when first asked for (the parts' Properties.Resources hand on to it).
    /// </summary>
    public static class DrawnIcons
    {
        private static readonly Dictionary<string, Bitmap> s_images = new Dictionary<string, Bitmap>();

        public static Bitmap Get(string name, Color color, string sign, int size = 24)
        {
            lock (s_images)
            {
                Bitmap b;
                if (s_images.TryGetValue(name, out b)) return b;
                b = new Bitmap(size, size);
                using (Graphics g = Graphics.FromImage(b))
                using (Brush fill = new SolidBrush(color))
                using (Font font = new Font(FontFamily.GenericSansSerif, size * 0.45f, FontStyle.Bold, GraphicsUnit.Pixel))
                using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.Transparent);
                    g.FillEllipse(fill, 1, 1, size - 3, size - 3);
                    g.DrawString(sign, font, Brushes.White, new RectangleF(0, 0, size, size), center);
                }
                s_images[name] = b;
                return b;
            }
        }
    }
}
