// The form names the log box colours as Logger.TextBoxLogger beside `using SingletonLogger;`:
// Logger is the SingletonLogger.Logger namespace, which a using directive does not bring in.
global using Logger = SingletonLogger.Logger;

using System.Drawing;
using System.Windows.Forms;

namespace SeltaLix
{
    /// <summary>
    /// The log box line as the form calls it (its last argument named displayDateTime): the
    /// library's TextBoxLogger.AppendText.
    /// </summary>
    static class LogBoxExtensions
    {
        public static void AppendText(this RichTextBox box, string text, Color color, bool bold = false, bool displayDateTime = true)
        {
            Logger.TextBoxLogger.AppendText(box, text, color, bold, displayDateTime);
        }
    }
}
