/*
 * Application entry point that lets only one instance run at a time, then requires an extranet
 * login before opening the main form. If the login dialog closes with any result other than OK,
 * the program exits without showing the main form.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface;
using WebserviceInterface.Forms;

namespace SyviVel
{
    static class Program
    {
        /// <summary>
        /// Created already owned; a second process finds the mutex existing, does not get
        /// ownership, and fails the zero-timeout wait below.
        /// </summary>
        static Mutex app_mutex = new Mutex(true, "{B4C0C885-6E3B-4048-B757-0A3ABF2438C6}");

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!app_mutex.WaitOne(TimeSpan.Zero, false))
            {
                string name = Assembly.GetExecutingAssembly().GetName().Name;
                MessageBox.Show(name + " is already running !", name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string extranetHost = ExtranetLogin.GetExtranetHost();
            string appName = Properties.SyviVel.Default.App_Name;
            ExtranetLogin loginForm = new ExtranetLogin(appName, extranetHost);
            if (loginForm.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new SyviVelForm(loginForm.Extranet));
            }
        }
    }
}
