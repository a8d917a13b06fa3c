/*
 * Entry point: turns on visual styles and the default text rendering before any window exists,
 * then runs the main form with connection controls shown and a version-based title.
 */
using System;
using System.Windows.Forms;
using SingletonLogger.Logger;

namespace SDT270KeyUpload
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
