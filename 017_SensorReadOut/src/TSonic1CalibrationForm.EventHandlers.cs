/*
 * Handles the user events of the T-Sonic1 calibration window: entering and leaving test mode, the
 * button and LED tests, low and high level calibration, saving PCB and device data to the
 * Extranet, writing info into the device, Extranet links and small field helpers. Serial access
 * goes through m_TSonic1, and most device actions open its port first, logging the same warning to
 * logTextBox when that fails. Longer work runs on threads started by SharedMethods.StartThread,
 * registered in listThreads and kept in named fields; some handlers pass the previous thread in
 * that field to AbortThread first. The async handlers raise flags such as TestingBtn and
 * Calibrating and clear them in finally blocks. The calibration controls are only enabled once the
 * start button has entered test mode.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using WebserviceInterface;
using GARRALIA.SharedClasses.Enums;
using SensorReadout.Helpers;
using SensorReadout.Properties;
using SensorReadOut.TSONIC;
using SharedFormsClasses.Controls;
using SingletonLogger;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;
using GARRALIA.SharedClasses.Helpers;
using static SensorReadout.CalibrationInfoForm;

namespace SensorReadout
{
    public partial class TSonic1CalibrationForm : Form
    {
        #region functions

        /// <summary>
        /// Besides the designer components, the server connection is closed on every Dispose call,
        /// whether disposing is true or false, and base.Dispose runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (server != null)
            {
                server.Close();
            }

            base.Dispose(disposing);
        }

        private void StartBtn_Click(object sender, EventArgs e)
        {
            // The port must be openable in both directions: it is needed to send the enter command
            // and also the leave command. The && means OpenPort is not tried when no device was
            // detected.
            if (m_TSonic1.Detected && m_TSonic1.OpenPort())
            {
                // Cleared before either branch, so a mode change never keeps results from the
                // previous session.
                ResetTest();

                // StartBtn.Tag is the mode flag (1 means in test mode, 0 means not) and must hold
                // a boxed int; a null or non-int Tag makes this cast throw.
                if ((int)StartBtn.Tag == 1)
                {
                    StartBtn.Tag = 0;
                    StartBtn.Text = "Enter test mode";
                    FToolTip.SetToolTip(StartBtn, "Enter test mode");
                    // Leaving test mode also closes the port and disables the calibration
                    // controls. The enter branch below leaves the port open for the tests that
                    // follow.
                    m_TSonic1.LeaveTestMode();
                    m_TSonic1.ClosePort();
                    EnableCalibrationGUI(false);
                    ResetTest();

                    TestBtnLbl.SetText(string.Empty);
                    picBoxTSonicTest.SetVisibility(false);
                    TextBoxLogger.AppendText(logTextBox, false, "Test mode leaved", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info));
                }
                else
                {
                    // Holding Ctrl and Shift while clicking skips the Extranet registration
                    // requirement. It does not skip the calibration check on the next line.
                    if ((m_TSonic1.DeviceRegistered && m_TSonic1.PCBRegistered) || (ModifierKeys.HasFlag(Keys.Control) && ModifierKeys.HasFlag(Keys.Shift)))
                    {
                        // Both the reference device and the probe must report as calibrated.
                        // Otherwise no command is sent to the T-Sonic1 and only a warning box is
                        // shown.
                        if (FExtranet.Garralia270IsCalibrated() && FExtranet.ProbeIsCalibrated())
                        {
                            if (m_TSonic1.EnterTestMode())
                            {
                                // Tag and text change only after EnterTestMode succeeds. A failed
                                // attempt leaves the button offering "Enter test mode" again, with
                                // the GUI disabled.
                                StartBtn.Tag = 1;
                                StartBtn.Text = "Leave test mode";
                                FToolTip.SetToolTip(StartBtn, "Leave test mode");

                                picBoxTSonicTest.SetVisibility(true);
                                TestBtnLbl.Text = string.Empty;
                                TestButtonCounterLbl.Text = string.Empty;
                                TestBtnLbl.ForeColor = SystemColors.WindowText;
                                TestButtonCounterLbl.ForeColor = SystemColors.WindowText;
                                TextBoxLogger.AppendText(logTextBox, false, "Test mode detected", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info));

                                EnableCalibrationGUI(true);
                            }
                            else
                            {
                                EnableCalibrationGUI(false);
                            }
                        }
                        else
                        {
                            this.ShowModalMessageBox("Please use a calibrated " + qcDeviceName + " and a calibrated Probe.", this.ExtranetHost, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        this.ShowModalMessageBox("Please register PCB and transmitter in Extranet before calibration.", this.ExtranetHost, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic1 Portcom, please make sure the device is powered on", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));
            }
        }

        private void TestLedBtn_Click(object sender, EventArgs e)
        {
            // Any earlier testThread is handed to AbortThread before the field is replaced, so
            // only the newest LED test reference is kept in testThread.
            SharedMethods.AbortThread(testThread, ref listThreads, true);
            testThread = SharedMethods.StartThread(TSonic1LedTest, true, ref listThreads, nameof(testThread));
        }

        private async void TestBtnBtn_Click(object sender, EventArgs e)
        {
            // Controls stay disabled until the finally block re-enables them, so the button test
            // cannot be started twice while awaiting.
            EnableButtonsAndCursor(false);
            calibrationOnProgress = true;

            // Tag 0 marks the test as not passed. It is set to 1 only when every button passes.
            TestBtnBtn.Tag = 0;
            TestButtonCounterLbl.Text = string.Empty;
            TestBtnLbl.ForeColor = SystemColors.WindowText;
            TestButtonCounterLbl.ForeColor = SystemColors.WindowText;

            TestingBtn = true;

            try
            {
                // Test mode is entered here too, so this test works even when StartBtn was not
                // used. Because of the &&, EnterTestMode is skipped when the port fails to open.
                if (m_TSonic1.OpenPort() && m_TSonic1.EnterTestMode())
                {
                    m_TSonic1.BeginTestBtn();
                    TextBoxLogger.AppendText(logTextBox, false, "Buttons test started", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info));
                    // One slot per button. Buttons not reached keep false, so an early failure
                    // makes the All check below fail.
                    bool[] result = new bool[m_TSonic1.NbButton()];
                    for (byte i = 0; i < m_TSonic1.NbButton(); i++)
                    {
                        result[i] = false;
                    }
                    byte btn = 0;
                    // Buttons are tested one at a time and the loop stops at the first failure.
                    // Example: with 3 buttons, if button 1 fails, result is {true, false, false}
                    // and button 2 is never tested. If NbButton returns 0, result is empty, All
                    // returns true and "Test OK" is shown.
                    while (btn < m_TSonic1.NbButton())
                    {
                        result[btn] = await TestButtons(btn);

                        if (!result[btn])
                        {
                            break;
                        }
                        btn++;
                    }
                    TestButtonCounterLbl.Text = string.Empty;
                    if (result.All(r => r))
                    {
                        TestBtnLbl.Text = "Test OK";
                        SetBackColor(TestBtnBtn, ColorState.Success);
                        TestBtnLbl.ForeColor = Color.Green;
                        TestBtnBtn.Tag = 1;

                        // Slot 1 of ActionState records the button test outcome. It is checked on
                        // success and unchecked on failure.
                        ActionState[1] = CheckState.Checked;

                        TextBoxLogger.AppendText(logTextBox, false, "Buttons test finished", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info));
                    }
                    else
                    {
                        SetBackColor(TestBtnBtn, ColorState.Normal);
                        TextBoxLogger.AppendText(logTextBox, false, "Test failed", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                        TestBtnLbl.Text = "Test Failed";
                        ActionState[1] = CheckState.Unchecked;
                    }
                }
                else
                {
                    TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic1 Portcom, please make sure the device is powered on", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));
                }
            }
            finally
            {
                // Runs even if TestButtons throws. The test session is ended, the port closed and
                // the controls re-enabled, so the form never stays locked.
                TestingBtn = false;
                fromCalibTest = false;
                m_TSonic1.EndTestBtn();
                m_TSonic1.ClosePort();
                // Re-evaluated after the port is closed, so the calibration state reflects this
                // test's outcome.
                CheckCalibration();
                EnableButtonsAndCursor(true);
                picBoxTSonicTest.Refresh();
                FlushMouseMessages();
            }
        }
        #endregion

        private void StartAllLevelBtn_Click(object sender, EventArgs e)
        {
            // Delegates entirely to CalibrateAllLevels. No server.Connected check or Calibrating
            // flag is handled in this handler.
            CalibrateAllLevels();
        }

        private async void StartLowLevelBtn_Click(object sender, EventArgs e)
        {
            // Level calibration needs a live server connection. Without one, only a message box
            // with an empty caption is shown.
            if (server.Connected)
            {
                Calibrating = true;

                try
                {
                    // CurrentLevelTextBox is set before the await, so it points to the low level
                    // box while CalibrateLevel runs. Level number 1 selects the low level.
                    CurrentLevelTextBox = LowLevelTextBox;
                    await CalibrateLevel(1, StartLowLevelBtn,LowValueBeforeTextBox, LowValueAfterTextBox);
                }
                finally
                {
                    // Cleared in finally, so an exception from CalibrateLevel does not leave
                    // Calibrating set.
                    Calibrating = false;
                }
            }
            else
            {
                this.ShowModalMessageBox("You must be connected to the " + qcDeviceName + " server before calibration.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private async void StartHighLevelBtn_Click(object sender, EventArgs e)
        {
            if (server.Connected)
            {

                Calibrating = true;

                try
                {
                    // Same pattern as the low level handler, with level number 2 and the high
                    // level text boxes.
                    CurrentLevelTextBox = HighLevelTextBox;
                    await CalibrateLevel(2,StartHighLevelBtn,HighValueBeforeTextBox,HighValueAfterTextBox);
                    
                }
                finally
                {
                    Calibrating = false;
                }
            }
            else
            {
                this.ShowModalMessageBox("You must be connected to the " + qcDeviceName + " server before calibration.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void clearLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            logTextBox.Clear();
        }

        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void SavePCBBtn_Click(object sender, EventArgs e)
        {
            string text = "Are you sure to save the informations? " + Environment.NewLine + Environment.NewLine;
            string Title = "Saving PCB";

            // Button1 (Yes) is the default button, so pressing Enter confirms the save.
            if (this.ShowModalMessageBox(text, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // The port is opened here on the UI thread before SaveUserSettings and the save
                // thread start. When it fails, nothing is saved and only the warning is logged.
                if (m_TSonic1.OpenPort())
                {
                    this.SaveUserSettings();

                    // Start save thread
                    saveThread = SharedMethods.StartThread(SavePcbOnExtranet, true, ref listThreads, nameof(saveThread));
                }
                else

                    TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic1 Portcom, please make sure the device is powered on", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));
            }
        }

        private void SaveDeviceBtn_Click(object sender, EventArgs e)
        {
            string text = "Are you sure to save the informations?" + Environment.NewLine + Environment.NewLine;
            string Title = "Saving Device";

            // Same confirm, open port, save settings, start thread sequence as the PCB save, but
            // the thread runs SaveDeviceOnExtranet.
            if (this.ShowModalMessageBox(text, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (m_TSonic1.OpenPort())
                {
                    this.SaveUserSettings();

                    // Start save thread
                    saveThread = SharedMethods.StartThread(SaveDeviceOnExtranet, true, ref listThreads, nameof(saveThread));
                }
                else

                    TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic1 Portcom, please make sure the device is powered on", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));
            }
        }

        private void connectToServerBtn_Click(object sender, EventArgs e)
        {
            // Test results are cleared before the server connection thread starts, so no earlier
            // results remain displayed.
            ResetTest();

            // Start server thread
            serverThread = SharedMethods.StartThread(ConnectToServer, true, ref listThreads, nameof(serverThread));
        }

        private void UncalibrateBtn_Click(object sender, EventArgs e)
        {
            // After un-calibrating, the info display and the Extranet comparison are refreshed to
            // show the new device state.
            if (m_TSonic1 != null)
            {
                m_TSonic1.UnCalibrate();

                ShowTSonicInfo();
                CheckExtranetMatching();
            }
        }

        private void ForceCalibrateBtn_Click(object sender, EventArgs e)
        {
            // Writes calibration info directly without running the level steps from this handler.
            WriteCalibrationInfo();
        }

        private void ReportBtn_Click(object sender, EventArgs e)
        {
            // As with the LED test, the previous reportThread is aborted before a new report
            // thread replaces it.
            SharedMethods.AbortThread(reportThread, ref listThreads, true);
            reportThread = SharedMethods.StartThread(Report, true, ref listThreads, nameof(reportThread));
        }

        private void txtEquipNo_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, so the device type is re-determined from txtEqNbr with
            // each keystroke.
            DetermineDeviceType(txtEqNbr.Text);
        }

        private void lnkExtranetCompanies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = string.Empty;

            try
            {
                // The URL is fetched before the id is checked. A negative id only changes the log
                // message; the URL returned is still opened.
                url = m_Extranet.GetCompanyUrl(FExtranet.Transmitter.p_ExtranetAssignedCompanyId);

                if (FExtranet.Transmitter.p_ExtranetAssignedCompanyId >= 0)
                    TextBoxLogger.AppendText(logTextBox, false, "Navigating to " + url, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info));
                else
                    TextBoxLogger.AppendText(logTextBox, false, "Company not found on GARRALIA Extranet, navigating to all companies.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));

                XdgOpen.ShellOpen.Start(url);
            }
            catch (Exception ex)
            {
                // Catches failures from both the URL lookup and the shell open. If the lookup
                // threw, url is still empty in this message.
                TextBoxLogger.AppendText(logTextBox, false, "Oops...could not navigate to " + url + "! Maybe your firewall is blocking this ? (error: " + ex.Message + ").", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
            }
        }

        private void lnkExtranetDevices_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = string.Empty;

            try
            {
                // Same pattern as the companies link, using the equipment id. A negative id only
                // logs a warning before opening the URL.
                url = m_Extranet.GetDeviceUrl(FExtranet.Transmitter.p_ExtranetEquipmentId);

                if (FExtranet.Transmitter.p_ExtranetEquipmentId >= 0)
                    TextBoxLogger.AppendText(logTextBox, false, "Navigating to " + url, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info));
                else
                    TextBoxLogger.AppendText(logTextBox, false, "Device not found on GARRALIA Extranet, navigating to all devices.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));

                XdgOpen.ShellOpen.Start(url);
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, false, "Oops...could not navigate to " + url + "! Maybe your firewall is blocking this ? (error: " + ex.Message + ").", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
            }
        }

        private void btnRefreshDeviceInfo_Click(object sender, EventArgs e)
        {
            // Both refresh buttons share dataThread, so clicking either one aborts a reload
            // started from the other.
            SharedMethods.AbortThread(dataThread, ref listThreads, true);
            dataThread = SharedMethods.StartThread(ReloadData, true, ref listThreads, nameof(dataThread));
        }

        private void btnRefreshAssignementInfo_Click(object sender, EventArgs e)
        {
            SharedMethods.AbortThread(dataThread, ref listThreads, true);
            dataThread = SharedMethods.StartThread(ReloadData, true, ref listThreads, nameof(dataThread));
        }

        private void connectBtn_Click(object sender, EventArgs e)
        {
            // onConnect blocks a second connect or disconnect thread. While it is set, clicks on
            // both this button and buttonDisconnect do nothing.
            if (!onConnect)
            {
                EnableButtonsAndCursor(false);
                onConnect = true;
                connectThread = SharedMethods.StartThread(DetectDevice, true, ref listThreads, nameof(connectThread));
            }
        }

        private void buttonPcbNoPlus_Click(object sender, EventArgs e)
        {
            int increment = -1;
            // TryParse sets increment to 0 when the text is not an integer, replacing the -1.
            // Non-numeric text, "0" and negatives therefore leave the field unchanged.
            int.TryParse(txtPCBno.Text.Trim(), out increment);
            if (increment > 0)
            {
                txtPCBno.Text = (increment + 1).ToString();
            }
        }

        private void buttonPcbNoMinus_Click(object sender, EventArgs e)
        {

            int increment = -1;
            int.TryParse(txtPCBno.Text.Trim(), out increment);
            // Only positive numbers are decremented. Example: "1" becomes "0", and further clicks
            // then do nothing because 0 is not greater than 0.
            if (increment > 0)
            {
                txtPCBno.Text = (increment - 1).ToString();
            }
        }

        private void buttonEquipmentNoPlus_Click(object sender, EventArgs e)
        {

            int increment = -1;
            int.TryParse(txtEqNbr.Text.Trim(), out increment);
            // Same positive-only rule as the PCB number. Example: "41" becomes "42"; empty text
            // stays empty.
            if (increment > 0)
            {
                txtEqNbr.Text = (increment + 1).ToString();
            }
        }

        private void buttonEquipmentNoMinus_Click(object sender, EventArgs e)
        {

            int increment = -1;
            int.TryParse(txtEqNbr.Text.Trim(), out increment);
            // Example: "5" becomes "4", "1" becomes "0", and "0" stays "0".
            if (increment > 0)
            {
                txtEqNbr.Text = (increment - 1).ToString();
            }
        }

        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            if (!onConnect)
            {
                EnableButtonsAndCursor(false);
                onConnect = true;
                // Shares connectThread and the onConnect guard with connectBtn_Click, so a connect
                // and a disconnect never run at the same time from these buttons.
                connectThread = SharedMethods.StartThread(DisconnectDevice, true, ref listThreads, nameof(connectThread));
            }
        }

        private void comboBoxPrinter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Must only be wired to ComboBoxes; any other sender makes cmbBox null and the Name
            // access throws. SelectionChangeCommitted is not raised by setting SelectedIndex in
            // code, so the two boxes do not trigger each other in a loop.
            ComboBox cmbBox = sender as ComboBox;
            if (cmbBox.Name == "comboBoxPrinterConnection")
            {
                // The printer list and its connection list are kept at the same index, so entry i
                // in one always matches entry i in the other.
                comboBoxPrinter.SelectedIndex = comboBoxPrinterConnection.SelectedIndex;
            }
            else if (cmbBox.Name == "comboBoxPrinter")
            {
                comboBoxPrinterConnection.SelectedIndex = comboBoxPrinter.SelectedIndex;
            }

        }

        private void control_Changed(object sender, EventArgs e)
        {
            // Restores the default background after an edit: the system control color for
            // checkboxes and white for every other control.
            if(sender is CheckBox)
            {
                (sender as CheckBox).BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                (sender as Control).BackColor = Color.White;
            }
        }

        private void txtCalibMonths_TextChanged(object sender, EventArgs e)
        {
            int nbmonths;
            // Clamps the month count to the 12 to 15 range. Example: "20" becomes "15", "1"
            // becomes "12", and "abc" becomes "12".
            if (int.TryParse(txtCalibMonths.GetText(), out nbmonths))
            {
                if (nbmonths > 15)
                    nbmonths = 15;
                else if (nbmonths < 12)
                    nbmonths = 12;
            }
            else
                nbmonths = 12;

            // Assigning Text raises TextChanged again, but the clamped value maps to itself on
            // that pass, so the text stops changing.
            txtCalibMonths.Text = nbmonths.ToString();
        }

        private void lnkExtranet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = string.Empty;

            try
            {
                // Uses the Extranet base URL and logs it only at Debug level, unlike the company
                // and device links.
                url = m_Extranet.GetBaseUrl();
                TextBoxLogger.AppendText(logTextBox, false, "Navigating to " + url, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug));

                XdgOpen.ShellOpen.Start(url);
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, false, "Oops...could not navigate to " + url + "! Maybe your firewall is blocking this ? (error: " + ex.Message + ").", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
            }
        }

        private void writePCBBtn_Click(object sender, EventArgs e)
        {
            string text = "Are you sure to save the informations? " + Environment.NewLine + Environment.NewLine;
            string Title = "Write PCB info in device";

            if (this.ShowModalMessageBox(text, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Same confirm, open port, save settings, start thread sequence, running
                // WritePcbInDevice on saveThread.
                if (m_TSonic1.OpenPort())
                {
                    this.SaveUserSettings();

                    // Start save thread
                    saveThread = SharedMethods.StartThread(WritePcbInDevice, true, ref listThreads, nameof(saveThread));
                }
                else

                    TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic1 Portcom, please make sure the device is powered on", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));
            }
        }

        private void checkBoxDocOpen_Click(object sender, EventArgs e)
        {
            // The setting is saved at once on each click, so the choice is kept even if the form
            // closes without another save.
            SensorReadout.Properties.SensorReadOut.Default.TSONIC1_Input_OpenWordDoc = checkBoxDocOpen.GetChecked();
            SensorReadout.Properties.SensorReadOut.Default.Save();
        }

        private void checkBoxDocPrint_Click(object sender, EventArgs e)
        {
            SensorReadout.Properties.SensorReadOut.Default.TSONIC1_Input_PrintWordDocCalib = checkBoxDocPrint.GetChecked();
            SensorReadout.Properties.SensorReadOut.Default.Save();
        }

        /// <summary>
        /// Marking the wheel event handled stops the mouse wheel from changing the printer
        /// selection. WinForms passes HandledMouseEventArgs for this event; any other args type
        /// would make the cast null and throw.
        /// </summary>
        private void ComboBoxPrinter_MouseWheel(object sender, MouseEventArgs e)
        {
            (e as HandledMouseEventArgs).Handled = true;
        }

        private void writeEqInfoBtn_Click(object sender, EventArgs e)
        {
            string text = "Are you sure to save the informations? " + Environment.NewLine + Environment.NewLine;
            string Title = "Write equipment info in device";

            if (this.ShowModalMessageBox( text, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Same confirm, open port, save settings, start thread sequence, running
                // WriteInfoInDevice on saveThread.
                if (m_TSonic1.OpenPort())
                {
                    this.SaveUserSettings();
                    // Start save thread
                    saveThread = SharedMethods.StartThread(WriteInfoInDevice, true, ref listThreads, nameof(saveThread));
                }
                else

                    TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic1 Portcom, please make sure the device is powered on", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));
            }
        }

        private void imageTSonicPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // The first paint of the image hides its loading indicator. The Visible check keeps
            // later repaints from calling SetVisibility again.
            if (picLoadingTsonic1.Visible)
            {
                picLoadingTsonic1.SetVisibility(false);
            }
        }

        private void imageGarralia270ConnectionPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Same pattern for the reference device connection image and its loading indicator.
            if (picLoadingGARRALIA270.Visible)
            {
                picLoadingGARRALIA270.SetVisibility(false);
            }
        }

        private void imageTProbeConnectionPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Same pattern for the probe connection image and its loading indicator.
            if (picLoadingTprob.Visible)
            {
                picLoadingTprob.SetVisibility(false);
            }
        }

        private void ComPortcomboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Stores the port name the user picked in portComTsonicSelected. A null SelectedItem
            // would make ToString throw here.
            portComTsonicSelected = ComPortcomboBox.SelectedItem.ToString();
        }
    }
}
