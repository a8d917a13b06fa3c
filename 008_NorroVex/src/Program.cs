/*
 * Runs one copy of the program at a time: a named mutex stops a second copy, then an extranet
 * login dialog opens, and only on OK does the calibration form start with the chosen extranet.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface.Forms;

namespace NorroVex
{
    static class Program
    {
        /// <summary>
        /// Created as already owned; only the first process to create this name gets ownership, so
        /// later copies fail the check in Main.
        /// </summary>
        static Mutex app_mutex = new Mutex(true, "{CB028E03-3AC7-4B89-9DA5-64A2386993BA}");

        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // A zero timeout returns at once; the first copy passes because it already owns the
            // mutex.
            if (!app_mutex.WaitOne(TimeSpan.Zero, false))
            {
                string applicationname = Assembly.GetExecutingAssembly().GetName().Name;
                MessageBox.Show(applicationname + " is already running !", applicationname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string host = ExtranetLogin.GetExtranetHost();
            ExtranetLogin selecteur = new ExtranetLogin(Properties.NorroVex.Default.APPNAME, host);
            if (selecteur.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new RapsodyBoxCalibrationForm(selecteur.Extranet, 0));
            }
        }
    }
}
