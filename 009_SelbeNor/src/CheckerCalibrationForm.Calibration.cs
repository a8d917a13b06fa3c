/*
 * Runs a checker calibration. After an optional user confirmation, it drives the SinuTest
 * generator through 13 amplification steps from 0 to 72 dB. At each step it reads the checker's
 * RMS level, computes a new compensation value, writes it and verifies it. Results for each step
 * go to the on-screen table, the log text box, the shared inputSignal, before and after arrays,
 * and a list of VerificationDataChecker records. After the sweep, the compensation is written to
 * the checker, the checker port is closed and the calibration is recorded on the extranet whatever
 * the outcome. A report, its upload and a calibration key follow only when result is still true,
 * and InvalidPath gives the report generator a fallback folder.
 */
using Infragistics.Win.Misc;
using SDT.SharedClasses;
using SDT.SharedClasses.Controls.Forms;
using SDT.SharedClasses.Controls.UserControls;
using SDT.SharedClasses.Enums;
using ExtranetUserGroup = GARRALIA.SharedClasses.Enums.ExtranetUserGroup;
using SDT.SharedClasses.Helpers;
using SDT.SharedClasses.Menu;
using SDTUpdater;
using SharedFormsClasses.Controls;
using SharedFormsClasses.Helpers;
using SingletonLogger;
using Logger = SingletonLogger.Logger;
using SinuTestCommunication;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface;
using WordGenerator.Generators;
using Infragistics.Shared;
using SharedFormsClasses.Print;
using SDT270Updater.Helpers;
using SDT270Updater.SDTChecker;

namespace SelbeNor
{
    public partial class CheckerCalibrationForm : Form
    {
        #region Methods
        /// <summary>
        /// Returns true only when the device is connected, the user is in the Service group or
        /// answers Yes, a SinuTest is selected, both serial ports open and no channel runs out of
        /// attempts. Every other path returns false. A report or upload exception does not change
        /// the result.
        /// </summary>
        private bool Calibration()
        {
            ResetValuesCalibrationTable();
            SafeThread.SetEnability(gbCalibration, true);
            int offset; //Dedicated to SDT265 and SDT275
            int maxLevel;
            bool proceed = false;
            bool result = true;

            // The branch below reads sinutestSDTDeviceConnected. When it is false, the method
            // returns false without writing anything to the log.
            CheckConnectionBetweenSinutestAndDevice();
            SafeThread.SetEnability(buttonCalib, false);
            if (sinutestSDTDeviceConnected == true)
            {
                //Confirmation only for Pro User
                if (m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.Service)
                {
                    // Service group users skip the prompt. All other groups get a Yes/No dialog
                    // saying a successful calibration is invoiced, and any answer but Yes ends the
                    // method.
                    proceed = true;
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("The device will be calibrated. On success, you will be invoiced automatically." + Environment.NewLine + Environment.NewLine);
                    sb.Append("Please verify the displayed assignment information. If incorrect, please click no and first update SDT Extranet" + Environment.NewLine + Environment.NewLine);
                    sb.Append("Do you want to continue?" + Environment.NewLine);
                    proceed = (SafeThread.ShowModalMessageBox(this, sb.ToString(), "Verify assignment", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);
                }

                // Declining returns before any port is opened or any hardware setting is changed.
                if (proceed == false)
                {
                    Logger.TextBoxLogger.AppendText(tboxLog, "Calibration not started ", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                    result = false;
                    return result;
                }

                offset = 0;
                if (m_deviceInfo != null)
                {
                    // SDT265, SDT275 and SDT270 Predator get offset 30. Every other type, and a
                    // null m_deviceInfo, keep 0. The offset lowers the generator level and reduces
                    // the 30 added to each RMS reading: offset 30 adds 0, and offset 0 adds 30.
                    if (((m_deviceInfo.p_DeviceType == DeviceType.SDT_TYPE_265) || (m_deviceInfo.p_DeviceType == DeviceType.SDT_TYPE_275) || (m_deviceInfo.p_DeviceType == DeviceType.SDT_TYPE_270PREDATOR)))
                    {
                        offset = 30;
                    }
                }
                // Channels run 0, 6, ..., 72, which is 13 steps. They index inputSignal, before
                // and after at chanel / 6 = 0..12, so those arrays need at least 13 elements.
                maxLevel = 72;
                int frequency = 40000;

                // A negative selectedIndexSinutest means no generator is chosen. The method then
                // logs, returns false and opens neither port.
                if (selectedIndexSinutest >= 0)
                {
                    SafeThread.InvokeMethod(this, new ThreadStart(tboxLog.Clear));
                    Logger.TextBoxLogger.AppendText(tboxLog, "Calibration started", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                    //Open the Sinutest port
                    try
                    {
                        // Any exception from opening the port is caught and turned into a false
                        // result.
                        OpenSinuTestPort(m_sinutest.p_PortName);
                    }
                    catch (Exception)
                    {
                        Logger.TextBoxLogger.AppendText(tboxLog, "Unable to open SinuTest serial port, test aborted", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                        Application.DoEvents();
                        result = false;
                        return result;
                    }
                    // The frequency is set once for the whole sweep. The same value is copied into
                    // every measurement record.
                    m_sinutest.UpdateFrequency(false, frequency);
                    //Open the Checker port
                    if (!m_Checker.OpenCheckerPort(m_Checker.p_checkerCommunication.PortName))
                    {
                        Logger.TextBoxLogger.AppendText(tboxLog, "Unable to open Checker serial port, test aborted", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                        Application.DoEvents();
                        result = false;
                        return result;
                    }

                    // Compensation values are loaded before the sweep. The 100 ms pauses surround
                    // the load command.
                    Logger.TextBoxLogger.AppendText(tboxLog, "Load Compensation Values", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                    Application.DoEvents();
                    Thread.Sleep(100);
                    m_Checker.p_checkerCommunication.LoadCompensation();
                    Thread.Sleep(100);

                    Logger.TextBoxLogger.AppendText(tboxLog, "Start Measure", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                    Application.DoEvents();
                    //Start Measurement
                    int oldPeriod = m_Checker.p_checkerCommunication.GetPeriod();
                    // The current period is saved here and restored after the sweep. During
                    // measurement it is forced to 1000, and 500 ms pass before the first channel.
                    m_Checker.p_checkerCommunication.setPeriod(1000);
                    m_Checker.p_checkerCommunication.StartMeasure();
                    Thread.Sleep(500);
                    //This list is to instanciated the verificationMeasurement for the extranet
                    List<VerificationDataChecker> calibrationMeasurmentList = new List<VerificationDataChecker>();

                    //chanel
                    for (int chanel = 0; chanel <= maxLevel; chanel += 6)
                    {
                        // With the post-decrement test, the body runs up to three times: the test
                        // sees 2, then 1, then 0. After the third failure the counter is left at
                        // -1, the value checked after the loop. A break on success leaves it at 2,
                        // 1 or 0.
                        int NumberOfTry = 2;

                        do {
                            #region Init Interface
                            // Runs at the start of every attempt, retries included, for each of
                            // the four table columns of this channel.
                            OnCalibrationBeforeAction(chanel, TableCalibColumn.GENERATOR);
                            OnCalibrationBeforeAction(chanel, TableCalibColumn.COMP);
                            OnCalibrationBeforeAction(chanel, TableCalibColumn.BEFOREINT);
                            OnCalibrationBeforeAction(chanel, TableCalibColumn.AFTERINT);
                            #endregion Init Interface

                            // A new record is made for each attempt. It joins
                            // calibrationMeasurmentList only when a verification reading is taken.
                            // A channel that reaches verification on several attempts adds several
                            // records, and an attempt rejected for its compensation value adds
                            // none.
                            VerificationDataChecker calibrationMeasurement = new VerificationDataChecker();
                            calibrationMeasurement.Frequency = (float)frequency;
                            Logger.TextBoxLogger.AppendText(tboxLog, "Calibration @ " + chanel + " [dB]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                            Application.DoEvents();

                            Logger.TextBoxLogger.AppendText(tboxLog, "Set Amplification : " + chanel + " [dB]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                            Application.DoEvents();
                            // The amplification must be set before the compensation read and the
                            // RMS readings below, since they all refer to this channel.
                            m_Checker.p_checkerCommunication.SetAmplification(chanel);
                            //Get Current Compensation
                            float compensation = m_Checker.p_checkerCommunication.GetCompensation(chanel);
                            // This is the compensation active before this attempt. It is
                            // subtracted in the RAW log value and in the new compensation below,
                            // and on a retry it is the value written by the previous attempt.
                            Logger.TextBoxLogger.AppendText(tboxLog, "Get Current Amplification Compensation : " + compensation.ToString("0.00"), Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                            AddMesureInTable(compensation.ToString("0.000"), chanel, TableCalibColumn.COMP);
                            Application.DoEvents();
                            //Generator level
                            int signalLevel = 100 - chanel - offset;
                            // The generator level falls 1 dB per dB of amplification and is
                            // clamped to 20..100. E.g. chanel 12 with offset 30 gives 58. Chanel
                            // 72 with offset 30 gives -2, raised to 20. Chanel 72 with offset 0
                            // gives 28.
                            if (signalLevel > 100)
                                signalLevel = 100;
                            if (signalLevel < 20)
                                signalLevel = 20;

                            // Stored per step for the report. A retry overwrites the same slot
                            // with the same level.
                            inputSignal[chanel / 6] = signalLevel;
                            calibrationMeasurement.InputSignal = (float)signalLevel;
                            calibrationMeasurement.Amplifcation = (float)chanel;
                            Logger.TextBoxLogger.AppendText(tboxLog, "SinusTest output " + signalLevel + " [dBµV]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                            AddMesureInTable(signalLevel.ToString(), chanel, TableCalibColumn.GENERATOR);
                            m_sinutest.SetupSDT270Signal(SinuTestCommunicationClass.Channel.ChSinusIn, (float)signalLevel, DeviceFamilyType.SDT_FAMILY_SDT270);
                            Application.DoEvents();
                            //Waiting that dB of checker and db of SinuTest are equal
                            Thread.Sleep(4000);
                            //Measurement
                            float measure = m_Checker.p_checkerCommunication.GetRMS();
                            // The logged RAW value removes the current compensation. before[]
                            // keeps the reading with it, shifted only by 30 - offset.
                            Logger.TextBoxLogger.AppendText(tboxLog, "RAW Measure : " + (measure + (30 - offset) - compensation).ToString("0.00") + " [dB]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                            Application.DoEvents();

                            before[chanel / 6] = (measure + (30 - offset));
                            calibrationMeasurement.BeforeIntervention = (float)before[chanel / 6];
                            Logger.TextBoxLogger.AppendText(tboxLog, "Before : " + before[chanel / 6].ToString("0.00") + " [dB]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                            // The signal level is passed along with the value so the table cell
                            // can relate the reading to the generator output.
                            AddMesureInTable(before[chanel / 6].ToString("0.00"), chanel, TableCalibColumn.BEFOREINT, signalLevel);
                            Application.DoEvents();

                            //Difference
                            float difference = (signalLevel - (measure + (30 - offset) - compensation));
                            // The new compensation is the generator level minus the shifted
                            // reading without the current compensation. E.g. level 70, offset 0,
                            // RMS 38.5, compensation 2.0: 38.5 + 30 - 2.0 = 66.5, so difference =
                            // 3.5, which lies in the accepted 0..5 window and is written.
                            Logger.TextBoxLogger.AppendText(tboxLog, "New Compensation value : " + difference.ToString("0.00"), Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                            AddMesureInTable(difference.ToString("0.000"), chanel, TableCalibColumn.COMP);
                            Application.DoEvents();
                            // A value below 0 or above 5 is only logged and nothing is written.
                            // The body ends, so the attempt counts as failed and the channel is
                            // retried.
                            if (difference < 0.00)
                            {
                                Logger.TextBoxLogger.AppendText(tboxLog, "Compensation value is too low", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                                Application.DoEvents();
                            }
                            else if (difference > 5.00)
                            {
                                Logger.TextBoxLogger.AppendText(tboxLog, "Compensation value is too high", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                                Application.DoEvents();
                            }
                            else
                            {
                                //Compensation setting
                                m_Checker.p_checkerCommunication.SetCompensation(chanel, difference);
                                // SetCompensation targets only the current channel. After the 2 s
                                // pause, the verification reading must land within 0.5 dB of the
                                // generator level.
                                Thread.Sleep(2000);

                                //Verification
                                Logger.TextBoxLogger.AppendText(tboxLog, "Check " + chanel + " [dB]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                                Logger.TextBoxLogger.AppendText(tboxLog, "SinusTest output " + signalLevel + " [dBµV]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                                measure = m_Checker.p_checkerCommunication.GetRMS();
                                measure += (30 - offset);
                                Logger.TextBoxLogger.AppendText(tboxLog, "Measure : " + measure.ToString("0.00") + " [dB]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                                Application.DoEvents();

                                // after[] and the record are filled before the 0.5 dB test. A
                                // failed verification still leaves its value here and its record
                                // in the list.
                                after[chanel / 6] = (measure);
                                calibrationMeasurement.AfterIntervention = (float)after[chanel / 6];
                                calibrationMeasurmentList.Add(calibrationMeasurement);

                                // A delta above 0.5 dB is only logged, and falling out of the body
                                // uses up one attempt.
                                if ((Math.Abs(measure - signalLevel) > 0.5))
                                {
                                    Logger.TextBoxLogger.AppendText(tboxLog, "Calibration check failed, Delta = " + Math.Abs(measure - signalLevel).ToString("0.00"), Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                                    Application.DoEvents();
                                }
                                else
                                {
                                    Logger.TextBoxLogger.AppendText(tboxLog, "After : " + after[chanel / 6].ToString("0.00") + " [dB]", Logger.TextBoxLogger.GetLogColor(LogLevel.Success));
                                    AddMesureInTable(after[chanel / 6].ToString("0.00"), chanel, TableCalibColumn.AFTERINT, signalLevel);
                                    Application.DoEvents();
                                    // An extra check runs only when m_deviceInfo is set and the
                                    // type is not one of the three offset types. The generator
                                    // moves 6 dB above the calibration level and then 6 dB below
                                    // it, and each reading must stay within 3 dB. E.g. level 70 is
                                    // checked at 76 and 64, and level 28 at 34 and 22.
                                    if ((m_deviceInfo != null) && ((m_deviceInfo.p_DeviceType != DeviceType.SDT_TYPE_265)
                                        && (m_deviceInfo.p_DeviceType != DeviceType.SDT_TYPE_275)
                                        && (m_deviceInfo.p_DeviceType != DeviceType.SDT_TYPE_270PREDATOR)))
                                    {
                                        signalLevel = signalLevel + 6;
                                        // A raised level above 100 skips this reading, but the
                                        // lower reading below still runs.
                                        if (signalLevel <= 100)
                                        {
                                            Logger.TextBoxLogger.AppendText(tboxLog, "SinusTest output " + signalLevel + " [dBµV]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                                            m_sinutest.SetupSDT270Signal(SinuTestCommunicationClass.Channel.ChSinusIn, (float)signalLevel, DeviceFamilyType.SDT_FAMILY_SDT270);
                                            Application.DoEvents();
                                            Thread.Sleep(2000);
                                            //Measurement
                                            measure = m_Checker.p_checkerCommunication.GetRMS();
                                            measure += (30 - offset);
                                            Logger.TextBoxLogger.AppendText(tboxLog, "Measure : " + measure.ToString("0.00") + " [dB]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                                            Application.DoEvents();
                                            if ((Math.Abs(measure - signalLevel) > 3.00))
                                            {
                                                Logger.TextBoxLogger.AppendText(tboxLog, "Calibration check failed, Delta = " + Math.Abs(measure - signalLevel).ToString("0.00"), Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                                                Application.DoEvents();
                                                // continue in a do-while jumps to the NumberOfTry
                                                // test. A failure here uses up an attempt and
                                                // repeats the whole channel, including a new
                                                // compensation value.
                                                continue;
                                            }
                                        }
                                        // Subtracting 12 from the raised level gives 6 below the
                                        // original. A result under 20 skips the reading, e.g.
                                        // level 22 would test 16.
                                        signalLevel = signalLevel - 12;
                                        if (signalLevel >= 20)
                                        {
                                            Logger.TextBoxLogger.AppendText(tboxLog, "SinusTest output " + signalLevel + " [dBµV]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                                            m_sinutest.SetupSDT270Signal(SinuTestCommunicationClass.Channel.ChSinusIn, (float)signalLevel, DeviceFamilyType.SDT_FAMILY_SDT270);
                                            Application.DoEvents();
                                            Thread.Sleep(2000);
                                            //Measurement
                                            measure = m_Checker.p_checkerCommunication.GetRMS();
                                            measure += (30 - offset);
                                            Logger.TextBoxLogger.AppendText(tboxLog, "Measure : " + measure.ToString("0.00") + " [dB]", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                                            Application.DoEvents();
                                            if ((Math.Abs(measure - signalLevel) > 3.00))
                                            {
                                                Logger.TextBoxLogger.AppendText(tboxLog, "Calibration check failed, Delta = " + Math.Abs(measure - signalLevel).ToString("0.00"), Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                                                Application.DoEvents();
                                                continue;
                                            }
                                        }
                                    }
                                    // Reached only when verification passed and, for other device
                                    // types, both extra readings stayed within 3 dB.
                                    Logger.TextBoxLogger.AppendText(tboxLog, "Calibration @ " + chanel + " [dB] successfull !", Logger.TextBoxLogger.GetLogColor(LogLevel.Success));
                                    //Calibration success !
                                    break;
                                }
                            }
                        } while (NumberOfTry-- > 0);
                        // Reached only after all three attempts failed. The loop still moves on to
                        // the next channel, so later channels are calibrated even though result is
                        // now false.
                        if (NumberOfTry == -1)
                        {
                            //Calbriation failed !
                            Logger.TextBoxLogger.AppendText(tboxLog, "Calibration Failed, Test Aborted", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                            ResetLabelCalibration(chanel);
                            result = false;
                        }
                    }
                    // Measurement stops and WriteCompensation is sent whether or not any channel
                    // failed.
                    m_Checker.p_checkerCommunication.StopMeasure();

                    //Without having restarted the carte, we have to write the values in memory
                    m_Checker.p_checkerCommunication.WriteCompensation();

                    // The period saved before the sweep is restored before the checker port is
                    // closed.
                    m_Checker.p_checkerCommunication.setPeriod(oldPeriod);
                    Logger.TextBoxLogger.AppendText(tboxLog, "Calibration finished", Logger.TextBoxLogger.GetLogColor(LogLevel.Success));
                    Logger.TextBoxLogger.AppendText(tboxLog, "Save compensation values", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));

                    CloseCheckerPort();

                    Logger.TextBoxLogger.AppendText(tboxLog, "Device wait", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
                    // The extranet calibration record is created for both outcomes, with the
                    // result flag and every collected record.
                    CreateDeviceCalibrationExtranet(result, calibrationMeasurmentList);

                    //Calibration
                    if (result == true)
                    {
                        // The due date is CalibrationMonthsValid months from now. It goes into
                        // both the report and the calibration key.
                        DateTime dueDate = DateTime.Now.AddMonths(CalibrationMonthsValid);
                        string report = string.Empty;

                        m_reportGenerator = new ReportGenerator();
                        // InvalidPath is attached so the generator can switch ReportDir to a
                        // fallback folder when the configured one cannot be used.
                        m_reportGenerator.m_delegateInvalidPath += new SDT.SharedClasses.Helpers.DelegateInvalidPath(InvalidPath);
                        m_reportGenerator.MultimeterDevice = m_MultimeterDevice;
                        m_reportGenerator.SinutestDevice = m_SinutestDevice;
                        m_reportGenerator.Device = m_deviceInfo;
                        m_reportGenerator.ReportNo = m_CalibrationSession.p_id;
                        m_reportGenerator.GeneratedOn = DateTime.Now;
                        m_reportGenerator.DueDate = dueDate;
                        m_reportGenerator.Operator = m_LoggedOnContact;
                        m_reportGenerator.ReportDocDir = ReportDir;
                        try
                        {
                            // The three arrays filled during the sweep feed the report, together
                            // with the open, print and printer settings read from the form.
                            report = m_reportGenerator.Generate(inputSignal, before, after, cbDocOpenChecked, cbDocPrintChecked, comboPrinterText);
                            Logger.TextBoxLogger.AppendText(tboxLog, report, Logger.TextBoxLogger.GetLogColor(LogLevel.Success));

                            Thread.Sleep(500);
                            // The upload runs only after Generate has returned without an
                            // exception.
                            UploadReportToExtranet();
                        }
                        catch (Exception e)
                        {
                            // A generation or upload failure is only logged. The success message
                            // and CreateCalibrationKey below still run.
                            Logger.TextBoxLogger.AppendText(tboxLog, "Report could not be stored on database (error=" + e.Message + ")", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                        }

                        Logger.TextBoxLogger.AppendText(tboxLog, "Calibration successful", Logger.TextBoxLogger.GetLogColor(LogLevel.Success));
                        ///Send Cal Values to DB
                        if (m_deviceInfo != null)
                        {
                            // The key uses the device's equipment and PCB numbers, a start of now
                            // and the same due date as the report.
                            CreateCalibrationKey(m_deviceInfo.p_EquipmentNr, m_deviceInfo.p_PcbNr, DateTime.Now, dueDate);
                        }
                        else
                        {
                            Logger.TextBoxLogger.AppendText(tboxLog, "Device info is null. Device calibration can not be crated on extranet", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                        }
                    }
                    else
                    {
                        Logger.TextBoxLogger.AppendText(tboxLog, "Calibration not successful", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                    }
                    // Both outcomes end by sending the log mail and closing the SinuTest port. The
                    // checker port was closed earlier.
                    SendLogMail();
                    CloseSinuTestPort();
                }
                else
                {
                    Logger.TextBoxLogger.AppendText(tboxLog, "SinuTest device not found, calibration aborted", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Handler for the report generator's invalid-path delegate. It points ReportDir at a
        /// Reports subfolder of the folder from General.GetSaveStorageFolder and logs the new path
        /// as a warning. Only ReportDir changes, so later runs of Calibration also use the new
        /// folder.
        /// </summary>
        private void InvalidPath()
        {
            ReportDir = General.GetSaveStorageFolder(null) + "Reports\\";
            Logger.TextBoxLogger.AppendText(tboxLog, "The path of the report has been changed because the given path is inaccessible (no administrator rights)! New path : " + ReportDir, Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));
        }
        #endregion

    }
}
