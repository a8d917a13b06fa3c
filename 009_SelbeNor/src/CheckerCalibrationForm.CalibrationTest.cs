/*
 * Runs the Checker calibration verification and drives the firmware update and calibration
 * workflow. It also records calibration results on the GARRALIA Extranet and emails the session
 * log, along with form event handlers. CalibrationTest sweeps the Checker amplification while the
 * SinuTest generator feeds known levels, and compares each RMS reading with the level sent.
 * StartUpdateFirmwareOrCalibrationThread and StartCalibrationTestThread run on worker threads
 * tracked in listThreads and share flags such as calibratingProgress, waitUpdateDevice and
 * buttonCalibKeyClicked with the rest of the form. The Extranet helpers must run in order: a
 * calibration session is created and its id assigned before verification records or the PDF report
 * can be attached to it. Every step writes to tboxLog, which SendLogMail later embeds in the mail
 * body.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using GARRALIA.SharedClasses.Enums;
using DeviceType = SDT.SharedClasses.Enums.DeviceType;
using SelbeNor.Properties;
using SharedFormsClasses.Command;
using Infragistics.Win;
using System.Drawing;
using SinuTestCommunication;
using System.Threading;
using System.ComponentModel;
using WebserviceInterface;
using WebserviceInterface.Helpers;
using static WebserviceInterface.ExtranetProxy;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Helpers;
using SharedFormsClasses.Controls;
using System.Text;
using System.Net.Mail;
using SingletonLogger.Logger;
using GARRALIA.SharedClasses.Controls;
using GARRALIA.SharedClasses.Controls.UPB11;
using GARRALIA.SharedClasses.Controls.UPB9;


namespace SelbeNor
{
    public partial class CheckerCalibrationForm : Form
    {

        /// <summary>
        /// Steps the Checker gain from 0 to 72 dB in 6 dB steps, with up to three tries per step,
        /// and compares each measured level with the generator output. Returns false when the
        /// SinuTest or Checker port fails to open, when no SinuTest is selected, or when any gain
        /// step fails all its tries. Otherwise it returns true, including when no connection was
        /// detected.
        /// </summary>
        private bool CalibrationTest()
        {
            // Level offset that is 30 for UPE300_MUX, UPB9 and UPB11 and 0 for every other type.
            // It lowers the generator level by that amount and sets the correction (30 - step)
            // added to each RMS reading.
            int step = 0;
            int frequence = 40000;
            // Number of tries per gain step. Try counts down from Sample - 1, so a step that never
            // passes leaves Try at -1.
            int Sample = 3;
            // Starts true and is cleared only by an exhausted gain step or a missing SinuTest
            // selection.
            bool test_finished = true;

            // The test only runs if this check sets sinutestGARRALIADeviceConnected. Otherwise the
            // method returns the initial true without measuring.
            CheckConnectionBetweenSinutestAndDevice();

            if (sinutestGARRALIADeviceConnected)
            {
                if (m_deviceInfo != null && (m_deviceInfo.p_DeviceType == DeviceType.UPE300_MUX || m_deviceInfo.p_DeviceType == DeviceType.UPB9 || m_deviceInfo.p_DeviceType == DeviceType.UPB11))
                    step = 30;

                const int amplification_max = 72; // dB

                // A negative index means no SinuTest is selected. Nothing is measured, and the
                // method returns false.
                if (selectedIndexSinutest >= 0)
                {
                    // The log is cleared through SafeThread because this method runs on the worker
                    // threads started by the methods below.
                    SafeThread.InvokeMethod(this, tboxLog.Clear, false);

                    TextBoxLogger.AppendText(tboxLog, "Calibration Test started", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);

                    // Try to open the SinuTest
                    //
                    try
                    {
                        OpenSinuTestPort(m_sinutest.p_PortName);
                    }
                    catch (Exception)
                    {
                        TextBoxLogger.AppendText(tboxLog, "Unable to open SinuTest serial port, test aborted", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                        Application.DoEvents();

                        return false;
                    }

                    // The generator is set to 40000 before any measurement, and each verification
                    // record copies the same frequency.
                    m_sinutest.UpdateFrequency(false, frequence);

                    // A false return from OpenCheckerPort ends the test before any measurement is
                    // taken.
                    if (!m_Checker.OpenCheckerPort(m_Checker.p_checkerCommunication.PortName))
                    {
                        TextBoxLogger.AppendText(tboxLog, "Unable to open Checker serial port, test aborted", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                        Application.DoEvents();

                        return false;
                    }

                    TextBoxLogger.AppendText(tboxLog, "Load Compensation Values", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                    Application.DoEvents();

                    Thread.Sleep(100);
                    // The compensation table is loaded before the sweep. The per-gain compensation
                    // read later changes only the logged RAW value, not the pass check.
                    m_Checker.p_checkerCommunication.LoadCompensation();
                    Thread.Sleep(100);
                    TextBoxLogger.AppendText(tboxLog, "Start Measure", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                    Application.DoEvents();
                    // The current measurement period is saved so it can be restored after
                    // StopMeasure. A period of 1000 is used for the whole sweep.
                    int period = m_Checker.p_checkerCommunication.GetPeriod();
                    m_Checker.p_checkerCommunication.setPeriod(1000);
                    m_Checker.p_checkerCommunication.StartMeasure();

                    System.Threading.Thread.Sleep(500);

                    // Gives 13 gain steps, 0, 6, ..., 72. The index Ampli / 6 runs from 0 to 12,
                    // so inputSignal and before must hold at least 13 entries.
                    for (int Ampli = 0; Ampli <= amplification_max; Ampli += 6)
                    {
                        int Try;
                        // Each pass rebuilds the record and measures again from the start level. A
                        // break after success leaves Try at 0 or above.
                        for (Try = Sample - 1; Try >= 0; Try--)
                        {
                            VerificationDataChecker vdc = new VerificationDataChecker();
                            vdc.Frequency = frequence;

                            TextBoxLogger.AppendText(tboxLog, "Calibration @ " + Ampli.ToString() + " [dB]", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                            Application.DoEvents();

                            TextBoxLogger.AppendText(tboxLog, "Set Amplification : " + Ampli.ToString() + " [dB]", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                            Application.DoEvents();
                            m_Checker.p_checkerCommunication.SetAmplification(Ampli);

                            float Comp = m_Checker.p_checkerCommunication.GetCompensation(Ampli);
                            TextBoxLogger.AppendText(tboxLog, "Get Current Amplification Compensation : " + Comp.ToString("0.00"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                            Application.DoEvents();
                            float RawMeasure;
                            int inputSenal = ((100 - Ampli - step + 5) / 10) * 10;
                            inputSenal = (inputSenal == 0) ? 10 : inputSenal;
                            // The generator level is 100 - Ampli - step, clamped to 20..100. For
                            // example, step 0 with Ampli 0 gives 100, step 30 with Ampli 24 gives
                            // 46, and step 30 with Ampli 72 gives -2, which is raised to 20.
                            inputSenal = 100 - Ampli - step;

                            if (inputSenal > 100)
                                inputSenal = 100;

                            if (inputSenal < 20)
                                inputSenal = 20;

                            // The level is stored per gain step. A later try at the same gain
                            // overwrites it.
                            inputSignal[Ampli / 6] = inputSenal;

                            vdc.InputSignal = inputSenal;
                            vdc.Amplifcation = Ampli;

                            TextBoxLogger.AppendText(tboxLog, "SinusTest output " + inputSenal.ToString() + " [dBµV]", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                            m_sinutest.SetupGARRALIA270Signal(chanel, inputSenal, DeviceFamilyType.UMUX);

                            Application.DoEvents();
                            // The generator output is given 4 seconds to settle before the Checker
                            // RMS is read.
                            System.Threading.Thread.Sleep(4000);
                            RawMeasure = m_Checker.p_checkerCommunication.GetRMS();
                            TextBoxLogger.AppendText(tboxLog, "RAW Measure : " + (RawMeasure + (30 - step) - Comp).ToString("0.00") + " [dB]", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                            Application.DoEvents();

                            // The correction adds 0 dB when step is 30 and 30 dB when step is 0.
                            // For example, with step 0 and a 100 dBµV output, an RMS of 70.2 gives
                            // 100.2, a delta of 0.2.
                            before[Ampli / 6] = RawMeasure + (30 - step);
                            vdc.BeforeIntervention = (float)before[Ampli / 6];

                            TextBoxLogger.AppendText(tboxLog, "Before : " + before[Ampli / 6].ToString("0.00") + " [dB]", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                            Application.DoEvents();

                            // The base point must be within 0.5 dB. On failure the try ends
                            // without break, so the next try starts, or the gain step fails after
                            // the third.
                            if (Math.Abs(before[Ampli / 6] - inputSenal) > 0.5)
                            {
                                TextBoxLogger.AppendText(tboxLog, "Calibration check failed, Delta = " + Math.Abs(before[Ampli / 6] - inputSenal).ToString("0.00"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                Application.DoEvents();
                            }
                            else
                            {
                                // Only device types outside the three offset families, and only
                                // when device info is known, are also checked 6 dB above and below
                                // the base level. Those points use a wider 3 dB tolerance and a 2
                                // second settle.
                                if (m_deviceInfo != null && !(m_deviceInfo.p_DeviceType == DeviceType.UPE300_MUX || m_deviceInfo.p_DeviceType == DeviceType.UPB9 || m_deviceInfo.p_DeviceType == DeviceType.UPB11))
                                {
                                    // Points beyond the 20..100 range are skipped. For step 0 with
                                    // Ampli 0, base 100 goes to 106, which is skipped, and then 94
                                    // is measured. For Ampli 72, base 28 gives 34 and then 22.
                                    inputSenal += 6;
                                    if (inputSenal <= 100)
                                    {
                                        TextBoxLogger.AppendText(tboxLog, "SinusTest output " + inputSenal.ToString() + " [dBµV]", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                        m_sinutest.SetupGARRALIA270Signal(chanel, inputSenal, DeviceFamilyType.UMUX);
                                        Application.DoEvents();
                                        System.Threading.Thread.Sleep(2000);
                                        RawMeasure = m_Checker.p_checkerCommunication.GetRMS();
                                        RawMeasure += (30 - step);
                                        TextBoxLogger.AppendText(tboxLog, "Measure : " + RawMeasure.ToString("0.00") + " [dB]", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                        Application.DoEvents();
                                        if (Math.Abs(RawMeasure - (double)inputSenal) > 3)
                                        {
                                            TextBoxLogger.AppendText(tboxLog, "Calibration check failed, Delta = " + Math.Abs(RawMeasure - (double)inputSenal).ToString("0.00"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);

                                            Application.DoEvents();

                                            // continue starts the next try, which measures the
                                            // base level again before retrying the side points.
                                            continue;
                                        }
                                    }
                                    // Subtracting 12 from the raised value lands 6 dB below the
                                    // base level, whether or not the upper point was measured.
                                    inputSenal -= 12;
                                    if (inputSenal >= 20)
                                    {
                                        TextBoxLogger.AppendText(tboxLog, "SinusTest output " + inputSenal.ToString() + " [dBµV]", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                        m_sinutest.SetupGARRALIA270Signal(chanel, inputSenal, DeviceFamilyType.UMUX);
                                        Application.DoEvents();
                                        System.Threading.Thread.Sleep(2000);
                                        RawMeasure = m_Checker.p_checkerCommunication.GetRMS();
                                        RawMeasure += (30 - step);
                                        TextBoxLogger.AppendText(tboxLog, "Measure : " + RawMeasure.ToString("0.00") + " [dB]", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                        Application.DoEvents();
                                        if (Math.Abs(RawMeasure - (double)inputSenal) > 3)
                                        {
                                            TextBoxLogger.AppendText(tboxLog, "Calibration check failed, Delta = " + Math.Abs(RawMeasure - (double)inputSenal).ToString("0.00"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                            Application.DoEvents();
                                            continue;
                                        }
                                    }
                                }
                                TextBoxLogger.AppendText(tboxLog, "Calibration @ " + Ampli.ToString() + " [dB] successfull !", TextBoxLogger.GetLogColor(LogLevel.OK), false, true);
                                break;
                            }
                        }
                        // Try is -1 only when all tries at this gain failed. The overall result
                        // becomes false, but the sweep still goes on to the next gain.
                        if (Try == -1)
                        {
                            TextBoxLogger.AppendText(tboxLog, "Calibration Test Failed, Test Aborted", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                            test_finished = false;
                        }
                    }

                    // Measurement is stopped and the saved period restored before the Checker port
                    // closes. The SinuTest port is closed last, after the verdict is logged.
                    m_Checker.p_checkerCommunication.StopMeasure();
                    m_Checker.p_checkerCommunication.setPeriod(period);
                    TextBoxLogger.AppendText(tboxLog, "Calibration Test finished", TextBoxLogger.GetLogColor(LogLevel.OK), false, true);
                    CloseCheckerPort();
                    TextBoxLogger.AppendText(tboxLog, "Device wait", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);

                    if (test_finished)
                        TextBoxLogger.AppendText(tboxLog, "Calibration Test successful", TextBoxLogger.GetLogColor(LogLevel.OK), false, true);
                    else
                        TextBoxLogger.AppendText(tboxLog, "Calibration Test not successful", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);

                    CloseSinuTestPort();
                }
                else
                {
                    TextBoxLogger.AppendText(tboxLog, "SinuTest device not found, calibration aborted", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                    // No SinuTest selection counts as a failed test.
                    test_finished = false;
                }
            }
            return (test_finished);
        }

        /// <summary>
        /// Updates the Checker firmware through the updater, then runs either the full calibration
        /// or the calibration test, and then rescans devices. Any exception is shown in a modal
        /// box. The finally block always unregisters the threads and re-enables the form.
        /// </summary>
        private void StartUpdateFirmwareOrCalibrationThread()
        {
            try
            {
                // Set only while UpdateFirmwareChecker runs, and cleared as soon as it returns.
                waitUpdateDevice = true;

                m_forceUpdate = cbForceUpdate.Checked;
                // A forced update is never combined with a calibration-key run, whatever the
                // checkbox says.
                if (buttonCalibKeyClicked && m_forceUpdate) m_forceUpdate = false;

                // The Checker port is closed before the updater receives the same communication
                // object and Checker state below.
                CloseCheckerPort();

                updater.p_Checker.p_deviceInfo = m_Checker.p_deviceInfo;
                updater.p_Checker.p_checkerCommunication = m_Checker.p_checkerCommunication;
                updater.p_Checker.p_firmware = m_Checker.p_firmware;
                updater.p_Checker.p_FirmwareRevision = m_Checker.p_FirmwareRevision;
                updater.p_Checker.p_OldFirmware = m_Checker.p_OldFirmware;

                updater.UpdateFirmwareChecker(SoftwareCode.SelbeNorApp, m_forceUpdate, m_appVersionToolManagement);

                // The rest of the method branches on this result.
                bool succeed = updater.SuccessUpdateFirmwareChecker;

                waitUpdateDevice = false;

                // Disable the progress bar
                //
                SafeThread.SetVisibility(progressBar1, false);

                // Calibration
                //
                if (buttonCalibKeyClicked)
                {
                    // Calibration runs only after a successful update. Either way the devices are
                    // rescanned so the new calibration key state is read back.
                    if (succeed)
                    {
                        try
                        {
                            // calibratingProgress stays true through calibration and the rescan.
                            // The finally block resets it even if Calibration throws, in which
                            // case the outer catch shows the message.
                            calibratingProgress = true;
                            Calibration();

                            // reload devices to check the new calibration key
                            //
                            CloseCheckerPort();
                            Scan();

                            if (!formIsClosed)
                                SetCursorAndEnabledButtonsAndPanels(true, true);
                        }
                        finally
                        {
                            calibratingProgress = false;
                        }

                    }
                    else
                    {
                        TextBoxLogger.AppendText(tboxLog, "Something went wrong. Please check the wiring and launch scan again", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);

                        // reload devices to check the new calibration key
                        //
                        CloseCheckerPort();
                        Scan();

                        if (!formIsClosed)
                            SetCursorAndEnabledButtonsAndPanels(true, true);
                    }

                    // Cleared so the next run takes the calibration-test path unless the
                    // calibration key button is clicked again.
                    buttonCalibKeyClicked = false;
                }

                // Calibration Test
                //
                else if (!formIsClosed)
                {
                    // With the test unchecked, the run just finishes: the Start button is
                    // re-enabled, the Checker port is closed and the devices are rescanned.
                    if (!cbCalibrationTest.Checked)
                    {
                        TextBoxLogger.AppendText(tboxLog, "Finished", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                        SafeThread.SetEnability(bStart, true);

                        CloseCheckerPort();

                        Scan();

                        if (!formIsClosed)
                            SetCursorAndEnabledButtonsAndPanels(true, true);
                    }
                    else
                    {
                        // If the update failed while the test was checked, this branch does
                        // nothing, and the finally block restores the UI.
                        if (succeed)
                        {
                            // The test runs only when all four SinuTest state flags agree that the
                            // generator is connected and ready. Otherwise the run finishes without
                            // testing.
                            if (!sinutestIsDisconnect && sinutestGARRALIADeviceConnected && m_deviceSinutest && m_sinutestReady)
                            {
                                CloseCheckerPort();
                                // The boolean result is not used here; the outcome is shown only
                                // in the log.
                                CalibrationTest();
                            }

                            TextBoxLogger.AppendText(tboxLog, "Finished", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                            SafeThread.SetEnability(bStart, true);
                            CloseCheckerPort();
                            Scan();
                            if (!formIsClosed)
                                SetCursorAndEnabledButtonsAndPanels(true, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported to the user and not rethrown, so the finally block
                // always completes.
                SafeThread.ShowModalMessageBox(this, ex.Message, "Update / Calibration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Clean thread
                //
                SharedMethods.RemoveThread(updateThread, ref listThreads);
                // Both thread entries are removed from listThreads, and the cursor and buttons are
                // re-enabled, whether the run succeeded or threw.
                SharedMethods.RemoveThread(updateFirmware, ref listThreads);

                SetCursorAndEnabledButtonsAndPanels(true, true);
            }
        }


        /// <summary>
        /// Do the verification test.
        /// </summary>
        private void StartCalibrationTestThread()
        {
            // calibratingProgress is raised for the whole test and cleared in finally even if an
            // exception escapes. Thread removal and the UI reset happen only when the test and
            // rescan complete without throwing.
            try
            {
                calibratingProgress = true;

                // The result is ignored; the log already shows success or failure.
                CalibrationTest();

                TextBoxLogger.AppendText(tboxLog, "Finished", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                SafeThread.SetEnability(bStart, true);

                // Stop comm with Checker
                //
                CloseCheckerPort();

                // Reload devices to check the new calibration key
                //
                Scan();

                // The UI is touched only while the form is open, because this runs on a worker
                // thread.
                if (!formIsClosed)
                    SetCursorAndEnabledButtonsAndPanels(true, true);

                // Clean thread
                //
                SharedMethods.RemoveThread(calibrationThread, ref listThreads);
            }
            finally
            {
                calibratingProgress = false;
            }
        }

        /// <summary>
        ///  Create a calibration key in extranet
        /// </summary>
        private void CreateCalibrationKey(long _eqNo, int _pcbNo, DateTime _startDate, DateTime _endDate)
        {
            // Calibration keys always pass a concrete end date to the shared key routine, which
            // also accepts null.
            CreateKeyNew(KeyType.Calibration, _eqNo, _pcbNo, _startDate, _endDate);
        }

        /// <summary>
        /// Create a key in extranet
        /// </summary>
        private void CreateKeyNew(KeyType _keyType, long _eqNo, int _pcbNo, DateTime _startDate, DateTime? _endDate)
        {
            // The dealer PO and comment fields are sent only for Calibration keys; other key types
            // send empty strings.
            string calPo = string.Empty;
            string calComment = string.Empty;

            try
            {
                if (_keyType == KeyType.Calibration)
                {
                    calPo = tbOrderDealerPo.Text;
                    calComment = tbOrderComment.Text;
                }

                Result result = m_Extranet.CreateKey(_eqNo, _pcbNo, _keyType, _startDate, _endDate, calPo, calComment);

                // Exactly one file must come back. Zero or several files raise an exception that
                // is logged below as a warning, together with the Extranet message and action log.
                if (result.files.Count != 1)
                    throw new Exception("No (or more than one) file returned by GARRALIA Extranet. Message: " + result.message + ". Action log: " + string.Join(".. ", result.actions));

                string shortyear;
                string month;
                string day;

                // The start date is split into two-digit year, month and day strings and parsed
                // back to integers for the device write.
                shortyear = _startDate.ToString("yy");
                month = _startDate.ToString("MM");
                day = _startDate.ToString("dd");

                // Convert strings to int
                //
                int year;
                int imonth;
                int iday;

                // Build an error message
                //
                string errorMsg = string.Empty;

                if (!Int32.TryParse(shortyear, out year))
                    errorMsg += "Int32.TryParse could not parse " + shortyear + " to an int.\n";

                if (!Int32.TryParse(month, out imonth))
                    errorMsg += "Int32.TryParse could not parse " + month + " to an int.\n";

                bool succeededDay = Int32.TryParse(day, out iday);
                if (!succeededDay)
                    errorMsg += "Int32.TryParse could not parse " + day + " to an int.\n";

                // Only a failed day parse stops the method. The message still lists every field
                // that failed.
                if (!succeededDay)
                    throw new Exception(errorMsg);

                // Write date into device
                //
                if (m_Checker.OpenCheckerPort(m_Checker.p_checkerCommunication.PortName))
                {
                    // The calibration date is written only when the Checker port opens. If it does
                    // not open, the write is skipped without any log entry.
                    m_Checker.p_checkerCommunication.WriteCalibrationDateInDevice(year, imonth, iday, m_Checker.p_OldFirmware);
                    CloseCheckerPort();
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged as a warning and swallowed, so callers cannot tell
                // whether the key was created.
                TextBoxLogger.AppendText(tboxLog, _keyType.ToString() + " key was not generated (" + ex.Message + ")", TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
            }
        }

        /// <summary>
        /// Creates a calibration session on the Extranet for the current device, then uploads each
        /// verification record under the new session id. Any failure is logged as an error and not
        /// rethrown.
        /// </summary>
        private void CreateDeviceCalibrationExtranet(bool isCalibrated, List<VerificationDataChecker> vdcListValues)
        {
            try
            {
                if (m_deviceInfo != null)
                {
                    m_CalibrationSession = new CalibrationSession();

                    // get the current pcbId from extranet database
                    m_deviceInfo.p_PcbId = m_Extranet.getPCBIDFromExtranet(m_deviceInfo.p_PcbSerialId);

                    // The PCB id was just refreshed from the Extranet by serial id and is narrowed
                    // to int for the session.
                    m_CalibrationSession.p_pcbId = (int)m_deviceInfo.p_PcbId;
                    m_CalibrationSession.p_deviceId = m_devInfoExtranet.p_ExtranetEquipmentId;
                    m_CalibrationSession.p_sinutestId = m_SinutestDevice.DeviceId;
                    // A value of -1 marks the pre-verification, post-verification and functional
                    // test statuses as not recorded. Calibration status is 1 for calibrated and 0
                    // otherwise.
                    m_CalibrationSession.p_verificationPreStatus = -1;
                    m_CalibrationSession.p_calibrationStatus = isCalibrated ? 1 : 0;
                    m_CalibrationSession.p_verificationPostStatus = -1;
                    m_CalibrationSession.p_functionaltestStatus = -1;
                    m_CalibrationSession.p_active = true;
                    m_CalibrationSession.p_timestamp = DateTime.Now;

                    Result result = m_Extranet.CreateDeviceCalibration(m_CalibrationSession);

                    if (result.status != Result.ResultStatus.OK)
                        throw new Exception(result.message);

                    m_CalibrationSession.p_id = result.newId;

                    // A non-positive id is treated as failure, so no verification rows are written
                    // without a valid session.
                    if (m_CalibrationSession.p_id <= 0)
                        throw new Exception("Checker calibration Id is not correct.");

                    // The helper rethrows, so the first failed upload stops the remaining ones and
                    // the error reaches the catch below.
                    foreach (var vdcValue in vdcListValues)
                    {
                        vdcValue.SessionId = m_CalibrationSession.p_id;
                        CreateCheckerCalibrationVerificationExtranet(vdcValue);
                    }
                }
                else
                {
                    throw new Exception("Device info is null. Device calibration can not be crated on extranet.");
                }
            }

            catch (Exception ex)
            {
                TextBoxLogger.AppendText(tboxLog, ex.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
        }



        /// <summary>
        /// Uploads one verification record. It returns false without calling the Extranet when
        /// SessionId is -1, and true once the record has a positive id. Any other outcome is logged
        /// and rethrown.
        /// </summary>
        private bool CreateCheckerCalibrationVerificationExtranet(VerificationDataChecker vdc)
        {
            bool verificationCreated = false;

            try
            {
                // Save verification only if the sessionId is not the default one
                //
                if (vdc.SessionId != -1)
                {
                    Result result = m_Extranet.CreateCheckerCalibrationVerification(vdc);

                    if (result.status != Result.ResultStatus.OK)
                        throw new Exception(result.message);

                    vdc.Id = result.newId;

                    if (vdc.Id > 0)
                        verificationCreated = true;
                    else
                        throw new Exception("Checker calibration verification Id is not correct.");
                }
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(tboxLog, ex.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                verificationCreated = false;
                // The caller's catch logs the same message again after this log entry.
                throw ex;
            }
            return verificationCreated;
        }

        /// <summary>
        /// Attaches the PDF report at ReportDocPath to the current calibration session.
        /// m_CalibrationSession must already exist, and an id of -1 means no session, so nothing is
        /// uploaded.
        /// </summary>
        private void UploadReportToExtranet()
        {
            try
            {
                // Save the report only if a calibration session exists
                //
                if (m_CalibrationSession.p_id != -1)
                {
                    Result result = m_Extranet.CreateDocument(m_reportGenerator.ReportDocPath, DocumentType.PDF_REPORT, m_CalibrationSession.p_id, false);

                    if (result.status != Result.ResultStatus.OK)
                        throw new Exception(result.message);

                    TextBoxLogger.AppendText(tboxLog, "Report stored on database", TextBoxLogger.GetLogColor(LogLevel.OK), false, true);
                }

            }
            catch (Exception ex)
            {

                TextBoxLogger.AppendText(tboxLog, "Report could not be stored on database (error=" + ex.Message + ")", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);

                // Rethrown after logging, so the caller decides how a failed upload affects the
                // run.
                throw ex;
            }
        }


        /// <summary>
        /// Send log mail to the administrator
        /// </summary>
        private void SendLogMail()
        {
            // Sends the log as HTML mail only when the calibration log mail setting is enabled,
            // addressed to the configured recipient.
            string subject_string = "Calibration";
            string appType = "SelbeNor";

            try
            {
                if (Properties.SelbeNor.Default.Log_Mail_Calibration_Enabled)
                {
                    MailAddress frommail = new MailAddress("noreply@calibration.example");
                    MailAddress tomail = new MailAddress(Properties.SelbeNor.Default.Log_Mail_Calibration_To);

                    MailMessage mail = new MailMessage(frommail, tomail);

                    StringBuilder sb = new StringBuilder();
                    sb.Append("<html>");
                    sb.Append("<head>");
                    sb.Append("</head>");
                    sb.Append("<body>");
                    sb.Append("<p style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px; \">");
                    sb.Append(appType + ", version: " + Application.ProductVersion.ToString() + "<br /><br />");

                    // Requires m_LoggedOnContact, its Company and m_deviceInfo to be non-null. A
                    // null one throws, and the catch below reports the mail as not sent.
                    sb.Append("Contact: " + m_LoggedOnContact.Id.ToString() + ". " + m_LoggedOnContact.FullName + " (email: " + m_LoggedOnContact.Email + ")<br />");
                    sb.Append("Company: " + m_LoggedOnContact.Company.Id.ToString() + ". " + m_LoggedOnContact.Company.Name + " (admin email: " + m_LoggedOnContact.Company.AdminEmail + ", support email: " + m_LoggedOnContact.Company.SupportEmail + ")<br /><br />");

                    sb.Append("Equipment no: " + m_deviceInfo.p_EquipmentNr.ToString() + " (" + ((m_deviceInfo == null) ? "" : m_Extranet.GetDeviceUrl(m_devInfoExtranet.p_ExtranetEquipmentId)) + ")<br />");
                    sb.Append("PCB ID: " + m_deviceInfo.p_PcbId.ToString() + "<br />");
                    sb.Append("PCB Serial ID: " + m_deviceInfo.p_PcbSerialId + "<br />");
                    sb.Append("PCB no: " + m_deviceInfo.p_PcbNr.ToString() + "<br />");
                    sb.Append("PCB issue: " + m_deviceInfo.p_PcbIssue.ToString() + "<br />");
                    sb.Append("PCB batch: # " + m_deviceInfo.p_BatchNr.ToString() + ", yy: " + m_deviceInfo.p_BatchYear.ToString() + ", mm: " + m_deviceInfo.p_BatchMonth.ToString() + "<br /><br />");

                    sb.Append("</p>");
                    sb.Append("<PRE>");
                    // The entire log text goes inside a PRE block so its line breaks and spacing
                    // are kept in the mail.
                    sb.Append(SafeThread.GetText(tboxLog));
                    sb.Append("</PRE>");
                    sb.Append("</body>");
                    sb.Append("</html>");

                    mail.Subject = appType + " - " + subject_string + " (log details)";
                    mail.Body = sb.ToString();

                    // The mail is sent through the Extranet service, whose status decides success.
                    Result result = m_Extranet.SendMail(mail);

                    if (result.status != Result.ResultStatus.OK)
                        throw new Exception(result.message);
                }

            }
            catch (Exception ex)
            {
                // A send failure is only logged and never interrupts the calibration flow.
                TextBoxLogger.AppendText(tboxLog, "Mail was not sent(error = " + ex.Message + ")", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
        }

        /// <summary>
        /// Format and Display message in TextboxLog form
        /// </summary>
        private void DisplayMessageInForm(string message, LogLevel logLevel)
        {
            // Maps the log level to its color and always writes non-bold text.
            DisplayMessageInForm(message, TextBoxLogger.GetLogColor(logLevel), false);
        }

        /// <summary>
        /// Display message in TextboxLog form
        /// </summary>
        private void DisplayMessageInForm(string message, Color textColor, bool bold = false)
        {
            // Always appends with a new line, as the rest of the form does.
            TextBoxLogger.AppendText(tboxLog, message, textColor, bold, true);
        }

        private void ShowModalMessageBoxUpdater(string text, string caption, MessageBoxButtons mBoxBtn = MessageBoxButtons.OK, MessageBoxIcon mBoxIcon = MessageBoxIcon.Information, MessageBoxDefaultButton defaultBtn = MessageBoxDefaultButton.Button1)
        {
            // The defaults give an OK button, an information icon and the first button as default.
            // It marshals through SafeThread so worker threads can call it.
            SafeThread.ShowModalMessageBox(this, text, caption, mBoxBtn, mBoxIcon, defaultBtn);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Without an Extranet contact the panels are disabled and the tabs refreshed, which
            // blocks further use of the form.
            if (m_LoggedOnContact == null)
            {
                EnablePanels(false, false);
                SetTabStatus();

                TextBoxLogger.AppendText(tboxLog, "Could not find contact info on GARRALIA Extranet. You can not continue using the software.", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
        }

        //// Calibration Functions and settings

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restores the cursor, shows any error raised in DoWork, and hides the progress bar.
            this.Cursor = Cursors.Arrow;
            if (e.Error != null)
            {
                SafeThread.ShowModalMessageBox(this, e.Error.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            progressBar1.IsAccessible = false;
            progressBar1.Visible = false;
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The bar is made visible only while the updater reports that it is waiting for the
            // firmware update to finish. The value is updated in every case.
            if (updater != null &&
                updater.p_updateFirmwareChecker != null &&
                updater.p_updateFirmwareChecker.p_waitUpdateFinish)
            {
                progressBar1.Visible = true;
            }

            progressBar1.Value = e.ProgressPercentage;
            progressBar1.Update();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reports progress 1 through 100 at 100 ms intervals, about 10 seconds in total. It
            // stops early on cancellation and ignores exceptions from ReportProgress.
            for (int i = 1; i <= 100; i++)
            {
                if (backgroundWorker.CancellationPending)
                {
                    break;
                }
                try
                {
                    backgroundWorker.ReportProgress(i);
                    Thread.Sleep(100);
                }
                catch (Exception)
                {
                }
            }
        }

        //// Event functions and settings

        private void ComboBoxPrinter_MouseWheel(object sender, MouseEventArgs e)
        {
            // Substitute the base method's behaviour.
            // This requires adding a reference to System.Windows.Forms

            ((HandledMouseEventArgs)e).Handled = true;
        }



        private void bScan_Click(object sender, EventArgs e)
        {

            // User settings are saved only when a Checker is flagged as connected. The scan then
            // runs on a new thread registered in listThreads.
            if (m_deviceChecker)
                SaveUserSettings();

            connectionThread = SharedMethods.StartThread(Scan, true, ref listThreads, "connectThread");
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            Connect();
        }

        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            // Passes true to Disconnect.
            Disconnect(true);
        }

        // Check type of device on extranet database
        private void tbEQ_TextChanged(object sender, EventArgs e)
        {
            // The device type is looked up again on every change to the equipment number text.
            DetermineDeviceType(tbEQ.Text);
        }
    }
}
