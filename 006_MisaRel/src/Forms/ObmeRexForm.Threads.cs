/*
 * Runs the form's long operations on worker threads: functional test, initialisation, calibration,
 * dynamic update, single measurement, verification, FPGA upload, device lookup and starting or
 * stopping the device app. SaveUserSettings copies the form's inputs into the application
 * settings. Controls are mostly read through SafeThread helpers, and messages go to txtLogBox
 * through TextBoxLogger. Each thread method removes calibThread or actionThread from listThread
 * before it returns normally, and several set IsActionRunning or IsCalibRunning around their work.
 * The verification methods detect the device, close connections, then drive a VerificationForm
 * wired with delegates back into this form, and copy its app-started flag back afterwards.
 */
using FSM.DotNetSSH;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using MisaRel.Entity;
using GARRALIA270KeyUpload.Forms;
using SharedFormsClasses.Controls;
using SingletonLogger.Logger;
using static SingletonLogger.Logger.TextBoxLogger;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using WebserviceInterface;
using WebserviceInterface.Forms;

namespace MisaRel.Forms
{
    public partial class ObmeRexForm : Form
    {
        /// <summary>
        /// Copies every input into Properties.MisaRel.Default and persists it with the final Save()
        /// call. Empty or non-numeric text does not always behave the same. EqNr, AssignedCompanyID
        /// and GARRALIAOrderNo are reset to 0, so "12a" stores 0. PcbNo, BatchNo, BatchMonth and
        /// BatchYear keep their previous stored value instead.
        /// </summary>
        public void SaveUserSettings()
        {
            Properties.MisaRel.Default.Size_Log_GARRALIA270 = splitContainer1.SplitterDistance;
            // TryParse already fails on empty text, so the empty check only short-circuits the
            // second read; "0042" stores 42.
            if (SafeThread.GetText(tbEqNr) != string.Empty && int.TryParse(SafeThread.GetText(tbEqNr), out var newEquipmentNo))
            {
                Properties.MisaRel.Default.Input_EqNr = newEquipmentNo;
            }
            else
            {
                Properties.MisaRel.Default.Input_EqNr = 0;
            }
            Properties.MisaRel.Default.Input_cbDemo = SafeThread.GetChecked(cbDemo);
            Properties.MisaRel.Default.Input_deviceComment = SafeThread.GetText(tbDeviceComment);
            // The COM port is stored only when the combo has items and a selection; otherwise the
            // previous default stays.
            if (SafeThread.GetSelectedIndex(combo_SerialPorts) > -1 && SafeThread.GetItems(combo_SerialPorts).Count > 0)
            {
                Properties.MisaRel.Default.Input_COMPort_DefaultValue = SafeThread.GetText(combo_SerialPorts);
            }
            // Text that fails ValidateIPAddress is not kept; the stored default falls back to the
            // DeviceAddress setting.
            if (SafeThread.GetText(txt_IPAddress) != string.Empty && SharedMethods.ValidateIPAddress(SafeThread.GetText(txt_IPAddress)))
            {
                Properties.MisaRel.Default.Input_IPAddress_DefaultValue = SafeThread.GetText(txt_IPAddress);
            }
            else
            {
                Properties.MisaRel.Default.Input_IPAddress_DefaultValue = Properties.MisaRel.Default.DeviceAddress;
            }
            Properties.MisaRel.Default.Input_UserName = username;
            // The password field is wrapped in a SecureString and passed through
            // ExtranetLogin.EncryptString, and that result is what gets stored.
            Properties.MisaRel.Default.Input_Password = ExtranetLogin.EncryptString(ExtranetLogin.ToSecureString(password));
            Properties.MisaRel.Default.Input_OpenWordDoc = SafeThread.GetChecked(chkDocOpen);
            Properties.MisaRel.Default.Input_PrintWordDocFuncTest = SafeThread.GetChecked(chkDocPrintFuncTest);
            Properties.MisaRel.Default.Input_PrintWordDocCalib = SafeThread.GetChecked(chkDocPrintCalib);
            // The null check keeps ToString from being called on a missing selection; with nothing
            // selected, the previous printer setting stays.
            if (SafeThread.GetSelectedItem(comboBoxPrinterConnection) != null)
            {
                Properties.MisaRel.Default.Input_Printer = SafeThread.GetSelectedItem(comboBoxPrinterConnection).ToString();
            }
            Properties.MisaRel.Default.Input_ReportPath = SafeThread.GetText(txtReportDir);
            // newEquipmentNo is reused here as a scratch out variable, and the stored value comes
            // from a second Convert.ToInt16 of the same text. Text that parses as an int but lies
            // outside the Int16 range, such as "40000", throws from Convert.ToInt16. That ends the
            // method before Save() runs.
            if (int.TryParse(SafeThread.GetText(tbCalibMonths), out newEquipmentNo))
            {
                Properties.MisaRel.Default.Input_AdminCalibMonths = Convert.ToInt16(SafeThread.GetText(tbCalibMonths));
            }
            if (SafeThread.GetText(tbAssignedCompanyID) != string.Empty && int.TryParse(SafeThread.GetText(tbAssignedCompanyID), out newEquipmentNo))
            {
                Properties.MisaRel.Default.Input_AssignedCompanyID = newEquipmentNo;
            }
            else
            {
                Properties.MisaRel.Default.Input_AssignedCompanyID = 0;
            }
            if (SafeThread.GetText(tbGARRALIAOrderNo) != string.Empty && int.TryParse(SafeThread.GetText(tbGARRALIAOrderNo), out newEquipmentNo))
            {
                Properties.MisaRel.Default.Input_GARRALIAOrderNo = newEquipmentNo;
            }
            else
            {
                Properties.MisaRel.Default.Input_GARRALIAOrderNo = 0;
            }
            Properties.MisaRel.Default.Input_PONumber_Calibration = SafeThread.GetText(txtDeviceKeyPO);
            Properties.MisaRel.Default.Input_POno = SafeThread.GetText(tbPOno);
            // The numeric controls on advActForm are read directly rather than through SafeThread.
            // Convert.ToInt32 on their decimal values rounds to the nearest even integer, so 2.5
            // stores 2.
            Properties.MisaRel.Default.Input_numVerificationRetries = Convert.ToInt32(advActForm.numVerifRetries.Value);
            Properties.MisaRel.Default.Input_numVerificationRetryDelay = Convert.ToInt32(advActForm.numVerifRetryDelay.Value);
            Properties.MisaRel.Default.Input_chkVerificationVGND = SafeThread.GetChecked(advActForm.chkBoxVerifVGND);
            Properties.MisaRel.Default.Input_chkVerificationStandardBand = SafeThread.GetChecked(advActForm.chkBoxVerifStandard);
            Properties.MisaRel.Default.Input_chkVerificationAudioBand = SafeThread.GetChecked(advActForm.chkBoxVerifAudio);
            Properties.MisaRel.Default.Input_chkVerificationChannel2 = SafeThread.GetChecked(advActForm.chkBoxVerifChannel2);
            Properties.MisaRel.Default.Input_chkVerificationChannel3 = SafeThread.GetChecked(advActForm.chkBoxVerifChannel3);
            Properties.MisaRel.Default.Input_numVerificationMin = Convert.ToInt32(advActForm.numVerifRangeMin.Value);
            Properties.MisaRel.Default.Input_numVerificationMax = Convert.ToInt32(advActForm.numVerifRangeMax.Value);
            // Unlike the fields above, these four settings are left unchanged when their text is
            // empty or not an integer.
            if (SafeThread.GetText(tbPcbNr) != string.Empty && int.TryParse(SafeThread.GetText(tbPcbNr), out newEquipmentNo))
            {
                Properties.MisaRel.Default.Input_PcbNo = newEquipmentNo;
            }
            if (SafeThread.GetText(tbBatchNo) != string.Empty && int.TryParse(SafeThread.GetText(tbBatchNo), out newEquipmentNo))
            {
                Properties.MisaRel.Default.Input_BatchNo = newEquipmentNo;
            }
            if (SafeThread.GetText(tbBatchMonth) != string.Empty && int.TryParse(SafeThread.GetText(tbBatchMonth), out newEquipmentNo))
            {
                Properties.MisaRel.Default.Input_BatchMonth = newEquipmentNo;
            }
            if (SafeThread.GetText(tbBatchYear) != string.Empty && int.TryParse(SafeThread.GetText(tbBatchYear), out newEquipmentNo))
            {
                Properties.MisaRel.Default.Input_BatchYear = newEquipmentNo;
            }
            Properties.MisaRel.Default.Input_PcbComment = SafeThread.GetText(tbPcbComment);
            // Nothing assigned above reaches storage until this call.
            Properties.MisaRel.Default.Save();
        }

        /// <summary>
        /// Clears NewEquipmentNo and the log and saves the inputs, then runs the functional test.
        /// The document-open flag is taken live from chkDocOpen. Afterwards it removes calibThread
        /// from listThread.
        /// </summary>
        private void FunctionnalTestThread()
        {
            NewEquipmentNo = 0L;
            ClearLog();
            SaveUserSettings();
            StartFunctionalTest(true, chkDocOpen.Checked, true, true, true, false, true, false, false, string.Empty);
            SharedMethods.RemoveThread(calibThread, ref listThread);
            FlushMouseMessages();
        }

        /// <summary>
        /// Same sequence as the functional test thread, but runs StartInit(true) instead of the
        /// test.
        /// </summary>
        private void InitFunctionnalTestThread()
        {
            NewEquipmentNo = 0L;
            ClearLog();
            SaveUserSettings();
            StartInit(true);
            SharedMethods.RemoveThread(calibThread, ref listThread);
            FlushMouseMessages();
        }

        /// <summary>
        /// Clears the calibration table before StartInitCalibration. senderTag is unboxed straight
        /// to bool, so anything else stored there throws before calibration starts, and so does
        /// null.
        /// </summary>
        private void CalibrationThread()
        {
            NewEquipmentNo = 0L;
            ClearLog();
            SaveUserSettings();
            ResetCalibrationTable();
            StartInitCalibration((bool)senderTag);
            SharedMethods.RemoveThread(calibThread, ref listThread);
            FlushMouseMessages();
        }

        /// <summary>
        /// Ticks the dynamic-update step box directly on advActForm and resets m_updatedPcbId. It
        /// also copies the IP text into m_garralia270_ipaddress before StartDynamicUpdate uses it.
        /// Unlike its neighbours, it neither sets IsActionRunning nor saves settings.
        /// </summary>
        private void UpdateThread()
        {
            advActForm.chkBoxStepsDynamicUpdate.Checked = true;
            m_updatedPcbId = 0L;
            m_garralia270_ipaddress = txt_IPAddress.Text;
            StartDynamicUpdate(false, true);
            SharedMethods.RemoveThread(actionThread, ref listThread);
        }

        /// <summary>
        /// Measures one test signal on one channel and logs the float returned by
        /// TestUltrasoneSignal. The defaults of channel 2 and value 0 also appear in the error
        /// message when an exception is thrown.
        /// </summary>
        private void DebugSingleMeasurementThread()
        {
            int channel = 2;
            int testSignalValue = 0;
            IsActionRunning = true;
            try
            {
                // The finally block also runs on this early return, so StartGARRALIA270App and
                // CloseConnections are called even when detection failed.
                if (!DetectDevice(false, false))
                {
                    TextBoxLogger.AppendText(txtLogBox, "Connection problem occured. Please try again.", TextBoxLogger.GetLogColor(LogLevel.Warning));
                    return;
                }
                // The app is stopped before measuring and restarted in the finally block, whether
                // the measurement succeeds or throws.
                StopGARRALIA270App();
                // A SelectedIndex of -1 makes this indexer throw, which the catch block logs as a
                // measurement error. int.TryParse sets its out value to 0 on failure, so a
                // non-numeric item gives channel 0, not 2. The default of 2 survives only when the
                // item is null.
                object item = advActForm.comboBoxNumChannel.Items[advActForm.comboBoxNumChannel.SelectedIndex];
                if (item != null)
                {
                    int.TryParse(item.ToString(), out channel);
                }
                // Empty text leaves the value at 0, and non-numeric text also ends up as 0 through
                // TryParse.
                if (advActForm.textBoxSingleMsInput.Text != string.Empty)
                {
                    int.TryParse(advActForm.textBoxSingleMsInput.Text, out testSignalValue);
                }
                float num = TestUltrasoneSignal(channel, testSignalValue);
                TextBoxLogger.AppendText(txtLogBox, "Measured value for input value " + testSignalValue + " on channel " + channel + " : " + num, TextBoxLogger.GetLogColor(LogLevel.Information));
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(txtLogBox, "Error on measuring value for input value " + testSignalValue + " on channel " + channel + " : " + ex.Message, TextBoxLogger.GetLogColor(LogLevel.Warning));
            }
            finally
            {
                StartGARRALIA270App();
                CloseConnections(false);
                SharedMethods.RemoveThread(actionThread, ref listThread);
                IsActionRunning = false;
            }
        }


        /// <summary>
        /// Runs a short verification first and then the functional test, using the verification
        /// outcome to decide whether the test runs. The calibration table is cleared before
        /// anything else, including the logon check.
        /// </summary>
        private void VerifyFuncTestThread()
        {
            ResetCalibrationTable();
            bool flag2 = true;
            int verificationChannelsNr = -1;
            bool b = true;
            // IsCalibRunning is set before the logon check, so returning early when not logged on
            // clears it again and calls RemoveThread.
            IsCalibRunning = true;

            if (!m_loggedOn)
            {
                TextBoxLogger.AppendText(txtLogBox, "Not logged on!", TextBoxLogger.GetLogColor(LogLevel.Warning));
                IsCalibRunning = false;
                SharedMethods.RemoveThread(calibThread, ref listThread);
                return;
            }

            // flag3 records whether the device was detected, and it gates the verification, the
            // app restart and the functional test below.
            bool flag3 = DetectDevice(false, false);
            if (flag3)
            {
                m_CalibrationSession = new CalibrationSession
                {
                    p_id = -1
                };
                // SPM439 and SPM440 verify one channel with both booleans true; every other device
                // type verifies two channels with both false. These values are left at -1, true
                // and true only when detection fails, and then they go unused.
                bool flag4 = m_deviceType == DeviceType.SPM439 || m_deviceType == DeviceType.SPM440;
                b = flag4;
                if (!flag4)
                {
                    verificationChannelsNr = 2;
                    flag2 = false;
                }
                else
                {
                    verificationChannelsNr = 1;
                    flag2 = true;
                }
            }
            // Connections are closed whether or not detection succeeded, before the
            // VerificationForm is created.
            CloseConnections(false);
            if (flag3)
            {
                VerificationReport verificationReport = null;
                VerificationForm verificationForm = null;
                try
                {
                    TextBoxLogger.AppendText(txtLogBox, "Verification started", TextBoxLogger.GetLogColor(LogLevel.Information));
                    // Only this method calls initConfigMeasurement, passing the channel count
                    // chosen above.
                    initConfigMeasurement(verificationChannelsNr);
                    verificationForm = new VerificationForm(m_sinuCom, m_garralia270_ipaddress, false, m_LoggedOnContact, m_CalibrationSession, false);
                    verificationForm.p_DelegateAddMesure = AddMesureInTable;
                    verificationForm.p_DelegateOnCalibrationBeforeAction = OnCalibrationBeforeAction;
                    verificationForm.p_DelegateDisplayLog = DisplayLog;
                    verificationForm.p_ExtranetUsername = username;
                    verificationForm.p_ExtranetPassword = password;
                    verificationForm.p_AppName = APPNAME;
                    verificationForm.p_DelegateUpdateStatus = LogProgress;
                    verificationForm.p_MultimeterDevice = m_MultimeterDevice;
                    verificationForm.p_SinutestDevice = m_SinutestDevice;
                    verificationForm.GARRALIA270devInfo = m_garralia270devInfo;
                    verificationForm.Visible = m_showVerificationForm;
                    // The retry count is fixed at 1 here, whereas the advanced verification takes
                    // it from numVerifRetries.
                    verificationForm.p_retryOnError = 1;
                    verificationForm.m_garralia270_appStarted = m_garralia270_appStarted;
                    SetSelectedTab(ultraTabPageControlCalibration);
                    SafeThread.SetFocus(tableLayoutPnlCalibrationCh3);
                    verificationReport = verificationForm.StartVerification(isLongVerification: false, null, null, advActForm.chkBoxStepsChannel2.Checked, advActForm.chkBoxStepsChannel3.Checked, b, verificationChannelsNr, flag2);
                    // A missing report or ValuesOut is turned into an exception. The catch block
                    // then clears flag3, and the functional test is skipped.
                    if (verificationReport == null || verificationReport.ValuesOut == null)
                    {
                        throw new Exception("Verification process exited without results.");
                    }
                }
                catch (Exception ex)
                {
                    TextBoxLogger.AppendText(txtLogBox, "An exception occured during the initial verification (error=" + ex.Message + "). The calibration process will be cancelled. Please try again!", TextBoxLogger.GetLogColor(LogLevel.Warning));
                    flag3 = false;
                }
                finally
                {
                    // The form's m_garralia270_appStarted value is copied back before the form is
                    // closed, so this form keeps the last known app state.
                    if (verificationForm != null)
                    {
                        m_garralia270_appStarted = verificationForm.m_garralia270_appStarted;
                        verificationForm.Close();
                        verificationForm = null;
                    }
                }
            }
            // The app is restarted only after a successful verification while statusGARRALIA270 is
            // set.
            if (flag3 && statusGARRALIA270)
            {
                StartGARRALIA270App();
            }
            // NewEquipmentNo is cleared and the settings are saved only after the verification
            // phase, just before the test decision.
            NewEquipmentNo = 0L;
            SaveUserSettings();
            if (flag3)
            {
                TextBoxLogger.AppendText(txtLogBox, "Functional test started", TextBoxLogger.GetLogColor(LogLevel.Information));
                StartFunctionalTest(false, false, false, false, false, true, false, false, false, string.Empty);
            }
            else
            {
                // A Sinutest disconnect is reported first and a device disconnect second. If both
                // are connected, as after a verification exception, no suffix is added.
                string text = ((!statusSinutest) ? (": Sinutest disconnected") : ((!statusGARRALIA270) ? ": " + garralia2xxDeviceName + " disconnected" : string.Empty));
                TextBoxLogger.AppendText(txtLogBox, "Functionnal test aborted" + text, TextBoxLogger.GetLogColor(LogLevel.Warning), true, true);
            }
            IsCalibRunning = false;
            SharedMethods.RemoveThread(calibThread, ref listThread);
            FlushMouseMessages();
        }

        /// <summary>
        /// senderTag is unboxed as an int. The values 377 and 378 each select their own FPGA
        /// resource for UploadFpga. Any other value uploads and logs nothing, but still clears
        /// IsActionRunning and removes the thread.
        /// </summary>
        private void UploadFPGADebugBtn()
        {
            IsActionRunning = true;
            if (TryToConnectToGARRALIA270())
            {
                int num = (int)senderTag;
                if (num == 377)
                {
                    TextBoxLogger.AppendText(txtLogBox, "Starting upload FPGA 377.", TextBoxLogger.GetLogColor(LogLevel.Information));
                    UploadFpga(MisaRel.Properties.Resources.fpga_mk1_377, true);
                }
                else if (num == 378)
                {
                    TextBoxLogger.AppendText(txtLogBox, "Starting upload FPGA 378.", TextBoxLogger.GetLogColor(LogLevel.Information));
                    UploadFpga(MisaRel.Properties.Resources.fpga_mk1_378, true);
                }
            }
            else
            {
                // When the connection fails, DisconnectThread is called after the warning is
                // logged.
                TextBoxLogger.AppendText(txtLogBox, "Unable to connect to " + garralia2xxDeviceName + ", is the device powered on?", TextBoxLogger.GetLogColor(LogLevel.Warning));
                DisconnectThread();
            }
            IsActionRunning = false;
            SharedMethods.RemoveThread(actionThread, ref listThread);
        }

        /// <summary>
        /// Runs a verification configured from the advanced settings form and exports the gathered
        /// data to Excel. No functional test follows. The not-logged-on path logs a warning and
        /// still falls through to the common cleanup at the end.
        /// </summary>
        private void VerificationAdvancedThread()
        {
            bool flag = true;
            int verificationChannelsNr = -1;
            bool b = true;
            IsActionRunning = true;
            // the dialog's choices are saved before DetectDevice loads the settings back
            SaveUserSettings();
            if (!m_loggedOn)
            {
                TextBoxLogger.AppendText(txtLogBox, "Not logged on!", TextBoxLogger.GetLogColor(LogLevel.Warning));
            }
            else
            {
                bool flag2 = DetectDevice(false, false);
                if (flag2)
                {
                    m_CalibrationSession = new CalibrationSession
                    {
                        p_id = -1
                    };
                    // Uses the same device-type split as the functional-test verification: SPM439
                    // and SPM440 give one channel, other types give two.
                    bool flag3 = m_deviceType == DeviceType.SPM439 || m_deviceType == DeviceType.SPM440;
                    b = flag3;
                    if (!flag3)
                    {
                        verificationChannelsNr = 2;
                        flag = false;
                    }
                    else
                    {
                        verificationChannelsNr = 1;
                        flag = true;
                    }
                }
                CloseConnections(false);
                if (flag2)
                {
                    VerificationReport verificationReport = null;
                    VerificationForm verificationForm = null;
                    // Here the calibration table is cleared only once detection has succeeded, and
                    // just before verification starts.
                    ResetCalibrationTable();
                    try
                    {
                        TextBoxLogger.AppendText(txtLogBox, "Verification started", TextBoxLogger.GetLogColor(LogLevel.Information));
                        verificationForm = new VerificationForm(m_sinuCom, m_garralia270_ipaddress, false, m_LoggedOnContact, m_CalibrationSession, false);
                        verificationForm.p_DelegateAddMesure = AddMesureInTable;
                        verificationForm.p_DelegateDisplayLog = DisplayLog;
                        verificationForm.p_DelegateOnCalibrationBeforeAction = OnCalibrationBeforeAction;
                        verificationForm.p_ExtranetUsername = username;
                        verificationForm.p_ExtranetPassword = password;
                        verificationForm.p_AppName = APPNAME;
                        verificationForm.p_DelegateUpdateStatus = LogProgress;
                        verificationForm.p_MultimeterDevice = m_MultimeterDevice;
                        verificationForm.p_SinutestDevice = m_SinutestDevice;
                        verificationForm.GARRALIA270devInfo = m_garralia270devInfo;
                        verificationForm.Visible = m_showVerificationForm;
                        // The retry counts on error and on success both come from numVerifRetries.
                        // The delay control is in seconds and is scaled to milliseconds, so 1.5
                        // becomes 1500.
                        verificationForm.p_retryOnError = (int)advActForm.numVerifRetries.Value;
                        verificationForm.p_retryOnOK = (int)advActForm.numVerifRetries.Value;
                        verificationForm.p_retryDelayMs = (int)(advActForm.numVerifRetryDelay.Value * 1000m);
                        verificationForm.p_gatherAllData = true;
                        // All data is gathered, and measurements that pass are logged at Debug
                        // level rather than the default.
                        verificationForm.p_LogRetryNoStart = 0;
                        verificationForm.p_LogMeasurementOKLevel = LogLevel.Debug;
                        verificationForm.p_VerifyVGND = advActForm.chkBoxVerifVGND.Checked;
                        verificationForm.p_VerifyStandardBand = advActForm.chkBoxVerifStandard.Checked;
                        verificationForm.p_VerifyAudioBand = advActForm.chkBoxVerifAudio.Checked;
                        verificationForm.p_VerifyRangeMin = (int)advActForm.numVerifRangeMin.Value;
                        verificationForm.p_VerifyRangeMax = (int)advActForm.numVerifRangeMax.Value;
                        verificationForm.p_VerifyChannel2 = advActForm.chkBoxVerifChannel2.Checked;
                        verificationForm.p_VerifyChannel3 = advActForm.chkBoxVerifChannel3.Checked;
                        verificationForm.m_garralia270_appStarted = m_garralia270_appStarted;
                        SetSelectedTab(ultraTabPageControlCalibration);
                        SafeThread.SetFocus(tableLayoutPnlCalibrationCh3);
                        // Here the channel step boxes are read through SafeThread, while the other
                        // advActForm settings above are read directly.
                        verificationReport = verificationForm.StartVerification(isLongVerification: false, null, null, SafeThread.GetChecked(advActForm.chkBoxStepsChannel2), SafeThread.GetChecked(advActForm.chkBoxStepsChannel3), b, verificationChannelsNr, flag);
                        if (verificationReport == null || verificationReport.ValuesOut == null)
                        {
                            throw new Exception("Verification process exited without results.");
                        }
                        // The export runs only after the report check passes, so a failed or empty
                        // verification writes no spreadsheet.
                        ExportToExcel(verificationForm.p_data, verificationForm.p_dataVgnd);
                    }
                    catch (Exception ex)
                    {
                        TextBoxLogger.AppendText(txtLogBox, "An exception occured during the initial verification (error=" + ex.Message + "). The calibration process will be cancelled. Please try again!", TextBoxLogger.GetLogColor(LogLevel.Warning));
                    }
                    finally
                    {
                        if (verificationForm != null)
                        {
                            m_garralia270_appStarted = verificationForm.m_garralia270_appStarted;
                            verificationForm.Close();
                            verificationForm = null;
                        }
                    }
                }
            }
            // StartGARRALIA270App runs on every path, including not logged on and detection
            // failure, after the thread has been removed from listThread.
            IsActionRunning = false;
            SharedMethods.RemoveThread(actionThread, ref listThread);
            StartGARRALIA270App();
        }

        /// <summary>
        /// Looks up device and PCB information first, then displays both, and finally removes
        /// actionThread. The -1 argument is passed through to LookupDeviceInfo unchanged.
        /// </summary>
        private void LookupDeviceInfoThread()
        {
            LookupDeviceInfo(-1);
            LookupPCBInfo();
            ShowExtranetDeviceInfo();
            ShowExtranetPcbInfo();
            SharedMethods.RemoveThread(actionThread, ref listThread);
            FlushMouseMessages();
        }

        private void ManageGARRALIA270App()
        {
            // A true senderTag starts the app and false stops it; any non-bool value throws here.
            bool start = (bool)senderTag;
            IsActionRunning = true;
            // When the connection fails, nothing is logged and no app call is made; only the flag
            // is cleared and the thread removed.
            if (TryToConnectToGARRALIA270())
            {
                if (start)
                {
                    StartGARRALIA270App();
                }
                else
                {
                    StopGARRALIA270App();
                }
                CloseConnections(false);
            }
            IsActionRunning = false;
            SharedMethods.RemoveThread(actionThread, ref listThread);
        }
    }
}
