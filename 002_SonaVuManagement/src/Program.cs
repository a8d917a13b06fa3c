/*
 * Runs the desktop application as a single instance. A named mutex taken at startup makes any
 * second copy show a notice and exit. Otherwise an extranet login dialog is shown, and only an OK
 * result opens the main form, which is handed the logged-in extranet object.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using WebserviceInterface.Forms;

namespace SonaVuManagement
{
    static class Program
    {

        #region Internal Variables
        /// <summary>
        /// The mutex is created already owned and kept in a static field for the life of the
        /// process, so later processes find the name held and get false from a zero-timeout
        /// WaitOne.
        /// </summary>
        internal static readonly Mutex app_mutex = new Mutex(true, "{0E6C0430-EFBD-41D1-B7D7-EB4FC3BAB839}");
        #endregion

        /// <summary>
        /// Le point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Prevent another instance to be launched
            if (!app_mutex.WaitOne(TimeSpan.Zero, false))
            {
                string assName = Assembly.GetExecutingAssembly().GetName().Name;
                MessageBox.Show($"{assName} is already running !", assName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string extranetHost = ExtranetLogin.GetExtranetHost();
            ExtranetLogin loginForm = new ExtranetLogin(SonaVuManagement.Properties.SonaVuManagement.Default.App_Name, extranetHost);
            if (loginForm.ShowDialog() == DialogResult.OK)
            {
                // If the login dialog is cancelled or closed, Main simply returns and no main form
                // runs.
                Application.Run(new SonaVuManagementForm(loginForm.Extranet));
            }
        }
    }
}
