using System;
using System.Windows.Forms;

namespace SeltaLix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SimSensorForm form = new SimSensorForm();
            // The form's CloseForm saves the log size, stops a running emulation and closes the port.
            form.FormClosing += (sender, e) => form.CloseForm();
            Application.Run(form);
        }
    }
}
