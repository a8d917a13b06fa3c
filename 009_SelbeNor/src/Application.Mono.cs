using System.Threading;
using System.Windows.Forms;

namespace SelbeNor
{
    /// <summary>
    /// Windows Forms' Application as this program calls it. DoEvents runs as on Windows: called from
    /// a worker thread (the calibration threads do), it pumps that thread's messages, and a worker
    /// has no window, so nothing happens. Mono's DoEvents would instead read the X display from the
    /// worker while the window's thread reads it too, and the two can block each other.
    /// </summary>
    static class Application
    {
        static Thread s_windowThread;

        public static string ProductVersion { get { return System.Windows.Forms.Application.ProductVersion; } }

        public static void EnableVisualStyles() { System.Windows.Forms.Application.EnableVisualStyles(); }

        public static void SetCompatibleTextRenderingDefault(bool defaultValue) { System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(defaultValue); }

        public static void Run(Form mainForm)
        {
            s_windowThread = Thread.CurrentThread;
            System.Windows.Forms.Application.Run(mainForm);
        }

        public static void DoEvents()
        {
            if (Thread.CurrentThread == s_windowThread)
                System.Windows.Forms.Application.DoEvents();
        }
    }
}
