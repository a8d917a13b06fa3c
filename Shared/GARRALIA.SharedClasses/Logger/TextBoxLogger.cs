using System;
using System.Drawing;
using System.Windows.Forms;
using GARRALIA.SharedClasses.Enums;

namespace SingletonLogger.Logger
{
    /// <summary>
    /// Writes coloured lines into a form's log box (RichTextBox), from any thread; also usable as
    /// box.AppendText(text, colour, bold, newLine). Part of the
    /// logging library; kept in this assembly because it takes the LogLevel of this library.
    /// </summary>
    public static partial class TextBoxLogger
    {
        /// <summary>Colour of a log level in the log box.</summary>
        public static Color GetLogColor(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Warning: return Color.DarkOrange;
                case LogLevel.Error: return Color.Red;
                case LogLevel.Critical: return Color.DarkRed;
                case LogLevel.Success: return Color.Green;
                case LogLevel.Debug: return Color.Gray;
                case LogLevel.Trace: return Color.SteelBlue;
                case LogLevel.Tip: return Color.DarkBlue;
                default: return Color.Black;
            }
        }

        /// <summary>Appends a text in the given colour, bold or not, as a new line with date and time (default) or as plain text.</summary>
        public static void AppendText(this RichTextBox box, string text, Color color, bool bold = false, bool newLineWithDateTime = true)
        {
            if (box == null || box.IsDisposed) return;
            if (box.InvokeRequired)
            {
                try { box.BeginInvoke(new MethodInvoker(() => AppendText(box, text, color, bold, newLineWithDateTime))); }
                catch (InvalidOperationException) { }
                return;
            }

            string line = newLineWithDateTime ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + text : text;
            if (box.TextLength > 0) line = Environment.NewLine + line;

            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;
            box.SelectionColor = color;
            Font old = box.SelectionFont ?? box.Font;
            if (bold) box.SelectionFont = new Font(box.Font, FontStyle.Bold);
            box.AppendText(line);
            box.SelectionColor = box.ForeColor;
            if (bold) box.SelectionFont = old;
            box.ScrollToCaret();
        }

        /// <summary>As AppendText; the first flag also writes the text into the application's log (file and observers).</summary>
        public static void AppendText(this RichTextBox box, bool writeInFile, string text, Color color, bool bold = false, bool newLineWithDateTime = true)
        {
            if (writeInFile) Log.Instance.LogMsg(text);
            AppendText(box, text, color, bold, newLineWithDateTime);
        }
    }
}
