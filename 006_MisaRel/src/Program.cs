using System;
using System.Windows.Forms;
using WebserviceInterface.Forms;
using MisaRel.Forms;

namespace MisaRel
{
    static class Program
    {
        /// <summary>
        /// Signs in on the Extranet, then runs the calibration bench.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ExtranetLogin login = new ExtranetLogin("ObmeRex", ExtranetLogin.GetExtranetHost());
            if (login.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new ObmeRexForm(login.Extranet, login.p_Login, login.p_Password));
            }
        }
    }
}
