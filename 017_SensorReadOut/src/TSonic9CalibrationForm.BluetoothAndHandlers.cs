/*
 * Runs the T-Sonic 9 side of the calibration form: connecting to the device, showing the extranet
 * company it is assigned to, checking its Bluetooth firmware, switching test mode on and off, and
 * running the LED, buzzer, display and button tests with their overlays drawn on the device
 * picture. Tsonic9IsDetected drives the connection path: it checks Bluetooth, loads settings,
 * looks up PCB and device info, then verifies the COM port and selects a tab. Test results meet in
 * the shared ActionState array, with LED at index 0, display at 1, buttons at 2 and buzzer at 3.
 * Each test reports its result there and then calls CheckCalibration. StartBtn.Tag holds the test
 * mode state, 1 inside and 0 outside, and m_TSonic9 is the one device object every handler uses.
 * Long tests run on the testThread and serverThread fields, which are tracked in listThreads.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabControl;
using Microsoft.VisualBasic.PowerPacks;

using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Data;
using GARRALIA.SharedClasses.Exceptions;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;

using GARRALIAUpdater;

using SensorReadOut.TSONIC;

using SharedFormsClasses.Forms;

using SingletonLogger.Logger;
using SharedFormsClasses.Controls;
using DataGridViewEx = SharedFormsClasses.Controls.DataGridViewEx;

namespace SensorReadout
{
    public partial class TSonic9CalibrationForm : Form
    {
        #region --- private methods ---

        /// <summary>
        /// Fills the company labels from FExtranet.AssignCompany and does nothing at all when no
        /// company is assigned, so the labels keep their earlier text.
        /// </summary>
        private void ShowAssignementInfo()
        {
            if (FExtranet.AssignCompany != null)
            {
                var ec = FExtranet.AssignCompany;

                txtLblCompanyCity.SetText(ec.City);
                txtLblCompanyZip.SetText(ec.Zip);

                // The region label pair is shown only for a non-empty region. A null or empty
                // region hides both the caption and the value.
                if ((ec.Region != null) && (ec.Region != string.Empty))
                {
                    lblCompanyRegion.SetVisibility(true);
                    txtLblCompanyRegion.SetVisibility(true);
                    txtLblCompanyRegion.SetText(ec.Region);
                }
                else
                {
                    lblCompanyRegion.SetVisibility(false);
                    txtLblCompanyRegion.SetVisibility(false);
                }

                // The country is written only when it is non-empty, so an empty country leaves
                // whatever text the label already held.
                if ((ec.Country != null) && (ec.Country != string.Empty))
                {
                    txtLblCompanyCountry.SetText(ec.Country);
                }

                // Title, address and admin email are set only for a positive Id. For example, Id 7
                // and Name "North" give the title "7. North".
                if (ec.Id > 0)
                {
                    txtLblAssignedToTitle.SetText(
                        ec.Id.ToString() + ". " + ec.Name);

                    txtLblCompanyAddressLine1.SetText(ec.AddressLine1);
                    txtLblCompanyAddressLine2.SetText(ec.AddressLine2);

                    txtLblCompanyAdminEmail.SetText(ec.AdminEmail);

                    // Addresses longer than 65 characters get a 40-pixel box with a 3D border and
                    // a horizontal scroll bar. Shorter ones get a 20-pixel borderless box. A
                    // 70-character address therefore scrolls, and a 30-character one reads like a
                    // plain label.
                    if (txtLblCompanyAdminEmail.GetText().Length > 65)
                    {
                        txtLblCompanyAdminEmail.SetHeight(40);
                        txtLblCompanyAdminEmail.SetBorderStyle(BorderStyle.Fixed3D);
                        txtLblCompanyAdminEmail.SetScrollBars(ScrollBars.Horizontal);
                    }
                    else
                    {
                        txtLblCompanyAdminEmail.SetHeight(20);
                        txtLblCompanyAdminEmail.SetBorderStyle(BorderStyle.None);
                        txtLblCompanyAdminEmail.SetScrollBars(ScrollBars.None);
                    }
                }

                if ((ec.SupportEmail != null) && (ec.SupportEmail != ""))
                {
                    lblContactEmail.SetVisibility(true);
                    txtLblContactEmail.SetVisibility(true);

                    // Appends ", " and the assigned contact to the current title text. When Id is
                    // not positive the title was not set above, so the contact goes after whatever
                    // the label showed before.
                    txtLblAssignedToTitle.SetText(
                        txtLblAssignedToTitle.GetText() +
                        ", " + ec.AssignedContact);

                    txtLblContactEmail.SetText(ec.SupportEmail);

                    // Uses the same 65-character rule as the admin email, here for the support
                    // address.
                    if (txtLblContactEmail.GetText().Length > 65)
                    {
                        txtLblContactEmail.SetHeight(40);
                        txtLblContactEmail.SetBorderStyle(BorderStyle.Fixed3D);
                        txtLblContactEmail.SetScrollBars(ScrollBars.Horizontal);
                    }
                    else
                    {
                        txtLblContactEmail.SetHeight(20);
                        txtLblContactEmail.SetBorderStyle(BorderStyle.None);
                        txtLblContactEmail.SetScrollBars(ScrollBars.None);
                    }
                }
                else
                {
                    lblContactEmail.SetVisibility(false);
                    txtLblContactEmail.SetVisibility(false);
                }
            }
        }

        /// <summary>
        /// Check if BLE software is outdated
        /// </summary>
        private void CheckBluetoothVersion()
        {
            // Runs only for a detected device. A device that is not detected skips the check and
            // keeps the update button as it was.
            if (m_TSonic9.Detected)
            {
                try
                {

                    // The latest version is stored in lastBLEVersion. An empty result skips the
                    // comparison, so the update button keeps its previous state.
                    lastBLEVersion = GARRALIA.SharedClasses.Helpers.General.GetLastTSonic9BLEVersion();

                    if (lastBLEVersion.Length > 0)
                    {
                        // MustUpdateBLE compares the device's firmware with lastBLEVersion. When
                        // it returns true, a modal notice is shown first and then the update
                        // button is enabled.
                        if (m_TSonic9.MustUpdateBLE(lastBLEVersion))
                        {
                            SafeThread.ShowModalMessageBox(this,
                              "There is a new version for Bluetooth firmware. " + lastBLEVersion + Environment.NewLine
                              + "Update it before starting",
                              "Bluetooth",
                              MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                            BleVersionUpToDate(false);
                        }
                        else
                        {
                            BleVersionUpToDate(true);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any failure here, including the version lookup, is only logged as a warning
                    // and never rethrown, so the connection sequence that called this method goes
                    // on.
                    TextBoxLogger.AppendText(logTextBox, false,
                        ex.Message, TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                }

                finally
                {
                    // BLEOnUSB(false) runs after every check of a detected device, also when the
                    // lookup or the comparison threw.
                    m_TSonic9.BLEOnUSB(false);
                }
            }
        }

        /// <summary>
        /// Sets the Bluetooth update button to one of two states. Up to date gives a disabled
        /// button in the success color. Outdated gives an enabled button in the normal color. The
        /// text follows the same flag.
        /// </summary>
        private void BleVersionUpToDate(bool isUpToDate)
        {
            if (isUpToDate)
            {
                SetBackColor(BleUpdateBtn, ColorState.Success);
                BleUpdateBtn.SetEnability(false);
            }

            else
            {
                BleUpdateBtn.SetEnability(true);
                SetBackColor(BleUpdateBtn, ColorState.Normal);
            }

            BleUpdateBtn.SetText(isUpToDate ? "Bluetooth up to date" : "Update Bluetooth");
        }


        /// <summary>
        /// Handles the extranet synchro for pcb and t-sonic9
        /// </summary>
        private void CheckExtranetMatching()
        {
            // Only a detected device that is not yet calibrated is compared with the extranet. A
            // calibrated device skips this step.
            if (m_TSonic9.Detected && !m_TSonic9.Calibrated())
            {
                UInt32 transducerId, pcbId;
                byte _batchNo, _batchMonth, _batchYear;
                // If TryParse fails, the out value is set to 0. Empty or non-numeric text, and
                // batch text above 255 such as "300" in a byte field, is therefore sent as 0.
                UInt32.TryParse(txtEqNbr.Text, out transducerId);
                UInt32.TryParse(txtPCBno.Text, out pcbId);
                byte pid;
                byte.TryParse(txtBatchNo.Text, out pid);
                _batchNo = pid;
                byte pmo;
                byte.TryParse(txtBatchMonth.Text, out pmo);
                _batchMonth = pmo;
                byte pyear;
                byte.TryParse(txtBatchYear.Text, out pyear);
                _batchYear = pyear;

                // When the extranet check returns false, the device's extranet info is refreshed
                // and the T-Sonic panel is redrawn with it.
                if (!FExtranet.CheckExtranetMatching(m_TSonic9, transducerId, pcbId, _batchNo, _batchMonth, _batchYear))
                {
                    m_TSonic9.UpdateExtranetInfo();

                    ShowTSonicInfo();
                }
            }

        }

        /// <summary>
        /// Execute action related to T-Sonic 9 detection
        /// </summary>
        private void Tsonic9IsDetected()
        {
            // The order matters. The firmware check and settings come first, then the PCB and
            // device lookups with the equipment table locked, then the port check and tab
            // selection.
            try {
                // Tag 0 is the "outside test mode" state that StartBtn_Click tests for, so a new
                // connection always starts outside test mode.
                StartBtn.Tag = 0;

                CheckBluetoothVersion();
                LoadUserSettings();

                // The equipment table stays disabled while the PCB and device lookups run, and is
                // enabled again after the status and tabs are updated.
                tableLayoutEquipInfo.SetEnability(false);
                tbTsonicConnectionInfo.SetText("Lookup device info");

                LookupPCBInfo();
                LookupDeviceInfo();

                ShowTsonicDeviceConnectedStatus();

                SetTabStatus();

               tableLayoutEquipInfo.SetEnability(true);

                // The connection thread is removed from listThreads here, because by this point it
                // has done its work.
                GARRALIA.SharedClasses.Helpers.SharedMethods.RemoveThread(connectThread, ref listThreads);

                // FlushMouseMessages is run through SafeThread.InvokeMethod on this form, not
                // called directly on the current thread.
                SafeThread.InvokeMethod(this, new ThreadStart(FlushMouseMessages), false);

                // Looks up the port in the list of present ports. If it is not there, the device
                // is disconnected before the tab is selected.
                CheckSuccessfullConnectionT9();

                // Pauses the current thread for 300 ms before the tab is selected.
                Thread.Sleep(300);

                SetSelectedTab();

                // onPortComConnect is cleared only when every step succeeded. If a step throws, it
                // keeps its value, because the finally block does not touch it.
                onPortComConnect = false;

            }
            finally
            {

                // Runs even when a step threw, so the loading picture is always hidden and the
                // buttons and cursor are enabled again.
                picLoadingTsonic9.SetVisibility(false);
                EnableButtonsAndCursor(true);
            }
        }


        /// <summary>
        /// Update T-Sonic9 and PCB info from board communication
        /// </summary>
        private void InitTsonicInfoFromDeviceCommunication()
        {
            // Marks the device as detected and puts both test-state tags back to 0, so the form
            // shows a freshly connected device with no test passed and the start button enabled.
            lastBLEVersion = GARRALIA.SharedClasses.Helpers.General.GetLastTSonic9BLEVersion();
            m_TSonic9.Detected = true;
            TestBtnBtn.Tag = 0;
            ResetTest();
            ChangeStatusPictureBox(checkImage, imageTSonicPictureBox);
            tSonicStatus = true;
            StartBtn.Tag = 0;
            ShowTSonicInfo();
            StartBtn.SetEnability(true);
        }

        /// <summary>
        /// Has three outcomes. If the port name is missing from the list of present ports, the
        /// device is disconnected and an error is logged. If it is present, success is logged. If
        /// there is no device or no port name, only the indicator is set to failed and nothing is
        /// logged.
        /// </summary>
        private void CheckSuccessfullConnectionT9()
        {
            if (m_TSonic9 != null && m_TSonic9.portName != null)
            {
                if (GARRALIA.SharedClasses.Helpers.SharedMethods.GetIndexPortComExistInList(m_TSonic9.portName) == -1)
                {
                    DisconnectDevice();
                    SetSelectedTab();
                    
                    TextBoxLogger.AppendText(logTextBox,
                        false, "Connection failed",
                        TextBoxLogger.GetLogColor(LogLevel.Error),
                        false, true);

                    ManageConnectionInfo(pbTsonicConnectionInfo, false);
                    return;
                }

                TextBoxLogger.AppendText(logTextBox,
                    false, "Connection successfull. T-Sonic9 device is connected on port " + m_TSonic9.portName,
                    TextBoxLogger.GetLogColor(LogLevel.Info),
                    false, true);

                ManageConnectionInfo(pbTsonicConnectionInfo, true);
                return;
            }

            ManageConnectionInfo(pbTsonicConnectionInfo, false);
        }

        /// <summary>
        /// Clears the test state, then runs ConnectToServer on a thread registered in listThreads
        /// as "serverThread", so the server connection does not block the UI.
        /// </summary>
        private void connectToServerBtn_Click(object sender, EventArgs e)
        {
            ResetTest();
            serverThread = GARRALIA.SharedClasses.Helpers.SharedMethods.StartThread(ConnectToServer, true, ref listThreads, "serverThread");
        }

        /// <summary>
        /// One handler serves all three manual check boxes. A check turns the text green and the
        /// matching button to the success color, and an uncheck sets both back. Any sender other
        /// than the LED and display boxes is treated as the buzzer box.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // calibrationInProgress is raised while ActionState changes and cleared before
            // CheckCalibration, which then sees the finished state.
            calibrationInProgress = true;
            if ((sender as CheckBox).Checked)
            {
                (sender as CheckBox).ForeColor = System.Drawing.Color.Green;
                if ((sender as CheckBox) == TestLedcheckBox)
                {
                    SetBackColor(TestLedBtn, ColorState.Success);
                    ActionState[0] = CheckState.Checked;
                }
                else if ((sender as CheckBox) == testSegmentCheckBox)
                {
                    SetBackColor(testSegmentBtn, ColorState.Success);
                    ActionState[1] = CheckState.Checked;
                }
                else
                {
                    SetBackColor(testBuzzerBtn, ColorState.Success);
                    // Index 3 belongs to the buzzer. Index 2 is left to the button test in
                    // TestBtnBtn_Click.
                    ActionState[3] = CheckState.Checked;
                }
            }

            else
            {
                (sender as CheckBox).ForeColor = SystemColors.WindowText;
                if ((sender as CheckBox) == TestLedcheckBox)
                {
                    SetBackColor(TestLedBtn, ColorState.Normal);
                    ActionState[0] = CheckState.Unchecked;
                }
                else if ((sender as CheckBox) == testSegmentCheckBox)
                {
                    SetBackColor(testSegmentBtn, ColorState.Normal);
                    ActionState[1] = CheckState.Unchecked;
                }
                else
                {
                    SetBackColor(testBuzzerBtn, ColorState.Normal);
                    ActionState[3] = CheckState.Unchecked;
                }
            }
            calibrationInProgress = false;
            CheckCalibration();
        }

        /// <summary>
        /// Switches test mode on or off, using StartBtn.Tag as the switch. Because of the
        /// &amp;&amp; short-circuit, the port is only opened for a detected device.
        /// </summary>
        private void StartBtn_Click(object sender, EventArgs e)
        {
            if(m_TSonic9.Detected && m_TSonic9.OpenPort())
            {
                SaveUserSettings();

               ResetTest();

                // The Tag must hold a boxed int for this cast. Everywhere in this code it is set
                // to 0 or 1.
                if ((int)StartBtn.Tag == 1)
                {
                    StartBtn.Tag = 0;
                    StartBtn.Text = "Enter test mode";
                    FToolTip.SetToolTip(StartBtn, "Enter test mode");
                    // Leaving test mode tells the device to leave, closes the port, clears the
                    // display segments with testSegment(0, 0), disables the calibration controls
                    // and removes the RMS control from its group box.
                    m_TSonic9.LeaveTestMode();
                    m_TSonic9.ClosePort();
                    testSegment(0, 0);
                    ResetTest();
                    EnableCalibrationGUI(false);
                    TestBtnLbl.SetText(string.Empty);
                    TextBoxLogger.AppendText(logTextBox,
                        false, "Test mode leaved",
                        TextBoxLogger.GetLogColor(LogLevel.Distress),
                        false, true);
                    gbBleUpdate.SetEnability(false);
                    rmsControl.RemoveFrom(RMSGb);
                    ShowTestDevicePicture(false);
                }
                else
                {
                    // Both the PCB and the transmitter must be registered, unless Ctrl and Shift
                    // are both held down at the moment of the click, which skips that requirement.
                    if ((m_TSonic9.DeviceRegistered && m_TSonic9.PCBRegistered) || (Control.ModifierKeys.HasFlag(Keys.Control) && Control.ModifierKeys.HasFlag(Keys.Shift)))
                    {
                        // The reference device and the probe must both be calibrated according to
                        // FExtranet before test mode is entered.
                        if (FExtranet.Garralia270IsCalibrated() && FExtranet.ProbeIsCalibrated())
                        {
                            // If EnterTestMode fails, only the calibration controls are disabled
                            // and Tag stays 0, so the next click tries to enter again.
                            if (m_TSonic9.EnterTestMode())
                            {

                                StartBtn.Tag = 1;
                                StartBtn.Text = "Leave test mode";
                                FToolTip.SetToolTip(StartBtn, "Leave test mode");
                                EnableCalibrationGUI(true);
                                gbBleUpdate.SetEnability(true);
                                // On entry the display is driven with testSegment(10, 11) and the
                                // button test labels are cleared.
                                testSegment(10, 11);

                                TestBtnLbl.SetText(string.Empty);
                                TestButtonCounterLbl.SetText(string.Empty);
                                TestBtnLbl.ForeColor = SystemColors.ControlText;
                                TestButtonCounterLbl.ForeColor = SystemColors.ControlText;
                                TextBoxLogger.AppendText(logTextBox,
                                    false, "Test mode detected",
                                    TextBoxLogger.GetLogColor(LogLevel.Distress),
                                    false, true);
                                ShowTestDevicePicture(true);
                        }
                            else
                            {
                                EnableCalibrationGUI(false);
                            }
                        }
                        else
                        {
                            SafeThread.ShowModalMessageBox(this,
                                "Please use a calibrated " + qcDeviceName + " and a calibrated Probe.",
                                ExtranetHost,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        SafeThread.ShowModalMessageBox(this,
                                "Please register PCB and transmitter in Extranet before calibration.",
                                ExtranetHost,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);
                    }
                }
            }
            else
            {
                TextBoxLogger.AppendText(logTextBox,
                    true, "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on",
                    TextBoxLogger.GetLogColor(LogLevel.Error),
                    false, true);
            }
            // The port is closed on every path, including after leaving test mode, where it was
            // already closed above.
            m_TSonic9.ClosePort();
        }
#endregion

        private void ComPortcomboBox_Click(object sender, EventArgs e)
        {
            ComPortcomboBox.Tag = 0;
        }

#region --- segment ---
        /// <summary>
        /// These handlers invalidate the matching picture box when a segment model reports a
        /// property change. Its Paint handler then redraws the digits through segments1 or
        /// segments2.
        /// </summary>
        private void OnChange1(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            picSegment1.Invalidate();
        }

        private void OnChange2(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            picSegment2.Invalidate();
        }

        private void picSegment1_Paint(object sender, PaintEventArgs e)
        {
            segments1.Paint(e.Graphics);
        }

        private void pictSegment2_Paint(object sender, PaintEventArgs e)
        {
            segments2.Paint(e.Graphics);
        }
#endregion
       
#region --- test section ---
        /// <summary>
        /// Each test button aborts whatever testThread is running before it starts its own test.
        /// The LED, buzzer and display tests share this one field, so starting one stops the one
        /// before.
        /// </summary>
        private void TestLedBtn_Click(object sender, EventArgs e)
        {
            GARRALIA.SharedClasses.Helpers.SharedMethods.AbortThread(testThread, ref listThreads, true);
            testThread = GARRALIA.SharedClasses.Helpers.SharedMethods.StartThread(TestLedThread, true, ref listThreads, "testThread");
        }

        private void testBuzzerBtn_Click(object sender, EventArgs e)
        {
            GARRALIA.SharedClasses.Helpers.SharedMethods.AbortThread(testThread, ref listThreads, true);
            testThread = GARRALIA.SharedClasses.Helpers.SharedMethods.StartThread(TestBuzzerThread, true, ref listThreads, "testThread");
        }

        private void testSegmentBtn_Click(object sender, EventArgs e)
        {
            GARRALIA.SharedClasses.Helpers.SharedMethods.AbortThread(testThread, ref listThreads, true);
            testThread = GARRALIA.SharedClasses.Helpers.SharedMethods.StartThread(TestDisplayThread, true, ref listThreads, "testThread");
        }

        /// <summary>
        /// Draws the test overlays on the device picture. For the LED test, a 14 by 14 circle at
        /// (80, 183) is filled in FCurrentLEDColor.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (TestingLed)
            {
               SolidBrush brush = new SolidBrush(FCurrentLEDColor);
                e.Graphics.FillEllipse(brush, 80, 183, 14, 14);
            }

            if (TestingBtn)
            {
                // During the button test, only TestingButtonNr 0, 1 or 2 is underlined in red at
                // its fixed spot. Any other number draws nothing.
                if (TestingButtonNr == 0)
                        UnderlineButton(e.Graphics, 37, 148, Color.Red);
                else if (TestingButtonNr == 1)
                        UnderlineButton(e.Graphics, 112, 148, Color.Red);
                else if (TestingButtonNr == 2)
                        UnderlineButton(e.Graphics, 112, 176, Color.Red);
            }
            // There are nine piezo indexes, 0 to 8, while TestingPiezoNr counts from 1. A tested
            // piezo is drawn in AliceBlue while it is the one under test or while calibration or
            // averaging runs, and the last argument is true only for the one under test. Otherwise
            // it is drawn dark green when its state passed and red when it failed, and an untested
            // piezo draws nothing.
            if (PiezoTested[0] == true && (TestingPiezoNr == 1 || Calibrating || CalculatingAvg))
            {
                // For example, with TestingPiezoNr 3 and neither Calibrating nor CalculatingAvg
                // set, this tested index 0 is not the current piezo, so it falls to the pass/fail
                // colors below. Index 2 is the one drawn AliceBlue with the flag true.
                UnderlineButton(e.Graphics, 89, 25, Color.AliceBlue, TestingPiezoNr == 1 ? true : false);
            }
            else if (PiezoTested[0])
            {
                if (PiezoState[0])
                    UnderlineButton(e.Graphics, 89, 25, Color.DarkGreen);
                else
                    UnderlineButton(e.Graphics, 89, 25, Color.Red);
            }


            // The same rule as index 0 applies to each piezo index from 1 to 8, each at its own
            // fixed position.
            if (PiezoTested[1] == true && (TestingPiezoNr == 2 || Calibrating || CalculatingAvg))
            {
                UnderlineButton(e.Graphics, 112, 44, Color.AliceBlue, TestingPiezoNr == 2 ? true : false);
            }
            else if (PiezoTested[1])
            {
                if (PiezoState[1])
                    UnderlineButton(e.Graphics, 112, 44, Color.DarkGreen);
                else
                    UnderlineButton(e.Graphics, 112, 44, Color.Red);
            }


            if (PiezoTested[2] == true && (TestingPiezoNr == 3 || Calibrating || CalculatingAvg))
                UnderlineButton(e.Graphics, 118, 72, Color.AliceBlue, TestingPiezoNr == 3 ? true: false);
             else if (PiezoTested[2])
            {
                if (PiezoState[2])
                    UnderlineButton(e.Graphics, 118, 72, Color.DarkGreen);
                else
                    UnderlineButton(e.Graphics, 118, 72, Color.Red);}

            if (PiezoTested[3] == true && (TestingPiezoNr == 4 || Calibrating || CalculatingAvg))
                UnderlineButton(e.Graphics, 102, 98, Color.AliceBlue, TestingPiezoNr == 4 ? true : false);
             else if (PiezoTested[3])
            {
                if (PiezoState[3])
                    UnderlineButton(e.Graphics, 102, 98, Color.DarkGreen);
                else
                    UnderlineButton(e.Graphics, 102, 98, Color.Red);
            }

            if (PiezoTested[4] == true && (TestingPiezoNr == 5 || Calibrating || CalculatingAvg))
                UnderlineButton(e.Graphics, 73, 109, Color.AliceBlue, TestingPiezoNr == 5 ? true : false);
             else if (PiezoTested[4])
            {
                if (PiezoState[4])
                    UnderlineButton(e.Graphics, 73, 109, Color.DarkGreen);
                else
                    UnderlineButton(e.Graphics, 73, 109, Color.Red);
            }

            if (PiezoTested[5] == true && (TestingPiezoNr == 6 || Calibrating || CalculatingAvg))
                UnderlineButton(e.Graphics, 46, 98, Color.AliceBlue, TestingPiezoNr == 6 ? true : false);
            else if (PiezoTested[5])
            {
                if (PiezoState[5])
                    UnderlineButton(e.Graphics, 46, 98, Color.DarkGreen);
                else
                    UnderlineButton(e.Graphics, 46, 98, Color.Red);
            }

            if (PiezoTested[6] == true && (TestingPiezoNr == 7 || Calibrating || CalculatingAvg))
                UnderlineButton(e.Graphics, 31, 72, Color.AliceBlue, TestingPiezoNr == 7 ? true : false);
            else if (PiezoTested[6])
            {
                if (PiezoState[6])
                    UnderlineButton(e.Graphics, 31, 72, Color.DarkGreen);
                else
                UnderlineButton(e.Graphics, 31, 72, Color.Red);
            }


            if (PiezoTested[7] == true && (TestingPiezoNr == 8 || Calibrating || CalculatingAvg))
                UnderlineButton(e.Graphics, 37, 43, Color.AliceBlue, TestingPiezoNr == 8 ? true : false);
            else if (PiezoTested[7])
            {
                if (PiezoState[7])
                    UnderlineButton(e.Graphics, 37, 43, Color.DarkGreen);
                else
                    UnderlineButton(e.Graphics, 37, 43, Color.Red);
            }

            if (PiezoTested[8] == true && (TestingPiezoNr == 9 || Calibrating || CalculatingAvg))
                UnderlineButton(e.Graphics, 59, 24, Color.AliceBlue, TestingPiezoNr == 9 ? true : false);
              else if (PiezoTested[8])
            {
                if (PiezoState[8])
                    UnderlineButton(e.Graphics, 59, 24, Color.DarkGreen);
                else
                    UnderlineButton(e.Graphics, 59, 24, Color.Red);
            }

        }

        /// <summary>
        /// CloseForm runs on every close request, and the close itself is not cancelled here.
        /// </summary>
        private void TSonic9CalibrationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseForm();
        }

        /// <summary>
        /// The dialog opens at the path shown in txtReportDir. Cancelling changes nothing, while OK
        /// stores the new folder, saves settings and shows the path as the browse button's tooltip.
        /// </summary>
        private void SelectReportFolderBtn_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = txtReportDir.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                ReportDir = folderBrowserDialog.SelectedPath;
                // kept as the setting, so the lookups' LoadUserSettings give it back
                SaveUserSettings();
                FToolTip.SetToolTip(btnReportPathBrowse, folderBrowserDialog.SelectedPath);
            }
        }

        /// <summary>
        /// Runs the button test on the UI thread with awaits. Each button is tested in turn, and
        /// the first failure stops the rest.
        /// </summary>
        private async void TestBtnBtn_Click(object sender, EventArgs e)
        {
            // Buttons and cursor are disabled here, and calibrationInProgress is raised until the
            // finally block runs.
            EnableButtonsAndCursor(false);
            calibrationInProgress = true;
            TestBtnBtn.Tag = 0;
            TestButtonCounterLbl.SetText(string.Empty);
            TestBtnLbl.ForeColor = SystemColors.ControlText;
            TestButtonCounterLbl.ForeColor = SystemColors.ControlText;
            try
            {
                if (m_TSonic9.OpenPort() && m_TSonic9.EnterTestMode())
                {
                    m_TSonic9.BeginTestBtn();
                    TextBoxLogger.AppendText(logTextBox,
                        false, "Buttons test started",
                        TextBoxLogger.GetLogColor(LogLevel.Distress),
                        false, true);
                    TestingBtn = true;
                    // Every slot starts as false, so a button that was never reached after a
                    // failure counts as failed.
                    bool[] result = new bool[m_TSonic9.NbButton()];

                    for (byte i = 0; i < m_TSonic9.NbButton(); i++)
                    {
                        result[i] = false;
                    }
                    // btn goes up only after a pass. With three buttons where the second fails,
                    // result is [true, false, false] and the test fails.
                    for (byte btn = 0; btn < m_TSonic9.NbButton(); )
                    {
                        result[btn] = await TestButton(btn);
                        if (result[btn] == false)
                            break;
                        btn++;
                    }
                    TestButtonCounterLbl.SetText(string.Empty);
                    // All is true only if every button passed. With NbButton() returning 0 the
                    // array is empty, All returns true, and the test reports OK.
                    if (result.All(r => r == true))
                    {
                        TestBtnLbl.Text = "Test OK";
                        TextBoxLogger.AppendText(logTextBox,
                            false, "buttons test finished",
                            TextBoxLogger.GetLogColor(LogLevel.Distress),
                            false, true);
                        SetBackColor(TestBtnBtn, ColorState.Success);
                        TestBtnLbl.ForeColor = Color.Green;
                        // A pass sets Tag to 1 and ActionState[2] to Checked, which
                        // CheckCalibration then reads. A failure leaves Tag at 0 and unchecks
                        // index 2.
                        TestBtnBtn.Tag = 1;
                        ActionState[2] = CheckState.Checked;
                    }
                    else
                    {
                        SetBackColor(TestBtnBtn, ColorState.Normal);
                        TextBoxLogger.AppendText(logTextBox,
                            false, "Test failed",
                            TextBoxLogger.GetLogColor(LogLevel.Warning),
                            false, true);
                        TestBtnLbl.Text = "Test Failed";
                        ActionState[2] = CheckState.Unchecked;
                    }
                }
                else
                {
                    TextBoxLogger.AppendText(logTextBox,
                        true, "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on",
                        TextBoxLogger.GetLogColor(LogLevel.Error),
                        false, true);
                }
            }
            finally
            {
                // EndTestBtn runs even when the port or test mode could not be opened. Clearing
                // TestingBtn before Refresh removes the red underline from the picture.
                calibrationInProgress = false;
                m_TSonic9.EndTestBtn();
                CheckCalibration();
                TestingBtn = false;
                TsonicTestPictureBox.Refresh();
            }
        }

        /// <summary>
        /// Starts the calibration levels through StartCalibrationLevels.
        /// </summary>
        private void StartAllLevelBtn_Click(object sender, EventArgs e)
        {
            StartCalibrationLevels();
        }
#endregion
    }
}
