/*
 * Runs the application as a single instance, then requires an extranet login before opening the
 * calibration form. A named mutex is created when the class loads and tested without waiting, so a
 * second launch only shows a message and exits. The calibration form opens only when the login
 * dialog returns OK, and it receives that dialog's extranet connection.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface.Forms;
using Settings = SelbeNor.Properties.SelbeNor;

namespace SelbeNor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // http://stackoverflow.com/questions/184084/how-to-force-c-sharp-net-app-to-run-only-one-instance-in-windows
            if (!app_mutex.WaitOne(TimeSpan.Zero, false))
            {
                // The assembly name is used both in the message and as the box title.
                String appName = Assembly.GetExecutingAssembly().GetName().Name;
                MessageBox.Show(appName + " is already running !", appName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The host is looked up before the dialog is built because the dialog takes it as a
            // constructor argument.
            String extranetHost = ExtranetLogin.GetExtranetHost();
            ExtranetLogin login = new ExtranetLogin(Settings.Default.APPNAME, extranetHost);
            if (login.ShowDialog() == DialogResult.OK)
                Application.Run(new CheckerCalibrationForm(login.Extranet, 0));
        }

        /// <summary>
        /// Creating the mutex asks for initial ownership, and the static field keeps it referenced
        /// for the whole run, so the name stays held while this instance lives.
        /// </summary>
        static System.Threading.Mutex app_mutex = new System.Threading.Mutex(true, "{69CBDB44-7AAD-4DBD-A879-6194D2921334}");
    }
}
