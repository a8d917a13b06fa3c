/*
 * Starts the application by running MainForm as the message loop on a single-threaded apartment
 * thread.
 */
using System;
using System.Windows.Forms;

namespace MuxBoardControl
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
