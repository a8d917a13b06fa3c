/*
 * Uploads a key file to a device at an IP address and shows progress on a small form. Upload runs
 * synchronously on the UI thread: first IsUpdateServiceReady checks the device's update service
 * version, then the file is read and size-checked. Next the device firmware is stopped and the
 * bytes are sent through an update controller, and the firmware may be restarted. The resolved
 * address in m_IPaddress is shared by every controller created here, and ValidateIPAddress must
 * run before each one is built. Status and progress methods marshal onto the UI thread, so they
 * can be called from other threads.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using CyriRia.SDT270SocketControl.ObmeRexCommunication; 
using CyriRia.SDT270SocketControl.SDT270UpdateCommunication;
using CyriRia.SDT270SocketControl.Synchronisation.Base;
using SingletonLogger.Logger;

namespace SDT270KeyUpload
{
    public partial class MainForm : Form
    {
        #region MEMBER 

        /// <summary>
        /// Holds the address that both communication objects connect to. It is only set by
        /// ValidateIPAddress, from the USB setting or the text box.
        /// </summary>
        private string m_IPaddress;
        private CyriRia.SDT270SocketControl.SDT270UpdateCommunication.SDT270UpdateController updateControl;
        /// <summary>
        /// When true, every message box is suppressed and errors only reach the status label and
        /// the log.
        /// </summary>
        private bool m_SilentMode;

        #endregion MEMBER 

        #region LIFECYCLE 

        public MainForm()
            : this(true, "")
        {
        }

        /// <summary>
        /// showConnControls only changes visibility. Hidden controls still take part in address
        /// selection, so with them hidden the USB address from settings is used unless a caller
        /// changes USBChecked or SetIpAddress.
        /// </summary>
        public MainForm(bool showConnControls, string title)
        {
            InitializeComponent();
            btn_USB.Visible = showConnControls;
            btn_Custom.Visible = showConnControls;
            txt_IPAddress.Visible = showConnControls;

            int p = 0;

            // Element 0 is the executable, so only the first real argument (index 1) is used as a
            // preset key file. Any further arguments are ignored.
            foreach (String s in System.Environment.GetCommandLineArgs())
            {
                if (p == 1)    // skip name of executable
                {
                    txt_KeyFilename.Text = s;
                    Log.Instance.LogMsg("using argument file: "+ s, Log.Level.Info);
                }
                p++;
            }

            //version
            if (title == string.Empty)
            {
                String ver = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                this.Text += " v" + ver.Substring(0, 3);
            }
            else
                this.Text = title;

            // Overrides the designer's default of Custom, so the form starts on the USB address.
            btn_USB.Checked = true;
        }

        #endregion LIFECYCLE 

        #region OPERATION 

        private void ValidateIPAddress()
        {
            if (btn_USB.Checked == true)
            {
                m_IPaddress = Properties.Settings.Default.UsbAddress;
            }
            else
            {
                String[] parts = txt_IPAddress.Text.Split('.');
                if (parts.Length == 4)
                {
                    int i = 1;
                    foreach (String part in parts)
                    {
                        // Convert.ToByte(<string>) casts 
                        // integer to byte, and generates exception if the value 
                        // exceeds byte value range.
                        if (Convert.ToByte(part) >= 255)
                        {
                            throw new Exception("Illegal value in IP address.");
                        }
                        i++;
                    }
                }
                else
                {
                    throw new Exception("No 4 numbers in IP address.");
                }
                m_IPaddress = txt_IPAddress.Text;
            }
        }

        // progress bar 
        private delegate void LocalDelegateSetupProgressBar(int min, int max, int value);
        public void SetupProgressBar(int min, int max, int value)
        {
            LocalDelegateSetupProgressBar opbar = new LocalDelegateSetupProgressBar(SetupProgressBar);

            // When called from a worker thread, the same method is re-entered on the control's
            // thread through the delegate, and that call takes the else branch.
            if (progressBar1.InvokeRequired)
            {
                progressBar1.Invoke(opbar, new object[] { min, max, value });
            }
            else
            {
                progressBar1.Minimum = min;
                progressBar1.Maximum = max;
                progressBar1.Value = value;
                progressBar1.Invalidate();
            }
        }

        private delegate void LocalDelegateTransferCompleted(String msg);

        private delegate void LocalDelegateUpdateProgressBar(int BytesTransferred);
        public void UpdateProgressBar(int BytesTransferred)
        {
            LocalDelegateUpdateProgressBar opbar = new LocalDelegateUpdateProgressBar(UpdateProgressBar);

            if (progressBar1.InvokeRequired)
            {
                progressBar1.Invoke(opbar, new object[] { BytesTransferred });
            }
            else
            {
                // Values above Maximum are dropped, so the bar keeps its previous position instead
                // of throwing.
                if (BytesTransferred <= progressBar1.Maximum)
                {
                    progressBar1.Value = BytesTransferred;
                }
                progressBar1.Invalidate();
            }
        }

        public void UpdateInvisableStatus(string msg)
        {
            Log.Instance.LogMsg(msg, Log.Level.Info);
        }

        // status 
        private delegate void LocalDelegateUpdateStatus(String msg);
        public void UpdateStatus(String msg)
        {
            LocalDelegateUpdateStatus oT = new LocalDelegateUpdateStatus(UpdateStatus);

            if (lbl_Status.InvokeRequired)
            {
                lbl_Status.Invoke(oT, new object[] { msg });
            }
            else
            {
                lbl_Status.Text = msg;
                // Pumps messages so the label repaints while UploadKey is still blocking the UI
                // thread.
                Application.DoEvents();
            }
            Log.Instance.LogMsg(msg, Log.Level.Info);
        }

        // called when a Transfer completes 
        public void ThreadFinished(String msg, int code)
        {

            UpdateStatus(msg);

            // show msg in msgbox if error happened 
            if (code != 0)
            {
                // Only a non-zero code counts as an error, and even then the box is shown only
                // outside silent mode.
                if (m_SilentMode == false)
                {
                    MessageBox.Show(msg);
                }
            }
            Log.Instance.LogMsg(msg, Log.Level.Info);
            // Terminate is called after the final message, so this is meant as the last logging
            // call of a run.
            Log.Instance.Terminate();
        }

        // *************************  BUTTON HANDLER  ************************ 

        private void btn_UploadKey_Click(object sender, EventArgs e)
        {
            UploadKey(true);
        }

        /// <summary>
        /// Passing false leaves the firmware stopped after the key is sent.
        /// </summary>
        public void UploadKey(bool _restartSDT270app)
        {
            if (!IsUpdateServiceReady())
            {
                // This throw is outside the try below, so it reaches the caller instead of the
                // error box and log entry in the catch.
                throw new Exception("Update service too old or not ready.");
            }

            try
            {
                progressBar1.Value = 0;

                ValidateIPAddress();

                if (txt_KeyFilename.Text.Length == 0)
                {
                    // If the dialog is cancelled the name stays empty, and the file open below
                    // fails and is reported by the catch.
                    Browse();
                }

                progressBar1.Value = 10;

                byte[] content;
                using (BinaryReader br = new BinaryReader(File.Open(txt_KeyFilename.Text, FileMode.Open)))
                {
                    int fileLength = (int)br.BaseStream.Length;
                    content = br.ReadBytes(fileLength);
                }

                // Anything under 120 bytes is rejected before the device is touched.
                if (content.Length < 120)
                {
                    throw new Exception("File too small to be a valid key file.");
                }

                progressBar1.Value = 20;

                SDT270Communication comu = new SDT270Communication( m_IPaddress, false);
                UpdateStatus("Stopping firmware.");
                progressBar1.Value = 30;
                // Firmware is stopped before the upload controller is created. The same comu
                // instance later restarts it.
                comu.SDT270Stop();

                updateControl = new SDT270UpdateController( m_IPaddress, false);
                // UpdateStatus marshals itself, so the controller may report from any thread.
                updateControl.p_DelegateUpdateStatus = new DelegateUpdateStatus(UpdateStatus);

                UpdateStatus("Uploading key.");
                progressBar1.Value = 40;
                
                updateControl.UploadKey(content);

                if (_restartSDT270app)
                {
                    UpdateStatus("Key uploaded. Starting firmware.");
                    comu.StartSDT270app();
                }
                progressBar1.Value = 80;

                UpdateStatus("Key successfully uploaded.");
                progressBar1.Value = 100;
            }
            catch (Exception ex)
            {
                // set the status to empty & progressbar 
                UpdateStatus("Error uploading key");
                if (m_SilentMode == false)
                {
                    System.Windows.Forms.MessageBox.Show("Error uploading key: " + ex.Message);
                }
                Log.Instance.LogMsg("Error uploading key: " + ex.Message, Log.Level.Error);
            }
        }

        // check if UpdateService running and version sufficient (8.16: 816)
        private bool IsUpdateServiceReady()
        {
            ValidateIPAddress();

            // A separate controller used only for the version query. UploadKey creates its own
            // instance afterwards.
            SDT270UpdateController updC = new SDT270UpdateController( m_IPaddress, false);
            updC.p_DelegateUpdateStatus += new DelegateUpdateStatus(UpdateStatus);

            int updVer = 0;
            try
            {
                // The version is an integer with the dot removed, e.g. 8.16 arrives as 816. If the
                // call throws or leaves it untouched, updVer stays 0.
                updC.GetVersion(ref updVer);
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error reading the version of update service: version probably too low.\n" + e.Message, Log.Level.Warning);
            }

            // A value of 0 means no version was read, so it is reported as not running rather than
            // too old.
            if (updVer == 0)
            {
                Log.Instance.LogMsg("Update service version could not be checked --> process aborted\n", Log.Level.Error);
                if (m_SilentMode == false)
                {
                    System.Windows.Forms.MessageBox.Show("This device currently does not support the key upload (update service not running or too old). You can try again after restarting the device." + Environment.NewLine + Environment.NewLine +
                            "If the problem persists, please first update the firmware of the device with the SDT Updater software.", "Key upload not supported.",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }

                return false;
            }
            // For example, 815 is rejected and 816 passes.
            if (updVer < 816)      // 8.16 
            {
                Log.Instance.LogMsg("Update service version too old (" + updVer.ToString() + ") --> process aborted\n", Log.Level.Error);
                if (m_SilentMode == false)
                {
                    System.Windows.Forms.MessageBox.Show("This device currently does not support the key upload (update service " + updVer.ToString() + " too old). " + Environment.NewLine + Environment.NewLine +
                            "Please first update the firmware of the device with the SDT Updater software.", "Key upload not supported.",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }

                return false;
            }

            return true;
        }

        public void SetIpAddress (string _ip)
        {
            txt_IPAddress.Text = _ip;
            // ValidateIPAddress only looks at btn_USB. Unchecking it is enough to make the text
            // box address be used, even if no radio button ends up checked.
            if (_ip == Properties.Settings.Default.UsbAddress)
            {
                btn_USB.Checked = true;
            }
            else
            {
                btn_USB.Checked = false;
            }
        }

        #endregion OPERATION 

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Ctrl+L opens the log, and the key is still passed on to the base handling.
            if (keyData == (Keys.Control | Keys.L))
            {
                Log.Instance.ViewLog();
            }
            return base.ProcessDialogKey(keyData);
        }

        public string KeyFilename
        {
            get { return txt_KeyFilename.Text; }
            set { txt_KeyFilename.Text = value; }
        }
        public bool SilentMode
        {
            set { m_SilentMode = value; }
            get { return m_SilentMode; }
        }
        public bool USBChecked
        {
            get { return btn_USB.Checked; }
            // Both buttons are set explicitly so exactly one stays checked.
            set
            {
                btn_USB.Checked = value;
                btn_Custom.Checked = !value;
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            Browse();
        }

        private void Browse()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "SDT270 Keys";
            ofd.Filter = "SDT270 Key Files|*.sdt270key";
            // On cancel the existing file name is kept.
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            txt_KeyFilename.Text = ofd.FileName;
        }
    }
}
