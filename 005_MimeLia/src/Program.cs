using System;
using System.Windows.Forms;
using WebserviceInterface.Forms;

namespace MimeLia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: the Extranet sign-in, then the tool's window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ExtranetLogin login = new ExtranetLogin("MimeLia", ExtranetLogin.GetExtranetHost());
            if (login.ShowDialog() == DialogResult.OK)
                Application.Run(new MimeLiaForm(login.Extranet));
        }
    }
}
