using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FSM.DotNetSSH;

namespace SensorReadout
{
    /// <summary>
    /// Terminal on the SSH shell of the GARRALIA270 unit that runs the sensorReadout server: shows
    /// what the shell prints (the server's debug print among it) and sends the typed lines. Closing
    /// only hides it; Disconnect lets go of the shell (the caller closes it).
    /// </summary>
    public class TerminalForm : Form
    {
        private readonly ToolStripMenuItem FDebugMenuItem;
        private readonly RichTextBox FOutput;
        private readonly TextBox FInput;
        private SshShell FShell;
        private Thread FReader;

        public TerminalForm(ToolStripMenuItem debugMenuItem)
        {
            FDebugMenuItem = debugMenuItem;
            Text = "SensorReadout terminal";
            Size = new Size(640, 420);
            FOutput = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BackColor = Color.Black, ForeColor = Color.LightGray, Font = new Font(FontFamily.GenericMonospace, 9f) };
            FInput = new TextBox { Dock = DockStyle.Bottom };
            FInput.KeyDown += Input_KeyDown;
            Controls.Add(FOutput);
            Controls.Add(FInput);
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        /// <summary>Attaches the terminal to an open shell and starts showing its output.</summary>
        public void Init(SshShell shell)
        {
            Disconnect();
            FShell = shell;
            Stream stream = shell.GetStream();
            if (stream == null)
                return;
            FReader = new Thread(() => ReadLoop(stream)) { IsBackground = true, Name = "TerminalReader" };
            FReader.Start();
        }

        public void Disconnect()
        {
            FShell = null;
            FReader = null;
        }

        private void ReadLoop(Stream stream)
        {
            byte[] buffer = new byte[1024];
            try
            {
                while (FReader == Thread.CurrentThread)
                {
                    int n = stream.Read(buffer, 0, buffer.Length);
                    if (n <= 0)
                    {
                        Thread.Sleep(100);
                        continue;
                    }
                    string text = Encoding.ASCII.GetString(buffer, 0, n);
                    if (IsHandleCreated)
                        BeginInvoke(new Action(() => FOutput.AppendText(text)));
                }
            }
            catch (Exception)
            {
                // The shell was closed.
            }
        }

        private void Input_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.SuppressKeyPress = true;
            if (FShell != null && FShell.ShellConnected)
                FShell.WriteLine(FInput.Text);
            FInput.Clear();
        }
    }
}
