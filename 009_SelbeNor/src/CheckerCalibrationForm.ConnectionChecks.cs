/*
 * Checks and shows the connection state of a checker device, a SinuTest signal generator and the
 * cable between them on the calibration form, and decides whether calibration may start.
 * CheckConnectionSinutestAndShowDeviceAndSinutestInfo runs the steps in a fixed order: firmware
 * check, PC–device, PC–SinuTest, SinuTest–device, connect-button and tab layout, then registration
 * gating. Each step writes shared flags (m_deviceChecker, m_deviceSinutest, m_sinutestReady,
 * sinutestGARRALIADeviceConnected, m_pcbRegistered, m_deviceRegistered) that later steps read, so
 * reordering the calls changes the outcome. SinuTest identity is read over its serial port and
 * then looked up on the extranet for equipment number and calibration dates. All control updates
 * go through the SafeThread helpers.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA270Updater.GARRALIAChecker;
using GARRALIA270Updater.GARRALIADevice;
using SharedFormsClasses.Controls;
using SingletonLogger;
using SingletonLogger.Logger;
using SinuTestCommunication;
using System;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface;
using WebserviceInterface.Helpers;
using static SinuTestCommunication.SinuTestCommunicationClass;

namespace SelbeNor
{
    public partial class CheckerCalibrationForm : Form
    {
        /// <summary>
        /// Reacts to m_deviceChecker. When a checker is present it marks the PC link as OK and
        /// either forces a firmware update for devices flagged OldDevice or enables the action
        /// group boxes. When it is absent it clears the registration flags and device info and
        /// disables every group, so later gating cannot enable calibration.
        /// </summary>
        private void CheckConnectionBetweenPcAndDevice()
        {
            if (m_deviceChecker)
            {
                ChangeStatusPictureBox(checkImage, picComDevicePC);
                ChangeDeviceTopPanelInfo();

                // An outdated device never reaches the enabling branch below: the group boxes keep
                // their previous state and the user must first pass through the firmware update.
                if (m_Checker.p_checkerCommunication.OldDevice)
                {
                    tboxLog.AppendText("UPDATE REQUIRED", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);

                    SafeThread.ShowModalMessageBox(this, "It is mandatory to update the device before continuing because this " +
                         "device contains an outdated firmware version.",
                          "UPDATE REQUIRED",
                         MessageBoxButtons.OK, MessageBoxIcon.Error,
                         MessageBoxDefaultButton.Button1);
                    // m_forceUpdate is set only after the modal dialog is dismissed, so the flag
                    // is raised before the update starts and whether or not it succeeds.
                    m_forceUpdate = true;

                    // The updater needs the current checker instance before UpdateFirmwareChecker
                    // runs; Scan re-runs detection only when the updater reports success,
                    // otherwise nothing else is changed here.
                    updater.p_Checker = m_Checker;
                    updater.UpdateFirmwareChecker(GARRALIA.SharedClasses.Enums.SoftwareCode.S09_1920, false, m_appVersionToolManagement);

                    if (updater.SuccessUpdateFirmwareChecker)
                    {
                        Scan();
                    }
                }
                else
                {
                    SetTabStatus();
                    SafeThread.SetEnability(gbInitPcbInfo, true);
                    SafeThread.SetEnability(gbInitDeviceInfo, true);
                    SafeThread.SetEnability(gbGARRALIAActions, true);
                    SafeThread.SetEnability(gbDealerActions, true);
                    SafeThread.SetEnability(gbCalibration, true);

                    // Without a SinuTest the readiness flag is cleared, which keeps
                    // CheckDeviceAndPcbRegisterOnExtranet from enabling calibration.
                    if (!m_deviceSinutest)
                    {
                        m_sinutestReady = false;
                    }
                }
            }
            else
            {
                ChangeStatusPictureBox(errorImage, picComDevicePC);
                ChangeDeviceTopPanelInfo();
                SetTabStatus();

                // Resetting both registration flags makes the later registration step show
                // unchecked icons and disable the dependent groups.
                m_pcbRegistered = false;
                m_deviceRegistered = false;

                ClearAllExtranetDeviceInfo();
                ClearAllDeviceInfo();

                // The log box is made editable with a normal window background in the disconnected
                // state.
                SafeThread.SetReadOnly(tboxLog, false);
                SafeThread.SetBackColor(tboxLog, System.Drawing.SystemColors.Window);
                SafeThread.SetEnability(gbInitPcbInfo, false);
                SafeThread.SetEnability(gbInitDeviceInfo, false);
                SafeThread.SetEnability(gbGARRALIAActions, false);
                SafeThread.SetEnability(gbDealerActions, false);
                SafeThread.SetEnability(gbCalibration, false);
            }
        }
        /// <summary>
        /// Reacts to m_deviceSinutest. When present it reads device info over the SinuTest port,
        /// then looks it up on the extranet; because LookupSinutest sets m_sinutestReady to true at
        /// its start, the final readiness comes from the lookup and the calibration-date test
        /// below, not from SetupSinuTestConnection.
        /// </summary>
        private void CheckConnectionBetweenPcAndSinutest()
        {
            if (m_deviceSinutest)
            {
                ChangeStatusPictureBox(checkImage, picComSinutestPC);

                ChangeSinutestTopPanelInfo(m_deviceSinutest, true);

                SetupSinuTestConnection();
                SafeThread.SetText(tbSinutestConnectionInfo, "Lookup SinuTest info");
                LookupSinutest();
                // Compares with the current time: a CalibratedTill earlier than now clears
                // readiness and logs the validity window. A never-set CalibratedTill is
                // DateTime.MinValue, so it always counts as expired. When the lookup was skipped
                // because the cached PCB id matched, the cached dates are used.
                if (DateTime.Now > m_SinutestDevice.CalibratedTill)
                {
                    m_sinutestReady = false;
                    string errorText = string.Format("Sinutest (eq. no. {0}) was calibrated too long ago (calibration was valid from {1} to {2}).",
                        m_SinutestDevice.DeviceNo,
                        m_SinutestDevice.CalibratedOn.ToString("yyyy-MM-dd"),
                        m_SinutestDevice.CalibratedTill.ToString("yyyy-MM-dd")
                    );
                    tboxLog.AppendText(errorText, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                }
            }
            else
            {
                ChangeStatusPictureBox(errorImage, picComSinutestPC);

                ClearSinuTestInfo();
                SetCalibActionStatus(false);
                ChangeSinutestTopPanelInfo(m_deviceSinutest, true);
            }
            // Runs in both branches so the connection-info indicator always mirrors
            // m_deviceSinutest.
            ManageConnectionInfo(pbSinutestConnectionInfo, m_deviceSinutest);
        }
        /// <summary>
        /// Verifies the cable between SinuTest and checker. It first asks the SinuTest to measure
        /// the sensor power supply; only if that reports nothing does it drive a test signal from
        /// the SinuTest and read the RMS value on the checker. Either success sets
        /// sinutestGARRALIADeviceConnected and enables calibration actions.
        /// </summary>
        private void CheckConnectionBetweenSinutestAndDevice()
        {
            if (m_deviceSinutest)
            {
                if (m_deviceChecker)
                {
                    InitializeConnectionInfo(pbLemoConnectionInfo);
                    // The loading image stays on the cable indicator until one of the branches
                    // below replaces it.
                    ChangeStatusPictureBox(loadingStatusImage, pbLemoConnectionInfo);

                    bool powerSupplyMeasured = false;
                    bool sensorSupplyMeasured = false;

                    // If the SinuTest port does not open, nothing further is updated in this
                    // method.
                    if (OpenSinuTestPort(m_sinutest.p_PortName))
                    {
                        try
                        {
                            m_sinutest.ReadSensorPowerSupply(ref powerSupplyMeasured, ref sensorSupplyMeasured);
                        }
                        catch (TimeoutException)
                        {
                            powerSupplyMeasured = false;
                            sensorSupplyMeasured = false;
                        }

                        if (powerSupplyMeasured)
                        {
                            ChangeStatusPictureBox(checkImage, picComSinutestDevice);
                            ManageConnectionInfo(pbLemoConnectionInfo, true);
                            tboxLog.AppendText("Sensor Power Supply OK", TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                            sinutestGARRALIADeviceConnected = true;
                            SetCalibActionStatus(true);
                        }
                        else
                        {
                            // Fallback test. The channel 0 compensation is saved, then
                            // amplification and compensation are zeroed so the RMS read reflects
                            // the raw input; the saved compensation is written back after the
                            // measurement.
                            if (m_Checker.OpenCheckerPort(m_Checker.p_checkerCommunication.PortName))
                            {
                                float offset = m_Checker.p_checkerCommunication.GetCompensation(0);
                                m_Checker.p_checkerCommunication.SetAmplification(0);
                                m_Checker.p_checkerCommunication.SetCompensation(0, 0f);

                                // Measurement starts before the signal is applied, with a 500 ms
                                // pause; after setting frequency 40000 and the channel signal, a
                                // 4000 ms wait lets the reading settle before GetRMS is called.
                                m_Checker.p_checkerCommunication.StartMeasure();
                                Thread.Sleep(500);
                                m_sinutest.UpdateFrequency(false, 40000);
                                m_sinutest.SetupGARRALIA270Signal(Channel.CH_1_T_15_V, 70, GARRALIA.SharedClasses.Enums.DeviceFamilyType.Old_Device);
                                Thread.Sleep(4000);

                                float testValue = m_Checker.p_checkerCommunication.GetRMS();

                                // Accepts 60 to 75 inclusive. For example 59.9 logs "too low", 75
                                // passes, 75.1 logs "too high". A NaN value fails both
                                // comparisons, reaches the else branch and matches neither detail
                                // test, so the message has no detail.
                                if (testValue >= 60 && testValue <= 75)
                                {
                                    ChangeStatusPictureBox(checkImage, picComSinutestDevice);

                                    sinutestGARRALIADeviceConnected = true;
                                    ManageConnectionInfo(pbLemoConnectionInfo, true);
                                    tboxLog.AppendText("Sensor Power Supply OK", TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                                    SetCalibActionStatus(true);
                                }
                                else
                                {
                                    ChangeStatusPictureBox(errorImage, picComSinutestDevice);

                                    string detail = string.Empty;
                                    if (testValue < 60)
                                    {
                                        detail = string.Format(": the measured RMS value is too low ({0})", testValue);
                                    }
                                    else if (testValue > 75)
                                    {
                                        detail = string.Format(": the measured RMS value is too high ({0})", testValue);
                                    }
                                    ManageConnectionInfo(pbLemoConnectionInfo, false);
                                    tboxLog.AppendText("Sensor Power Supply Not OK" + detail, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                                    sinutestGARRALIADeviceConnected = false;
                                    SetCalibActionStatus(false);
                                }

                                // The saved offset is restored in both the pass and fail cases
                                // before the checker port is closed.
                                m_Checker.p_checkerCommunication.SetCompensation(0, offset);
                                CloseCheckerPort();
                            }
                            else
                            {
                                // Checker port failure marks both the cable indicator and the
                                // checker-device indicator; the connection flag and calibration
                                // action status are left as they were.
                                ManageConnectionInfo(pbLemoConnectionInfo, false);
                                ManageConnectionInfo(pbCheckerDeviceConnectionInfo, m_deviceChecker);
                                tboxLog.AppendText("Unable to open Checker serial port, test aborted", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                            }
                        }
                        // The SinuTest port opened above is closed whichever measurement path ran.
                        CloseSinuTestPort();
                    }
                }
                else
                {
                    // SinuTest present but no checker: the cable cannot be tested, so it is
                    // reported as failed and calibration actions are disabled.
                    ChangeStatusPictureBox(errorImage, picComSinutestDevice);
                    ManageConnectionInfo(pbCheckerDeviceConnectionInfo, false);
                    ManageConnectionInfo(pbLemoConnectionInfo, false);
                    tboxLog.AppendText("Sensor Power Supply Not OK", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    sinutestGARRALIADeviceConnected = false;
                    SetCalibActionStatus(false);
                }
            }
            else
            {
                // No SinuTest: both SinuTest-related indicators show failure and the cable flag is
                // cleared.
                ManageConnectionInfo(pbLemoConnectionInfo, false);
                ManageConnectionInfo(pbSinutestConnectionInfo, false);
                ChangeStatusPictureBox(errorImage, picComSinutestDevice);
                sinutestGARRALIADeviceConnected = false;
            }
        }
        /// <summary>
        /// Adjusts the form for the four combinations of checker and SinuTest presence. Every
        /// combination shows the connect button; SinuTest info is shown whenever a SinuTest is
        /// present. With only a checker, the centre tab is chosen by IsNoApp and the SinuTest
        /// calibration status becomes a question mark.
        /// </summary>
        private void CheckIfSinutestAndCheckerAreConnected()
        {
            if (!m_deviceChecker && !m_deviceSinutest)
            {
                ShowConnectButton();
            }
            else if (!m_deviceChecker && m_deviceSinutest)
            {
                ShowConnectButton();
                ShowSinutestInfo();
            }
            else if (m_deviceChecker && !m_deviceSinutest)
            {
                ShowConnectButton();

                SafeThread.SetSelectedTab(
                    ultraTabControlCenter,
                    m_Checker.IsNoApp ? ultraTabPageActions.Tab : ultraTabPageControlEquInfo.Tab);

                // The picture box is set directly from the resource and then passed through
                // ChangeStatusPictureBox with questionStatusImage; both calls target the same
                // control.
                SafeThread.SetImage(pictureBoxSinutestCalibrationStatus, SelbeNor.Properties.Resources.status_question);
                ChangeStatusPictureBox(questionStatusImage, pictureBoxSinutestCalibrationStatus);
            }
            else if (m_deviceChecker && m_deviceSinutest)
            {
                ShowSinutestInfo();
                ShowConnectButton();
            }
        }
        /// <summary>
        /// Refreshes the PCB and/or device registration indicators as the flags request, but always
        /// recomputes calibration gating. PCB registration enables the device-info group and device
        /// registration enables the actions group. Calibration is enabled only when all four flags
        /// are true; for example a registered PCB and device with a ready SinuTest but an untested
        /// cable still disables it.
        /// </summary>
        private void CheckDeviceAndPcbRegisterOnExtranet(bool ModifyDevice = true, bool ModifyPCB = true)
        {
            if (ModifyPCB)
            {
                System.Drawing.Image pcbRegStatus = m_pcbRegistered ? checkStatusImage : uncheckStatusImage;
                SafeThread.SetEnability(gbInitDeviceInfo, m_pcbRegistered);
                ChangeStatusPictureBox(pcbRegStatus, picBoxPcbRegisteredStatusValue);
            }
            if (ModifyDevice)
            {
                System.Drawing.Image deviceRegStatus = m_deviceRegistered ? checkStatusImage : uncheckStatusImage;
                SafeThread.SetEnability(gbGARRALIAActions, m_deviceRegistered);
                ChangeStatusPictureBox(deviceRegStatus, picBoxDeviceRegisteredStatusValue);
            }

            if (m_pcbRegistered && m_deviceRegistered && m_sinutestReady && sinutestGARRALIADeviceConnected)
            {
                SetCalibActionStatus(true);
            }
            else
            {
                SetCalibActionStatus(false);
            }
        }
        /// <summary>
        /// Clears both port combo boxes and fills each with the same list of detected ports. If the
        /// list is empty both stay empty and nothing is selected. Otherwise each box selects its
        /// saved default port when found, else its first item, when setSelectedIndex is true.
        /// </summary>
        private void PopulateComPortsComboBox(bool setSelectedIndex = true)
        {
            SafeThread.InvokeMethod(cbChecker, cbChecker.Items.Clear);
            SafeThread.InvokeMethod(cbSinuTest, cbSinuTest.Items.Clear);

            System.Collections.Generic.List<string> serialPortsList = GARRALIA270Updater.Detection.GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices();

            if (serialPortsList.Count > 0)
            {
                foreach (string serialPort in serialPortsList)
                {
                    SafeThread.AddItem(cbChecker, serialPort);
                    SafeThread.AddItem(cbSinuTest, serialPort);
                }

                // -1 means no match. ComboBox.FindString is a case-insensitive prefix search
                // returning the first hit, so a saved "COM3" would match an earlier "COM30" entry
                // before "COM3".
                int indexOf = -1;

                if (Properties.SelbeNor.Default.Input_CheckerCOMPort_DefaultValue != string.Empty)
                {
                    indexOf = cbChecker.FindString(Properties.SelbeNor.Default.Input_CheckerCOMPort_DefaultValue);
                }

                if (setSelectedIndex)
                {
                    if (indexOf > -1)
                    {
                        SafeThread.SetSelectedIndex(cbChecker, indexOf);
                    }
                    else if (SafeThread.GetItems(cbChecker).Count > 0)
                    {
                        SafeThread.SetSelectedIndex(cbChecker, 0);
                    }
                }


                // Reset so the checker result does not carry over to the SinuTest search.
                indexOf = -1;
                if (Properties.SelbeNor.Default.Input_SinutestCOMPort_DefaultValue != string.Empty)
                {
                    indexOf = cbSinuTest.FindString(Properties.SelbeNor.Default.Input_SinutestCOMPort_DefaultValue);
                }

                if (setSelectedIndex)
                {
                    if (indexOf > -1)
                    {
                        SafeThread.SetSelectedIndex(cbSinuTest, indexOf);
                        return;
                    }
                    if (cbSinuTest.Items.Count > 0)
                    {
                        SafeThread.SetSelectedIndex(cbSinuTest, 0);
                    }
                }
            }
        }
        /// <summary>
        /// Restores both combo selections from the stored indexes and then from the current port
        /// names. An ArgumentOutOfRangeException is swallowed, which also skips the remaining
        /// assignments; for example a stored checker index of 2 with only two items skips all three
        /// later settings.
        /// </summary>
        private void SelectedIndexAndItemCombobox()
        {
            try
            {
                SafeThread.SetSelectedIndex(cbChecker, selectedIndexChecker);
                SafeThread.SetSelectedIndex(cbSinuTest, selectedIndexSinutest);
                SafeThread.SetSelectedItem(cbChecker, m_Checker.p_checkerCommunication.PortName);
                SafeThread.SetSelectedItem(cbSinuTest, m_sinutest.p_PortName);
            }
            catch (ArgumentOutOfRangeException) { }
        }
        /// <summary>
        /// Entry point for the full check sequence; does nothing once the form has closed. The
        /// order matters because each check reads flags written by the ones before it, ending with
        /// registration gating that needs all of them.
        /// </summary>
        private void CheckConnectionSinutestAndShowDeviceAndSinutestInfo()
        {
            if (!formIsClosed)
            {
                CheckIfCheckerContainsFirmware();
                CheckConnectionBetweenPcAndDevice();
                CheckConnectionBetweenPcAndSinutest();
                CheckConnectionBetweenSinutestAndDevice();
                SafeThread.SetEnability(panelPortCom, true);
                CheckIfSinutestAndCheckerAreConnected();
                CheckDeviceAndPcbRegisterOnExtranet();
                // The Actions tab is visible only to admin users while a checker is connected.
                SafeThread.SetTabVisibility(ultraTabPageActions, userIsGarraliaAdmin && m_deviceChecker);
                SafeThread.SetVisibility(progressBar1, false);
            }
        }
        /// <summary>
        /// When the checker reports no application firmware, the actions group follows the
        /// connection flag but the calibration button and test checkbox are disabled.
        /// </summary>
        private void CheckIfCheckerContainsFirmware()
        {
            if (m_Checker.p_checkerCommunication.IsNoApp)
            {
                SafeThread.SetEnability(gbGARRALIAActions, m_deviceChecker);
                SafeThread.SetEnability(buttonCalib, false);
                SafeThread.SetEnability(cbCalibrationTest, false);
            }
        }
        /// <summary>
        /// Advances the progress bar one step, repainting the form first; skipped while
        /// fromWriteDevice is set.
        /// </summary>
        private void ChangeValueProgressBarByStep()
        {
            if (!fromWriteDevice)
            {
                Refresh();
                progressBar1.PerformStep();
            }
        }
        /// <summary>
        /// Shows internet reachability based on the extranet base URL.
        /// </summary>
        private void NetworkConnectionStatus()
        {
            if (SharedMethods.CheckInternetConnection(m_Extranet.GetBaseUrl()))
            {
                SafeThread.SetImage(picComPCWWW, checkImage);
            }
            else
            {
                SafeThread.SetImage(picComPCWWW, errorImage);
            }
        }
        /// <summary>
        /// Returns false when the checker port cannot be opened; otherwise the result is
        /// IsCheckerConnected on the open port.
        /// </summary>
        private bool CheckIfComPortIsOpenAndConnected()
        {
            bool resultFindLemo = false;
            resultFindLemo = m_Checker.OpenCheckerPort(m_Checker.p_checkerCommunication.PortName);
            if (resultFindLemo)
            {
                resultFindLemo = m_Checker.IsCheckerConnected();
            }
            return resultFindLemo;
        }
        /// <summary>
        /// After a confirmed open port, ID128 is cleared and filled by IdentifySensor through the
        /// ref argument; the 100 ms pause comes before the identify request. Returns true only when
        /// identification succeeds.
        /// </summary>
        private bool FindCheckerByComPort()
        {
            bool resultFindGARRALIA25 = false;
            if (CheckIfComPortIsOpenAndConnected())
            {
                ID128 = string.Empty;
                Thread.Sleep(100);
                if (m_Checker.p_checkerCommunication.IdentifySensor(ref ID128))
                {
                    resultFindGARRALIA25 = true;
                }
            }
            return resultFindGARRALIA25;
        }
        /// <summary>
        /// Skips probing and returns true when the checker already reports a connection on its
        /// configured port; only otherwise does it open the port and identify the sensor.
        /// </summary>
        private bool CheckConnectionChecker()
        {
            bool resultFindGARRALIA25 = true;
            if (!m_Checker.p_checkerCommunication.IsConnected(m_Checker.p_checkerCommunication.PortName))
            {
                resultFindGARRALIA25 = FindCheckerByComPort();
            }

            return resultFindGARRALIA25;
        }
        /// <summary>
        /// Opens the SinuTest port, switches on the P12 DC output and reads device information into
        /// a fresh SinuTestDeviceInfo. Readiness becomes true only if all three steps complete
        /// without an exception; exceptions go to the console only, and the port is closed in every
        /// case.
        /// </summary>
        public void SetupSinuTestConnection()
        {
            m_sinutestReady = false;
            try
            {
                OpenSinuTestPort(m_sinutest.p_PortName);
                m_sinutest.UpdateDCOutSignal(DCOutChannel.P12, GARRALIA.SharedClasses.Enums.DeviceFamilyType.Old_Device);

                m_sinuTestInfoExtranet = new SinuTestDeviceInfo();
                m_sinutest.ReadDeviceInformation(ref m_sinuTestInfoExtranet, true);

                m_sinutestReady = true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception while setting up sinutest connection: " + e.Message);
            }
            finally
            {
                CloseSinuTestPort();
            }
        }
        /// <summary>
        /// Fills m_SinutestDevice and m_MultimeterDevice from the extranet. The lookup runs only
        /// when nothing is cached or the PCB id read from the device differs from the cached one;
        /// otherwise cached values are kept and readiness stays true. Failures are raised as
        /// exceptions, caught at the end and written to the log.
        /// </summary>
        private void LookupSinutest()
        {
            Result result = new Result();
            m_sinutestReady = true;
            try
            {
                if (m_SinutestDevice == null || m_SinutestDevice.PcbId != m_sinuTestInfoExtranet.p_id)
                {
                    result = m_Extranet.LookupSinutestById(m_sinuTestInfoExtranet.p_id);
                    if (result.status != Result.ResultStatus.OK)
                    {

                        m_sinutestReady = false;
                        throw new Exception("Message: " + result.message + ". Action log: " + string.Join(".. ", result.actions.ToArray()));
                    }

                    // Exactly one response is required; zero or several are both treated as not
                    // registered.
                    if (result.responses.Count != 1)
                    {
                        m_sinutestReady = false;
                        throw new Exception("Sinutest lookup did not return any result! The Sinutest device seems not to be not registered. ");
                    }

                    // Absolute XPath, evaluated from the response document root.
                    System.Xml.XmlNode sinutest = result.responses[0].SelectSingleNode("/response/output/data/sinutest");

                    if (sinutest == null)
                    {
                        m_sinutestReady = false;
                        throw new Exception("Sinutest lookup did not return any result! The Sinutest device seems not to be not registered. ");
                    }
                    // Firmware version comes from the device read, the other fields from extranet
                    // attributes. A non-numeric attribute makes Convert throw, which is caught
                    // below and logged.
                    m_SinutestDevice.FirmwareVersion = m_sinuTestInfoExtranet.p_firmwareVersion.ToString();
                    m_SinutestDevice.DeviceId = Convert.ToInt32(sinutest.Attributes.GetNamedItem("id").Value);
                    m_SinutestDevice.PcbId = Convert.ToInt32(sinutest.Attributes.GetNamedItem("pcb_id").Value);
                    m_SinutestDevice.DeviceTypeDescription = sinutest.Attributes.GetNamedItem("description").Value;
                    m_SinutestDevice.DeviceNo = Convert.ToInt32(sinutest.Attributes.GetNamedItem("equipment_no").Value);

                    // Empty date attributes leave the previous CalibratedOn, CalibratedTill and
                    // CalibratedWith values unchanged.
                    System.Xml.XmlNode lastCalibration = sinutest.SelectSingleNode("/response/output/data/sinutest/last_calibration");
                    if (lastCalibration != null)
                    {

                        if (lastCalibration.Attributes.GetNamedItem("start_date").Value != string.Empty)
                        {
                            m_SinutestDevice.CalibratedOn = Convert.ToDateTime(lastCalibration.Attributes.GetNamedItem("start_date").Value);
                        }
                        if (lastCalibration.Attributes.GetNamedItem("end_date").Value != string.Empty)
                        {
                            m_SinutestDevice.CalibratedTill = Convert.ToDateTime(lastCalibration.Attributes.GetNamedItem("end_date").Value);
                        }
                        if (lastCalibration.Attributes.GetNamedItem("multimeter_id").Value != string.Empty)
                        {
                            m_SinutestDevice.CalibratedWith = Convert.ToInt32(lastCalibration.Attributes.GetNamedItem("multimeter_id").Value);
                        }
                        
                        // The top panel is refreshed only when a last_calibration node exists.
                        ShowSinutestInfo();
                        // Relative path: only a direct multimeter child of the sinutest node is
                        // read.
                        System.Xml.XmlNode multimeter = sinutest.SelectSingleNode("multimeter");
                        if (multimeter != null && multimeter.Attributes.GetNamedItem("id").Value != string.Empty)
                        {
                            m_MultimeterDevice.DeviceId = Convert.ToInt32(multimeter.Attributes.GetNamedItem("id").Value);
                            m_MultimeterDevice.DeviceTypeDescription = multimeter.Attributes.GetNamedItem("description").Value;
                            m_MultimeterDevice.DeviceNo = Convert.ToInt64(multimeter.Attributes.GetNamedItem("no").Value);

                            System.Xml.XmlNode lastMeterCalibration = sinutest.SelectSingleNode("/response/output/data/sinutest/last_multimeter_calibration");
                            if (lastMeterCalibration.Attributes.GetNamedItem("start_date").Value != string.Empty)
                            {
                                m_MultimeterDevice.CalibratedOn = Convert.ToDateTime(lastMeterCalibration.Attributes.GetNamedItem("start_date").Value);
                            }
                            if (lastMeterCalibration.Attributes.GetNamedItem("end_date").Value != string.Empty)
                            {
                                m_MultimeterDevice.CalibratedTill = Convert.ToDateTime(lastMeterCalibration.Attributes.GetNamedItem("end_date").Value);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                tboxLog.AppendText("Problem detected while looking up SinuTest info on GARRALIA Extranet: " + e.Message, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
        }
        /// <summary>
        /// Colors and icons the SinuTest calibration indicators. When CheckCalibrationDate fails a
        /// danger icon is shown. Otherwise TimeSpan.Days gives whole days left, truncated: 10 days
        /// 20 hours gives 10, which is within 30, so a warning is shown and logged; 31 or more
        /// shows the check icon.
        /// </summary>
        private void ShowSinutestInfo()
        {
            if (!FormsMethods.CheckCalibrationDate(m_SinutestDevice.CalibratedTill, txtLblTopPanelSinutestCalibEndDt))
            {
                SafeThread.SetImage(pictureBoxSinutestCalibrationStatus, uncheckStatusImage);
                SafeThread.SetImage(pbTopPanelWarningSinuCalib, SelbeNor.Properties.Resources.danger);
                SafeThread.SetVisibility(pbTopPanelWarningSinuCalib, true);
            }
            else
            {
                int reminderDays = m_SinutestDevice.CalibratedTill.Subtract(DateTime.Now).Days;

                if (reminderDays <= 30)
                {
                    SafeThread.SetForeColor(txtLblTopPanelSinutestCalibEndDt, TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Warning));
                    SafeThread.SetImage(pbTopPanelWarningSinuCalib, SelbeNor.Properties.Resources.warning);
                    SafeThread.SetVisibility(pbTopPanelWarningSinuCalib, true);
                    SafeThread.SetImage(pictureBoxSinutestCalibrationStatus, SelbeNor.Properties.Resources.warning);
                    tboxLog.AppendText(string.Format("Sinutest {0} needs to be calibrated in {1} days! On {2} it will stop functioning.",
                        m_SinutestDevice.DeviceNo,
                        reminderDays,
                        m_SinutestDevice.CalibratedTill.ToString("yyyy-MM-dd")), TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Warning), false, true);
                }
                else
                {
                    SafeThread.SetVisibility(pbTopPanelWarningSinuCalib, false);
                    SafeThread.SetImage(pictureBoxSinutestCalibrationStatus, checkStatusImage);
                }
            }

            SetTxtLblSinuTestNo(m_SinutestDevice.DeviceNo.ToString());
            SafeThread.SetText(txtLblTopPanelSinutestCalibEndDt, m_SinutestDevice.CalibratedTill.ToString("yyyy-MM-dd"));

            // An unset CalibratedTill formats as "0001-01-01", so that text is replaced by a
            // placeholder.
            if (SafeThread.GetText(txtLblTopPanelSinutestCalibEndDt) == "0001-01-01")
            {
                SafeThread.SetText(txtLblTopPanelSinutestCalibEndDt, "????-??-??");
            }
            SafeThread.InvokeMethod(ultraPanelTop, ultraPanelTop.Refresh);
        }
        /// <summary>
        /// Sets the equipment-number label. "-" is the cleared placeholder and keeps the normal
        /// color; "0" and "-1" get the error color and also refresh the top panel with false; any
        /// other value uses the normal color.
        /// </summary>
        private void SetTxtLblSinuTestNo(string _eqNo)
        {
            if (_eqNo == "-")
            {
                SafeThread.SetForeColor(txtLblTopPanelSinutestEquNo, TextBoxLogger.GetLogColor(LogLevel.Important));
            }
            else if (_eqNo == "0" || _eqNo == "-1")
            {
                ChangeSinutestTopPanelInfo(m_deviceSinutest, false);
                SafeThread.SetForeColor(txtLblTopPanelSinutestEquNo, TextBoxLogger.GetLogColor(LogLevel.Error));
            }
            else
            {
                SafeThread.SetForeColor(txtLblTopPanelSinutestEquNo, TextBoxLogger.GetLogColor(LogLevel.Important));
            }
            SafeThread.SetText(txtLblTopPanelSinutestEquNo, _eqNo);
        }
        /// <summary>
        /// Resets the SinuTest labels to "-" with the normal color when no SinuTest is connected.
        /// </summary>
        private void ClearSinuTestInfo()
        {
            SetTxtLblSinuTestNo("-");
            SafeThread.SetText(txtLblTopPanelSinutestCalibEndDt, "-");

            SafeThread.SetForeColor(txtLblTopPanelSinutestCalibEndDt, TextBoxLogger.GetLogColor(LogLevel.Important));
        }
    }
}
