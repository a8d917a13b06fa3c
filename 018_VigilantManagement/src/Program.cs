/*
 * Runs a single-instance desktop app: a second copy finds the named mutex held, shows a message
 * and quits; otherwise an extranet login dialog opens, and the main form starts only when it
 * returns OK.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using WebserviceInterface.Forms;

namespace VigilantManagement
{
    static class Program
    {
        static Mutex app_mutex = new Mutex(true, "{C3749892-9710-4BC9-8F8B-F3FB8A241622}");


        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // A zero timeout makes this a non-blocking test, which fails when another running
            // process already owns the named mutex.
            if (!Program.app_mutex.WaitOne(TimeSpan.Zero, false))
            {
                string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;

                MessageBox.Show(assemblyName + " is already running !", assemblyName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string extranetHost = ExtranetLogin.GetExtranetHost();
            ExtranetLogin form = new ExtranetLogin(Properties.VigilantManagement.Default.App_Name, extranetHost);

            // Cancelling the login ends the program without opening the main form.
            if (form.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new VigilantManagementForm(form.Extranet));
            }
        }
    }
}
