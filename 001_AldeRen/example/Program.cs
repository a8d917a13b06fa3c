using System;
using System.Drawing;
using System.Windows.Forms;
using AldeRen;

namespace AldeRenExample
{
    /// <summary>
    /// Example: AldeRenExample.exe [SinuTest port]
    /// Opens the SinuTest port and shows the four SinuTest controls as tabs.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "/dev/ttyUSB10";

            Application.EnableVisualStyles();
            SinuTestCommunication sinutest = new SinuTestCommunication();
            sinutest.OpenPort(port);

            // The controls read the port state when they are made, so they come after OpenPort.
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (UserControl control in new UserControl[] { new StandardControl(sinutest), new CustomControl(sinutest), new StressTestControl(sinutest), new CalibrationControl(sinutest) })
            {
                TabPage page = new TabPage(control.GetType().Name) { AutoScroll = true };
                page.Controls.Add(control);
                tabs.TabPages.Add(page);
            }

            Form form = new Form { Text = "SinuTest on " + port, ClientSize = new Size(1100, 820) };
            form.Controls.Add(tabs);
            Application.Run(form);
            sinutest.ClosePort();
        }
    }
}
