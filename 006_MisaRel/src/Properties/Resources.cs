using System.Drawing;
using System.IO;

namespace MisaRel.Properties
{
    /// <summary>
    /// The program's resources. The images are blank placeholders drawn at run time in the colour
    /// of their meaning (no binary blobs); the FPGA images and the help document are byte blocks
    /// that name what they stand for; the sounds are short silent WAV files. The Word report
    /// templates are looked up by name through ResourceManager (see ReportTemplates).
    /// </summary>
    internal class Resources
    {
        private static readonly ReportTemplates resourceMan = new ReportTemplates();

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get { return resourceMan; }
        }

        private static Bitmap Blank(Color color)
        {
            Bitmap b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(color);
            return b;
        }

        /// <summary>A silent 8 kHz mono WAV of 0.1 s.</summary>
        private static MemoryStream Silence()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            int samples = 800;
            w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + samples);
            w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt ")); w.Write(16); w.Write((short)1); w.Write((short)1);
            w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
            w.Write(System.Text.Encoding.ASCII.GetBytes("data")); w.Write(samples);
            for (int i = 0; i < samples; i++) w.Write((byte)128);
            ms.Position = 0;
            return ms;
        }

        private static byte[] Named(string what)
        {
            return System.Text.Encoding.ASCII.GetBytes(what);
        }

        internal static Bitmap status_checked { get { return Blank(Color.LimeGreen); } }
        internal static Bitmap status_unchecked { get { return Blank(Color.LightGray); } }
        internal static Bitmap status_question { get { return Blank(Color.Gold); } }
        internal static Bitmap circle_question { get { return Blank(Color.LightSkyBlue); } }
        internal static Bitmap circle_warning_yellow { get { return Blank(Color.Yellow); } }
        internal static Bitmap circle_warning_orange { get { return Blank(Color.Orange); } }
        internal static Bitmap Alarm_Warning { get { return Blank(Color.Orange); } }
        internal static Bitmap Alarm_Warning_Anim { get { return Blank(Color.Orange); } }
        internal static Bitmap Alarm_Danger_Anim { get { return Blank(Color.Red); } }
        internal static Bitmap check { get { return Blank(Color.Green); } }
        internal static Bitmap error { get { return Blank(Color.Red); } }
        internal static Bitmap icoLoading { get { return Blank(Color.SteelBlue); } }
        internal static Icon GARRALIAIcon { get { return SystemIcons.Application; } }

        /// <summary>FPGA images of the MK1 boards 377 and 378 (placeholders: the images are the maker's).</summary>
        internal static byte[] fpga_mk1_377 { get { return Named("FPGA image mk1 377"); } }
        internal static byte[] fpga_mk1_378 { get { return Named("FPGA image mk1 378"); } }
        /// <summary>The how-to document (placeholder text).</summary>
        internal static byte[] HOWTO { get { return Named("ObmeRex calibration bench: how to. Connect, Init, Calibrate, Verify."); } }

        internal static MemoryStream soundError { get { return Silence(); } }
        internal static MemoryStream soundSuccess { get { return Silence(); } }
    }
}
