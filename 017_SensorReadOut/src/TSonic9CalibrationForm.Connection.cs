/*
 * Handles the connection side of the T-Sonic9 calibration form. It detects the QC device over the
 * network and the T-Sonic9 over a serial port, shows their status, fills the device fields and
 * tears connections down again. DetectDevice is the main path: it checks the QC device, fills the
 * port list, then calls DetectTSonic, which tries ports in priority order through
 * DetectTSonic_withPortCom; on success it reads the device info. The methods share form state: the
 * status flags tSonicStatus and garralia270Status, the busy flags onConnect and onPortComConnect,
 * the remembered ports portComTsonicSelected and tsonicPortCom, and m_TSonic9. DetectDevice and
 * DisconnectDevice both end by re-enabling the buttons and removing connectThread from
 * listThreads.
 */
#region  references

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DotnetSSH;
using VALBEVIK.WebserviceInterface.Tractive;
using Microsoft.VisualBasic.Devices;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;

using GARRALIA270Updater.Controls;
using GARRALIA270Updater.Controls.Interfaces;
using GARRALIA270Updater.Detection;
using GARRALIA270Updater.Models;

using SensorReadOut.GARRALIA2xx;
using SensorReadout.Tsonic9Calibration.RmsControl;
using SensorReadout.Tsonic9Calibration.RmsControl.Interfaces;

using Settings = SensorReadout.Properties.SensorReadOut;

using SharedFormsClasses.Controls;
using SharedFormsClasses.Controls.EnhancedForms;
using SharedFormsClasses.Server;

using SingletonLogger;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

using GARRALIADeviceInfo = GARRALIA.SharedClasses.GARRALIADeviceInfo;
using Size = System.Drawing.Size;
using XmlReporting;
using System.Xml.Serialization;
using SafeThread = SharedFormsClasses.Controls.SafeThread;
#endregion

namespace SensorReadout
{
    public partial class TSonic9CalibrationForm : Form
    {
        /// <summary>
        /// Rebuilds the port list from the detected device ports. It then picks the selection in
        /// this order: the port already held by m_TSonic9, then portComTsonicSelected, then the
        /// first item. When no port is detected, the box is left empty and nothing is selected.
        /// </summary>
        private void PopulateComPortCbx()
        {
            // Clearing goes through SafeThread.InvokeMethod so that the Items collection is
            // changed on the control's own thread.
            SafeThread.InvokeMethod(ComPortcomboBox, new ThreadStart(ComPortcomboBox.Items.Clear));

            List<string> getListPortComOfGARRALIADevices = GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices();
            if (getListPortComOfGARRALIADevices.Count > 0)
            {
                foreach (string item in getListPortComOfGARRALIADevices)
                {
                    ComPortcomboBox.AddItem(item);
                }

                // Each candidate is selected only if FindString finds it in the freshly filled
                // list, so a remembered port that has disappeared falls through to the next
                // choice.
                if (m_TSonic9 != null && m_TSonic9.portName != null && ComPortcomboBox.FindString(m_TSonic9.portName) != -1)
                {
                    ComPortcomboBox.SetSelectedItem(m_TSonic9.portName);

                } else if ( portComTsonicSelected != null && ComPortcomboBox.FindString(portComTsonicSelected) != -1)
                {
                    ComPortcomboBox.SetSelectedItem(portComTsonicSelected);

                } else if (ComPortcomboBox.GetItems().Count > 0)
                {
                    ComPortcomboBox.SetSelectedIndex(0);
                }

            }
        }

        /// <summary>
        /// Settings are saved first, whatever the outcome. Only when every ActionState entry is
        /// Checked is the calibration written and the report started. An empty ActionState also
        /// counts as all Checked, because All returns true on an empty sequence. Every other
        /// outcome ends the same way: the calibration info failed to write, an entry is Unchecked,
        /// or some entry is neither (for example Indeterminate). In each case calibrationInProgress
        /// and onTest are cleared and the buttons are enabled again.
        /// </summary>
        private void CheckCalibration()
        {
            SaveUserSettings();

            // abort the test thread and launch the report thread
            if (ActionState.All(a => a == CheckState.Checked))
            {
                if (WriteCalibrationInfo())
                {
                    // The test thread is aborted before the testThread field is reused for the
                    // report thread, so both threads never run against the device at once.
                    SharedMethods.AbortThread(testThread, ref listThreads, true);
                    testThread = SharedMethods.StartThread(Report, true, ref listThreads, "reportThread");
                }
                else
                {
                    calibrationInProgress = false;
                    onTest = false;
                    EnableButtonsAndCursor(true);
                }
            }
            else if (ActionState.Any(a => a == CheckState.Unchecked))
            {
                calibrationInProgress = false;
                onTest = false;
                EnableButtonsAndCursor(true);
            }
            else
            {
                calibrationInProgress = false;
                onTest = false;
                EnableButtonsAndCursor(true);
            }
        }

        /// <summary>
        /// Reads the QC device's information from the host in Settings into
        /// m_garralia270DeviceInfo, which is filled by ref. The equipment number is accepted only
        /// if its prefix marks a QC200 type. Only exceptions whose inner exception is a
        /// SocketException are caught and logged; any other failure goes to the caller.
        /// </summary>
        private void ConnectGARRALIA2xxDevice()
        {
            try
            {
                DigitalMessageTransfer deviceTransfer = new DigitalMessageTransfer(Settings.Default.Host);
                deviceTransfer.ReadDeviceInformation(ref m_garralia270DeviceInfo);
                if (SharedMethods.CheckGARRALIA2xxDeviceTypeWithPrefix(m_garralia270DeviceInfo.p_EquipmentNr.ToString(), GARRALIA2xxDeviceType.QC200))
                {
                    qcDeviceName = SharedMethods.GetGARRALIA2xxDeviceName(m_garralia270DeviceInfo.p_EquipmentNr.ToString(), true);
                    // The device name taken from the equipment number is also used later by
                    // ShowQCDeviceConnectedStatus for its status text.
                    SafeThread.SetText(connectToServerBtn, "Connect " + qcDeviceName + " Server");
                    // The server is told about the connection only if a server object already
                    // exists; otherwise only the button text changes.
                    if (server != null)
                    {
                        ManageConnectionInfo(pbGARRALIA2xxDeviceConnectionInfo, true);
                        server.SetGARRALIA270Connected(true);
                        server.GetConnectedStatus();
                    }
                }
                else
                {
                    // An incompatible device's info is replaced by a fresh empty instance, so no
                    // part of it is kept for later use.
                    m_garralia270DeviceInfo = new GARRALIADeviceInfo();
                    TextBoxLogger.AppendText(logTextBox, "The connected GARRALIA2xx device cannot calibrate a T-Sonic9. Please connect a compatible GARRALIA2xx.", TextBoxLogger.GetLogColor(LogLevel.Warning), true, true);
                }
            }
            catch (Exception exc) when (exc.InnerException is System.Net.Sockets.SocketException)
            {
                TextBoxLogger.AppendText(logTextBox,
                    " Unable to connect the device : connection failed because connected host has failed to respond 192.168.200.1",
                    TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }

        }

        /// <summary>
        /// Called when a serial port goes away. The T-Sonic9 is disconnected only when its port,
        /// tsonicPortCom, is no longer among the detected ports. Either way, onPortComConnect is
        /// cleared and the buttons are enabled again.
        /// </summary>
        private void ManagePortComRemoved()
        {
            string item = GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices().FirstOrDefault(x => x == tsonicPortCom);
            if(item == null)
            {
                DisconnectDevice(DeviceFamilyType.GARRALIA270);
            }
            onPortComConnect = false;
            EnableButtonsAndCursor(true);
        }

        /// <summary>
        /// Runs the full detection sequence. It checks the QC device first, and only if it is not
        /// already connected. Then it loads settings, fills the port list, finds the T-Sonic9 and,
        /// when found, reads its PCB and device data. Every exception is swallowed. The finally
        /// block always closes the serial port, unlocks the layout, clears onConnect and
        /// onPortComConnect and copies tSonicStatus into tsonicPlugged.
        /// </summary>
        private void DetectDevice()
        {
            try
            {
                // Server
                if(!garralia270Status)
                {
                    TextBoxLogger.AppendText(logTextBox, "Detecting QC device...", TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
                    // Calls the address-change handler directly with null sender and args to
                    // trigger the QC detection. The following pause gives that detection time to
                    // work.
                    AddressChangedCallback(null, null);
                    Thread.Sleep(500);
                }
                else
                {
                    ManageConnectionInfo(pbGARRALIA2xxDeviceConnectionInfo, true);
                }
                // tSonic
                InitializeConnectionInfo(pbTsonicConnectionInfo);
                // Settings are loaded before the port list is filled and before DetectTSonic reads
                // the stored default port from Settings.
                LoadUserSettings();
                PopulateComPortCbx();
                ChangeStatusPictureBox(loadingStatusImage, pbTsonicConnectionInfo);
                // The equipment info layout is locked while detection runs and is unlocked again
                // in the finally block.
                tableLayoutEquipInfo.SetEnability(false);
                TextBoxLogger.AppendText(logTextBox, "Detecting T-Sonic9...", TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
                DetectTSonic();
                Thread.Sleep(200); //find portCom is long
                // tSonicStatus is set by DetectTSonic_withPortCom whenever a probe succeeds, so
                // this branch also runs when the device was found during the scan over the
                // remaining ports.
                if (tSonicStatus)
                {
                    TextBoxLogger.AppendText(logTextBox, "Lookup device info", TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
                    tbTsonicConnectionInfo.SetText("Lookup device info");
                    ShowTSonicInfo();
                    LookupPCBInfo();
                    LookupDeviceInfo();
                }

                CheckSuccessfullConnectionT9();
                ShowTsonicDeviceConnectedStatus();
            }
            catch (ThreadAbortException) { }
            catch (ObjectDisposedException) { }
            catch (MissingMethodException) { }
            catch (Exception) { }
            finally
            {
                Thread.Sleep(300); //for image visible
                m_TSonic9.ClosePort();
                tableLayoutEquipInfo.SetEnability(true);
                SetTabStatus();
                SetSelectedTab();
                FlushMouseMessages();
                onConnect = false;
                onPortComConnect = false;

                // tsonicPlugged records the final detection result, including the case where an
                // exception cut detection short.
                tsonicPlugged = tSonicStatus;

                EnableButtonsAndCursor(true);

                // remove method on active threads list
                SharedMethods.RemoveThread(connectThread, ref listThreads);
            }
        }

        /// <summary>
        /// Resets the probe and QC equipment numbers to 0 and shows "-" in their calibration-date
        /// and equipment labels.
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
        /// Disconnects the T-Sonic9 and resets all related GUI state. While this runs, buttons are
        /// disabled and onConnect is set, and the finally block undoes both. Only
        /// ThreadAbortException is caught here; any other exception still runs the finally block
        /// and then goes to the caller.
        /// </summary>
        private void DisconnectDevice()
        {
            try
            {
                EnableButtonsAndCursor(false);
                onConnect = true;
                ClearDevicesInfo();
                SaveUserSettings();
                if (m_TSonic9 != null)
                {
                    // A connected device is disconnected normally. Otherwise the port is opened
                    // briefly only to take the device out of test mode.
                    if (m_TSonic9.IsConnected())
                    {
                        m_TSonic9.Disconnect();
                    }
                    else
                    {
                        try
                        {
                            // Timeouts and access-denied errors here are ignored, so a device that
                            // is unplugged or whose port is in use still lets the rest of the
                            // reset run.
                            m_TSonic9.OpenPort();
                            m_TSonic9.LeaveTestMode();
                            m_TSonic9.ClosePort();
                        }
#pragma warning disable S2737
                        catch (TimeoutException)
                        {
                        }
#pragma warning disable
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }
                }

                // tSonicStatus is cleared before ShowTsonicDeviceConnectedStatus so that the
                // status display shows "not connected".
                tSonicStatus = false;
                ShowTsonicDeviceConnectedStatus();
                ManageConnectionInfo(pbTsonicConnectionInfo, false);
                ResetTSonicGui();
                ResetTest();
                ClearExtranetInfo();
                ClearDevicesInfo();
                picLoadingTsonic9.SetVisibility(false);

                //remove rms file watcher on event
                rmsControl.RemoveFrom(RMSGb);
            }
            catch (ThreadAbortException) { }
            finally
            {
                onConnect = false;
                SetTabStatus();
                FlushMouseMessages();
                EnableButtonsAndCursor(true);
                SharedMethods.RemoveThread(connectThread, ref listThreads);
            }
        }

        /// <summary>
        /// Searches for the T-Sonic9 in three stages. First it tries the port the user last
        /// selected, if it is still listed. Next it tries the default port stored in Settings, if
        /// that port is non-empty and different. Last it tries every other listed port. For
        /// example, with ports COM3, COM4 and COM5, COM4 selected and COM5 as the default, the
        /// order is COM4, COM5, then COM3. The finally block stores the result even when the loop
        /// returns early.
        /// </summary>
        private void DetectTSonic()
        {
            bool detected = false;
            string portName = string.Empty;
            try
            {

                // The Tag value marks the combo box as being changed from code; the finally block
                // sets it back to 0.
                ComPortcomboBox.Tag = 999; //avoid ComPortcomboBox_SelectedIndexChanged
                int portNameIndex = -1;
                if (portComTsonicSelected != null)
                {
                    portNameIndex = ComPortcomboBox.FindString(portComTsonicSelected);
                }

                //try on last portCom tsonic connect
                if (portNameIndex > -1 && DetectTSonic_withPortCom(portComTsonicSelected))
                {
                    portName = portComTsonicSelected;
                    detected = true;
                    tSonicStatus = true;
                    ComPortcomboBox.SetSelectedItem(portComTsonicSelected);
                }

                //try on default portCom stored in setting if different of previous try
                if (!detected && Settings.Default.TSONIC9_Default_Port_Com != string.Empty && Settings.Default.TSONIC9_Default_Port_Com != portComTsonicSelected)
                {
                    // The stored default is tried only if it is in the current list.
                    portNameIndex = ComPortcomboBox.FindString(Settings.Default.TSONIC9_Default_Port_Com);
                    if (portNameIndex > -1)
                    {
                        // The port is selected before the probe so that the combo box shows which
                        // port is being tested.
                        ComPortcomboBox.SetSelectedItem(Settings.Default.TSONIC9_Default_Port_Com);
                        if (DetectTSonic_withPortCom(Settings.Default.TSONIC9_Default_Port_Com))
                        {
                            portName = Settings.Default.TSONIC9_Default_Port_Com;
                            detected = true;
                            tSonicStatus = true;
                            ComPortcomboBox.SetSelectedItem(Settings.Default.TSONIC9_Default_Port_Com);
                        }
                    }
                }

                //iterate over the remaining com ports to find the tsonic device
                if (!detected)
                {
                    for(int i=0; i<ComPortcomboBox.Items.Count; i++){
                        string p = ComPortcomboBox.Items[i].ToString();
                        // Skips the two ports already tried above, so none of them is probed
                        // twice.
                        if (p!= portComTsonicSelected && p != Settings.Default.TSONIC9_Default_Port_Com)
                        {
                            ComPortcomboBox.SetSelectedItem(p);
                            if (DetectTSonic_withPortCom(p))
                            {
                                portName = p;
                                // Only a port found by this scan is also saved in FLastPortCom.
                                FLastPortCom = p;
                                detected = true;
                                ComPortcomboBox.SetSelectedItem(p);
                                return;
                            }
                        }
                    }
                }



            }
            finally
            {
                if (detected)
                {
                    // A found port becomes the stored default port and tsonicPortCom.
                    // portComTsonicSelected is taken from the combo box text, which was set to
                    // that port.
                    Settings.Default.TSONIC9_Default_Port_Com = portName;
                    tsonicPortCom = portName;
                    portComTsonicSelected = ComPortcomboBox.GetText();
                }
                else
                {
                    // When nothing is found, tsonicPortCom is emptied, which ManagePortComRemoved
                    // later compares against. The user's earlier selection is restored if there
                    // was one.
                    tsonicPortCom = string.Empty;
                    TextBoxLogger.AppendText(logTextBox, true, "T-Sonic9 not connected", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    if(portComTsonicSelected != string.Empty && portComTsonicSelected != null) ComPortcomboBox.SetSelectedItem(portComTsonicSelected);
                }

                if (ComPortcomboBox != null)
                {
                    ComPortcomboBox.Tag = 0;
                }
            }
        }

        /// <summary>
        /// The status display has two levels. The PCB and equipment number labels need
        /// tSonicStatus, registration and Detected all true. The status text and both images need
        /// only tSonicStatus and Detected.
        /// </summary>
        private void ShowTsonicDeviceConnectedStatus()
        {
            bool tsonicConnected = tSonicStatus && m_TSonic9.DeviceRegistered && m_TSonic9.Detected;

            lblTSonicPcbNr.SetVisibility(tsonicConnected);
            tSonicPcbNr.SetVisibility(tsonicConnected);
            lblTSonicEqNr.SetVisibility(tsonicConnected);
            tSonicEqNr.SetVisibility(tsonicConnected);

            bool tsonicDetected = tSonicStatus && m_TSonic9.Detected;
            var tsonicResumStatus = tsonicDetected ? "connected" : "not connected";
            TSonicStatusConnectionLbl.SetText(tsonicResumStatus);
            ChangeStatusPictureBox(tsonicDetected ? checkStatusImage : uncheckStatusImage, pbTopPanelTSonicStatus);
            ChangeStatusPictureBox(tsonicDetected ? checkImage : errorImage, imageTSonicPictureBox);

            TopPanelButtonBehavior();

        }

        /// <summary>
        /// The probe label has three states. It reads "not connected" unless both serverStatus and
        /// tProbStatus are true; otherwise it reads connected or not registered, depending on
        /// tProbeIsRegistered. The large probe image ignores registration.
        /// </summary>
        private void ShowQCDeviceConnectedStatus()
        {
            GARRALIA270StatusConnectionLbl.SetText(garralia270Status ? qcDeviceName + " is connected" : qcDeviceName +  " is not connected");
            ChangeStatusPictureBox(garralia270Status ? checkStatusImage : uncheckStatusImage, pbTopPanelGARRALIA270Status);
            ChangeStatusPictureBox(garralia270Status ? checkImage : errorImage, imageGarralia270ConnectionPictureBox);
            TProbeStatusConnectionLbl.SetText((serverStatus && tProbStatus) ? ( (tProbeIsRegistered) ? "Probe is connected" :"Probe is not registered") : "Probe is not connected");
            ChangeStatusPictureBox((serverStatus && tProbStatus) ? ((tProbeIsRegistered) ? checkStatusImage :uncheckStatusImage) : uncheckStatusImage, pbTopPanelTProbeStatus);
            ChangeStatusPictureBox( (tProbStatus && serverStatus) ? checkImage : errorImage, imageTProbeConnectionPictureBox);
            TopPanelButtonBehavior();
        }

        /// <summary>
        /// Probes one port and returns m_TSonic9.Detected rather than the result of the probe call.
        /// A thread abort, an invalid port argument or a timeout forces Detected to false, and only
        /// a timeout is logged. Other exception types go to the caller. The test state and the
        /// button Tags are reset before every probe, so results from an earlier port do not carry
        /// over.
        /// </summary>
        private bool DetectTSonic_withPortCom(string portName)
        {
            try
            {
                TestBtnBtn.Tag = 0;
                ResetTest();
                if (m_TSonic9.DetectTSonic(portName))
                {
                    Console.WriteLine("m_TSonic9.ButtonName(1) : "+ m_TSonic9.ButtonName(1));
                    ChangeStatusPictureBox(checkImage, imageTSonicPictureBox);
                    tSonicStatus = true;
                    StartBtn.Tag = 0;
                    // On success the Bluetooth version is checked right away, while the port is
                    // known to answer.
                    CheckBluetoothVersion();

                }
                else
                {
                    ChangeStatusPictureBox(errorImage, imageTSonicPictureBox);
                    StartBtn.Tag = 0;
                    // A failed probe also disables all calibration test controls.
                    EnableCalibrationGUI(false);
                    tSonicStatus = false;

                }
                // StartBtn follows Detected, but only when no exception was thrown; on an
                // exception it keeps its previous enabled state.
                StartBtn.SetEnability(m_TSonic9.Detected);
            }
            catch (ThreadAbortException)
            {
                m_TSonic9.Detected = false;
            }
            catch (ArgumentException)
            {
                m_TSonic9.Detected = false;
            }
            catch (TimeoutException)
            {
                TextBoxLogger.AppendText(logTextBox, false, "Connection has expired", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                m_TSonic9.Detected = false;
            }

            return m_TSonic9.Detected;

        }

        /// <summary>
        /// Enables or disables the LED, segment, button and buzzer test controls, the all-levels
        /// start and the verification start together.
        /// </summary>
        private void EnableCalibrationGUI(bool value)
        {
            TestLedBtn.SetEnability(value);
            TestLedcheckBox.SetEnability(value);
            testSegmentBtn.SetEnability(value);
            testSegmentCheckBox.SetEnability(value);
            TestBtnBtn.SetEnability(value);
            testBuzzerBtn.SetEnability(value);
            testBuzzercheckBox.SetEnability(value);
            StartAllLevelBtn.SetEnability(value);
            StartVerificationBtn.SetEnability(value);
        }

        /// <summary>
        /// Blanks every device field and unchecks the demo box. An ObjectDisposedException is
        /// ignored, so calling this while the controls are being disposed does no harm.
        /// </summary>
        private void ClearDevicesInfo()
        {
            try
            {
                txtSerialId.SetText(string.Empty);
                txtPCBno.SetText(string.Empty);
                txtPcbIssue.SetText(string.Empty);
                txtBatchNo.SetText(string.Empty);
                txtBatchMonth.SetText(string.Empty);
                txtBatchYear.SetText(string.Empty);
                txtPcbComment.SetText(string.Empty);
                txtEqNbr.SetText(string.Empty);
                txtMacAdress.SetText(string.Empty);
                txtDeviceType.SetText(string.Empty);
                txtAssignedCompanyID.SetText(string.Empty);
                txtPoNo.SetText(string.Empty);
                txtGARRALIAOrderNo.SetText(string.Empty);
                txtCalibrated.SetText(string.Empty);
                txtFirmware.SetText(string.Empty);
                txtCalibMonths.SetText(string.Empty);
                cbDemo.SetCheckedValue(false);
                txtDeviceComment.SetText(string.Empty);
            }
            catch (ObjectDisposedException)
            { }
        }


        /// <summary>
        /// Clears both extranet groups; each group ignores disposed controls on its own.
        /// </summary>
        private void ClearExtranetInfo()
        {
            ClearExtranetPCBInfo();
            ClearExtranetDeviceInfo();
        }

        /// <summary>
        /// Resets the extranet device labels to "-". It also blanks the device-side comment box
        /// txtDeviceComment along with its extranet counterpart.
        /// </summary>
        private void ClearExtranetDeviceInfo()
        {
            try
            {
                txtLblExtraEqNo.SetText("-");
                txtLblExtraDeviceType.SetText("-");
                txtLblExtraCompanyID.SetText("-");
                txtLblExtraPoNo.SetText("-");
                txtLblExtraGARRALIAOrder.SetText("-");
                txtLblExtraCalibrated.SetText("-");
                cbExtraDemo.SetCheckedValue(false);
                txtDeviceComment.SetText(string.Empty);
                txtLblExtraDeviceComment.SetText(string.Empty);
            }
            catch (ObjectDisposedException)
            { }
        }

        /// <summary>
        /// Resets the extranet PCB labels to "-", except the comment, which is emptied.
        /// </summary>
        private void ClearExtranetPCBInfo()
        {
            try
            {
                txtLblExtraSerialId.SetText("-");
                txtLblExtraPcbNo.SetText("-");
                txtLblExtraIssue.SetText("-");
                txtLblExtraBatchNo.SetText("-");
                txtLblExtraBatchMonth.SetText("-");
                txtLblExtraBatchYear.SetText("-");
                txtLblExtraPcbComment.SetText(string.Empty);
            }
            catch (ObjectDisposedException)
            { }
        }

        /// <summary>
        /// Fills the device fields from m_TSonic9 when it is detected; otherwise it resets the
        /// T-Sonic GUI. The equipment number drives both the labels and DetermineDeviceType. An
        /// ArgumentNullException while reading is logged, and the fields filled up to that point
        /// stay as they are.
        /// </summary>
        private void ShowTSonicInfo()
        {

            if (m_TSonic9.Detected)
            {
                try
                {
                    // The serial id joins the PCB id bytes as two-digit uppercase hex; for
                    // example, bytes 0x0A and 0xFF give "0AFF". The same string is kept in
                    // _pcbSerialId.
                    txtSerialId.SetText(_pcbSerialId = String.Concat(m_TSonic9.PCBIdArray.Select(b => b.ToString("X2"))));
                    txtMacAdress.SetText(m_TSonic9.MacAddress);
                    txtFirmware.SetText(m_TSonic9.FirmwareRev);
                    // A date still at the DateTime default, 0001-01-01, means the device holds no
                    // calibration date, so it is shown as "????-??-??".
                    txtCalibrated.SetText((m_TSonic9.calibrated_date.ToString("yyyy-MM-dd") == "0001-01-01") ? "????-??-??" : m_TSonic9.calibrated_date.ToString("yyyy-MM-dd"));
                    // If there is no BLE version, the calibration field shows "Unknow" in red,
                    // while the other field shows the empty string, also in red.
                    if (m_TSonic9.BLEStrVersion.Length > 0)
                    {
                        txtBleVersionCalib.SetText(m_TSonic9.BLEStrVersion);
                        txtBleVersion.SetText(m_TSonic9.BLEStrVersion);
                        txtBleVersionCalib.SetForeColor(System.Drawing.SystemColors.ControlText);
                        txtBleVersion.SetForeColor(System.Drawing.SystemColors.ControlText);
                    }
                    else
                    {
                        txtBleVersionCalib.SetText("Unknow");
                        txtBleVersion.SetText(m_TSonic9.BLEStrVersion);
                        txtBleVersionCalib.SetForeColor(System.Drawing.Color.Red);
                        txtBleVersion.SetForeColor(System.Drawing.Color.Red);
                    }
                    setLevelGUI();
                    tSonicEqNr.SetText(m_TSonic9.EquipmentNumber.ToString("d"));
                    txtEqNbr.SetText(m_TSonic9.EquipmentNumber.ToString("d"));
                    tSonicPcbNr.SetText(m_TSonic9.PcbNumber.ToString("d"));
                    txtPCBno.SetText(m_TSonic9.PcbNumber.ToString("d"));
                    txtPcbIssue.SetText(m_TSonic9.PCBissue.ToString("d"));
                    txtBatchNo.SetText(m_TSonic9.BatchNr.ToString("d"));
                    txtBatchMonth.SetText(m_TSonic9.BatchMonth.ToString("d"));
                    txtBatchYear.SetText(m_TSonic9.BatchYear.ToString("d"));

                    DetermineDeviceType(m_TSonic9.EquipmentNumber.ToString());


                }
                catch (ArgumentNullException) {
                    TextBoxLogger.AppendText(logTextBox, false, "Error while fetching information from the device", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                }
            }
            else
            {
                ResetTSonicGui();
            }
        }

    }
}
