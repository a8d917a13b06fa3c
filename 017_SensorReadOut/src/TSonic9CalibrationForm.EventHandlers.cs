/*
 * Event handlers for a T-Sonic9 calibration and verification form: they check device access, call
 * the device object and log outcomes to the form's log box. Most actions that touch the device
 * start with OpenPort(); handlers that save or write data confirm with the user and then pass the
 * work to a background thread through SharedMethods.StartThread, which also registers it in
 * listThreads. Verification instead awaits on the UI thread and resets the device and form state
 * in a finally block. Shared flags such as onConnect, Calibrating, CalculatingAvg and TestingPiezo
 * carry state between these handlers and the rest of the form. Link handlers open extranet pages
 * through XdgOpen.ShellOpen, and the option checkboxes save their settings at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Net.NetworkInformation;

using VALBEVIK.DotNetSSH;
using VALBEVIK.GARRALIA.Devices.Bluetooth;
using VALBEVIK.GARRALIA.Devices.Helpers;

using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA.SharedClasses.Interfaces;

using SharedFormsClasses.Controls;
using SensorReadOut;
using SensorReadOut.TSONIC;

namespace SensorReadout
{
    /// <summary>
    /// TSonic9 Calibration and Verification Form Class
    /// </summary>
    public partial class TSonic9CalibrationForm :Form
    {
        /// <summary>
        /// Runs verification level 5. It needs an open port, test mode and a connected server, and
        /// records the pass or fail in the button's Tag, its colour and ActionState[5]. An
        /// InvalidOperationException is swallowed without logging; the finally block still runs for
        /// it.
        /// </summary>
        private async void StartVerificationBtn_Click(object sender, EventArgs e)
        {
            // Buttons are disabled before any device work, so the user cannot start another action
            // while the verification is awaited.
            EnableButtonsAndCursor(false);
            onTest = true;
            bool verX = false;

            try
            {
                // The && short-circuits, so EnterTestMode is only tried once OpenPort has
                // succeeded; if either fails, only the warning and the finally block run.
                if (m_TSonic9.OpenPort() && m_TSonic9.EnterTestMode())
                {
                    // Without a server connection the verification is refused with a message box,
                    // and the finally block still resets the device.
                    if (server.Connected)
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                            "Verification level started",
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.FULLDEBUG), false, true);

                        // The RMS display and the mode flags are set before the await, so they are
                        // already in place while VerificationLevel runs.
                        rmsControl.AddTo(RMSGb);
                        rmsControl.SetRMS(0);
                        Calibrating = false;
                        CalculatingAvg = true;
                        TestingPiezo = true;
                        lblVerificationInfo.ResetText();
                        SetBackColor(StartVerificationBtn, ColorState.Normal);
                        // Tag 0 means not passed. It is set before awaiting so that a failed or
                        // thrown verification never leaves an earlier pass showing.
                        StartVerificationBtn.Tag = 0;
                        StartVerificationBtn.Enabled = false;
                        StartVerificationBtn.SetEnability(false);

                        // The await resumes on the UI thread, so the control updates after it can
                        // touch the form directly. The argument 5 matches the ActionState index
                        // written below.
                        verX =
                        await VerificationLevel(5);               // VERIFICATION
                        // CalculatingAvg is cleared here, once VerificationLevel has returned
                        // either result.
                        CalculatingAvg = false;

                        if (verX == true)
                        {
                            StartVerificationBtn.Tag = 1;
                            SetBackColor(StartVerificationBtn, ColorState.Success);
                            // Index 5 holds the state of this verification step, Checked on pass
                            // and Unchecked on failure.
                            ActionState[5] = CheckState.Checked;
                        }
                        else
                        {
                            StartVerificationBtn.Tag = 0;
                            SetBackColor(StartVerificationBtn, ColorState.Normal);
                            ActionState[5] = CheckState.Unchecked;
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                                "Verification level not successful",
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                        }
                    }
                    else
                    {
                        this.ShowModalMessageBox(
                            "You must be connected to the garralia270 server before calibration.",
                            string.Empty,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                            "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on",
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
                }
            }
            catch (InvalidOperationException) { }
            finally
            {
                // The PWM duty is set to zero before the port is closed, because the command is
                // sent over that port. This runs after success, failure, refusal or an exception.
                m_TSonic9.SetDutyPWM(0);
                m_TSonic9.ClosePort();
                // Removes the RMS control added for the run; TestingPiezo and TestingPiezoNr are
                // reset so the test picture is redrawn without a piezo highlighted.
                rmsControl.RemoveFrom(RMSGb);
                Calibrating = false;
                TestingPiezo = false;
                TestingPiezoNr = 0;
                TsonicTestPictureBox.Invalidate();

                // Only a passing run clears the verification label and restores its MidnightBlue
                // colour; after a failure the label keeps whatever VerificationLevel put there.
                if (verX == true)
                {
                    lblVerificationInfo.ResetText();
                    lblVerificationInfo.ForeColor = Color.MidnightBlue;
                }

                // CheckCalibration is called last, after every flag and the port have been reset.
                CheckCalibration();
            }
        }

        /// <summary>
        /// Opens the extranet page for the transmitter's assigned company. A negative id still
        /// yields a URL from GetCompanyUrl and is logged as a fall-back to the list of all
        /// companies.
        /// </summary>
        private void lnkExtranetCompanies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts empty so the error message can be built even if GetCompanyUrl itself throws.
            string strUrl = String.Empty;
            try
            {
                strUrl = m_Extranet.GetCompanyUrl(FExtranet.Transmitter.p_ExtranetAssignedCompanyId);
                if (FExtranet.Transmitter.p_ExtranetAssignedCompanyId >= 0)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                        "Navigating to " + strUrl,
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.FULLDEBUG), false, true);
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                        "Company not found on GARRALIA Extranet, navigating to all companies.",
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
                }
                // Any failure in the lookup or the launch lands in the catch, where it is logged
                // rather than rethrown.
                XdgOpen.ShellOpen.Start(strUrl);
            }
            catch (Exception err)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                        "Oops...could not navigate to " + strUrl + "! Maybe your firewall is blocking this ? (error: " + err.Message + ").",
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
        }

        /// <summary>
        /// Same flow as the company link, using the equipment id and GetDeviceUrl; a negative id is
        /// logged as a fall-back to the list of all devices.
        /// </summary>
        private void lnkExtranetDevices_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strUrl = String.Empty;
            try
            {
                strUrl = m_Extranet.GetDeviceUrl(FExtranet.Transmitter.p_ExtranetEquipmentId);
                if (FExtranet.Transmitter.p_ExtranetEquipmentId >= 0)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                        "Navigating to " + strUrl,
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.FULLDEBUG), false, true);
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                        "Device not found on GARRALIA Extranet, navigating to all devices.",
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
                }
                XdgOpen.ShellOpen.Start(strUrl);
            }
            catch (Exception err)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                        "Oops...could not navigate to " + strUrl + "! Maybe your firewall is blocking this ? (error: " + err.Message + ").",
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
        }

        /// <summary>
        /// After a Yes, the port is opened as a device check, the user settings are saved on the UI
        /// thread, and SavePcbOnExtranet runs on a background thread. The port is left open here.
        /// </summary>
        private void SavePCBBtn_Click(object sender, EventArgs e)
        {
            string msg = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
            string caption = "Saving PCB";

            if (this.ShowModalMessageBox(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (m_TSonic9.OpenPort())
                {
                    SaveUserSettings();
                    // The thread is stored in saveThread and added to listThreads through the ref
                    // argument.
                    saveThread = SharedMethods.StartThread(new ThreadStart(SavePcbOnExtranet), true, ref listThreads, "saveThread");
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                            "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on",
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
                }
            }
        }

        /// <summary>
        /// Same confirm, open-port and background-thread flow as the PCB save, but it runs
        /// SaveDeviceOnExtranet.
        /// </summary>
        private void SaveDeviceBtn_Click(object sender, EventArgs e)
        {
            string msg = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
            string caption = "Saving Device";

            if (this.ShowModalMessageBox(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (m_TSonic9.OpenPort())
                {
                    SaveUserSettings();
                    saveThread = SharedMethods.StartThread(new ThreadStart(SaveDeviceOnExtranet), true, ref listThreads, "saveThread");
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                            "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on",
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
                }
            }
        }

        private void ReportBtn_Click(object sender, EventArgs e)
        {
            Report();
        }

        /// <summary>
        /// Bluetooth firmware update. If the port cannot be opened or no device is detected, the
        /// method does nothing and logs nothing.
        /// </summary>
        private void BleUpdateBtn_Click(object sender, EventArgs e)
        {
            if (m_TSonic9.OpenPort())
            {
                if (m_TSonic9.Detected)
                {
                    try
                    {
                        // The order matters: test mode first, then the Bluetooth module is routed
                        // to USB, and only after both is the update started.
                        if (m_TSonic9.EnterTestMode())
                        {
                            if (m_TSonic9.BLEOnUSB(true))
                            {
                                // The connection is released before the external update starts and
                                // restored after it returns, so the update is bracketed by
                                // DisconnectTemporary and Reconnect.
                                m_TSonic9.DisconnectTemporary();
                                ShowTSonicInfo();
                                GARRALIA.SharedClasses.Helpers.General.StartBluetoothUpdate(DeviceFamilyType.TSONIC9);
                                m_TSonic9.Reconnect();
                                // The user is told to disconnect, restart and reconnect the
                                // transmitter, because the device is dropped afterwards by
                                // DisconnectDevice in the finally block.
                                this.ShowModalMessageBox("1 - DECONNECT TRANSMITTER FROM PC" + Environment.NewLine
                                                        + "2 - RESTART TRANSMITTER" + Environment.NewLine
                                                        + "3 - RECONNECT TRANSMITTER TO PC",
                                                        "Bluetooth update",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Exclamation,
                                                        MessageBoxDefaultButton.Button1);
                                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                                "Deconnect, Restart and Reconnect",
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
                            }
                            else
                            {
                                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                                    "Failed to connect bluetooth module to usb",
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                            }
                        }
                        else
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                                    "Failed to enter test mode",
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                        }
                    }
                    catch (Exception stx)
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                            stx.Message,
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                    }
                    finally
                    {
                        // Always routes Bluetooth back off USB. Test mode is left only while
                        // StartBtn.Tag is 0, and the device is disconnected in every case once the
                        // detected branch has run.
                        m_TSonic9.BLEOnUSB(false);
                        if ((int)StartBtn.Tag == 0)
                        {
                            m_TSonic9.LeaveTestMode();
                        }
                        DisconnectDevice();
                    }
                }
            }
        }

        private void TestAnythingBtn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the device calibration, then refreshes the shown info and the extranet match so
        /// they reflect the uncalibrated state. It does nothing when no device object exists.
        /// </summary>
        private void UnCalibrateBtn_Click(object sender, EventArgs e)
        {
            if (m_TSonic9 != null)
            {
                m_TSonic9.UnCalibrate();
                ShowTSonicInfo();
                CheckExtranetMatching();
            }
        }

        /// <summary>
        /// onConnect is set on the UI thread before DetectDevice starts, so a second click while
        /// detection is pending is ignored.
        /// </summary>
        private void connectBtn_Click(object sender, EventArgs e)
        {
            if (this.onConnect == false)
            {
                EnableButtonsAndCursor(false);
                this.onConnect = true;
                connectThread = SharedMethods.StartThread(new ThreadStart(DetectDevice), true, ref listThreads, "connectThread");
            }
        }

        /// <summary>
        /// Keeps the two printer combo boxes on the same index. Boxes are matched by Name, and
        /// because setting SelectedIndex from code does not raise SelectionChangeCommitted, the
        /// sync does not loop.
        /// </summary>
        private void comboBoxPrinter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox combo = sender as ComboBox;

            if (combo.Name == comboBoxPrinterConnection.Name)
            {
                comboBoxPrinter.SelectedIndex = comboBoxPrinterConnection.SelectedIndex;
            }
            else if (combo.Name == comboBoxPrinter.Name)
            {
                comboBoxPrinterConnection.SelectedIndex = comboBoxPrinter.SelectedIndex;
            }
        }

        /// <summary>
        /// Runs on every text change, including partial typing and changes made by the plus and
        /// minus buttons.
        /// </summary>
        private void txtEqNbr_TextChanged(object sender, EventArgs e)
        {
            DetermineDeviceType(txtEqNbr.Text);
        }

        /// <summary>
        /// Clears a highlight colour from an edited control: checkboxes go back to
        /// SystemColors.Control and any other control to white.
        /// </summary>
        private void control_Changed(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                (sender as CheckBox).BackColor = SystemColors.Control;
            }
            else
            {
                ((Control)sender).BackColor = Color.White;
            }
        }

        /// <summary>
        /// Any running reload thread is aborted before a new ReloadData thread is started and
        /// stored in the same field.
        /// </summary>
        private void btnRefreshDeviceInfo_Click(object sender, EventArgs e)
        {
            SharedMethods.AbortThread(dataThread, ref listThreads, true);
            dataThread = SharedMethods.StartThread(new ThreadStart(ReloadData), true, ref listThreads, "dataThread");
        }

        /// <summary>
        /// Disconnect is started only when no connect is pending. It reuses the connectThread field
        /// and, unlike connect, leaves the buttons enabled.
        /// </summary>
        private void disconnectBtn_Click(object sender, EventArgs e)
        {
            if (this.onConnect == false)
            {
                connectThread = SharedMethods.StartThread(new ThreadStart(DisconnectDevice), true, ref listThreads, "connectThread");
            }
        }

        /// <summary>
        /// Opens the extranet base URL; failures are logged with the URL and the error message.
        /// </summary>
        private void lnkExtranet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strUrl = String.Empty;
            try
            {
                strUrl = m_Extranet.GetBaseUrl();
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                    "Navigating to " + strUrl,
                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.DEBUG), false, true);
                XdgOpen.ShellOpen.Start(strUrl);
            }
            catch (Exception err)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                        "Oops...could not navigate to " + strUrl + "! Maybe your firewall is blocking this ? (error: " + err.Message + ").",
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
        }

        /// <summary>
        /// Clamps the calibration interval to 12..15 months and writes the value back. For example,
        /// "20" becomes 15, "7" becomes 12 and "abc" becomes 12. Typing "1" as the first digit is
        /// replaced at once by "12".
        /// </summary>
        private void txtCalibMonths_TextChanged(object sender, EventArgs e)
        {
            int months;
            if (int.TryParse(txtCalibMonths.GetText(), out months))
            {
                if (months > 15)
                {
                    months = 15;
                }
                else if (months < 12)
                {
                    months = 12;
                }
            }
            else
            {
                months = 12;
            }
            // The value written back parses to itself, so if it raises this handler again, that
            // pass ends with the same text.
            txtCalibMonths.Text = months.ToString();
        }

        /// <summary>
        /// TryParse sets result to 0 when parsing fails, overriding the -1. The &gt; 0 guard
        /// therefore ignores empty, non-numeric, zero and negative text. For example, "41" becomes
        /// "42".
        /// </summary>
        private void buttonEquipmentNoPlus_Click(object sender, EventArgs e)
        {
            long result = -1;
            long.TryParse(txtEqNbr.Text.Trim(), out result);
            if (result > 0)
            {
                txtEqNbr.Text = (result + 1).ToString();
            }
        }

        /// <summary>
        /// Same guard as the plus button: "1" steps down to "0", and after that further clicks do
        /// nothing because 0 fails the guard.
        /// </summary>
        private void buttonEquipmentNoMinus_Click(object sender, EventArgs e)
        {
            long result = -1;
            long.TryParse(txtEqNbr.Text.Trim(), out result);
            if (result > 0)
            {
                txtEqNbr.Text = (result - 1).ToString();
            }
        }

        /// <summary>
        /// int version of the equipment-number stepper for the PCB number; at int.MaxValue the +1
        /// wraps negative in the default unchecked context.
        /// </summary>
        private void buttonPcbNoPlus_Click(object sender, EventArgs e)
        {
            int result = -1;
            int.TryParse(txtPCBno.Text.Trim(), out result);
            if (result > 0)
            {
                txtPCBno.Text = (result + 1).ToString();
            }
        }

        /// <summary>
        /// Steps the PCB number down under the same &gt; 0 guard, so it stops once it reaches 0.
        /// </summary>
        private void buttonPcbNoMinus_Click(object sender, EventArgs e)
        {
            int result = -1;
            int.TryParse(txtPCBno.Text.Trim(), out result);
            if (result > 0)
            {
                txtPCBno.Text = (result - 1).ToString();
            }
        }

        /// <summary>
        /// Same confirm, open-port and thread flow as the saves, but WritePcbInDevice writes the
        /// PCB info into the device.
        /// </summary>
        private void writePCBBtn_Click(object sender, EventArgs e)
        {
            string msg = "Are you sure to save the informations? " + Environment.NewLine + Environment.NewLine;
            string caption = "Write PCB info in device";

            if (this.ShowModalMessageBox(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (m_TSonic9.OpenPort())
                {
                    SaveUserSettings();
                    saveThread = SharedMethods.StartThread(new ThreadStart(WritePcbInDevice), true, ref listThreads, "saveThread");
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                            "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on",
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
                }
            }
        }

        /// <summary>
        /// Same flow, running WriteInfoInDevice on the save thread to write the equipment info into
        /// the device.
        /// </summary>
        private void writeEqInfoBtn_Click(object sender, EventArgs e)
        {
            string msg = "Are you sure to save the informations? " + Environment.NewLine + Environment.NewLine;
            string caption = "Write equipment info in device";

            if (this.ShowModalMessageBox(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (m_TSonic9.OpenPort())
                {
                    SaveUserSettings();
                    saveThread = SharedMethods.StartThread(new ThreadStart(WriteInfoInDevice), true, ref listThreads, "saveThread");
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                            "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on",
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
                }
            }
        }

        /// <summary>
        /// Marking the wheel event handled stops the printer combo from changing its selection when
        /// the mouse wheel scrolls over it.
        /// </summary>
        private void ComboBoxPrinter_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Hides the loading image once the device picture paints. The Visible check avoids calling
        /// SetVisibility on every later repaint.
        /// </summary>
        private void imageTSonicPictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (picLoadingTsonic9.Visible)
            {
                picLoadingTsonic9.SetVisibility(false);
            }
        }

        /// <summary>
        /// Same hide-on-first-paint rule for the server connection picture.
        /// </summary>
        private void imageGarralia270ConnectionPictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (picLoadingGARRALIA270.Visible)
            {
                picLoadingGARRALIA270.SetVisibility(false);
            }
        }

        /// <summary>
        /// Same rule for the probe connection picture.
        /// </summary>
        private void imageTProbeConnectionPictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (picLoadingTprob.Visible)
            {
                picLoadingTprob.SetVisibility(false);
            }
        }

        /// <summary>
        /// Stores the chosen COM port name as text for later port use.
        /// </summary>
        private void ComPortcomboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            portComTsonicSelected = ComPortcomboBox.SelectedItem.ToString();
        }

        /// <summary>
        /// The setting is saved at each click, so it persists even if the form is not closed
        /// normally.
        /// </summary>
        private void checkBoxDocPrint_Click(object sender, EventArgs e)
        {
            Properties.SensorReadOut.Default.TSONIC9_Input_PrintWordDocCalib = checkBoxDocPrint.GetChecked();
            Properties.SensorReadOut.Default.Save();
        }

        /// <summary>
        /// Persists the open-document option the same way as the print option.
        /// </summary>
        private void checkBoxDocOpen_Click(object sender, EventArgs e)
        {
            Properties.SensorReadOut.Default.TSONIC9_Input_OpenWordDoc = checkBoxDocOpen.GetChecked();
            Properties.SensorReadOut.Default.Save();
        }

        /// <summary>
        /// components is disposed only when disposing is true, meaning Dispose was called rather
        /// than the finalizer, and the base class is disposed after it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
