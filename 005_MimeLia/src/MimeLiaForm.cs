/*
 * Runs the device calibration workflow and its supporting steps for an SDT340 unit: the functional
 * checks (temperature and RPM), the two-channel RMS verification/calibration passes, the report
 * generation and extranet upload, the firmware update, and the extranet status display.
 * StartCalibration is the main path: it runs the functional test, then CheckCalibration, then, for
 * a usable status, saves the calibration, builds the verification report and creates a calibration
 * key before mailing the log. ReadRMS exposes its CalibrationHelper through m_calibration only
 * while a pass is running, so Stop can set its StopAction flag from the Stop buttons. The
 * seven-entry m_initial_values and m_final_values arrays carry the before and after readings that
 * the status builder and the report read. FunctionnalTestStatus index 0 holds the RPM result and
 * index 1 the temperature result.
 */
using MimeLia.Entity;
using MimeLia.Helpers;
using MimeLia.Properties;
using SDT270Updater.SDT270;
using MimeLia.Services;
using SDT280Server;
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;
using SinuTestCommunication;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface.Helpers;
using SafeThread = SharedFormsClasses.Controls.SafeThread;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

namespace MimeLia
{
    public partial class MimeLiaForm : Form
    {
        #region calibration
        /// <summary>
        /// Event handler raised by the calibration helper just before it measures one signal; it
        /// only changes what the grid shows. In calibration mode the final value cell shows
        /// "Calibration...". In verification mode the initial value cell shows "Verification..."
        /// and the final compensation cell is recoloured. In calculation mode only the final
        /// compensation text changes. Any other step leaves the display as it is.
        /// </summary>
        private void OnCalibrationBeforeAction(SinuTestCommunicationClass.Channel channel, int signal_idx)
        {
            // Display "in progress symbol"
            if (m_calibration.calibrationStep == CalibrationStepMode.CalibrationMode)
            {
                m_final_values[signal_idx].setBindingColor(channel, Color.AliceBlue, Color.Indigo);
                m_final_values[signal_idx].setBindingValue(channel, "Calibration...");
            }
            else if (m_calibration.calibrationStep == CalibrationStepMode.VerificationMode)
            {
                m_initial_values[signal_idx].setBindingColor(channel, Color.AliceBlue, Color.Indigo);
                m_initial_values[signal_idx].setBindingValue(channel, "Verification...");
                m_final_values[signal_idx].setCompensationBindingColor(channel, Color.AliceBlue, Color.Indigo);
            }
            else if (m_calibration.calibrationStep == CalibrationStepMode.CalculationMode)
            {
                m_final_values[signal_idx].setBindingCompensation(channel, "Calculation...");
            }
        }

        /// <summary>
        /// Runs one measurement pass over both channels, first US and then Audio, in the step mode
        /// given by the caller.
        /// </summary>
        private void ReadRMS(CalibrationStepMode calibStepMode)
        {
            // A new helper is created for every pass, so the handlers subscribed below belong only
            // to this pass and are dropped with it.
            m_calibration = new CalibrationHelper(m_sinutest);
            try
            {

                // The step mode must be set before CheckThread runs, because
                // OnCalibrationBeforeAction reads it to choose which cells to mark.
                m_calibration.calibrationStep = calibStepMode;

                m_calibration.OnCalibrationCheck += OnCalibrationCompensation;
                m_calibration.OnCalibrationBeforeAction += OnCalibrationBeforeAction;

                // Frequency setting for US verification
                m_sinutest.UpdateFrequency(true, 20 * 1000 * 2);
                // The 200 ms pause after each frequency change gives the generator time to settle
                // before CheckThread starts reading.
                Thread.Sleep(200);
                // The US channel is driven with the value 40000 (20 * 1000 * 2), and the Audio
                // channel below with 1200.
                m_calibration.CheckThread(SinuTestCommunicationClass.Channel.US);

                // Frequency setting for Audio verification
                if (!m_calibration.StopAction && !m_calibration.Error)
                {
                    m_sinutest.UpdateFrequency(true, 1200);
                    Thread.Sleep(200);
                    m_calibration.CheckThread(SinuTestCommunicationClass.Channel.Audio);
                }

                // The stop flag is copied to the form so callers can tell that the pass was cut
                // short after m_calibration has been cleared.
                StopAction = m_calibration.StopAction;

                if (StopAction)
                {
                    // On a stop, all seven signal rows, indexes 0 to 6, are cleared in both the
                    // initial and the final arrays, so no partial readings are left for the
                    // report.
                    for (int i = 0; i < 7; i++)
                    {
                        m_initial_values[i].resetValue();
                        m_final_values[i].resetValue();
                    }
                }

            }
            finally
            {
                // Clearing the field in finally, even when CheckThread throws, makes Stop() do
                // nothing once no pass is running.
                m_calibration = null;
            }
        }

        /// <summary>
        /// Combines the seven per-signal statuses into one status, taken from the initial values
        /// for a verification step and from the final values otherwise. The first csRejected found
        /// is returned at once. Otherwise any csToCalibrate turns the result to csToCalibrate, and
        /// if neither appears the result stays csCalibrate. Example: statuses [csCalibrate,
        /// csToCalibrate, csCalibrate, ...] give csToCalibrate, while a csRejected at index 5 gives
        /// csRejected even when index 1 is csToCalibrate.
        /// </summary>
        private CompensationHelper.CompensationHelperStatus buildStatus(bool verification_Step)
        {
            CompensationHelper.CompensationHelperStatus final_status = CompensationHelper.CompensationHelperStatus.csCalibrate;
            for (int idx = 0; idx < 7; idx++)
            {
                CompensationHelper.CompensationHelperStatus state;

                if (verification_Step)
                    state = m_initial_values[idx].getStatus();
                else
                    state = m_final_values[idx].getStatus();

                // Rejection takes priority, so the loop does not need to look at the remaining
                // signals.
                if (state == CompensationHelper.CompensationHelperStatus.csRejected)
                {
                    return CompensationHelper.CompensationHelperStatus.csRejected;
                }
                else if (state == CompensationHelper.CompensationHelperStatus.csToCalibrate)
                {
                    final_status = CompensationHelper.CompensationHelperStatus.csToCalibrate;
                }
            }

            return final_status;
        }

        /// <summary>
        /// Requests a stop of the running RMS pass by raising the helper's StopAction flag. The
        /// helper sees the flag between its own steps, and ReadRMS checks it before starting the
        /// Audio channel.
        /// </summary>
        private void Stop()
        {
            // m_calibration is non-null only while ReadRMS is running, so a stop outside a pass
            // has no effect.
            if (m_calibration != null)
            {
                m_calibration.StopAction = true;
                Console.WriteLine("m_calibration.StopAction");
            }
        }

        #endregion

        #region function test
        /// <summary>
        /// Reads the device temperature and records the result as FunctionnalTestStatus[1]. Without
        /// a connected device the previous lastTempValue is checked again.
        /// </summary>
        private void ReadTemperature()
        {
            if(m_SDT340Comm != null)
                lastTempValue = m_SDT340Comm.GetTemperature();
            SafeThread.SetText(TemperatureLbl, Convert.ToString(lastTempValue) + " °c");
            // Temperature must be between 15°C and 40°C
            if (lastTempValue < 15 || lastTempValue > 40)
            {
                FunctionnalTestStatus[1] = false;
                SafeThread.SetForeColor(TemperatureLbl, Color.DarkRed);
                TextBoxLogger.AppendText(logTextBox, true, "Temperature test failed", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            else
            {
                FunctionnalTestStatus[1] = true;
                SafeThread.SetForeColor(TemperatureLbl, SystemColors.WindowText);
                TextBoxLogger.AppendText(logTextBox, true, "Temperature test successfully", TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
            }
        }

        /// <summary>
        /// Asks the operator to press the laser button, then reads the RPM and checks it after
        /// converting it to hertz. The result is recorded as FunctionnalTestStatus[0].
        /// </summary>
        private void RPMTest()
        {
            SafeThread.ShowModalMessageBox(this, "Push Laser Button on 340 to start RPM test", "Test", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            if(m_SDT340Comm != null)
                lastRPMValue = m_SDT340Comm.GetRPMTest();
            // RPM divided by 60 gives revolutions per second. For example 1500 rpm gives 25.00 Hz,
            // which passes, and 2400 rpm gives 40.00 Hz, which fails.
            float _freqValue = lastRPMValue / 60.0f;
            SafeThread.SetText(RPMLbl, $"{_freqValue:N2} Hertz");
            // Value must be between 0hz and 35hz
            if (_freqValue <= 0 || _freqValue > 35)
            {
                FunctionnalTestStatus[0] = false;
                SafeThread.SetForeColor(RPMLbl, Color.DarkRed);
                TextBoxLogger.AppendText(logTextBox, true, "RPM test failed", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            else
            {
                FunctionnalTestStatus[0] = true;
                SafeThread.SetForeColor(RPMLbl, SystemColors.WindowText);
                TextBoxLogger.AppendText(logTextBox, true, "RPM test successfully", TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
            }
        }
        #endregion

        #region Button-method
               
        /// <summary>
        /// Determine all necessary conditions before launching verification/calibration
        /// </summary>
        private void StartVerification(bool forceCalibration = false)
        {
            // Must be connected to extranet & device & pcb & sinutest (includes a verification SN + Key)
            if ((FExtranet.PCBRegistered && FExtranet.DeviceRegistered) || forceCalibration)
            {
                // The Tag marks the button as being in its stop state, and the current caption is
                // saved so StopVerification can restore it.
                verificationBtn.Tag = (int)buttonState.enableStop;
                VerificationBtnText = verificationBtn.Text;
                SafeThread.SetText(verificationBtn, "Stop");
                CheckVerification();
            }
            else
            {
                // Only the first missing registration is reported: a PCB that is not registered
                // hides the device message.
                if (FExtranet.PCBRegistered == false)
                    SafeThread.ShowModalMessageBox(this, "Please register PCB in Extranet before.", ExtranetHost, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                else if (FExtranet.DeviceRegistered == false)
                    SafeThread.ShowModalMessageBox(this, "Please register Device in Extranet before.", ExtranetHost, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Runs the full calibration flow when both the PCB and the device are registered on the
        /// extranet, or when forceCalibration bypasses that check. Steps in order: clear the log,
        /// show the calibration tab, run the functional test, switch the button to Stop, run
        /// CheckCalibration, and on a usable status save the calibration, create the report and a
        /// calibration key. The log is mailed even when no calibration was saved.
        /// </summary>
        private void StartCalibration(bool forceCalibration = false)
        {
            if ((FExtranet.PCBRegistered && FExtranet.DeviceRegistered) || forceCalibration)
            {
              
                try
                {
                    // The log is cleared at the start because SendLogMail later sends the whole
                    // log box content, so the mail covers only this run.
                    SafeThread.InvokeMethod(logTextBox, new ThreadStart(logTextBox.Clear));
                    SafeThread.SetSelectedTab(ultraTabControlCenter, ultraTabPageCalibration.Tab);
                    // The Tag is set to the stop state before the functional test, so the button
                    // already acts as Stop while that test runs.
                    SafeThread.SetTag(CalibBtn, (int)buttonState.enableStop);

                    FunctionnalTest();

                    SafeThread.SetText(CalibBtn, "Stop");
                    SafeThread.SetEnability(CalibBtn, true);
                    SafeThread.SetCursor(this, Cursors.AppStarting);
                    SafeThread.SetFocus(gbCalibration);

                    CompensationHelper.CompensationHelperStatus calibrationStatus = CheckCalibration();

                    // Saving, reporting and key creation happen only for statuses other than
                    // failed, rejected and nothing-to-do, for example csCalibrate or
                    // csToCalibrate.
                    if (calibrationStatus != CompensationHelper.CompensationHelperStatus.csFailed && calibrationStatus != CompensationHelper.CompensationHelperStatus.csRejected && calibrationStatus != CompensationHelper.CompensationHelperStatus.csNothingToDo)
                    {
                        CreateDeviceCalibrationExtranet();
                        VerificationReport();

                        // The key's validity ends CalibrationMonthsValid months after now. For
                        // example, with a value of 12, a key created now stays valid for one year.
                        DateTime _calEndDt = DateTime.Now.AddMonths(CalibrationMonthsValid);
                        TextBoxLogger.AppendText(logTextBox, false, "Generating calibration key", TextBoxLogger.GetLogColor(LogLevel.Verbose), false, true);
                        FExtranet.CreateCalibrationKey(
                            DateTime.Now,
                            _calEndDt,
                            SafeThread.GetText(textBoxOrderDealerPo),
                            SafeThread.GetText(textBoxOrderComment)
                        );
                        TextBoxLogger.AppendText(logTextBox, true, "Calibration has been successfully saved on the extranet", TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                    }

                    TextBoxLogger.AppendText(logTextBox, false, "Finish", TextBoxLogger.GetLogColor(LogLevel.Verbose), false, true);

                    //send log
                    SendLogMail();

                    SafeThread.SetCursor(this, Cursors.Default);
                }
                catch (ThreadAbortException)
                {
                    TextBoxLogger.AppendText(logTextBox, true, "Calibration was stopped", TextBoxLogger.GetLogColor(LogLevel.Verbose), false, true);
                }
                catch (Exception ex)
                {
                    TextBoxLogger.AppendText(logTextBox, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    SafeThread.SetCursor(this, Cursors.Default);
                }
            } else {

                if (FExtranet.PCBRegistered == false)
                    SafeThread.ShowModalMessageBox(this, "Please register PCB in Extranet before.", ExtranetHost, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                else if (FExtranet.DeviceRegistered == false)
                    SafeThread.ShowModalMessageBox(this, "Please register Device in Extranet before.", ExtranetHost, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

            }
        }

        /// <summary>
        /// Stops a running pass and puts the verification button back in its start state with the
        /// caption saved by StartVerification. The button is left disabled.
        /// </summary>
        private void StopVerification()
        {
            Stop();

            SafeThread.SetTag(verificationBtn, (int)buttonState.enableStart);
            SafeThread.SetText(verificationBtn, VerificationBtnText);
            SafeThread.SetEnability(verificationBtn, false);
        }

        /// <summary>
        /// Same as StopVerification for the calibration button, restoring the caption held in
        /// CalibBtnText.
        /// </summary>
        private void StopCalibration()
        {
            Stop();

            SafeThread.SetTag(CalibBtn, (int)buttonState.enableStart);
            SafeThread.SetText(CalibBtn, CalibBtnText);
            SafeThread.SetEnability(CalibBtn, false);
        }

        /// <summary>
        /// Adapter with the updater's delegate signature so the updater can show message boxes
        /// owned by this form on the UI thread.
        /// </summary>
        private void ShowModalMessageBoxUpdater(string text, string caption, MessageBoxButtons mBoxBtn = MessageBoxButtons.OK, MessageBoxIcon mBoxIcon = MessageBoxIcon.Asterisk, MessageBoxDefaultButton defaultBtn = MessageBoxDefaultButton.Button1)
        {
            SafeThread.ShowModalMessageBox(this, text, caption, mBoxBtn, mBoxIcon, defaultBtn);
        }

        /// <summary>
        /// Runs a firmware update of the connected SDT340 through the shared updater control and
        /// returns whether it succeeded. updateRunning is true for the whole call, and is cleared
        /// in finally even when the update throws.
        /// </summary>
        private bool UpdateDevice(bool forceUpdate)
        {
            updateRunning = true;
            bool return_value = false;
            try
            {
                updater = new SDT270Updater.SDTDevice.SDTDeviceUserControl(SoftwareCode.SDT340, m_environment, m_appVersionToolManagement);
                // The updater's log, status and message box events are routed back to this form
                // before the update starts, so its progress shows up here.
                updater.OnLogMessage += ShowUnauthrorizedPortComException;
                updater.Online.p_DelegateUpdateStatus += ShowUpdateLog;
                updater.p_DelegateShowModalMessageBox += ShowModalMessageBoxUpdater;

                updater.Online.ChangeForceUpdate(forceUpdate);
                updater.SetDeviceInfo2xxOr340(m_deviceInfo);
                updater.p_SDT340 = m_SDT340Comm;

                updater.Online.UpdateDevice(m_appVersionToolManagement, DeviceFamilyType.SDT340);
                // Success is read from the updater's SDT340 flag after UpdateDevice returns, and
                // only a success leads to the reconnect sequence below.
                return_value = updater.Online.p_update340Success;
                if (return_value)
                {
                    // Disable watch on IP changes because : the ip can change after update (as mac address changes)
                    NetworkChange.NetworkAddressChanged -= AddressChangedCallback;

                    // After a successful update the link is dropped and the cached device info is
                    // cleared, then the code waits 500 ms before checking whether the device is
                    // back.
                    m_SDT340Comm.Disconnect();
                    ClearDeviceInfo();
                    Thread.Sleep(500);
                    // If the device is not connected yet, the code waits up to 120 (seconds,
                    // according to the log text) for it to power on. Only when that wait fails
                    // does it reconnect explicitly.
                    if (!m_SDT340Comm.IsDeviceConnected() && !m_SDT340Comm.WaitForDevicePowerOn(120))
                    {
                        TextBoxLogger.AppendText(logTextBox, "Device not powered on after 120 seconds, reconnecting the device", TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
                        Connect340();
                    }

                    // A second reconnect attempt is made when the communication server is not
                    // running, even if the device came back on its own.
                    if (!m_SDT340Comm.ServerRunning())
                    {
                        Connect340();
                    }

                    // When the device status is false after reconnecting, the buttons are enabled
                    // again and pending mouse clicks are flushed.
                    if (!SDT340Status)
                    {
                        EnableButtonsAndCursor(true);
                        FlushMouseMessages();
                    }
                }
            }
            finally
            {
                updateRunning = false;

                // The address-change handler is re-added only on success, which is the one case
                // where it was removed above, so it is never subscribed twice.
                if (return_value)
                {
                    NetworkChange.NetworkAddressChanged += AddressChangedCallback;
                }
            }
            return return_value;
        }
        #endregion

        #region >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>   REPORTING   <<<<<<<<<<<<<<<<<

        /// <summary>
        /// Builds the functional test report for the current calibration session and stores it on
        /// the extranet. A document is generated only when generate is true, but the extranet
        /// record is always created. Any error is written to the log and not rethrown.
        /// </summary>
        private void FunctionnalTestReport(bool generate)
        {
            try { 
                FunctionalTestReport _rpt = new FunctionalTestReport();
                _rpt.ReportNo = FExtranet.CalibrationSession.p_id;
                _rpt.SessionId = FExtranet.CalibrationSession.p_id;
                _rpt.ReportDocDir = ReportDir;
                _rpt.Device = FExtranet.DeviceInfo;
                _rpt.SinutestDevice = FExtranet.SinuTest;
                _rpt.MultimeterDevice = FExtranet.MultiMeter;
                _rpt.GeneratedOn = DateTime.Now;
                _rpt.Operator = FExtranet.Operator;

                // USB, both Lemo inputs and the accelerometer are always recorded as Pass. Only
                // TEMP and RPM come from the measured FunctionnalTestStatus entries.
                _rpt.TestResults.Add("USB", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                _rpt.TestResults.Add("BlackLemo", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                _rpt.TestResults.Add("RedLemo", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                _rpt.TestResults.Add("RedAccelero", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                if (FunctionnalTestStatus[1] == true)
                {
                    _rpt.TestResults.Add("TEMP", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                }
                else
                {
                    _rpt.TestResults.Add("TEMP", SDT.SharedClasses.FunctionalTest.TestResult.Fail);
                }

                if (FunctionnalTestStatus[0] == true)
                {
                    _rpt.TestResults.Add("RPM", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                }
                else
                {
                    _rpt.TestResults.Add("RPM", SDT.SharedClasses.FunctionalTest.TestResult.Fail);
                }
                
                if (generate)
                {
                    _rpt.Generate(SafeThread.GetChecked(checkBoxDocOpen), null);
                }

                FExtranet.CreateDeviceCalibrationFunctionaltest(_rpt);
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
        }

        /// <summary>
        /// Builds the verification report from the session data, the functional results and the
        /// before/after readings, generates the document (open, print and printer choices come from
        /// the UI) and uploads it. Errors are logged, not rethrown.
        /// </summary>
        private void VerificationReport()
        {
            try{
                VerificationReport _rpt = new VerificationReport();
                // InvalidPath is attached so the report can move ReportDir to a writable folder
                // when the chosen path cannot be reached.
                _rpt.m_delegateDisplayLog += DisplayLog;
                _rpt.m_delegateInvalidPath += InvalidPath;

                _rpt.ReportNo = FExtranet.CalibrationSession.p_id;
                _rpt.ReportDocDir = ReportDir;
                _rpt.Device = FExtranet.DeviceInfo;
                _rpt.SinutestDevice = FExtranet.SinuTest;
                _rpt.MultimeterDevice = FExtranet.MultiMeter;
                _rpt.GeneratedOn = DateTime.Now;
                _rpt.Operator = FExtranet.Operator;

                _rpt.IsConform = FinalStatus == CompensationHelper.CompensationHelperStatus.csCalibrate;

                // functional test result (behind Verification)
                _rpt.TestResultsForReport.Add("USB", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                _rpt.TestResultsForReport.Add("BlackLemo", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                _rpt.TestResultsForReport.Add("RedLemo", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                _rpt.TestResultsForReport.Add("RedAccelero", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                if (FunctionnalTestStatus[1] == true)
                {
                    _rpt.TestResultsForReport.Add("TEMP", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                }
                else
                {
                    _rpt.TestResultsForReport.Add("TEMP", SDT.SharedClasses.FunctionalTest.TestResult.Fail);
                }

                if (FunctionnalTestStatus[0] == true)
                {
                    _rpt.TestResultsForReport.Add("RPM", SDT.SharedClasses.FunctionalTest.TestResult.Pass);
                }
                else
                {
                    _rpt.TestResultsForReport.Add("RPM", SDT.SharedClasses.FunctionalTest.TestResult.Fail);
                }
                // The conformity value given to the report needs both a final status of
                // csCalibrate and a successful functional test.
                _rpt.IsConform = FinalStatus == CompensationHelper.CompensationHelperStatus.csCalibrate && functionnalTestResult();

                // Report & Extranet
                TextBoxLogger.AppendText(logTextBox, false, "Generating report (" + _rpt.ReportDocPath + ")", TextBoxLogger.GetLogColor(LogLevel.Verbose), false, true);

                List<float> m_prevUSValues = new List<float>();
                List<float> m_newUSValues = new List<float>();
                List<float> m_prevAudioValues = new List<float>();
                List<float> m_newAudioValues = new List<float>();
                // The four lists each hold seven values in signal order: index i of the "prev"
                // lists comes from m_initial_values[i], and index i of the new lists comes from
                // m_final_values[i].
                for (int idx = 0; idx < 7; idx++)
                {
                    m_prevUSValues.Add(m_initial_values[idx].ValueUS);
                    m_newUSValues.Add(m_final_values[idx].ValueUS);
                    m_prevAudioValues.Add(m_initial_values[idx].ValueAudio);
                    m_newAudioValues.Add(m_final_values[idx].ValueAudio);
                }
                _rpt.PrevValuesOut = m_prevUSValues;
                _rpt.ValuesOut = m_newUSValues;
                _rpt.PrevValuesOutAudio = m_prevAudioValues;
                _rpt.ValuesOutAudio = m_newAudioValues;

                _rpt.Generate(SafeThread.GetChecked(checkBoxDocOpen), SafeThread.GetChecked(checkBoxDocPrint), SafeThread.GetText(comboBoxPrinter));
              

                // The upload uses ReportDocPath after Generate, so it takes the folder that
                // InvalidPath may have set while the document was being generated.
                UploadReportToExtranet(_rpt.ReportDocPath);
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
        }

        /// <summary>
        /// Report callback for a folder that cannot be written: later reports go to the "Reports"
        /// subfolder of the shared save-storage folder, and the new path is logged as an error.
        /// </summary>
        private void InvalidPath()
        {
            ReportDir = SDT.SharedClasses.Helpers.General.GetSaveStorageFolder() + "Reports\\";
            TextBoxLogger.AppendText(logTextBox, true, "The path of the report has been changed because the given path is inaccessible (no administrator rights)! New path : " + ReportDir, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
        }

        /// <summary>
        /// Emails the full log of the run through the extranet service, only when the
        /// Log_Mail_Calibration_Enabled setting is on. The body is HTML: a header with the
        /// application version, operator, company and device/PCB details, then the log box text
        /// inside a PRE block.
        /// </summary>
        private void SendLogMail()
        {
            const string ApplicationName = "Calibration";
            string UID = "SDT340Calibration";

            try
            {
                if (Properties.MimeLia.Default.Log_Mail_Calibration_Enabled)
                {
                    // get the operator 
                    SDT.SharedClasses.ExtranetContact contact = FExtranet.Operator;
                    SDTDeviceInfo device = FExtranet.DeviceInfo;

                    MailAddress addr_from = new MailAddress("noreply@calibration.example");
                    MailAddress addr_to = new MailAddress(Properties.MimeLia.Default.Log_Mail_Calibration_To);

                    MailMessage coded_msg = new MailMessage(addr_from, addr_to);

                    StringBuilder sb = new StringBuilder();
                    sb.Append("<html>");
                    sb.Append("<head>");
                    sb.Append("</head>");
                    sb.Append("<body>");
                    sb.Append("<p style=\"" + "font-family: " + "Arial, Helvetica, sans-serif; font-size: " + "12px; " + "\">");
                    sb.Append(
                     UID + ", version: " + Application.ProductVersion.ToString() + "<br /><br />" +
                     "Contact: " + contact.Id.ToString() + ". " + contact.FullName + " (email: " + contact.Email + ")" + "<br />" +
                     "Company: " + contact.Company.Id.ToString() + ". " + contact.Company.Name + " (admin email: " + contact.Company.AdminEmail + ", support email: " + contact.Company.SupportEmail + ")" + "<br /><br />" +
                     "Equipment no: " + device.p_EquipmentNr.ToString() + " (" + (device == null ? "" : FExtranet.GetDeviceUrl()) + ")" + "<br />" +
                     "PCB ID: " + device.p_PcbId.ToString() + "<br />" +
                     "PCB Serial ID: " + device.p_PcbSerialId + "<br />" +
                     "PCB no: " + device.p_PcbNr.ToString() + "<br />" +
                     "PCB issue: " + device.p_PcbIssue.ToString() + "<br />" +
                     "PCB batch: # " + device.p_BatchNr.ToString() + ", yy: " + device.p_BatchYear.ToString() + ", mm: " + device.p_BatchMonth.ToString() + "<br /><br />" +
                     ""
                    );
                    sb.Append("</p>");
                    sb.Append("<PRE>");
                    // The whole log box is copied as it stands, which is why StartCalibration
                    // clears it at the start of a run.
                    sb.Append(SafeThread.GetText(logTextBox));
                    sb.Append("</PRE>");
                    sb.Append("</body>");
                    sb.Append("</html>");

                    coded_msg.Subject = UID + " - " + ApplicationName + " (log details)";
                    coded_msg.Body = sb.ToString();

                    // A result other than ok is turned into an exception so that it is logged by
                    // the same catch as any other mail error. A failed mail never stops the
                    // calibration flow.
                    Result result = FExtranet.SendMail(coded_msg);
                    if (result.status != Result.ResultStatus.ok)
                        throw new Exception(result.message);
                }
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, false, "Mail was not sent(error = " + ex.Message + ")", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
        }

        #endregion

        #region >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>   EXTRANET INFO   <<<<<<<<<<<<<<<<<

        /// <summary>
        /// Checks whether the given calibration end date has already passed.
        /// </summary>
        private bool CalibrationEndDateExpired(DateTime _endDt)
        {
            // Returns true when the end date is now or earlier (CompareTo gives 0 or less) and
            // false only for a date still in the future.
            return (_endDt.CompareTo(DateTime.Now) > 0) ? false : true;
        }

        /// <summary>
        /// Determines status icon to display when checking device lifetime warranty in extranet
        /// </summary>
        private void DetermineLifetimeWarrantyStatus(LifetimeWarrantyStatus lifetimewarr)
        {

            // Each known warranty state has its own icon, and any value outside these five falls
            // to the default question icon.
            switch (lifetimewarr)
            {
                case LifetimeWarrantyStatus.Unknown:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, MimeLia.Properties.Resources.circle_question);
                    break;
                case LifetimeWarrantyStatus.Valid:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, MimeLia.Properties.Resources.status_checked);
                    break;
                case LifetimeWarrantyStatus.ExpiresLessThan3Months:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, MimeLia.Properties.Resources.circle_warning_yellow);
                    break;
                case LifetimeWarrantyStatus.ExpiresLessThan1Month:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, MimeLia.Properties.Resources.circle_warning_orange);
                    break;
                case LifetimeWarrantyStatus.Expired:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, MimeLia.Properties.Resources.status_unchecked);
                    break;
                default:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, MimeLia.Properties.Resources.status_question);
                    break;
            }
        }

        /// <summary>
        /// Modification of assignment info link visibilities according to the status given in param
        /// </summary>
        private void AssignementInfoActions(bool status)
        {
            // The icon, the link and the refresh button are always shown or hidden together.
            SafeThread.SetVisibility(icoLnkExtranetCompanies, status);
            SafeThread.SetVisibility(lnkExtranetCompanies, status);
            SafeThread.SetVisibility(btnRefreshAssignementInfo, status);
        }

        /// <summary>
        /// Modification of device info link visibilities according to the status given in param
        /// </summary>
        private void DeviceInfoActions(bool status)
        {
            SafeThread.SetVisibility(icoLnkExtranetDevice, status);
            SafeThread.SetVisibility(lnkExtranetDevice, status);
            SafeThread.SetVisibility(btnRefreshDeviceInfo, status);
        }

        /// <summary>
        /// Modification of all link visibilities
        /// </summary>
        private void AllLinkActions(bool status)
        {
            // Shows or hides both the device and the assignment link groups with one call.
            DeviceInfoActions(status);
            AssignementInfoActions(status);
        }
        #endregion
    }
}
