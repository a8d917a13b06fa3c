using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SingletonLogger.Logger;
using SDT270SerialCommunication.SDT270SerialCom;
namespace SDT270SerialCommunication
{
    public partial class Form1 : Form
    {
        private SDT270SerialController sdt270com;
        private string m_sdt270Port;
        private string m_muxPort;
        public Form1()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            // Setup the Singleton Logger
            Log.Instance.RegisterObserver(new DebugLogger());
            // Setup the SDT270SerialCom class
            sdt270com = new SDT270SerialController();
            // These handlers may be called from the controller's worker thread, so each one
            // marshals itself onto the UI thread before touching controls.
            sdt270com.p_DelegateSetupProgressBar += new SDT270SerialCom.DelegateSetupProgressBar(SetupProgressBar);
            sdt270com.p_DelegateUpdateProgressBar += new SDT270SerialCom.DelegateUpdateProgressBar(UpdateProgressBar);
            sdt270com.p_DelegateUpdateStatus += new SDT270SerialCom.DelegateUpdateStatus(UpdateStatus);
            sdt270com.p_DelegateThreadFinished += new SDT270SerialCom.DelegateThreadFinished(ThreadFinished);
            // Get the available COM ports
            foreach (string port in sdt270com.AvailableSystemPorts)
                combo_SerialPorts.Items.Add(port);
            // Set the com port combo box
            int si = combo_SerialPorts.FindString("COM19");
            // FindString returns -1 when no entry starts with "COM19", which leaves no port
            // selected.
            combo_SerialPorts.SelectedIndex = si;
            btn_Stop.Enabled = false;
            btn_Start.Enabled = true;
        }

        // Delegate methods

        // Chart the progress bar on the UI from a different thread
        // Delegate must have same signature as calling function
        private delegate void LocalDelegateSetupProgressBar(int min, int max, int value);
        public void SetupProgressBar(int min, int max, int value)
        {
            // The delegate points back to this method, so Invoke re-enters it on the UI thread and
            // takes the else branch.
            LocalDelegateSetupProgressBar Synchronizer = new LocalDelegateSetupProgressBar(SetupProgressBar);
            if (progressBar1.InvokeRequired) // crossing thread bounds, use Invoke
                progressBar1.Invoke(Synchronizer, new Object[] { min, max, value });
            else
            {
                progressBar1.Minimum = min;
                progressBar1.Maximum = max;
                // Value must lie between Minimum and Maximum, or the setter throws, so the range
                // is set first.
                progressBar1.Value = value;
                progressBar1.Invalidate();
            }
        }

        // Chart the progress bar on the UI from a different thread
        // Delegate must have same signature as calling function
        private delegate void LocalDelegateUpdateProgressBar(int BytesTransferred);
        public void UpdateProgressBar(int BytesTransferred)
        {
            LocalDelegateUpdateProgressBar Synchronizer = new LocalDelegateUpdateProgressBar(UpdateProgressBar);
            if (progressBar1.InvokeRequired) // crossing thread bounds, use Invoke
                progressBar1.Invoke(Synchronizer, new Object[] { BytesTransferred });
            else
            {
                // Counts above Maximum leave the bar where it is instead of throwing.
                if (BytesTransferred <= progressBar1.Maximum)
                    progressBar1.Value = BytesTransferred;
                progressBar1.Invalidate();
            }
        }

        // Show a status message on the UI from a different thread
        // Delegate must have same signature as calling function
        private delegate void LocalDelegateUpdateStatus(string msg);
        public void UpdateStatus(string msg)
        {
            LocalDelegateUpdateStatus Synchronizer = new LocalDelegateUpdateStatus(UpdateStatus);
            if (lbl_Status.InvokeRequired) // crossing thread bounds, use Invoke
                lbl_Status.Invoke(Synchronizer, new Object[] { msg });
            else
            {
                // The label keeps only the latest message; the list box and the log keep every
                // one.
                lbl_Status.Text = msg;
                listBox1.Items.Add(msg);
                Log.Instance.LogMsg(msg);
            }
        }

        private delegate void LocalDelegateTransferCompleted(string msg);

        // Reset the buttons on the UI from a different thread
        // Delegate must have same signature as calling function
        private delegate void LocalDelegateThreadFinished(string msg, int code);
        public void ThreadFinished(string msg, int code)
        {
            LocalDelegateThreadFinished Synchronizer = new LocalDelegateThreadFinished(ThreadFinished);
            // The worker thread's call only hands over to the UI thread, so the status and the box
            // come once.
            if (btn_Start.InvokeRequired)
            {
                btn_Start.Invoke(Synchronizer, new Object[] { msg, code });
                return;
            }
            UpdateStatus(msg);
            // A nonzero code marks failure and also raises a message box.
            if (code != 0)
            {
                UpdateStatus(msg);
                MessageBox.Show(msg);
            }
            // This is the only place outside the constructor that re-enables Start.
            btn_Start.Enabled = true;
            btn_Stop.Enabled = false;

        }

        private void btn_Start_Click(object sender, EventArgs e)
        {
            // Call ProgramDevice
            try
            {
                // The port comes from the selected combo entry, and the three addresses are fixed
                // here. An exception, including one from indexing with -1 when nothing is
                // selected, is shown to the user.
                sdt270com.ProgramDevice((string)combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex], "192.168.1.50","192.168.1.1", "192.168.1.1");
                Log.Instance.LogMsg("Programmed device.");

                // Start stays disabled until ThreadFinished runs.
                btn_Start.Enabled = false;
                btn_Stop.Enabled = true;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void btn_HaltBootup_Click(object sender, EventArgs e)
        {
            // Catch the boot loader prompt while the device is powered up or reset.
            try
            {
                sdt270com.HaltMonitorOnDevice((string)combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex]);
                btn_Start.Enabled = false;
                btn_Stop.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Wait for the Linux login prompt of the starting device.
            try
            {
                sdt270com.FollowDeviceStartupThread((string)combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex]);
                btn_Start.Enabled = false;
                btn_Stop.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_Stop_Click(object sender, EventArgs e)
        {
            // The buttons are not reset here; ThreadFinished does that.
            sdt270com.StopThread();
            
        }
        public string p_sdt270Port { get { return m_sdt270Port; } set { m_sdt270Port = value; } }

        public string p_MuxPort { get { return m_muxPort; } set { m_muxPort = value; } }

        private void btn_IPChange_Click(object sender, EventArgs e)
        {
            // The port comes from the selected entry, and the new address is fixed here.
            try
            {
                sdt270com.SetupIPAddressDevice((string)combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex], "192.168.3.150");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
    }
}
