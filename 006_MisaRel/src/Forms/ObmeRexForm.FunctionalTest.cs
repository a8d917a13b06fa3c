/*
 * Runs the bench functional test on a connected device and returns whether every recorded step
 * passed. First it checks log-on, the connection and registration. Then it stops the device app
 * and binds the report to a calibration session. Next it drives the SinuTest output and the
 * calibration helper to read analog, supply, ultrasound, I2C and TEDS values for channels 2 and 3,
 * adding one named result per step to the shared report m_funcTestReport. Each measured step is
 * retried a fixed number of times, and an unchecked channel is recorded as NotTested. The outcome
 * can then be stored on the extranet, rendered as a document and uploaded, while a finally block
 * restarts the device app, closes connections and reinstalls an FPGA image when the form flags it.
 */
using static MisaRel.Communication.GARRALIA270.ObmeRex;
using MisaRel.Helpers;
using GARRALIA.SharedClasses.Enums;
using static GARRALIA.SharedClasses.FunctionalTest;
using SharedFormsClasses.Controls;
using SingletonLogger.Logger;
using SinuTestCommunication;
using System;
using System.Threading;
using System.Windows.Forms;
using static WebserviceInterface.ExtranetProxy;

namespace MisaRel.Forms
{
    public partial class ObmeRexForm : Form
    {
        /// <summary>
        /// Returns true only when the run gets as far as reading the report's IsOk and that value
        /// is true; a refused run, or an exception before IsOk is read, returns false. _initOnly
        /// skips device detection and uses a local session with id -1. _initCalibration keeps the
        /// session the form already holds instead of creating one on the extranet.
        /// _calibDocToAppendTo chooses between appending to an existing calibration document and
        /// writing a new one under ReportDir. The other flags switch the update, storage, document,
        /// upload and mail steps on or off independently.
        /// </summary>
        private bool StartFunctionalTest(bool _generateDoc, bool _openDoc, bool _sendLogMail, bool _storeDocOnDb, bool _updateDevice, bool _initCalibration, bool _storeResultsOnDb, bool _initOnly, bool _doInit, string _calibDocToAppendTo)
        {
            // Set first and cleared only after the finally block, so it stays set for the whole
            // run including cleanup.
            IsFuncTestRunning = true;
            bool testResult = false;
            // Filled by the channel 2 supply step and reused by the channel 3 supply step, which
            // only reads again while this is still false.
            bool bExtSupplyVoltage = false;
            bool bExtSupplyVoltageInjected = false;

            // Set when a user at InstrumentationGroup level or below tests a device that is not
            // yet registered; it suppresses both storing results and uploading the document.
            bool skipFireAA = false;

            // One variable carries each step's outcome until it is added to the report, so every
            // step must assign it on all paths before its Add.
            TestResult indTestRes = TestResult.Fail;
            float voltage = 0;
            // InitTest when no calibration document is given; with one, CalibrationReport when
            // _doInit is true and Recalibration otherwise. The type chooses the print checkbox and
            // is passed to the upload.
            DocumentType docType = DocumentType.InitTest;
            if (_calibDocToAppendTo != null && _calibDocToAppendTo != string.Empty)
            {
                if (_doInit == true)
                {
                    docType = DocumentType.CalibrationReport;
                }
                else
                {
                    docType = DocumentType.Recalibration;
                }
            }

            // Cleared before the try, so a failure while building the new report leaves no report
            // from an earlier run in the field.
            m_funcTestReport = null;
            try
            {
                m_funcTestReport = new Entity.FunctionalTestReport();
                // The checks below run in order, and the first that fails logs an error and skips
                // the whole test. The finally block still runs, so the app restart, connection
                // close and FPGA reinstall happen even when nothing was measured.
                if (!m_loggedOn)
                {
                    TextBoxLogger.AppendText(txtLogBox, "Not logged on!", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                }
                else if (!_initOnly && DetectDevice(false, false) == false)
                {
                    // DetectDevice is not called at all in init-only mode, so an init-only run
                    // never fails at this check.
                    TextBoxLogger.AppendText(txtLogBox, "Connection problem occured. Please try again.", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                }
                else if ((m_LoggedOnContact.Company.CompanyRole > SDT.SharedClasses.Enums.ExtranetCompanyRole.InstrumentationGroup) && (m_garralia270devInfoExtranet.p_ExtranetEquipmentId < 1))
                {
                    // Only companies whose role compares greater than InstrumentationGroup are
                    // held to this rule; for them a device without an extranet id of at least 1 is
                    // refused outright.
                    TextBoxLogger.AppendText(txtLogBox, "Device not found on GARRALIA Extranet! No actions allowed before device has been registered.", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                }
                else if ((m_LoggedOnContact.Company.CompanyRole > SDT.SharedClasses.Enums.ExtranetCompanyRole.InstrumentationGroup) && (m_garralia270devInfo.p_EquipmentNr == 270990000 || m_garralia270devInfo.p_EquipmentNr == 0))
                {
                    // For the same roles, an equipment number of 270990000 or 0 counts as not
                    // registered, as the message states, and the test is refused.
                    TextBoxLogger.AppendText(txtLogBox, "Device does not seem to have been registered by GARRALIA (factory equipment No.)! No actions allowed before device has been registered.", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                }
                else
                {
                    // Users at InstrumentationGroup or below reach this point even for
                    // unregistered devices, and the same three conditions then only set skipFireAA
                    // and log a warning. For example, extranet id 0 with equipment number
                    // 270123456 passes the checks above for such a user and runs with storage and
                    // upload turned off.
                    if ((m_garralia270devInfoExtranet.p_ExtranetEquipmentId < 1) || (m_garralia270devInfo.p_EquipmentNr == 270990000) || (m_garralia270devInfo.p_EquipmentNr == 0))
                    {
                        skipFireAA = true;
                        TextBoxLogger.AppendText(txtLogBox, "Device not yet fully initialized/registered on GARRALIA Extranet! GARRALIA user logged on, so continuing process. Warning: results will not be stored on GARRALIA Extranet.", TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                    }
                    if (_updateDevice == true)
                    {
                        // Runs before the app is stopped and before any session is created or
                        // reused.
                        StartDynamicUpdate(_doInit, false);
                    }
                    // The device app is stopped before the measurements. It is restarted in
                    // finally only when statusGARRALIA270 is true.
                    StopGARRALIA270App();
                    if (_initOnly)
                    {
                        // An init-only run gets a fresh in-memory session with id -1 and creates
                        // nothing on the extranet.
                        m_CalibrationSession = new GARRALIA.SharedClasses.CalibrationSession();
                        m_CalibrationSession.p_id = -1;
                    }
                    else if (_initCalibration == false)
                    {
                        // When neither init-only nor _initCalibration is set, a calibration record
                        // is created on the extranet; with _initCalibration set, the session the
                        // form already holds is used as is.
                        CreateDeviceCalibrationExtranet(false, true);
                    }
                    // Without a session the report carries -1 as both its session id and its
                    // report number.
                    if (m_CalibrationSession != null)
                    {
                        m_funcTestReport.SessionId = m_CalibrationSession.p_id;
                        // The report number always equals the session id, so an init-only run
                        // produces report number -1.
                        m_funcTestReport.ReportNo = m_funcTestReport.SessionId;
                    }
                    else
                    {
                        m_funcTestReport.SessionId = -1;
                        m_funcTestReport.ReportNo = -1;
                    }
                    m_funcTestReport.MultimeterDevice = m_MultimeterDevice;
                    m_funcTestReport.SinutestDevice = m_SinutestDevice;
                    m_funcTestReport.Device = m_garralia270devInfo;
                    m_funcTestReport.GeneratedOn = DateTime.Now;
                    m_funcTestReport.Operator = m_LoggedOnContact;
                    // USB is recorded as passed without a separate check; reaching this point
                    // means the connection check above passed, or was skipped in init-only mode.
                    m_funcTestReport.TestResults.Add("USB", TestResult.Ok);
                    TextBoxLogger.AppendText(txtLogBox, "USB test OK", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);

                    // The SinuTest DC output is set to the ix3V3 level and read back on Sensor2A.
                    // Up to three attempts are made and the first success breaks out; from the
                    // second attempt on, log lines carry a [RETRY n] prefix.
                    if (advActForm.chkBoxStepsChannel2.Checked)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            // Reset on each attempt so a failed attempt does not keep the previous
                            // attempt's reading; after three failures the stored value is whatever
                            // the last attempt left, 0 unless the read wrote it before throwing.
                            voltage = 0;
                            try
                            {
                                m_garralia270_calib.UpdateSinuTestDCOutSignal(SinuTestCommunicationClass.DCOutChannel.ix3V3);
                                m_garralia270_calib.ReadGARRALIA270Voltage(DCADCChannel.Sensor2A, ref voltage); // 3.3V test
                                // Any reading that does not throw counts as OK; no range is
                                // checked here.
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Analog A test for sensor 2 OK (value=" + voltage.ToString() + ")"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                indTestRes = TestResult.Ok;
                                break;
                            }
                            catch (Exception e)
                            {
                                // A failed attempt logs the exception message and calls
                                // AskToStopTest with it before the loop tries again; if all three
                                // attempts fail, indTestRes is left as Fail.
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Analog A test for sensor 2 NOK (error=" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                indTestRes = TestResult.Fail;
                                AskToStopTest(e);
                            }
                        }
                        // A value is stored only when the channel was tested; an unchecked channel
                        // adds a NotTested result and no value.
                        m_funcTestReport.TestValues.Add("AnalogA_2", voltage);
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("AnalogA_2", indTestRes);

                    // Same pattern as analog A, driven at the ix1V2 output level and read on
                    // Sensor2B.
                    if (advActForm.chkBoxStepsChannel2.Checked)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            voltage = 0;
                            try
                            {
                                m_garralia270_calib.UpdateSinuTestDCOutSignal(SinuTestCommunicationClass.DCOutChannel.ix1V2);
                                m_garralia270_calib.ReadGARRALIA270Voltage(DCADCChannel.Sensor2B, ref voltage); // 1.2 V!
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Analog B test for sensor 2 OK (value=" + voltage.ToString() + ")"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                indTestRes = TestResult.Ok;
                                break;
                            }
                            catch (Exception e)
                            {
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Analog B test for sensor 2 NOK (error=" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                indTestRes = TestResult.Fail;
                                AskToStopTest(e);
                            }
                        }
                        m_funcTestReport.TestValues.Add("AnalogB_2", voltage);
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("AnalogB_2", indTestRes);

                    // The supply read runs even when channel 2 is unchecked, because the channel 3
                    // step reuses bExtSupplyVoltage. With channel 2 checked, a missing injected
                    // supply is failed and retried; with it unchecked, the first read that
                    // succeeds ends the loop as NotTested.
                    for (int i = 0; i < 3; i++)
                    {
                        // Both flags are reset on each attempt so values left by a failed attempt
                        // do not carry into the next one.
                        bExtSupplyVoltageInjected = false;
                        bExtSupplyVoltage = false;
                        try
                        {
                            m_garralia270_calib.ReadExtSupplyVoltage(ref bExtSupplyVoltageInjected, ref bExtSupplyVoltage);
                            if (advActForm.chkBoxStepsChannel2.Checked)
                            {
                                if (bExtSupplyVoltageInjected == false)
                                {
                                    // A read that works but reports no injected supply is turned
                                    // into an exception, so it follows the same log, retry and
                                    // AskToStopTest path as a failed read.
                                    throw new Exception("value=false");
                                }
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "External supply voltage test for sensor 2 OK (value=true)"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                indTestRes = TestResult.Ok;
                            }
                            else
                            {
                                indTestRes = TestResult.NotTested;
                            }
                            // Reached after any read that does not throw, so at most one
                            // successful read is made.
                            break;
                        }
                        catch (Exception e)
                        {
                            // With channel 2 unchecked, a failing read is neither logged nor
                            // counted. indTestRes then keeps the NotTested set by the analog B
                            // step, and the channel 3 step reads the supply again while its flag
                            // is still false.
                            if (advActForm.chkBoxStepsChannel2.Checked)
                            {
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "External supply voltage test for sensor 2 NOK (" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                indTestRes = TestResult.Fail;
                                AskToStopTest(e);
                            }
                        }
                    }
                    m_funcTestReport.TestResults.Add("ExtSupplVolt_2", indTestRes);

                    // No measurement is made in this step: with channel 2 checked it is logged and
                    // recorded as OK.
                    if (advActForm.chkBoxStepsChannel2.Checked)
                    {
                        try
                        {
                            TextBoxLogger.AppendText(txtLogBox, "External sensor detect for channel 2 OK", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                            indTestRes = TestResult.Ok;
                        }
                        catch (Exception e)
                        {
                            TextBoxLogger.AppendText(txtLogBox, "External sensor detect for channel 2 NOK (" + e.Message + ")", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                            indTestRes = TestResult.Fail;
                            AskToStopTest(e);
                        }
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("ExtSensDet_2", indTestRes);

                    if (advActForm.chkBoxStepsChannel2.Checked)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            voltage = 0;
                            try
                            {
                                // TestUltrasoneSignal returns the value that is logged and stored;
                                // any exception it throws counts as a failed attempt.
                                voltage = TestUltrasoneSignal(2);
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Ultrasone signal pass for sensor 2 OK (value=" + voltage.ToString() + ")"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                indTestRes = TestResult.Ok;
                                break;
                            }
                            catch (Exception e)
                            {
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Ultrasone signal pass for sensor 2 NOK (error=" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                indTestRes = TestResult.Fail;
                                AskToStopTest(e);
                            }
                        }
                        m_funcTestReport.TestValues.Add("US_2", voltage);
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("US_2", indTestRes);

                    // Channel 2 is set up on the SinuTest, then ReadIC2 is called with sensor 2
                    // and 0x0B (11). Its result must be exactly 11, and anything else, for example
                    // 0, is thrown as an error and retried. No value is stored for this step.
                    if (advActForm.chkBoxStepsChannel2.Checked)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            voltage = 0;
                            try
                            {
                                int vIC2 = 0x0B;
                                m_garralia270_calib.SetupSinutestChannel(SinuTestCommunicationClass.Channel.Channel2, false);
                                voltage = m_garralia270_calib.ReadIC2(2, vIC2);
                                // The float result is compared with the int 11, so only an exact
                                // 11.0 passes.
                                if (voltage != vIC2)
                                {
                                    throw new Exception("value=" + voltage.ToString());
                                }
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "ReadIC2 test for sensor 2 OK"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                indTestRes = TestResult.Ok;
                                break;
                            }
                            catch (Exception e)
                            {
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "ReadIC2 test for sensor 2 NOK (error=" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                indTestRes = TestResult.Fail;
                                AskToStopTest(e);
                            }
                        }
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("I2C_2", indTestRes);

                    // Channel 3 analog A uses the ixm3V3 DC output level and reads Sensor3A, with
                    // the same three-attempt retry.
                    if (advActForm.chkBoxStepsChannel3.Checked)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            voltage = 0;
                            try
                            {
                                m_garralia270_calib.UpdateSinuTestDCOutSignal(SinuTestCommunicationClass.DCOutChannel.ixm3V3);
                                m_garralia270_calib.ReadGARRALIA270Voltage(DCADCChannel.Sensor3A, ref voltage);
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Analog A test for sensor 3 OK (value=" + voltage.ToString() + ")"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                indTestRes = TestResult.Ok;
                                break;
                            }
                            catch (Exception e)
                            {
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Analog A test for sensor 3 NOK (error=" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                indTestRes = TestResult.Fail;
                                AskToStopTest(e);
                            }
                        }
                        m_funcTestReport.TestValues.Add("AnalogA_3", voltage);
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("AnalogA_3", indTestRes);

                    // If the flag read during the channel 2 step is already true, this step passes
                    // without a read. Otherwise up to two reads are made, and only the ext-supply
                    // flag counts while the injected flag goes into bIgnore.
                    if (advActForm.chkBoxStepsChannel3.Checked)
                    {
                        if (bExtSupplyVoltage == false)
                        {
                            // Two attempts here instead of three, so a failure logs [RETRY 1] at
                            // most.
                            for (int i = 0; i < 2; i++)
                            {
                                try
                                {
                                    bool bIgnore = false;
                                    // bExtSupplyVoltage is overwritten by each read, so a passing
                                    // read leaves it true.
                                    m_garralia270_calib.ReadExtSupplyVoltage(ref bIgnore, ref bExtSupplyVoltage);
                                    if (bExtSupplyVoltage == false)
                                    {
                                        throw new Exception("value=false");
                                    }
                                    TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "External supply voltage test for sensor 3 OK (value=true)"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                    indTestRes = TestResult.Ok;
                                    break;
                                }
                                catch (Exception e)
                                {
                                    TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "External supply voltage test for sensor 3 NOK (" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                    indTestRes = TestResult.Fail;
                                    AskToStopTest(e);
                                }
                            }
                        }
                        else
                        {
                            TextBoxLogger.AppendText(txtLogBox, "External supply voltage test for sensor 3 OK (value=true)", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                            indTestRes = TestResult.Ok;
                        }
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("ExtSupplVolt_3", indTestRes);

                    // As for channel 2, detection for channel 3 is logged and recorded as OK
                    // whenever the channel is checked.
                    if (advActForm.chkBoxStepsChannel3.Checked)
                    {
                        try
                        {
                            TextBoxLogger.AppendText(txtLogBox, "External sensor detect for channel 3 OK", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                            indTestRes = TestResult.Ok;
                        }
                        catch (Exception e)
                        {
                            TextBoxLogger.AppendText(txtLogBox, "External sensor detect for channel 3 NOK (" + e.Message + ")", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                            indTestRes = TestResult.Fail;
                            AskToStopTest(e);
                        }
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("ExtSensDet_3", indTestRes);

                    if (advActForm.chkBoxStepsChannel3.Checked)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            voltage = 0;
                            try
                            {
                                // Ultrasound pass for sensor 3, retried and stored under US_3 in
                                // the same way as sensor 2.
                                voltage = TestUltrasoneSignal(3);
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Ultrasone signal pass for sensor 3 OK (value=" + voltage.ToString() + ")"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                indTestRes = TestResult.Ok;
                                break;
                            }
                            catch (Exception e)
                            {
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Ultrasone signal pass for sensor 3 NOK (error=" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                indTestRes = TestResult.Fail;
                                AskToStopTest(e);
                            }
                        }
                        m_funcTestReport.TestValues.Add("US_3", voltage);
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("US_3", indTestRes);

                    if (advActForm.chkBoxStepsChannel3.Checked)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            voltage = 0;
                            try
                            {
                                // The one-second sleep separates setup and read, and each retry
                                // repeats both, so three failed attempts take at least three
                                // seconds.
                                m_garralia270_calib.SetupGARRALIA270(3, 0, 0, 0, 2);
                                Thread.Sleep(1000);

                                m_garralia270_calib.ReadGARRALIA270Voltage(DCADCChannel.Sensor3B, ref voltage, 2);
                                // The reading is scaled by 11.1 before it is logged and stored;
                                // for example, a raw 1.8 becomes 19.98. No limit is checked, so
                                // any reading that does not throw passes.
                                voltage = (voltage * 11.1f);
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "+20V test for sensor 3 OK (value=" + voltage.ToString() + ")"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                indTestRes = TestResult.Ok;
                                break;
                            }
                            catch (Exception e)
                            {
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "+20V test for sensor 3 NOK (error=" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                indTestRes = TestResult.Fail;
                                AskToStopTest(e);
                            }
                        }
                        m_funcTestReport.TestValues.Add("20V_3", voltage);
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("20V_3", indTestRes);

                    // Same check as for channel 2, using channel 3, sensor 3 and the same expected
                    // result of 11; nothing is stored in TestValues.
                    if (advActForm.chkBoxStepsChannel3.Checked)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            try
                            {
                                int vIC2 = 0x0B;
                                m_garralia270_calib.SetupSinutestChannel(SinuTestCommunicationClass.Channel.Channel3, false);
                                voltage = m_garralia270_calib.ReadIC2(3, vIC2);
                                if (voltage != vIC2)
                                {
                                    throw new Exception("value=" + voltage.ToString());
                                }
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "ReadIC3 test for sensor 3 OK"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                indTestRes = TestResult.Ok;
                                break;
                            }
                            catch (Exception e)
                            {
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "ReadIC2 test for sensor 3 NOK (error=" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                indTestRes = TestResult.Fail;
                                AskToStopTest(e);
                            }
                        }
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("I2C_3", indTestRes);

                    // TEDS runs only when channel 3 is checked, m_atexDetected is false, and the
                    // device type is NORMAL, LINETESTER, ARGOX_PRINTER or TEDS. Every other path
                    // records Teds as NotTested, so each path adds the Teds key exactly once.
                    if (advActForm.chkBoxStepsChannel3.Checked)
                    {
                        if (!m_atexDetected)
                        {
                            if (m_garralia270devInfo.p_DeviceType == DeviceType.NORMAL || m_garralia270devInfo.p_DeviceType == DeviceType.LINETESTER || m_garralia270devInfo.p_DeviceType == DeviceType.ARGOX_PRINTER || m_garralia270devInfo.p_DeviceType == DeviceType.TEDS)
                            {
                                for (int i = 0; i < 3; i++)
                                {
                                    voltage = 0;
                                    try
                                    {
                                        // The device is configured with a last argument of 0,
                                        // unlike the +20V step, and after a one-second wait
                                        // ReadTeds must return exactly 45. A reading of 44, for
                                        // example, is thrown as "value 44 instead of 45" and
                                        // retried.
                                        m_garralia270_calib.SetupGARRALIA270(3, 0, 0, 0, 0);
                                        Thread.Sleep(1000);
                                        voltage = m_garralia270_calib.ReadTeds();
                                        if (voltage != 45)
                                        {
                                            throw new Exception("value " + voltage.ToString() + " instead of 45");
                                        }
                                        TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "TEDS test OK (value=" + voltage.ToString() + ")"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                        indTestRes = TestResult.Ok;
                                        break;
                                    }
                                    catch (Exception e)
                                    {
                                        TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "TEDS test NOK (error=" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                        indTestRes = TestResult.Fail;
                                        AskToStopTest(e);
                                    }
                                }
                                // Stored as a result only; the TEDS reading is not added to
                                // TestValues.
                                m_funcTestReport.TestResults.Add("Teds", indTestRes);
                            }
                            else
                            {
                                indTestRes = TestResult.NotTested;
                                m_funcTestReport.TestResults.Add("Teds", indTestRes);
                            }
                        }
                        else
                        {
                            indTestRes = TestResult.NotTested;
                            m_funcTestReport.TestResults.Add("Teds", indTestRes);
                        }
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                        m_funcTestReport.TestResults.Add("Teds", indTestRes);
                    }
                    // AnalogB_3 has no measurement of its own and takes whatever the TEDS branch
                    // left in indTestRes, so it always mirrors the Teds result.
                    m_funcTestReport.TestResults.Add("AnalogB_3", indTestRes);

                    if (advActForm.chkBoxStepsChannel3.Checked)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            voltage = 0;
                            try
                            {
                                // Sensor 4's ultrasound pass belongs to channel 3 and follows the
                                // channel 3 checkbox.
                                voltage = TestUltrasoneSignal(4);
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Ultrasone signal pass for sensor 4 OK (value=" + voltage.ToString() + ")"), TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                                indTestRes = TestResult.Ok;
                                break;
                            }
                            catch (Exception e)
                            {
                                TextBoxLogger.AppendText(txtLogBox, string.Format((i == 0 ? string.Empty : "[RETRY " + i.ToString() + "]") + "Ultrasone signal pass for sensor 4 NOK (error=" + e.Message + ")"), TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                                indTestRes = TestResult.Fail;
                                AskToStopTest(e);
                            }
                        }
                        m_funcTestReport.TestValues.Add("US_4", voltage);
                    }
                    else
                    {
                        indTestRes = TestResult.NotTested;
                    }
                    m_funcTestReport.TestResults.Add("US_4", indTestRes);

                    // After the channel steps the SinuTest is set back to channel 2, called with
                    // only the channel, unlike the false passed in the I2C steps.
                    m_garralia270_calib.SetupSinutestChannel(SinuTestCommunicationClass.Channel.Channel2);

                    // The overall outcome comes from the report, so it depends on every result
                    // added above. It is read before the storage and document steps, so an
                    // exception in those steps still returns this value.
                    testResult = m_funcTestReport.IsOk;
                    // Results go to the extranet only when requested and the device is registered.
                    // A functional-test record is created first, then the session's status is set
                    // from the outcome and pushed.
                    if (_storeResultsOnDb == true && !skipFireAA)
                    {
                        CreateDeviceCalibrationFunctionaltest();
                        // The boolean outcome is converted with Converters.toInt before the status
                        // update is sent.
                        m_CalibrationSession.p_functionaltestStatus = Converters.toInt(testResult);
                        UpdateDeviceCalibrationStatusExtranet();
                    }
                    if (testResult == true)
                    {
                        // Only the outcome message depends on the result; the document steps below
                        // run either way.
                        TextBoxLogger.AppendText(txtLogBox, "Functional test OK.", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                    }
                    else
                    {
                        TextBoxLogger.AppendText(txtLogBox, "Functional test NOK. You can try to restart the device and then test it again.", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                    }
                    if (_generateDoc == true)
                    {
                        // Attached only when no handler is set, so DisplayLog is never subscribed
                        // twice.
                        if (m_funcTestReport.delegateDisplayLog == null)
                        {
                            m_funcTestReport.delegateDisplayLog += new Entity.DelegateDisplayLog(DisplayLog);
                        }

                        string _fileName;
                        // With a calibration document given, the report is appended to it, and
                        // since docType is then never InitTest the calibration print checkbox
                        // decides printing. Otherwise a new document goes to ReportDir, and with
                        // docType always InitTest the functional-test print checkbox decides. The
                        // printer name is read through SafeThread.
                        if (_calibDocToAppendTo != null && _calibDocToAppendTo != string.Empty)
                        {
                            _fileName = m_funcTestReport.Generate(_openDoc, _calibDocToAppendTo, _calibDocToAppendTo, docType == DocumentType.InitTest ? false : chkDocPrintCalib.Checked, SafeThread.GetText(comboBoxPrinterConnection));
                        }
                        else
                        {
                            _fileName = m_funcTestReport.Generate(_openDoc, ReportDir, docType == DocumentType.InitTest ? chkDocPrintFuncTest.Checked : false, SafeThread.GetText(comboBoxPrinterConnection));
                        }
                        // The upload also honours skipFireAA and passes the document type chosen
                        // at the start.
                        if (_storeDocOnDb == true && !skipFireAA)
                        {
                            UploadReportToExtranet(_fileName, docType);
                        }
                        // These warnings are logged after Generate has run and only when a print
                        // checkbox is set: one when the test failed, another when it passed but no
                        // printer is selected.
                        if (!testResult)
                        {
                            if (chkDocPrintFuncTest.Checked || chkDocPrintCalib.Checked)
                            {
                                TextBoxLogger.AppendText(txtLogBox, "Document not printed (functional test failed).", TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                            }
                        }
                        else
                        {
                            if (SafeThread.GetSelectedItem(comboBoxPrinterConnection) == null)
                            {
                                if (chkDocPrintFuncTest.Checked || chkDocPrintCalib.Checked)
                                {
                                    TextBoxLogger.AppendText(txtLogBox, "Document not printed (no printer selected).", TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception not caught by a step, whether from the checks, session handling,
                // storage or document generation, ends the test here with its message logged.
                TextBoxLogger.AppendText(txtLogBox, ex.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
            finally
            {
                // The device app is restarted only when statusGARRALIA270 is true, and this
                // includes runs refused before the app was ever stopped.
                if (statusGARRALIA270 == true)
                {
                    StartGARRALIA270App();
                }
                // Connections are closed on every exit path, whether the test ran, was refused or
                // threw.
                CloseConnections(false);
                // When the form has set m_needsMttWorkaround, the FPGA image from the resources is
                // uploaded again after every run, as the log line states.
                if (m_needsMttWorkaround)
                {
                    TextBoxLogger.AppendText(txtLogBox, "Reinstalling TankTest FPGA 377.", TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                    UploadFpga(Properties.Resources.fpga_mk1_377, true);
                }
            }

            IsFuncTestRunning = false;
            // The log mail is sent after cleanup and whatever the outcome, including runs refused
            // by the checks above.
            if (_sendLogMail == true)
            {
                SendLogMail("FuncTest");
            }
            // False for every refused run; otherwise the report's outcome read after the last
            // step.
            return testResult;
        }
    }
}
