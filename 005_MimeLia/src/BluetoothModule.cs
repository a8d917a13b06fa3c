/*
 * Lets the user turn a device's bluetooth module on or off after typing a three-digit captcha. The
 * constructor reads the device info from the server, shows the current state, records in
 * button.Tag which action the button will request, and draws the captcha. On click, a matching
 * entry sends that request, re-reads the device info to report the real outcome, and closes the
 * form. A wrong entry leaves the form open.
 */
using SDT280Server;
using System;
using System.Drawing;
using System.Windows.Forms;
using static SDT280Server.SDT280Communication;

namespace MimeLia
{
    public partial class BluetoothModule : Form
    {
        /// <summary>
        /// Captcha value currently drawn in pictureBox; Random.Next(100, 1000) excludes 1000, so it
        /// is always 100..999, three digits.
        /// </summary>
        private int number;

        private SDT280Communication m_server;
        private SDT340DeviceInfo m_deviceInfo;

        public BluetoothModule(SDT280Communication server)
        {
            InitializeComponent();
            MinimizeBox = false;
            MaximizeBox = false;
            // Pressing Enter in the text box raises button_Click.
            AcceptButton = button;
            number = 0;
            m_server = server;
            m_deviceInfo = new SDT340DeviceInfo();
            // Must fill m_deviceInfo before RefreshBluetoothModuleStatus, which reads
            // p_Is_bluetooth_enabled from it.
            server.GetDeviceInfo(ref m_deviceInfo);

            RefreshBluetoothModuleStatus();
            LoadCaptchaImage();
        }

        private void LoadCaptchaImage()
        {
            textBox.Text = string.Empty;
            var random = new Random();
            number = random.Next(100, 1000);
            Bitmap bmp = new Bitmap(pictureBox.Width, pictureBox.Height);
            Font font = new Font("Century Gothic", 26, FontStyle.Bold, GraphicsUnit.Pixel);
            Graphics g = Graphics.FromImage(bmp);
            // Digits are drawn in blue at the bitmap's top-left corner. The bitmap is sized to the
            // picture box, so the image fills it exactly.
            g.DrawString(number.ToString(), font, Brushes.Blue, new Point(0, 0));
            pictureBox.Image = bmp;
        }

        private void RefreshBluetoothModuleStatus()
        {
            // Only the value 1 counts as enabled; any other value shows Disabled. Tag holds the
            // action the button will send, and button_Click later checks it against the re-read
            // state.
            if (m_deviceInfo.p_Is_bluetooth_enabled == 1)
            {
                labelBluetoothStatusValue.Text = "Enabled";
                labelBluetoothStatusValue.ForeColor = Color.Green;
                button.Text = "Disable bluetooth module";
                button.Tag = "Disable";
            }
            else
            {
                labelBluetoothStatusValue.Text = "Disabled";
                labelBluetoothStatusValue.ForeColor = Color.Red;
                button.Text = "Enable bluetooth module";
                button.Tag = "Enable";
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            // Button and wait cursor are restored at the end on both the match and the mismatch
            // path.
            button.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;

            // Exact string match: for number 482 only "482" passes, so "482 " or " 482" is
            // rejected.
            if (textBox.Text == number.ToString())
            {
                if (button.Tag.Equals("Enable"))
                {
                    m_server.EnableBluetooth(true);
                }
                else
                {
                    m_server.EnableBluetooth(false);
                }

                // Outcome is judged from the device's re-read state, not from the command. Tag
                // still holds the requested action, so enabled after an "Enable" request reports
                // success and enabled after a "Disable" request reports failure.
                m_server.GetDeviceInfo(ref m_deviceInfo);
                if (m_deviceInfo.p_Is_bluetooth_enabled == 1)
                {
                    if (button.Tag.Equals("Enable"))
                    {
                        SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(this, "The bluetooth module is enabled in the device.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(this, "Failed to enable the module bluetooth in the device.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    if (button.Tag.Equals("Disable"))
                    {
                        SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(this, "The bluetooth module is disabled in the device.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(this, "Failed to disable the module bluetooth in the device.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Closes after any matching captcha, whether the device confirmed the change or
                // not.
                Close();
            }
            else
            {
                SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(this, "Does not match text with captcha.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                // On mismatch the captcha and the typed text stay as they are for another try.
                textBox.Focus();
            }

            Cursor.Current = Cursors.Default;
            button.Enabled = true;
        }
    }
}
