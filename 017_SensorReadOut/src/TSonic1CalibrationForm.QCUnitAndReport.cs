/*
 * Checks the connected T-Sonic, its probe and its QC device against the server and the extranet,
 * gates the calibration tabs, and builds and uploads the calibration report. It also reacts to the
 * QC device or the T-Sonic being plugged in or removed, and handles a few GUI events. The lookup
 * methods (GetDeviceInfo, getProbExtraNetInfo, getGARRALIA2xxExtraNetInfo) set shared fields: the
 * four connection flags, the registration and calibration flags and the equipment numbers.
 * SetTabStatus reads those fields to decide which tabs, panels and groups are shown or enabled, so
 * it must run after they change. The worker methods ConnectToServer, Report, ReloadData and
 * Tsonic1IsDetected each remove their own thread entry from listThreads when they finish.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SharedFormsClasses.Controls;
using SingletonLogger;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

namespace SensorReadout
{
    public partial class TSonic1CalibrationForm : Form
    {
        #region T-sonic initialization

        /// <summary>
        /// Reads three equipment numbers from the server and uses them to start the extranet
        /// lookups. A zero eqNr means no probe answered, and a zero eqId skips the QC device
        /// lookup. For example, GetEqnr returning (5, 2, 0) logs "Tprobe is not connected", marks
        /// the probe connection box as failed, and still looks up the QC device with 5 and 2.
        /// </summary>
        private void GetDeviceInfo()
        {
            uint eqId = 0;
            uint eqEq = 0;
            uint eqNr = 0;

            bool operationResult = server.GetEqnr(out eqId, out eqEq, out eqNr);
            
            if (operationResult)
            {
                Console.WriteLine("getDevicesInfo: " + eqId + "," + eqEq + "," + eqNr);

                if (eqNr > 0)
                {
                    getProbExtraNetInfo(eqNr);
                    Console.WriteLine("getProbExtraNetInfo: " + FprobeEquipmentNr);
                }
                else
                {
                    TextBoxLogger.AppendText(logTextBox, true, "Tprobe is not connected.", TextBoxLogger.GetLogColor(LogLevel.Warning), true, true);
                    ManageConnectionInfo(pbTprobeConnectionInfo, false, null);
                }

                if (eqId > 0)
                {
                    // eqId goes into the callee's eqNr parameter and eqEq into its eqId parameter,
                    // so the number shown in garralia270EqNr is the eqId read here.
                    getGARRALIA2xxExtraNetInfo(eqId, eqEq);
                    Console.WriteLine("getGARRALIA270ExtraNetInfo: " + FSDT270EquipmentNr);
                }
            }

            // Runs whether or not GetEqnr succeeded, so the server's connection status is
            // requested in every case.
            server.GetConnectedStatus();
        }

        /// <summary>
        /// Disables the UI, shows a loading image in the probe's connection box, connects and then
        /// reads device info. The finally block restores the UI, recomputes the tabs and
        /// unregisters serverThread even when ConnectToServer throws. No catch clause is present,
        /// so the exception still propagates to the caller after the finally block runs.
        /// </summary>
        private void ConnectToServer()
        {
            EnableButtonsAndCursor(false);

            InitializeConnectionInfo(pbTprobeConnectionInfo);

            ChangeStatusPictureBox(loadingStatusImage, pbTprobeConnectionInfo);

            try
            {
                bool connected = server.ConnectToServer();

                if (connected)
                {
                    GetDeviceInfo();
                }
                else
                {  
                    // On a failed connection GetDeviceInfo is not run, so the registration and
                    // calibration flags keep their previous values.
                    ManageConnectionInfo(pbTprobeConnectionInfo, false,null);
                }
            }
            finally
            {
                EnableButtonsAndCursor(true);

                // Must come after the lookups so SetTabStatus sees the flags they just set.
                SetTabStatus();

                FlushMouseMessages();

                SharedMethods.RemoveThread(serverThread, ref listThreads);
            }
        }

        /// <summary>
        /// async void method that makes the calibrated label blink. It awaits 500 ms between polls
        /// of Calibrated and flips the label colour each time, so one full red-and-normal cycle
        /// takes about one second. The loop runs for as long as Calibrated returns false. Once it
        /// returns true, or when m_TSonic1 is null, the label is set to DarkGreen.
        /// </summary>
        private async void UncalibrateWarning()
        {
            if (m_TSonic1 != null)
            { 
                while (!m_TSonic1.Calibrated())
                {
                    await Task.Delay(500);
                    // Any colour other than DarkRed becomes DarkRed, and DarkRed becomes
                    // ControlText. Starting from ControlText, the first tick turns the label red
                    // and the second turns it back.
                    txtLblExtraCalibrated.ForeColor = txtLblExtraCalibrated.ForeColor == Color.DarkRed ? SystemColors.ControlText : Color.DarkRed;
                }
            }
            
            txtLblExtraCalibrated.ForeColor = Color.DarkGreen;

        }

        /// <summary>
        /// Asks the extranet whether probe eqNr is registered; the two dates start at today and are
        /// filled through ref. Registration alone is not enough: CheckCalibrationDate judges
        /// nextCalibrationDay and is given tProbeCalibTill to show the result. The connection box,
        /// the log and the status image are then updated to match.
        /// </summary>
        private void getProbExtraNetInfo(uint eqNr)
        {
            DateTime nextCalibrationDay = DateTime.Today;
            DateTime lastCalibrationDay = DateTime.Today;

            tProbeIsRegistered = FExtranet.getProbExtraNetInfo(eqNr, ref lastCalibrationDay, ref nextCalibrationDay);

            if (tProbeIsRegistered)
            {
                tProbeIsCalibrated = FormsMethods.CheckCalibrationDate(nextCalibrationDay, new TextBox[] { tProbeCalibTill });

                tProbeEqNr.SetText(eqNr.ToString());

                if (!tProbeIsCalibrated)
                {
                    ManageConnectionInfo(pbTprobeConnectionInfo, false, "Tprobe is not calibrated");
                    TextBoxLogger.AppendText(logTextBox, true, "Tprobe is not calibrated", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                }
                else
                {
                    ManageConnectionInfo(pbTprobeConnectionInfo, true, null);
                }
            }
            else
            {
                ManageConnectionInfo(pbTprobeConnectionInfo, false, "Tprobe is not registered in extranet.");

                TextBoxLogger.AppendText(logTextBox, true, "Tprobe is not registered in extranet.", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);

                // An unregistered probe is forced to uncalibrated, so both the status image below
                // and the calibrated test in SetTabStatus fail.
                tProbeIsCalibrated = false;
            }

            // The status image reflects calibration only, and calibration is false whenever the
            // probe is unregistered.
            ChangeStatusPictureBox(tProbeIsCalibrated ? checkStatusImage : uncheckStatusImage, picBoxTProbeCalibratedStatusValue);

            // The equipment number is stored in both branches, including when the probe is
            // unregistered.
            FprobeEquipmentNr = eqNr;
        }

        /// <summary>
        /// Same lookup as for the probe, but for the QC device. FSDT270EquipmentNr is set only when
        /// the device is registered. When the device is both registered and calibrated, this method
        /// does not touch pbGARRALIA2xxDeviceConnectionInfo.
        /// </summary>
        private void getGARRALIA2xxExtraNetInfo(uint eqNr,uint eqId)
        {
            DateTime nextCalibrationDay = DateTime.Today;
            DateTime lastCalibrationDay = DateTime.Today;

            bool isRegistered = FExtranet.getDeviceExtraNetInfo(eqNr, eqId, ref lastCalibrationDay, ref nextCalibrationDay);

            if (isRegistered)
            {
                garralia270IsCalibrated = FormsMethods.CheckCalibrationDate(nextCalibrationDay, new TextBox[] {garralia270CalibTill});

                garralia270EqNr.SetText(eqNr.ToString());

                FSDT270EquipmentNr = eqNr;

                if (!garralia270IsCalibrated)
                {
                    ManageConnectionInfo(pbGARRALIA2xxDeviceConnectionInfo, false, qcDeviceName + " device is not calibrated");
                    TextBoxLogger.AppendText(logTextBox, true, qcDeviceName + " is not calibrated", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                }
            }
            else
            {
                TextBoxLogger.AppendText(logTextBox, true, qcDeviceName + " is not registered in extranet.", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                ManageConnectionInfo(pbGARRALIA2xxDeviceConnectionInfo,false, qcDeviceName + " is not registered in extranet.");
                garralia270IsCalibrated = false;
            }

            // Assigned after both branches so SetTabStatus always sees the latest extranet answer.
            garralia270IsRegistered = isRegistered;

            ChangeStatusPictureBox(garralia270IsCalibrated ? checkStatusImage : uncheckStatusImage,picBoxGARRALIA270CalibratedStatusValue);
        }


        /// <summary>
        /// Clears both equipment numbers to zero and puts "-" in the four calibration and
        /// equipment-number boxes.
        /// </summary>
        private void InitCalibrationTextValueTprobAndGARRALIA270()
        {
            FprobeEquipmentNr = 0;
            FSDT270EquipmentNr = 0;
            tProbeCalibTill.SetText("-");
            tProbeEqNr.SetText("-");
            garralia270CalibTill.SetText("-");
            garralia270EqNr.SetText("-");
        }

        /// <summary>
        /// Puts the form back into its no-QC-device state. It resets the status images, the running
        /// test, the calibration texts and the start button, then every connection, registration
        /// and calibration flag. Only after that does it recompute the tabs and disable the
        /// calibration GUI.
        /// </summary>
        private void GARRALIA270Disconnected()
        {
            garraliaServerConnected = false;
            ChangeStatusPictureBox(uncheckStatusImage, picBoxTProbeCalibratedStatusValue);
            ChangeStatusPictureBox(uncheckStatusImage, picBoxGARRALIA270CalibratedStatusValue);
            ChangeStatusPictureBox(errorImage, imageTProbeConnectionPictureBox);
            ChangeStatusPictureBox(uncheckStatusImage, pbTopPanelTProbeStatus);
            ChangeStatusPictureBox(uncheckStatusImage, pbTopPanelGARRALIA270Status);
            ChangeStatusPictureBox(errorImage, imageGarralia270ConnectionPictureBox);
            ResetTest();
            picBoxTSonicTest.SetVisibility(false);
            InitCalibrationTextValueTprobAndGARRALIA270();
            
            // The button is reset to "Enter test mode" with tag 0, and only when it exists.
            if (StartBtn != null)
            {
                StartBtn.SetText("Enter test mode");
                StartBtn.SetTag(0);
            }

            garralia270Status = false;
            tProbStatus = false;
            serverStatus = false;
            garralia270IsRegistered = false;
            garralia270IsCalibrated = false;
            tProbeIsRegistered = false;
            tProbeIsCalibrated = false;
            // The flags are cleared first, so SetTabStatus computes connected as false and hides
            // the calibration tab and panel.
            SetTabStatus();

            ShowQCDeviceConnectedStatus();
            EnableCalibrationGUI(false);
        }
        #endregion

        /// <summary>
        /// Combines the four connection flags into connected, the four registration flags into
        /// registered and the two calibration flags into calibrated. The equipment tab depends on
        /// tSonicStatus alone, while the calibration tab needs all four connections. The
        /// dealer-actions and calibration groups need all three results. Nothing is updated when
        /// m_TSonic1 is null.
        /// </summary>
        private void SetTabStatus()
        {
            try
            {
                if (m_TSonic1 != null)
                {

                    // Example: with only tSonicStatus true, the equipment tab is shown, the
                    // calibration tab is hidden and both groups are disabled.
                    bool connected = tSonicStatus && garralia270Status && serverStatus && tProbStatus;
                    bool registered = m_TSonic1.DeviceRegistered && m_TSonic1.PCBRegistered && garralia270IsRegistered && tProbeIsRegistered;
                    bool calibrated = garralia270IsCalibrated && tProbeIsCalibrated;

                    string  label = string.Empty;

                    tableLayoutEquipInfo.SetVisibility(tSonicStatus);
                    ultraTabPageEquipmentInfo.SetTabVisibility(tSonicStatus);
                    tableLayoutPanelCalibration.SetVisibility(connected);
                    ultraTabPageCalibration.SetTabVisibility(connected);

                    gbDealerActions.SetEnability(connected && registered && calibrated);
                    gbCalibration.SetEnability(connected && registered && calibrated);

                    // The message gives the first failing reason in this order: T-Sonic
                    // registration, then QC device and probe registration, then their calibration.
                    // If everything is registered and calibrated but something is disconnected,
                    // the label stays empty yet is still made visible below.
                    if ((!registered || !calibrated || !connected))
                    {
                        if (!m_TSonic1.DeviceRegistered || !m_TSonic1.PCBRegistered)
                        {
                            label = "T-Sonic is not registered";
                        }
                        else if (!garralia270IsRegistered || !tProbeIsRegistered)
                        {
                            if (!garralia270IsRegistered && tProbeIsRegistered)
                            {
                                label = qcDeviceName + " is not registered";
                            }
                            else if (!tProbeIsRegistered && garralia270IsRegistered)
                            {
                                label = "Probe is not connected or not registered";
                            }
                            else
                            {
                                // Reached when neither is registered, for example
                                // garralia270IsRegistered and tProbeIsRegistered both false.
                                label =  qcDeviceName + " and Probe are not registered";
                            }
                        }
                        else if (!garralia270IsCalibrated || !tProbeIsCalibrated)
                        {
                            if (!garralia270IsCalibrated && tProbeIsCalibrated)
                            {
                                label = qcDeviceName + " is not calibrated";
                            }
                            else if (!tProbeIsCalibrated && garralia270IsCalibrated)
                            {
                                label = "Probe is not calibrated";
                            }
                            else
                            {
                                label = qcDeviceName + " and Probe are not calibrated";
                            }
                        }
                    }

                    lblActionsNotCalibrated.SetVisibility(!registered || !calibrated || !connected);
                    lblActionsNotCalibrated.SetText(label);
                
                }
            }
            catch (NullReferenceException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// Builds the functional-test record sent to the extranet. LED and Keyboard are OK or NOK,
        /// while Display and Buzzer are always NotDone. TestBtnBtn.Tag must hold a boxed int for
        /// the cast, and only a value of 1 counts as a passed keyboard test.
        /// </summary>
        private FunctionalTest CreateFunctionalTest(int sessionId)
        {
            FunctionalTest func_tst = new FunctionalTest();

            if (TestLedcheckBox.Checked)
            {
                func_tst.TestResults.Add("Led", FunctionalTest.TestResult.OK);
            }
            else
            {
                func_tst.TestResults.Add("Led", FunctionalTest.TestResult.NOK);
            }

            if (((int)TestBtnBtn.Tag) == 1)
            {
                func_tst.TestResults.Add("Keyboard", FunctionalTest.TestResult.OK);
            }
            else
            {
                func_tst.TestResults.Add("Keyboard", FunctionalTest.TestResult.NOK);
            }

            func_tst.TestResults.Add("Display", FunctionalTest.TestResult.NotDone);
            func_tst.TestResults.Add("Buzzer", FunctionalTest.TestResult.NotDone);

            // Ties the record to the calibration session created in Report.
            func_tst.SessionId = sessionId;

            return func_tst;
        }

        /// <summary>
        /// Subscribed to the report's m_delegateInvalidPath. It switches ReportDir to a Reports
        /// folder under the storage folder and logs the new path as an error.
        /// </summary>
        private void InvalidPath()
        {
            ReportDir = General.GetSaveStorageFolder(null) + @"Reports\";
            TextBoxLogger.AppendText(logTextBox, true, "The path of the report has been changed because the given path is inaccessible (no administrator rights)! New path : " + ReportDir, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
        }

        /// <summary>
        /// Runs the whole report flow, and works only when the server is connected and a
        /// transmitter is known. Order matters: the extranet calibration session is created first,
        /// because its p_id is needed for the functional test, the report number and the upload.
        /// The document is generated after that and then uploaded. A calibration key is created
        /// only for a calibrated T-Sonic. The finally block always refreshes device info,
        /// unregisters reportThread, clears calibrationOnProgress and re-enables the UI.
        /// </summary>
        private void Report()
        {
            EnableButtonsAndCursor(false);
            calibrationOnProgress = true;

            // These options are read once at the start, so the whole report uses the same printer
            // and output choices.
            bool forPrinter = checkBoxDocPrint.GetChecked();
            int numberOfMonths = CalibrationMonthsValid;
            bool directoryChoice = checkBoxDocOpen.GetChecked();
            string printerName = comboBoxPrinter.GetText();

            try
            {
                if (server.Connected)
                {
                    TextBoxLogger.AppendText(logTextBox, false, "Report in Progress", TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

                    // With no transmitter nothing is generated or uploaded, although "Report in
                    // Progress" has already been logged.
                    if (FExtranet.Transmitter != null)
                    {
                        // Index 0 is the LED check and index 1 the keyboard check, taken from the
                        // same sources as CreateFunctionalTest.
                        byte[] tests = new byte[] { (byte)(TestLedcheckBox.Checked ? 1 : 0), (byte)((int)TestBtnBtn.Tag == 1 ? 1 : 0) };
                        byte[] levels = m_TSonic1.GetLevelValues();
                        float[] befvalues = m_TSonic1.GetBeforeValues();
                        float[] aftvalues = m_TSonic1.GetAfterValues();

                        ReportGenerator report = new ReportGenerator();

                        report.m_delegateInvalidPath += InvalidPath;

                        // Example: tests {1, 0} gives NOK and {1, 1} gives OK, stored as the
                        // enum's int value.
                        int functionalTestresult = tests.All(b => b == 1) ? (int)FunctionalTest.TestResult.OK : (int)FunctionalTest.TestResult.NOK;

                        List<VerificationDataTransmitter> verificationList = report.CreateVerificationList(levels, befvalues, aftvalues);

                        CalibrationSession calib =   FExtranet.CreateTransmitterCalibrationExtranet(m_TSonic1.Calibrated(),
                                                                                                    functionalTestresult,
                                                                                                    verificationList);

                        FunctionalTest func_tst = CreateFunctionalTest(calib.p_id);

                        if (!FExtranet.CreateTransmitterCalibrationFunctionaltest(func_tst))
                        {
                            TextBoxLogger.AppendText(logTextBox, false, "Failed to CreateTransmitterCalibrationFunctionaltest", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                        }

                        // For the document, the due date counts from the device's calibrated_date;
                        // with CalibrationMonthsValid 12 it falls twelve months after that date.
                        // An uncalibrated device gets the current time.
                        if (m_TSonic1.Calibrated())
                        {
                            report.DueDate = m_TSonic1.calibrated_date.AddMonths(numberOfMonths);
                        }
                        else
                        {
                            report.DueDate = DateTime.Now;
                        }

                        report.ReportDocDir = ReportDir;
                        report.QCDevice = FExtranet.DeviceInfo;
                        report.Probe = FExtranet.Probe;
                        report.Device = FExtranet.Transmitter;
                        report.Operator = FExtranet.Operator;
                        report.GeneratedOn = DateTime.Now;
                        report.ReportNo = calib.p_id;
                        // True only when every ActionState entry is Checked; Enumerable.All also
                        // returns true for an empty array.
                        report.IsConform = ActionState.All(a => a == CheckState.Checked);
                        report.Tolerance = 0.5f;

                        report.Generate(1, levels, befvalues, aftvalues, m_TSonic1.GetRefValues(), tests, new bool[] { }, directoryChoice, forPrinter, printerName);

                        // Blocks this thread for half a second between writing the file and
                        // uploading it from ReportDocPath.
                        Thread.Sleep(500);

                        // The upload is keyed by calib.p_id. The print and open messages below are
                        // logged only when the upload succeeds.
                        if (FExtranet.UploadReportToExtranet(calib.p_id, report.ReportDocPath))
                        {
                            TextBoxLogger.AppendText(logTextBox, false, "Report stored on database", TextBoxLogger.GetLogColor(LogLevel.Success), false, true);

                            if (checkBoxDocPrint.Checked)
                            {
                                TextBoxLogger.AppendText(logTextBox, false, "Report was sent to the printer : " + printerName, TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                            }

                            if (checkBoxDocOpen.Checked)
                            {
                                TextBoxLogger.AppendText(logTextBox, false, "Report has been saved in the directory  : " + ReportDir, TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                            }
                        }
                        else
                        {
                            TextBoxLogger.AppendText(logTextBox, false, "Failed to store report on database", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                        }

                        // After the upload, DueDate is overwritten with now plus the valid months,
                        // and that value, not the calibrated_date-based one used for the document,
                        // goes into the calibration key along with the dealer PO and comment.
                        if (m_TSonic1.Calibrated())
                        {
                            DateTime nextCalibrationDay = DateTime.Now.AddMonths(numberOfMonths);
                            report.DueDate = nextCalibrationDay;
                            FExtranet.CreateCalibrationKey(DateTime.Now, report.DueDate, textBoxOrderDealerPo.GetText(), textBoxOrderComment.GetText());
                            TextBoxLogger.AppendText(logTextBox, true, "Calibration has been successfully saved on the extranet", TextBoxLogger.GetLogColor(LogLevel.Completed), false, true);
                        }
                    }
                }
                else
                {
                    TextBoxLogger.AppendText(logTextBox, true, "You must be connected to the "+ qcDeviceName + " server.", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                }
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, true, "An error as occured while generating/saving the report :" + ex.Message, TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
            }
            finally
            {
                // Device info is refreshed even after a failure, so the form shows the extranet's
                // current state.
                LookupDeviceInfo();
                FlushMouseMessages();
                SharedMethods.RemoveThread(reportThread, ref listThreads);
                calibrationOnProgress = false;
                EnableButtonsAndCursor(true);
            }
        }

        /// <summary>
        /// Copies the assigned company into the labels when one is set. City and zip are always
        /// written, while country is written only when it is non-empty, otherwise the previous text
        /// stays. The region row is hidden when the region is empty.
        /// </summary>
        private void ShowAssignementInfo()
        {
            if (FExtranet.AssignCompany != null)
            {      
                    ExtranetCompany extranetCompany = FExtranet.AssignCompany;

                    txtLblCompanyCity.SetText(extranetCompany.City);
                    txtLblCompanyZip.SetText(extranetCompany.Zip);

                    if (extranetCompany.Region != null && extranetCompany.Region != String.Empty )
                    { 
                        lblCompanyRegion.SetVisibility(true);
                        txtLblCompanyRegion.SetVisibility(true);
                        txtLblCompanyRegion.SetText(extranetCompany.Region);
                    }
                    else
                    {
                        lblCompanyRegion.SetVisibility(false);
                        txtLblCompanyRegion.SetVisibility(false);
                    }

                    if (extranetCompany.Country != null && extranetCompany.Country != String.Empty)
                    {
                        txtLblCompanyCountry.SetText(extranetCompany.Country);
                    }

                    // The title, address and admin e-mail are filled only for a positive company
                    // Id; otherwise those fields keep their previous text.
                    if (extranetCompany.Id > 0)
                    {
                        txtLblAssignedToTitle.SetText(extranetCompany.Id + ". " + extranetCompany.Name);
                        txtLblCompanyAddressLine1.SetText(extranetCompany.AddressLine1);
                        txtLblCompanyAddressLine2.SetText(extranetCompany.AddressLine2);
                        txtLblCompanyAdminEmail.SetText(extranetCompany.AdminEmail);

                        // Texts over 65 characters get a 40-pixel-high box with a 3D border and a
                        // horizontal scrollbar; shorter ones get a flat 20-pixel box without
                        // scrollbars.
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

                    if (extranetCompany.SupportEmail != null && extranetCompany.SupportEmail != String.Empty)
                    {
                        lblContactEmail.SetVisibility(true);
                        txtLblContactEmail.SetVisibility(true);

                        // The contact is appended to the title's current text. Example: Id 12,
                        // Name N and contact C give "12. N, C".
                        txtLblAssignedToTitle.SetText(txtLblAssignedToTitle.GetText() + ", " + extranetCompany.AssignedContact);
                        txtLblContactEmail.SetText(extranetCompany.SupportEmail);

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
        /// Refreshes PCB, device and assignment info with the UI disabled, then unregisters
        /// dataThread. These steps are not wrapped in try/finally.
        /// </summary>
        private void ReloadData()
        {
            EnableButtonsAndCursor(false);
            LookupPCBInfo();
            LookupDeviceInfo();
            ShowAssignementInfo();
            FlushMouseMessages();
            SharedMethods.RemoveThread(dataThread, ref listThreads);
            EnableButtonsAndCursor(true);
        }
        #region Management unpluged / plugged

        /// <summary>
        /// garralia2xxOnDetection guards against re-entry while one address change is being
        /// handled; the device counts as present when any interface has the DNS suffix
        /// garralia270.net.
        /// </summary>
        private void AddressChangedCallback(object sender, EventArgs e)
        {
            if (!garralia2xxOnDetection)
            {
                garralia2xxOnDetection = true;

                bool ethernetInterfacedected = false;

                // The device counts as present if at least one interface reports that DNS suffix;
                // the IP address itself is not examined.
                ethernetInterfacedected = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(x => x.GetIPProperties().DnsSuffix == "garralia270.net") != null;

                // Only a change from the last known plugged state is acted on, so repeated address
                // events with the same result do nothing.
                if (ethernetInterfacedected != garralia2xxPlugged)
                {
                    EnableButtonsAndCursor(false);

                    if (ethernetInterfacedected)
                    {
                        // Waits 1.5 s on this thread before connecting. The re-entry flag stays
                        // set during the wait, so address events that arrive meanwhile are
                        // ignored.
                        Thread.Sleep(1500);

                        ConnectGARRALIA2xxDevice();
                       
                    }
                    else
                    {
                        GARRALIA270Disconnected();

                        if (server != null)
                        {
                            ManageConnectionInfo(pbGARRALIA2xxDeviceConnectionInfo, false, null);
                            ManageConnectionInfo(pbTprobeConnectionInfo, false, null);
                            server.SetGARRALIA270Connected(false);
                            server.GetConnectedStatus();
                        }

                        // After removal, the display name falls back to the generic name used in
                        // the messages above.
                        qcDeviceName = "GARRALIA2xx";
                    }

                    EnableButtonsAndCursor(true);

                    // The plugged state is recorded only after handling, so a failure inside it
                    // leaves the old state.
                    garralia2xxPlugged = ethernetInterfacedected;
                }

                garralia2xxOnDetection = false;
            }
        }

        [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // While a port scan is running, onPortComConnect is true and device events are not
            // acted on here.
            if (!onPortComConnect)
            {
                // WParam carries the device-change event code that is compared below.
                int hex = m.WParam.ToInt32();

                // Only 0x8000 is treated as arrival; any other code in a message accepted by
                // CheckDeviceEvent is passed to ScanPortCom as a removal.
                bool isArrived = hex == 0x8000;

                if (FormsMethods.CheckDeviceEvent(m))
                {
                    ScanPortCom(isArrived);
                }
            }

            // Called in every case, so normal message handling continues whether or not a device
            // event was processed.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Starts detection or removal handling on connectThread, but only when the plugged state
        /// differs from tsonicPlugged. Setting onPortComConnect first makes WndProc ignore further
        /// device events until the worker clears the flag. The buttons are disabled here and are
        /// re-enabled by the worker.
        /// </summary>
        public void ScanPortCom(bool plugged)
        {           
            if (plugged != tsonicPlugged)
            {
                EnableButtonsAndCursor(false);

                onPortComConnect = true;

                if (plugged)
                {                   
                    connectThread = SharedMethods.StartThread(DetectDevice, true, ref listThreads, "connectThread");
                }
                else
                {     
                    connectThread = SharedMethods.StartThread(ManagePortComRemoved, false, ref listThreads, "connectThread");
                }     
            }
        }

        /// <summary>
        /// Logs the message as a warning only when status is true; otherwise it is dropped.
        /// </summary>
        private void ShowUnauthrorizedPortComException(string message, bool status)
        {
            if (status)
            {
                TextBoxLogger.AppendText(logTextBox, true, message, TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
            }
        }

        /// <summary>
        /// Detection worker for a newly plugged T-Sonic. It loads user settings and looks up PCB
        /// and device info with the equipment panel disabled, then updates status and tabs. Next it
        /// unregisters connectThread and checks the connection. It pauses 300 ms before selecting
        /// the tab. Only then does it clear onPortComConnect, so WndProc starts handling device
        /// events again after detection has finished.
        /// </summary>
        private void Tsonic1IsDetected()
        {
            LoadUserSettings();

            tableLayoutEquipInfo.SetEnability(false);

            (tbTsonicConnectionInfo).SetText("Lookup device info");

            LookupPCBInfo();
            LookupDeviceInfo();

            ShowTsonicDeviceConnectedStatus();
            SetTabStatus();

            tableLayoutEquipInfo.SetEnability(true);
            SharedMethods.RemoveThread(connectThread, ref listThreads);

            FlushMouseMessages();
            CheckSuccessfullConnectionT1();

            Thread.Sleep(300);

            SetSelectedTab();
            onPortComConnect = false;

            EnableButtonsAndCursor(true);

            picLoadingTsonic1.SetVisibility(false);
        }
        #endregion

        /// <summary>
        /// The dialog opens at the path in txtReportDir. On OK, ReportDir and the button's tooltip
        /// take the chosen folder; on cancel nothing changes.
        /// </summary>
        private void SelectReportFolderBtn_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = txtReportDir.Text;

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                ReportDir = folderBrowserDialog.SelectedPath;

                toolTip.SetToolTip(btnReportPathBrowse, folderBrowserDialog.SelectedPath);
            }

        }

        private void TSonic1CalibrationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseForm();
        }

        /// <summary>
        /// During the LED test it draws two 12-pixel circles in FCurrentLEDColor at (22, 85) and
        /// (47, 85). During the button test it underlines button 0 at x 12 and any other button at
        /// x 38, both at y 90. When both flags are set, the LED drawing takes precedence.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (TestingLed)
            {
                SolidBrush baseCol = new SolidBrush(FCurrentLEDColor);
                e.Graphics.FillEllipse(baseCol, 22, 85, 12, 12);
                e.Graphics.FillEllipse(baseCol, 47, 85, 12, 12);
            }
            else if (TestingBtn)
            {
                if (TestingButtonNr == 0)
                {
                    UnderlineButton(e.Graphics, 12, 90);
                }
                else
                {
                    UnderlineButton(e.Graphics, 38, 90);
                }
            }
        }

        #region GUI mangement

        /// <summary>
        /// Must be attached only to a CheckBox, since sender is cast with as and used directly.
        /// Checking it marks the LED action done in ActionState[0], which Report uses for
        /// IsConform. It also colours the text and the LED button and clears fromCalibTest.
        /// Unchecking it reverts the state and colours. CheckCalibration runs in both cases.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked)
            {
                (sender as CheckBox).ForeColor = Color.Green;
                SetBackColor(TestLedBtn, ColorState.Success);
                fromCalibTest = false;
                ActionState[0] = CheckState.Checked;
            }
            else
            {
                ActionState[0] = CheckState.Unchecked;
                SetBackColor(TestLedBtn, ColorState.Normal);
                (sender as CheckBox).ForeColor = SystemColors.WindowText;
            }

            CheckCalibration();

        }

        #endregion
    }
}
