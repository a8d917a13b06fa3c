/*
 * Handles connecting to and disconnecting from the sensor, saving and writing sensor information
 * to the Extranet, generating verification reports, and the form's UI events. Long-running work
 * (connect, save, write, report) is started from click handlers on background threads through
 * SharedMethods.StartThread and is tracked in listThreads. The save, write and report workers
 * remove their own thread from that list when they finish. The flags waitSaveProcess,
 * commonSenseIsDisconnect, waitConnect and waitCursor are shared across these methods, and
 * waitSaveProcess and commonSenseIsDisconnect gate whether Disconnect tears anything down.
 * Controls are read and written through SafeThread helpers, so worker threads can touch them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Diagnostics;
using System.Drawing;
using System.Text;

// User defined
using SensorReadout.Properties;
using SharedSDT;
using SDT;
using SDT.ScanWarp;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SDT.Sensor.CONMONSense;
using SDT.SharedClasses.Sensor.CONMONSense;
using SharedFormsClasses.Controls;
using SingletonLogger;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;
using SensorReadout.Commands;
using Environment = System.Environment;
using SDT.ExtranetServices;
using static WebserviceInterface.ExtranetProxy;
using WebserviceInterface.Helpers;

namespace SensorReadout.CONMONSense
{
    public partial class CONMONSenseForm : Form
    {
        /// <summary>
        /// Refreshes the sensor data synchronously on the calling thread; both the report worker
        /// and the refresh buttons call it. Buttons and panels are disabled and the form is
        /// repainted before the lookup, so the disabled state is visible while
        /// LookupAndUpdateCONMONSense runs. Only the cursor is restored here.
        /// </summary>
        private void ReloadDataFromExtranet()
        {
            SafeThread.SetCursor(this, Cursors.WaitCursor);
            EnableButtons(false);
            EnablePanels(false);
            // Refresh is marshalled through SafeThread because this method can run on a worker
            // thread, such as the one running GenerateVerificationReport.
            SafeThread.InvokeMethod(this, new ThreadStart(this.Refresh), false);
            LookupAndUpdateCONMONSense();
            // Pending mouse messages queued while the controls were disabled are discarded before
            // the normal cursor returns.
            FlushMouseMessages();
            SafeThread.SetCursor(this, Cursors.Default);
        }
        /// <summary>
        /// Thread body started by buttonConnect_Click and buttonScan_Click, both under the name
        /// "connectThread"; the actual port search happens in Scan.
        /// </summary>
        private void Connect()
        {
            // waitConnect stays true for the whole scan and is cleared in the finally block, so it
            // is reset even when Scan throws.
            waitConnect = true;
            try
            {
                SafeThread.SetCursor(this, Cursors.WaitCursor);
                waitCursor = true;
                EnableButtons(false);
                EnablePanels(false);
                SafeThread.InvokeMethod(this, new ThreadStart(this.Refresh), false);
                Scan();
            }
            finally
            {
                waitConnect = false;
                FlushMouseMessages();
                // Of the controls disabled above, only buttonConnect is re-enabled in this method.
                SafeThread.SetEnability(buttonConnect, true);
                waitCursor = false;
                SafeThread.SetCursor(this, Cursors.Default);
            }

        }
        /// <summary>
        /// Closes the current port, logs the disconnection and resets the verification table and
        /// controls. With unplugDevice set, the teardown only runs when currentComPort is not null,
        /// no save is running, the sensor is not already marked disconnected, OpenPort on that port
        /// returns false, and UnauthorizedAccessComPort is false.
        /// </summary>
        private void Disconnect(bool unplugDevice = false)
        {
            // Settings are saved first, before any condition is checked, so they are stored even
            // when the disconnect is then skipped.
            SaveUserSettings();
            bool okToDisconnect = true;
            if (unplugDevice)
            {
                // OpenPort is called here as a side effect of the check, and only when no save is
                // running and the sensor is not marked disconnected; if it returns true, the
                // disconnect is cancelled.
                if (currentComPort == null || (!waitSaveProcess && !commonSenseIsDisconnect && OpenPort(currentComPort)))
                {
                    okToDisconnect = false;
                }
                else if (m_conmonsense.UnauthorizedAccessComPort)
                {
                    okToDisconnect = false;
                }
            }

            // A running save (waitSaveProcess) or an earlier completed disconnect
            // (commonSenseIsDisconnect) blocks the teardown, so repeated calls such as CloseForm
            // after buttonDisconnect_Click do nothing more.
            if (okToDisconnect && !waitSaveProcess && !commonSenseIsDisconnect)
            {
                // A connect thread that is still scanning is aborted before the port is closed
                // underneath it.
                if (connectionThread != null && connectionThread.IsAlive)
                {
                    AbortThread(connectionThread);
                }
                waitScanProcess = false;
                SafeThread.SetCursor(this, Cursors.WaitCursor);
                waitCursor = true;
                EnableButtons(false);

                m_conmonsense.ClosePort();

                TextBoxLogger.AppendText(richTextBoxLog, false, "Port " + m_conmonsense.PortName + " closed",
                    TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                // commonSenseIsDisconnect is set only when a sensor was found (find); if nothing
                // was found, the port is closed but a later call may run this block again.
                if (find)
                {
                    TextBoxLogger.AppendText(richTextBoxLog, false, "CONMONSense disconnected",
                        TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                    commonSenseIsDisconnect = true;
                }
                else
                {
                    TextBoxLogger.AppendText(richTextBoxLog, false, "Device disconnected",
                        TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                }

                // The verification table is reset to the STANDARD sensor layout after
                // disconnecting.
                InitVerificationTable(SensorType.STANDARD);
                FlushMouseMessages();
                waitCursor = false;
                SafeThread.SetCursor(this, Cursors.Default);
                ResetControls(false);

                SafeThread.InvokeMethod(this, new ThreadStart(this.Refresh), false);
            }

        }
        /// <summary>
        /// Called from the FormClosed handler. It saves settings, closes the port, and then runs
        /// Disconnect, which saves settings a second time and logs the disconnect.
        /// </summary>
        public void CloseForm()
        {
            SaveUserSettings();
            ClosePort();
            Disconnect();
        }

        private void DisplayMessageBox(string text, string caption)
        {
            SafeThread.ShowModalMessageBox(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);//Asterisk
        }

        /// <summary>
        /// Signature matches CONMONSenseVerificationReport.DelegateDisplayLog, so the report can
        /// write into the same log box.
        /// </summary>
        private void DisplayLog(string text, Color textColor, bool bold = false)
        {
            SingletonLogger.Logger.TextBoxLogger.AppendText(richTextBoxLog, text, textColor, bold, true);
        }      

        /// <summary>
        /// Enables or disables only the direct children of ultraGroupBoxSensorInfo; nested controls
        /// inherit the state only through their parent.
        /// </summary>
        private void EnabledControlsInUltraGroupBoxSensorInfo(bool enable)
        {
            foreach (var ctrl in ultraGroupBoxSensorInfo.Controls)
            {
                SharedFormsClasses.Controls.SafeThread.SetEnability((Control)ctrl, enable);
            }
        }
        /// <summary>
        /// Body of saveProcessThread, started from btnSaveSensorInfo_Click after confirmation.
        /// Settings are saved and data is reloaded only when m_inputFieldIsOk holds after the
        /// Extranet save. Cursor, buttons and the thread-list entry are restored in every case, but
        /// panels are not re-enabled here, unlike the write path.
        /// </summary>
        private void StartThreadSaveSettingsAndLookup()
        {
            SaveCONMONSenseOnExtranet();
            if (m_inputFieldIsOk)
            {
                SaveUserSettings();
                LookupAndUpdateCONMONSense();
            }
            FlushMouseMessages();
            waitCursor = false;
            SafeThread.SetCursor(this, Cursors.Default);

            EnableButtons(true);
            // The thread removes itself from listThreads using the saveProcessThread reference
            // that the click handler stored when starting it.
            SharedMethods.RemoveThread(saveProcessThread, ref listThreads);
        }

        /// <summary>
        /// Body of saveProcessThread when started from btnWriteSensorInfo_Click. It writes the
        /// sensor information, saves settings only when m_inputFieldIsOk holds, and then re-enables
        /// buttons and panels.
        /// </summary>
        private void StartThreadWriteSensorInfo()
        {
            WriteCONMONSenseInfo();
            if (m_inputFieldIsOk)
            {
                SaveUserSettings();
            }
            FlushMouseMessages();
            waitCursor = false;
            EnableButtons(true);

            EnablePanels(true);
            SafeThread.SetCursor(this, Cursors.Default);
            SharedMethods.RemoveThread(saveProcessThread, ref listThreads);
        }

        /// <summary>
        /// Public entry point that aborts a thread and updates listThreads through SharedMethods.
        /// </summary>
        public void AbortThread(Thread th)
        {
            SharedMethods.AbortThread(th, ref listThreads, true);
        }

        /// <summary>
        /// Body of reportThread. It validates the selected multimeter and measuring device and the
        /// three entered values, collects every failure in strErrors, and only when all checks pass
        /// creates the verification session, its values, the report document and the upload. Any
        /// exception thrown along that path ends in the catch, which shows the message and logs it.
        /// The finally block always re-enables buttons, restores the cursor and removes
        /// reportThread from listThreads.
        /// </summary>
        private void GenerateVerificationReport()
        {
            EnableButtons(false);
            SafeThread.SetCursor(this, Cursors.WaitCursor);

            // Every failed check sets conclusion to false; the Extranet calls run only if it is
            // still true after all checks.
            bool conclusion = true;
            List<string> strErrors = new List<string>();
            // The first entry is a header line, so the error dialog lists the individual problems
            // under it.
            strErrors.Add("Error while generating the report:  ");

            // Each numeric input is read as text and parsed; a parse failure yields -1, which the
            // range checks below treat as invalid where they test for negative values.
            float nBackgroundNoise = float.TryParse(SafeThread.GetValue(numUpDownBackgroundNoise).ToString(), out nBackgroundNoise) ?
                nBackgroundNoise : -1;
            float nMeasSignal = float.TryParse(SafeThread.GetValue(numUpDownMeasSignal).ToString(), out nMeasSignal) ?
                nMeasSignal : -1;
            float nHeterodResFrequ = float.TryParse(SafeThread.GetValue(numUpDownHeterodResFrequ).ToString(), out nHeterodResFrequ) ?
                nHeterodResFrequ : -1;

            MeasuringDevice multimeterDevice = new MeasuringDevice(MeasuringDeviceType.Multimeter);
            MeasuringDevice microphoneDevice = new MeasuringDevice(measuringDeviceType);

            try
            {
                try
                {
                    // An exception from the selection or the cast is caught just below and
                    // reported as "not available". A device number that is empty or "-1" counts as
                    // no selection.
                    multimeterDevice = (MeasuringDevice)SafeThread.GetSelectedItem(cbMultimeterEqNo);
                    if (multimeterDevice == null || multimeterDevice.DeviceNoString == string.Empty ||
                        multimeterDevice.DeviceNoString == "-1")
                    {
                        conclusion = false;
                        strErrors.Add("Please select a multimeter");
                        SafeThread.SetFocus(cbMultimeterEqNo);
                    }
                    else if (DateTime.Compare(multimeterDevice.CalibratedTill, DateTime.Now) <= 0)
                    {
                        conclusion = false;
                        strErrors.Add("Multimeter is not calibrated");
                    }
                }
                catch (Exception)
                {
                    conclusion = false;
                    strErrors.Add("An error has occured! Selected multimeter not available");
                }

                try
                {
                    microphoneDevice = (MeasuringDevice)SafeThread.GetSelectedItem(cbMicrophoneDAQEqNo);
                    if (microphoneDevice == null || microphoneDevice.DeviceNoString == string.Empty ||
                        microphoneDevice.DeviceNoString == "-1")
                    {
                        conclusion = false;
                        // The wording depends on measuringDeviceType: "microphone" for Microphone,
                        // otherwise the generic "measuring device".
                        strErrors.Add("Please select a " + (measuringDeviceType == MeasuringDeviceType.Microphone ? "microphone" : "measuring device"));
                        SafeThread.SetFocus(cbMicrophoneDAQEqNo);
                    }
                    else if (DateTime.Compare(microphoneDevice.CalibratedTill, DateTime.Now) <= 0)
                    {
                        conclusion = false;
                        strErrors.Add((measuringDeviceType == MeasuringDeviceType.Microphone ? "Microphone" : "measuring device") + " is not calibrated");
                    }
                }
                catch (Exception)
                {
                    conclusion = false;
                    strErrors.Add("An error has occured! Selected " + (measuringDeviceType == MeasuringDeviceType.Microphone ? "microphone" : "measuring device") + " not available");
                }

                // A value equal to or above backgroundNoiseMaxValue fails and is shown in red;
                // only values above the maximum get the "higher than" message. The "not valid"
                // message is reached only when the value equals the maximum and is negative.
                if (nBackgroundNoise > backgroundNoiseMaxValue || (nBackgroundNoise == backgroundNoiseMaxValue))
                {
                    conclusion = false;
                    SafeThread.SetForeColor(numUpDownBackgroundNoise, Color.Red);

                    if (nBackgroundNoise > backgroundNoiseMaxValue)
                    {
                        strErrors.Add(string.Format("Background noise value is higher than {0}mV", backgroundNoiseMaxValue));
                    }
                    else if (nBackgroundNoise < 0)
                    {
                        strErrors.Add("Background noise value is not valid");
                    }
                }
                else
                {
                    SafeThread.SetForeColor(numUpDownBackgroundNoise, Color.Green);
                }

                // Valid range is measSignalMinValue to measSignalMaxValue inclusive. A negative
                // value, including the -1 from a failed parse, is reported as not valid rather
                // than as too low.
                if (nMeasSignal < measSignalMinValue || nMeasSignal > measSignalMaxValue)
                {
                    SafeThread.SetForeColor(numUpDownMeasSignal, Color.Red);
                    conclusion = false;

                    if (nMeasSignal >= 0)
                    {
                        strErrors.Add(nMeasSignal < measSignalMinValue ? string.Format("Measured signal value is lower than {0}mV", measSignalMinValue) :
                            string.Format("Measured signal value is higher than {0}mV", measSignalMaxValue));
                    }
                    else
                    {
                        strErrors.Add("Measured signal value is not valid");
                    }
                }
                else
                {
                    SafeThread.SetForeColor(numUpDownMeasSignal, Color.Green);
                }

                // The heterodyned resonant frequency is checked only for RS00X sensors, within 500
                // to 3500 Hz inclusive. For example, 400 gives "lower than 500Hz", 3600 gives
                // "higher than 3500Hz", and -1 gives "not valid".
                if (isRS00X)
                {
                    if (nHeterodResFrequ > 3500 || nHeterodResFrequ < 500)
                    {
                        SafeThread.SetForeColor(numUpDownHeterodResFrequ, Color.Red);
                        conclusion = false;

                        if (nHeterodResFrequ >= 0)
                        {
                            strErrors.Add(nHeterodResFrequ < 500 ? "Heterodyned resonant frequency value is lower than 500Hz" :
                                "Heterodyned resonant frequency value is higher than 3500Hz");
                        }
                        else
                        {
                            strErrors.Add("Heterodyned resonant frequency value is not valid");
                        }
                    }
                    else
                    {
                        SafeThread.SetForeColor(numUpDownHeterodResFrequ, Color.Green);
                    }
                }
                else
                {
                    // Other sensor types store -1 as the heterodyned frequency in the verification
                    // record.
                    nHeterodResFrequ = -1;
                }
                
                //Verify if all device are valid
                if (conclusion)
                {
                    VerificationDataSensor verificationSensor = new VerificationDataSensor();
                    verificationSensor.p_OperatorId = m_LoggedOnContact.Id;
                    verificationSensor.p_PcbId = m_sensorInfo.p_PcbId;
                    verificationSensor.p_SensorId = m_sensorInfo.p_ExtranetEquipmentId;
                    verificationSensor.p_MultimeterId = multimeterDevice.DeviceId;
                    verificationSensor.p_MeasuringDeviceId = microphoneDevice.DeviceId;
                    verificationSensor.p_BackgroundNoise = nBackgroundNoise;
                    verificationSensor.p_BackgroundNoiseMax = backgroundNoiseMaxValue;
                    verificationSensor.p_MeasSignalInput = nMeasSignal;
                    verificationSensor.p_MeasSignalMinValue = measSignalMinValue;
                    verificationSensor.p_MeasSignalMaxValue = measSignalMaxValue;
                    verificationSensor.p_HeterodynedResFrequency = nHeterodResFrequ;
                    // conclusion is always true at this point, because this block only runs when
                    // it is.
                    verificationSensor.p_VerificationStatus = conclusion;

                    // The first call creates the verification session; its returned newId becomes
                    // p_SessionId, which both the values call and UploadReportToExtranet rely on.
                    Result result = m_extranet.CreateSensorVerification(verificationSensor);
                    if (result.status == Result.ResultStatus.OK)
                    {
                        TextBoxLogger.AppendText(richTextBoxLog, "Verification values has been successfully saved on the Extranet", TextBoxLogger.GetLogColor(LogLevel.OK), false, true);
                        verificationSensor.p_SessionId = result.newId;

                        result = m_extranet.CreateSensorVerificationValue(verificationSensor);
                        if (result.status == Result.ResultStatus.OK)
                        {
                            CONMONSenseVerificationReport newCONMONSenseVerificationReport = new CONMONSenseVerificationReport(m_sensorInfo, verificationSensor);

                            newCONMONSenseVerificationReport.delegateDisplayLog += new CONMONSenseVerificationReport.DelegateDisplayLog(DisplayLog);
                            newCONMONSenseVerificationReport.p_Operator = m_LoggedOnContact;
                            newCONMONSenseVerificationReport.p_MultimeterDevice = multimeterDevice;
                            newCONMONSenseVerificationReport.p_MicrophoneDevice = microphoneDevice;
                            newCONMONSenseVerificationReport.p_Conclusion = conclusion;
                                                       
                            TextBoxLogger.AppendText(richTextBoxLog, "The verification report being prepared...",
    TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

                            // Opening and printing the document follow the two checkboxes; the
                            // printer is taken from the combo box text and the file goes to
                            // ReportDir.
                            newCONMONSenseVerificationReport.Generate(
                                SafeThread.GetChecked(checkBoxDocOpen),
                                SafeThread.GetChecked(checkBoxDocPrint),
                                SafeThread.GetText(comboBoxPrinter),
                                ReportDir);
                            
                            // An upload failure is rethrown, so ReloadDataFromExtranet is skipped
                            // and the error reaches the catch below.
                            UploadReportToExtranet(newCONMONSenseVerificationReport, verificationSensor);

                            ReloadDataFromExtranet();
                        }
                        else
                        {
                            throw new Exception("An error has occured. Sensor verification value can not be created on Extranet.");
                        }
                    }
                    else
                    {
                        throw new Exception("An error has occured. Sensor verification values can not be created on Extranet.");
                    }
                }
                else
                {
                    // The joined text is shown in one modal dialog, and each line, header
                    // included, is also logged as an error.
                    string strError = string.Empty;
                    foreach (string val in strErrors)
                    {
                        strError += val + "\n";
                        TextBoxLogger.AppendText(richTextBoxLog, val, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    }
                    SafeThread.ShowModalMessageBox(this, strError, "Generate report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                SafeThread.ShowModalMessageBox(this, ex.Message, "Generate report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TextBoxLogger.AppendText(richTextBoxLog, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            finally
            {
                EnableButtons(true);
                SafeThread.SetCursor(this, Cursors.Default);
                SharedMethods.RemoveThread(reportThread, ref listThreads);
            }
        }

        /// <summary>
        /// Stores the generated report document against the verification session. A session id of
        /// -1 skips the upload silently. A non-OK result is turned into an exception, logged here,
        /// and rethrown to the caller.
        /// </summary>
        private void UploadReportToExtranet(CONMONSenseVerificationReport verificationReport, VerificationDataSensor verificationSession)
        {
            try
            {
                if (verificationSession.p_SessionId != -1)
                {
                    Result result = m_extranet.CreateSensorDocument(verificationReport.p_ReportDocPath, DocumentType.SENSORVERIFICATIONREPORT, verificationSession.p_SessionId);
                    if (result.status != Result.ResultStatus.OK)
                    {
                        throw new Exception(result.message);
                    }
                    else
                    {
                        TextBoxLogger.AppendText(richTextBoxLog, true, "Report stored on database", TextBoxLogger.GetLogColor(LogLevel.OK), false, true);
                    }
                }                
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(richTextBoxLog, true, "Report could not be stored on database (error=" + ex.Message + ")",
                    TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                throw ex;
            }
        }
        /// <summary>
        /// Looks up a multimeter by equipment number. It returns false when the response status is
        /// ERROR; otherwise it takes the first entry of response.objects as the device and returns
        /// true.
        /// </summary>
        private bool LookupMultimeter(int multimeterEqNo, ref MeasuringDevice measuringDevice)
       {
           {
               ExtranetResponse response = m_extranet.LookupMultimeterByEqNo(multimeterEqNo);
               if (response.status == ExtranetResponse.Status.ERROR)
               {
                   return false;
               }
               else
               {
                   measuringDevice = (MeasuringDevice)((List<object>)response.objects)[0];
               }

               return true;
           }
       }
        #region EVENT

        /// <summary>
        /// Connect runs on a tracked background thread named "connectThread" so the UI stays
        /// responsive during the scan.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            SharedMethods.StartThread(new ThreadStart(Connect), true, ref listThreads, "connectThread");
        }

        /// <summary>
        /// Runs synchronously on the UI thread with unplugDevice false.
        /// </summary>
        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            Disconnect();
        }

        /// <summary>
        /// Identical to buttonConnect_Click: scanning and connecting share the same Connect thread
        /// body.
        /// </summary>
        private void buttonScan_Click(object sender, EventArgs e)
        {
            SharedMethods.StartThread(new ThreadStart(Connect), true, ref listThreads, "connectThread");
        }

        #region Extranet events

        /// <summary>
        /// Only a logged-on SYSTEM_MANAGER may save, and only after confirming. waitSaveProcess is
        /// raised first so Disconnect is blocked while the dialog is open. It is cleared again on
        /// refusal or cancel; on confirmation it stays set once the save thread starts.
        /// </summary>
        private void btnSaveSensorInfo_Click(object sender, EventArgs e)
        {
            waitSaveProcess = true;

            if (m_LoggedOnContact != null && m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.SYSTEM_MANAGER)
            {
                StringBuilder message = new StringBuilder();
                message.Append("Are you sure to save the information?" + Environment.NewLine + Environment.NewLine);

                if (SafeThread.ShowModalMessageBox(this, message.ToString(), "Save information",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    EnableButtons(false);
                    EnablePanels(false);
                    SafeThread.SetCursor(this, Cursors.WaitCursor);
                    // Refresh is called directly because this handler runs on the UI thread.
                    this.Refresh();

                    // The thread reference is kept in saveProcessThread so the worker can remove
                    // itself from listThreads when done.
                    saveProcessThread = SharedMethods.StartThread(new ThreadStart(StartThreadSaveSettingsAndLookup), true, ref listThreads, "saveThread");
                }
                else
                {
                    waitSaveProcess = false;
                }
            }
            else
            {
                string message = "You do not have the necessary right to do this action";
                TextBoxLogger.AppendText(richTextBoxLog, false, message, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                SafeThread.ShowModalMessageBox(this, message, "Save information", MessageBoxButtons.OK, MessageBoxIcon.Error);

                waitSaveProcess = false;
            }
        }

        private void CONMONSenseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseForm();
        }

        private void btnRefreshSensorInfo_Click(object sender, EventArgs e)
        {
            ReloadDataFromExtranet();
        }

        private void btnRefreshAssignmentInfo_Click(object sender, EventArgs e)
        {
            ReloadDataFromExtranet();
        }

        /// <summary>
        /// Same permission, confirmation and waitSaveProcess handling as btnSaveSensorInfo_Click,
        /// but the started worker writes the information instead of saving it to the Extranet.
        /// </summary>
        private void btnWriteSensorInfo_Click(object sender, EventArgs e)
        {
            waitSaveProcess = true;
            if (m_LoggedOnContact != null && m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.SYSTEM_MANAGER)
            {
                StringBuilder message = new StringBuilder();
                message.Append("Are you sure to write the information?" + Environment.NewLine + Environment.NewLine);

                if (SafeThread.ShowModalMessageBox(this, message.ToString(), "Write information", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    EnableButtons(false);
                    EnablePanels(false);
                    SafeThread.SetCursor(this, Cursors.WaitCursor);
                    this.Refresh();
                    saveProcessThread = SharedMethods.StartThread(new ThreadStart(StartThreadWriteSensorInfo), true, ref listThreads, "saveThread");
                }
                else
                {
                    waitSaveProcess = false;
                }
            }
            else
            {
                string message = "You do not have the necessary right to do this action";
                waitSaveProcess = false;
                TextBoxLogger.AppendText(richTextBoxLog, false, message, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                SafeThread.ShowModalMessageBox(this, message, "Write information", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// Restores the log pane size from the saved setting, converted to a splitter distance for
        /// the current container height.
        /// </summary>
        private void CONMONSenseForm_Shown(object sender, EventArgs e)
        {
            splitContainer1.SplitterDistance = FormsMethods.GetSplitterDistance(Properties.SensorReadOut.Default.Size_Log_CONMONSENSE, splitContainer1.Size.Height);
        }

        /// <summary>
        /// reportThread is stored so GenerateVerificationReport can remove its own entry from
        /// listThreads in its finally block.
        /// </summary>
        private void btnGenerateReport_Click(object sender, EventArgs e)
        {
            reportThread = SharedMethods.StartThread(new ThreadStart(GenerateVerificationReport), true, ref listThreads, "reportThread");
        }

        /// <summary>
        /// Marking the wheel event as handled stops scrolling over the printer combo box from
        /// changing the selected printer.
        /// </summary>
        private void ComboBoxPrinter_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        private void cbPortCom_SelectionChangeCommitted(object sender, EventArgs e)
        {
            portComSelected = cbPortCom.SelectedItem.ToString();
        }

        /// <summary>
        /// Shows the selected multimeter's calibration date as yyyy-MM-dd and, when the item's text
        /// parses as an integer, assigns it to the multimeter setting without calling Save.
        /// </summary>
        private void cbMultimeterEqNo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            MeasuringDevice md = (MeasuringDevice)SafeThread.GetSelectedItem(cbMultimeterEqNo);
            if (md != null)
            {
                SafeThread.SetText(tbMultimeterCalibDueDate, md.CalibratedTill.ToString("yyyy-MM-dd"));

                int nMultimeterEqNo;
                if (SafeThread.GetSelectedItem(cbMultimeterEqNo).ToString() != string.Empty &&
                    int.TryParse(((object)SafeThread.GetSelectedItem(cbMultimeterEqNo)).ToString(), out nMultimeterEqNo))
                {
                    Properties.SensorReadOut.Default.CONMONSense_Input_Multimeter_EqNo = nMultimeterEqNo;
                }
            }
        }

        /// <summary>
        /// TestCo runs on a background thread that is not added to listThreads.
        /// </summary>
        private void btnTestCo_Click(object sender, EventArgs e)
        {
            SharedMethods.StartThread(new ThreadStart(TestCo), true);
        }

        /// <summary>
        /// Runs 50 scan cycles, logging the counter 1 to 50 in brown before each Scan, and
        /// disconnects after any cycle in which a sensor was found.
        /// </summary>
        private void TestCo()
        {
            for (int i = 0; i < 50; i++)
            {
                TextBoxLogger.AppendText(richTextBoxLog, string.Format("{0}", i + 1), Color.Brown, false, true);
                Scan();
                if (find)
                    Disconnect();
            }
        }

        /// <summary>
        /// A numeric selection such as "1234" is always stored in the microphone setting, whatever
        /// the device type. Non-numeric text goes to the DAQ setting when measuringDeviceType is
        /// DAQManager, and to the microphone setting otherwise. An empty text changes nothing.
        /// </summary>
        private void cbMicrophoneEqNo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            MeasuringDevice md = (MeasuringDevice)SafeThread.GetSelectedItem(cbMicrophoneDAQEqNo);
            if (md != null)
            {
                SafeThread.SetText(tbMicrophoneCalibDueDate, md.CalibratedTill.ToString("yyyy-MM-dd"));

                int nMicrophoneEqNo;
                string objString = ((object)SafeThread.GetSelectedItem(cbMicrophoneDAQEqNo)).ToString();
                if (objString != string.Empty && int.TryParse(objString, out nMicrophoneEqNo))
                {
                    Properties.SensorReadOut.Default.CONMONSense_Input_Micro_EqNo = nMicrophoneEqNo.ToString();
                }
                else if (objString != string.Empty)
                {
                    if (measuringDeviceType == MeasuringDeviceType.DAQManager)
                    {
                        Properties.SensorReadOut.Default.CONMONSense_Input_Daq_EqNo = objString;
                    }
                    else
                    {
                        Properties.SensorReadOut.Default.CONMONSense_Input_Micro_EqNo = objString;
                    }
                }
            }
        }

        /// <summary>
        /// ReportDir changes only when the dialog closes with OK; the current value is preselected.
        /// </summary>
        private void btnReportPathBrowse_Click(object sender, EventArgs e)
        {
            m_reportDirDialog.Description = "Choose the location for new reports";
            m_reportDirDialog.SelectedPath = ReportDir;
            if (m_reportDirDialog.ShowDialog() == DialogResult.OK)
            {
                ReportDir = m_reportDirDialog.SelectedPath;
            }
        }

        /// <summary>
        /// The URL is fetched before the id is checked. A negative equipment id only changes the
        /// log message to a warning, and the returned URL is still opened. Any exception, including
        /// one from GetSensorUrl, is logged instead of shown; in that case the message may contain
        /// an empty URL.
        /// </summary>
        private void lnkExtranetSensor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string sUrl = string.Empty;
            try
            {
                sUrl = m_extranet.GetSensorUrl(m_sensorInfoExtranet.p_ExtranetEquipmentId);

                if (m_sensorInfoExtranet.p_ExtranetEquipmentId >= 0)
                {
                    TextBoxLogger.AppendText(richTextBoxLog, false, "Navigating to " + sUrl,
                        TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                }
                else
                {
                    TextBoxLogger.AppendText(richTextBoxLog, false, "Sensor not found on SDT Extranet, navigating to all sensors.",
                        TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                }

                XdgOpen.ShellOpen.Start(sUrl);
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(richTextBoxLog, false, "Oops...could not navigate to " + sUrl + "! Maybe your firewall is blocking this ? (error: "
                    + ex.Message + ").", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }

        }

        /// <summary>
        /// Same pattern as the sensor link, using the assigned company id and the company URL.
        /// </summary>
        private void lnkExtranetCompanies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string sUrl = string.Empty;
            try
            {
                sUrl = m_extranet.GetCompanyUrl(m_sensorInfoExtranet.p_ExtranetAssignedCompanyId);

                if (m_sensorInfoExtranet.p_ExtranetAssignedCompanyId >= 0)
                {
                    TextBoxLogger.AppendText(richTextBoxLog, false, "Navigating to " + sUrl,
                        TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                }
                else
                {
                    TextBoxLogger.AppendText(richTextBoxLog, false, "Company not found on SDT Extranet, navigating to all companies.",
                        TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                }

                XdgOpen.ShellOpen.Start(sUrl);
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(richTextBoxLog, false, "Oops...could not navigate to " + sUrl + "! Maybe your firewall is blocking this ? (error: "
                    + ex.Message + ").", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
        }

        /// <summary>
        /// Mirrors the equipment number into the PCB number box and refreshes the sensor type
        /// derived from it on every edit.
        /// </summary>
        private void tbEqNo_TextChanged(object sender, EventArgs e)
        {
            string eqNo = SafeThread.GetText(tbEqNo);

            SafeThread.SetText(tbPcbNo, eqNo);
            SafeThread.SetText(tbSensorType, DetermineSensorType(eqNo));
        }

        /// <summary>
        /// TryParse sets eqNo to 0 on failure, overriding the -1, so non-numeric text or 0 leaves
        /// the box unchanged; "12" becomes "13". The resulting text change then updates the PCB
        /// number and sensor type through tbEqNo_TextChanged.
        /// </summary>
        private void buttonEquipmentNoPlus_Click(object sender, EventArgs e)
        {
            int eqNo = -1;
            Int32.TryParse(SafeThread.GetText(tbEqNo).Trim(), out eqNo);
            if (eqNo > 0)
            {
                SafeThread.SetText(tbEqNo, (eqNo + 1).ToString());
            }
        }

        /// <summary>
        /// Decrements only from values above 0, so "1" becomes "0" and nothing goes below zero.
        /// </summary>
        private void buttonEquipmentNoMinus_Click(object sender, EventArgs e)
        {
            int eqNo = -1;
            Int32.TryParse(SafeThread.GetText(tbEqNo).Trim(), out eqNo);
            if (eqNo > 0)
            {
                SafeThread.SetText(tbEqNo, (eqNo - 1).ToString());
            }
        }

        /// <summary>
        /// Resets a highlighted control when its value changes: checkboxes return to the system
        /// control colour and other controls to white.
        /// </summary>
        private void control_ChangedBackColor(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                (sender as CheckBox).BackColor = SystemColors.Control;
            }
            else
            {
                (sender as Control).BackColor = Color.White;
            }
        }

        /// <summary>
        /// Resets text colour to black, clearing the red or green state set by
        /// GenerateVerificationReport when the user edits a value.
        /// </summary>
        private void control_ChangedForeColor(object sender, EventArgs e)
        {
            SafeThread.SetForeColor(sender as Control, Color.Black);
        }

        /// <summary>
        /// Unlike the combo box handlers, the checkbox handlers save the settings immediately.
        /// </summary>
        private void checkBoxDocPrint_Click(object sender, System.EventArgs e)
        {
            Properties.SensorReadOut.Default.CONMONSense_Input_PrintWordDoc = SafeThread.GetChecked(checkBoxDocPrint);
            Properties.SensorReadOut.Default.Save();
        }

        private void checkBoxDocOpen_Click(object sender, System.EventArgs e)
        {
            Properties.SensorReadOut.Default.CONMONSense_Input_OpenWordDoc = SafeThread.GetChecked(checkBoxDocOpen);
            Properties.SensorReadOut.Default.Save();
        }
        #endregion
    }
}
