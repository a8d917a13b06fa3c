/*
 * Starts the Windows Forms message loop with MainForm as its main window.
 */
using System;
using System.Windows.Forms;

using CyriRia.GARRALIA270SocketControl;
using CyriRia.GARRALIA270SocketControl.Synchronisation;

namespace CyriRia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Returns when MainForm closes, which ends the program.
            Application.Run(new MainForm());
        }
    }
}
