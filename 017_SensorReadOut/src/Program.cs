/*
 * Allows one running instance through a named mutex, then shows an extranet login dialog and opens
 * the main form with the login's extranet object only after that dialog succeeds.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface;
using Forms = WebserviceInterface.Forms;

namespace SensorReadout
{
    static class Program
    {
        /// <summary>
        /// Asks for initial ownership at creation; the static field keeps the mutex alive while the
        /// process runs.
        /// </summary>
        static Mutex app_mutex = new Mutex(true, "{CB028E03-3AC7-4B89-9DA5-64A2386993BA}");


        [STAThread]
        static void Main()
        {
            // A zero timeout returns false at once when another process already holds the mutex.
            if (!app_mutex.WaitOne(TimeSpan.Zero, false))
            {
                string title = Assembly.GetExecutingAssembly().GetName().Name;
                MessageBox.Show(
                    title + " is already running !",
                    title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);

                return;
            }


            // Normal program entry point
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            String extranet_host = Forms.ExtranetLogin.GetExtranetHost();
            Forms.ExtranetLogin k =
                new Forms.ExtranetLogin(
                    Properties.SensorReadOut.Default.AppName,
                    extranet_host
                );


            // Cancelling or closing the login ends the program with no main form.
            if (k.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new Main(k.Extranet));
            }
        }




    }
}
