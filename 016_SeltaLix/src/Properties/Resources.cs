/*
 * Supplies the program's embedded workbook as bytes, plus small images that are painted in code
 * rather than loaded. Every image property funnels into Draw, which keeps one bitmap per name in a
 * static dictionary under a lock. The first request for a name paints it, and later requests
 * return that same instance. Disc, Tile and Wave are thin painters for round marks, lettered
 * squares and 1.5-pixel polylines on a 16-pixel transparent canvas.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace SeltaLix.Properties
{
    /// <summary>
    /// Resources of the program: the sensor table workbook (embedded file sensorConfig.xlsx) and
    /// the images. No image files are shipped: each image is drawn once, when first asked for
    /// (status discs, LEDs, signal shapes, a lettered tile per sensor family).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Holds every painted bitmap for the life of the process. The same object is handed to
        /// every caller, so a caller that disposes or draws on it changes it for all others.
        /// </summary>
        private static readonly Dictionary<string, Bitmap> s_images = new Dictionary<string, Bitmap>();

        internal static byte[] sensorConfig
        {
            get
            {
                // Each read opens the manifest resource again and returns a fresh array, so
                // callers may change their copy. If the resource name does not match, the stream
                // is null and CopyTo throws NullReferenceException.
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("SeltaLix.Properties.sensorConfig.xlsx"))
                using (MemoryStream copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    return copy.ToArray();
                }
            }
        }

        private static Bitmap Draw(string name, Action<Graphics> draw, int size = 16)
        {
            // The lock covers both the lookup and the painting, so two threads asking for the same
            // name cannot both paint it or overwrite each other's entry.
            lock (s_images)
            {
                Bitmap b;
                if (s_images.TryGetValue(name, out b)) return b;
                // size only matters on the first call for a name; later calls get the cached
                // bitmap whatever size they pass.
                b = new Bitmap(size, size);
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.Transparent);
                    draw(g);
                }
                s_images[name] = b;
                return b;
            }
        }

        private static Bitmap Disc(string name, Color color)
        {
            // A 13-pixel circle at (1,1) leaves a one-pixel transparent margin on the top and left
            // and two pixels spare on the right and bottom of the 16-pixel canvas.
            return Draw(name, g => { using (Brush b = new SolidBrush(color)) g.FillEllipse(b, 1, 1, 13, 13); });
        }

        private static Bitmap Tile(string name, Color color, string letter)
        {
            return Draw(name, g =>
            {
                using (Brush b = new SolidBrush(color))
                using (Font font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold, GraphicsUnit.Pixel))
                using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    g.FillRectangle(b, 1, 1, 14, 14);
                    // The letter is centred in the full 16-pixel square, not in the 14-pixel fill,
                    // using a 9-pixel bold sans-serif font.
                    g.DrawString(letter, font, Brushes.White, new RectangleF(0, 0, 16, 16), center);
                }
            });
        }

        private static Bitmap Wave(string name, PointF[] points)
        {
            return Draw(name, g => { using (Pen p = new Pen(Color.SteelBlue, 1.5f)) g.DrawLines(p, points); });
        }

        internal static Bitmap status_checked { get { return Disc("status_checked", Color.ForestGreen); } }
        internal static Bitmap status_unchecked { get { return Disc("status_unchecked", Color.Firebrick); } }
        internal static Bitmap GreenLedPng { get { return Disc("GreenLedPng", Color.LimeGreen); } }
        internal static Bitmap RedLedPng { get { return Disc("RedLedPng", Color.Red); } }

        internal static Bitmap SineSignal
        {
            get
            {
                // The points are rebuilt on every get but only used the first time, after which
                // the cached bitmap is returned. y = 8 - 6·sin(i·π/7.5) gives one full period over
                // x 0 to 15, between y 2 and 14. At i = 4 the sine is about 0.995, so y is about
                // 2.03.
                PointF[] points = new PointF[16];
                for (int i = 0; i < 16; i++)
                    points[i] = new PointF(i, 8 - 6 * (float)Math.Sin(i * Math.PI / 7.5));
                return Wave("SineSignal", points);
            }
        }

        internal static Bitmap SquareSignal { get { return Wave("SquareSignal", new[] { new PointF(0, 2), new PointF(8, 2), new PointF(8, 14), new PointF(15, 14) }); } }
        internal static Bitmap TriangleSignal { get { return Wave("TriangleSignal", new[] { new PointF(0, 14), new PointF(4, 2), new PointF(11, 14), new PointF(15, 6) }); } }

        /// <summary>
        /// Each tile is cached under its own property name, so Accelero and RS2A both show "A" but
        /// remain separate bitmaps told apart by colour.
        /// </summary>
        internal static Bitmap Paradish { get { return Tile("Paradish", Color.DarkSlateBlue, "P"); } }
        internal static Bitmap Flex { get { return Tile("Flex", Color.Teal, "F"); } }
        internal static Bitmap RS2N { get { return Tile("RS2N", Color.DarkOrange, "N"); } }
        internal static Bitmap RS2T { get { return Tile("RS2T", Color.Chocolate, "T"); } }
        internal static Bitmap TTB2 { get { return Tile("TTB2", Color.DimGray, "B"); } }
        internal static Bitmap TTR2 { get { return Tile("TTR2", Color.Gray, "R"); } }
        internal static Bitmap EDS2 { get { return Tile("EDS2", Color.CadetBlue, "E"); } }
        internal static Bitmap UltraSense { get { return Tile("UltraSense", Color.RoyalBlue, "U"); } }
        internal static Bitmap Accelero { get { return Tile("Accelero", Color.Purple, "A"); } }
        internal static Bitmap ExtUsAmp { get { return Tile("ExtUsAmp", Color.OliveDrab, "X"); } }
        internal static Bitmap RS2A { get { return Tile("RS2A", Color.Sienna, "A"); } }
    }
}
