using System;
using System.Drawing;
using System.Windows.Forms;

namespace nBlue_Programmer
{
    /// <summary>
    /// Bluetooth pairing passkey dialog of the OTA jobs. Without an argument the remote device
    /// asks for a passkey (PK_REQ), which is typed here and read back through Passkey. With a
    /// passkey the module shows it (PK_DIS) so it can be entered on the remote device.
    /// </summary>
    public class AuthenticationForm : Form
    {
        private Label labelPrompt;
        private TextBox textBoxPasskey;
        private Button okButton;

        public string Passkey
        {
            get { return textBoxPasskey.Text; }
        }

        public AuthenticationForm()
        {
            InitializeComponent();
            labelPrompt.Text = "Enter the passkey of the remote device:";
        }

        public AuthenticationForm(string passkey)
        {
            InitializeComponent();
            labelPrompt.Text = "Enter this passkey on the remote device:";
            textBoxPasskey.Text = passkey;
            textBoxPasskey.ReadOnly = true;
        }

        private void InitializeComponent()
        {
            labelPrompt = new Label();
            textBoxPasskey = new TextBox();
            okButton = new Button();
            SuspendLayout();
            labelPrompt.AutoSize = true;
            labelPrompt.Location = new Point(12, 12);
            labelPrompt.Name = "labelPrompt";
            textBoxPasskey.Location = new Point(15, 34);
            textBoxPasskey.MaxLength = 6;
            textBoxPasskey.Name = "textBoxPasskey";
            textBoxPasskey.Size = new Size(160, 20);
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(182, 32);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.Text = "&OK";
            AcceptButton = okButton;
            ClientSize = new Size(269, 67);
            Controls.Add(labelPrompt);
            Controls.Add(textBoxPasskey);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AuthenticationForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Passkey";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
