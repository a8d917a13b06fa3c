// Stand-in for WebserviceInterface.Forms.ExtranetLogin, the Extranet sign-in dialog: user name and
// password, checked against the users of the local data file by ExtranetProxy. A refused sign-in
// keeps the dialog open with the reason shown.
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace WebserviceInterface.Forms
{
    public partial class ExtranetLogin : Form
    {
        private readonly TextBox tbLogin;
        private readonly TextBox tbPassword;
        private readonly Label labelMessage;
        private readonly Button btnOk;
        private readonly Button btnCancel;
        private readonly string m_appName;

        /// <summary>Host of the Extranet: the program's appSetting "ExtranetHost", default localhost.</summary>
        public static string GetExtranetHost()
        {
            string host = ConfigurationManager.AppSettings["ExtranetHost"];
            return string.IsNullOrEmpty(host) ? "localhost" : host;
        }

        public ExtranetLogin(string appName, string host)
        {
            m_appName = appName;
            Text = appName + " - Extranet sign-in (" + host + ")";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 170);

            Controls.Add(new Label { Text = "User name", Location = new Point(20, 22), AutoSize = true });
            tbLogin = new TextBox { Name = "tbLogin", Location = new Point(120, 18), Width = 210 };
            Controls.Add(tbLogin);
            Controls.Add(new Label { Text = "Password", Location = new Point(20, 57), AutoSize = true });
            tbPassword = new TextBox { Name = "tbPassword", Location = new Point(120, 53), Width = 210, UseSystemPasswordChar = true };
            Controls.Add(tbPassword);
            labelMessage = new Label { Name = "labelMessage", Location = new Point(20, 88), Size = new Size(320, 32), ForeColor = Color.Red };
            Controls.Add(labelMessage);
            btnOk = new Button { Name = "btnOk", Text = "Sign in", Location = new Point(160, 128), Width = 80 };
            btnOk.Click += (s, e) => SignIn();
            Controls.Add(btnOk);
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(250, 128), Width = 80 };
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>The signed-in Extranet client (after DialogResult.OK).</summary>
        public ExtranetProxy Extranet { get; private set; }

        /// <summary>Signs in with the entered user name and password; true when accepted.</summary>
        public bool SignIn(string login, string password)
        {
            tbLogin.Text = login;
            tbPassword.Text = password;
            return SignIn();
        }

        private bool SignIn()
        {
            if (tbLogin.Text.Trim() == string.Empty)
            {
                labelMessage.Text = "Please enter your user name.";
                return false;
            }
            try
            {
                Extranet = new ExtranetProxy(tbLogin.Text.Trim(), tbPassword.Text, m_appName, false);
                DialogResult = DialogResult.OK;
                return true;
            }
            catch (Exception ex)
            {
                labelMessage.Text = ex.Message;
                tbPassword.Clear();
                tbPassword.Focus();
                return false;
            }
        }
    }
}
