/*
 * Handles the form's events. Connecting, scanning and reloading start a thread kept in dataThread;
 * writes and Extranet saves start one kept in saveThread; tests, calibration, verification, update
 * and reboot go through StartAction. Each of those threads removes itself from listThreads when it
 * ends. Loading sets the connect buttons, showing sets the tabs, and closing stops everything and
 * aborts any thread still listed.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Helpers;
using SafeThread = SharedFormsClasses.Controls.SafeThread;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

namespace MimeLia
{
    /// <summary>The handlers the Designer wires: each starts its action on a thread of its own.</summary>
    public partial class MimeLiaForm
    {
        private void MainForm_Load(object sender, EventArgs e)
        {
            ShowConnectButton();
        }

        private void MimeLiaForm_Shown(object sender, EventArgs e)
        {
            SetTabStatus();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormIsClosed is set first because SaveDeviceOnExtranetThread passes it to
            // SaveDeviceOnExtranet.
            FormIsClosed = true;
            Stop();
            SaveUserSettings();
            NetworkChange_Off();
            m_sinutest.ClosePort();
            // The loop runs over a copy because AbortThread receives listThreads by ref. Finished
            // threads have already removed themselves, so only running ones are aborted.
            foreach (Thread th in listThreads.ToArray())
                SharedMethods.AbortThread(th, ref listThreads);
        }

        private void NetworkChange_Off()
        {
            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged -= AddressChangedCallback;
        }

        #region connection

        private void ConnectBtn_Click(object sender, EventArgs e)
        {
            dataThread = SharedMethods.StartThread(ConnectThread, true, ref listThreads, "ConnectThread");
        }

        private void DisconnectBtn_Click(object sender, EventArgs e)
        {
            // This runs on the UI thread. The SinuTest flags are cleared here, and Disconnect340
            // handles the SDT340 side.
            Stop();
            m_sinutest.ClosePort();
            SinuTestStatus = false;
            SinuTestRedChannelStatus = false;
            SinuTestBlackChannelStatus = false;
            Disconnect340(null);
            TextBoxLogger.AppendText(logTextBox, false, "SinuTest and SDT340 disconnected", TextBoxLogger.GetLogColor(LogLevel.Info));
        }

        /// <summary>Lists the serial ports again and looks for the SinuTest and the SDT340 anew.</summary>
        private void scanBtn_Click(object sender, EventArgs e)
        {
            // The port list is refreshed on the UI thread before ConnectThread searches it under a
            // different thread name.
            RefreshSerialPorts();
            dataThread = SharedMethods.StartThread(ConnectThread, true, ref listThreads, "ScanThread");
        }

        /// <summary>Connects or disconnects the SDT340 alone.</summary>
        private void connectServerBtn_click(object sender, EventArgs e)
        {
            // The choice follows SDT340Status, just as the button's text does in
            // ShowConnectButton.
            if (SDT340Status)
                Disconnect340(null);
            else
                dataThread = SharedMethods.StartThread(Connect340, true, ref listThreads, "Connect340Thread");
        }

        /// <summary>Another serial port is chosen: the SinuTest is looked for on it.</summary>
        private void combo_SerialPorts_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The chosen port is stored in the settings before the SinuTest is looked for.
            Settings_SavePort();
            dataThread = SharedMethods.StartThread(() =>
            {
                // SetTabStatus and the removal of dataThread run even when ConnectSinuTest throws.
                try { ConnectSinuTest(); }
                finally { SetTabStatus(); SharedMethods.RemoveThread(dataThread, ref listThreads); }
            }, true, ref listThreads, "SinuTestThread");
        }

        private void Settings_SavePort()
        {
            Properties.MimeLia.Default.Input_SinuTestPort = SafeThread.GetText(combo_SerialPorts);
        }

        #endregion

        #region equipment info

        private void ReloadData_Click(object sender, EventArgs e)
        {
            // ShowDeviceInfo and SetTabStatus run after ReloadDataThread has already removed the
            // thread. They are skipped if it throws.
            dataThread = SharedMethods.StartThread(() => { ReloadDataThread(); ShowDeviceInfo(); SetTabStatus(); }, true, ref listThreads, "ReloadDataThread");
        }

        private void WriteDeviceBtn_Click(object sender, EventArgs e)
        {
            saveThread = SharedMethods.StartThread(WriteDeviceThread, true, ref listThreads, "WriteDeviceThread");
        }

        private void WritePcbBtn_Click(object sender, EventArgs e)
        {
            saveThread = SharedMethods.StartThread(WritePCBThread, true, ref listThreads, "WritePCBThread");
        }

        private void SavePcbBtn_Click(object sender, EventArgs e)
        {
            saveThread = SharedMethods.StartThread(SavePcbOnExtranetThread, true, ref listThreads, "SavePcbThread");
        }

        private void SaveDeviceBtn_Click(object sender, EventArgs e)
        {
            saveThread = SharedMethods.StartThread(SaveDeviceOnExtranetThread, true, ref listThreads, "SaveDeviceThread");
        }

        /// <summary>The equipment number typed is checked against the SDT340 prefix as it is typed.</summary>
        private void txtEquipNo_TextChanged(object sender, EventArgs e)
        {
            int eqNr;
            // complete needs a full mask, a parsable number and the SDT340 prefix. Text turns dark
            // red only when the mask is full and one of the others fails, so a half-typed number
            // keeps the normal colour.
            bool complete = tbEqNo.MaskCompleted && int.TryParse(tbEqNo.Text, out eqNr) && SharedMethods.IsDevicePrefixCorrect(eqNr, DeviceFamilyType.SDT340);
            tbEqNo.ForeColor = complete || !tbEqNo.MaskCompleted ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.DarkRed;
        }

        private void lnkExtranetCompanies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FExtranet.GoToContactURL();
        }

        private void lnkExtranetDevice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FExtranet.GoToDeviceURL();
        }

        #endregion

        #region calibration tab

        private void FunctionnalTestBtn_Click(object sender, EventArgs e)
        {
            StartAction(FunctionnalTest, "FunctionnalTestThread");
        }

        /// <summary>Starts the calibration, or stops the running one.</summary>
        private void CalibBtn_Click(object sender, EventArgs e)
        {
            // A Tag of enableStop makes the button act as Stop. Otherwise StopAction is cleared
            // before each new start.
            if (CalibBtn.Tag is int && (int)CalibBtn.Tag == (int)buttonState.enableStop)
            {
                StopCalibration();
                return;
            }
            StopAction = false;
            StartAction(CalibrationThread, "CalibrationThread");
        }

        /// <summary>Starts the verification, or stops the running one.</summary>
        private void verificationBtn_Click(object sender, EventArgs e)
        {
            if (verificationBtn.Tag is int && (int)verificationBtn.Tag == (int)buttonState.enableStop)
            {
                StopVerification();
                return;
            }
            StopAction = false;
            StartAction(VerificationThread, "VerificationThread");
        }

        private void SelectReportFolderBtn_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = ReportDir;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // A separator is appended, so ReportDir always ends with one.
                    ReportDir = dialog.SelectedPath + System.IO.Path.DirectorySeparatorChar;
                    txtReportDir.Text = ReportDir;
                    SaveUserSettings();
                }
            }
        }

        private void comboBoxPrinter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Properties.MimeLia.Default.Input_Printer = comboBoxPrinter.Text;
        }

        #endregion

        #region actions tab

        private void UpdateBtn_Click(object sender, EventArgs e)
        {
            StartAction(UpdateThread, "UpdateThread");
        }

        private void BluetoothModuleBtn_Click(object sender, EventArgs e)
        {
            // The dialog shares m_SDT340Comm. Afterwards the device info is read back, so the log
            // reports the device's real Bluetooth state, where only 1 counts as enabled.
            using (BluetoothModule dialog = new BluetoothModule(m_SDT340Comm))
                dialog.ShowDialog(this);
            m_SDT340Comm.GetDeviceInfo(ref m_deviceInfo);
            ShowDeviceInfo();
            TextBoxLogger.AppendText(logTextBox, false, "Bluetooth module " + (m_deviceInfo.p_Is_bluetooth_enabled == 1 ? "enabled" : "disabled"), TextBoxLogger.GetLogColor(LogLevel.Info));
        }

        /// <summary>Restarts the SDT340 and waits for it to come back.</summary>
        private void RebootBtn_Click(object sender, EventArgs e)
        {
            StartAction(() =>
            {
                try
                {
                    EnableButtonsAndCursor(false);
                    // A refused command returns at once, but the finally still re-enables the form
                    // and removes the thread.
                    if (!m_SDT340Comm.Reboot())
                    {
                        TextBoxLogger.AppendText(logTextBox, true, "The SDT340 did not take the reboot command", TextBoxLogger.GetLogColor(LogLevel.Error));
                        return;
                    }
                    TextBoxLogger.AppendText(logTextBox, false, "SDT340 rebooting...", TextBoxLogger.GetLogColor(LogLevel.Info));
                    Thread.Sleep(2000);
                    // Once the device is back, it is connected again; if it never returns, it is
                    // marked disconnected.
                    if (m_SDT340Comm.WaitForDevicePowerOn(120))
                        Connect340();
                    else
                        Disconnect340(null);
                }
                finally
                {
                    EnableButtonsAndCursor(true);
                    SharedMethods.RemoveThread(actionsThread, ref listThreads);
                }
            }, "RebootThread");
        }

        /// <summary>Clears the compensations written into the SDT340 (after the operator confirms).</summary>
        private void UncalibrateBtn_Click(object sender, EventArgs e)
        {
            // This runs on the UI thread. The calibration is cleared by writing two arrays of
            // seven zero floats.
            if (SafeThread.ShowModalMessageBox(this, "The calibration of the SDT340 will be cleared. Continue?", "Uncalibrate", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            bool done = m_SDT340Comm.SetCalibration(new float[7], new float[7]);
            TextBoxLogger.AppendText(logTextBox, !done, done ? "The SDT340's calibration is cleared" : "The SDT340's calibration could not be cleared",
                TextBoxLogger.GetLogColor(done ? LogLevel.Info : LogLevel.Error));
        }

        /// <summary>A look at the device: one level and temperature reading, logged.</summary>
        private void Test1Btn_Click(object sender, EventArgs e)
        {
            StartAction(() =>
            {
                try
                {
                    // The helper is built over m_sinutest. With no catch, a failed reading leaves
                    // the thread after the finally has run.
                    CalibrationHelper helper = new CalibrationHelper(m_sinutest);
                    // The level is formatted to two decimals and the temperature to one.
                    TextBoxLogger.AppendText(logTextBox, false, string.Format("SDT340 level {0:0.00} dBµV, temperature {1:0.0} °C", helper.getRms(), helper.getTemperature()), TextBoxLogger.GetLogColor(LogLevel.Debug));
                }
                finally
                {
                    SharedMethods.RemoveThread(actionsThread, ref listThreads);
                }
            }, "TestThread");
        }

        #endregion
    }
}
