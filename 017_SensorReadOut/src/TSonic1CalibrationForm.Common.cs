/*
 * Runs the connection and calibration workflow of a form split across partial files: it detects a
 * serial-port device by probing COM ports, and a networked QC unit. It reflects their state in
 * status labels, icons, tabs and buttons, looks up the logged-on extranet contact, and locks
 * admin-only controls for everyone else. Detection and disconnection both write shared flags such
 * as tSonicStatus, onConnect and onPortComConnect. Each ends in a finally block that re-enables
 * the GUI and removes connectThread from listThreads. DetectDevice is the main entry: it fills the
 * port list, triggers QC detection, then searches ports for the device before looking up its info.
 * CheckCalibration starts the report thread only once every action is checked and the calibration
 * info has been written.
 */
using FSM.DotNetSSH;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SensorReadOut;
using SharedFormsClasses.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SensorReadout
{
    public partial class TSonic1CalibrationForm
    {
        /// <summary>
        /// Sets the low and high level targets, their before and after values, and the RMS result
        /// back to the text "0", so no stale readings from an earlier calibration stay on screen.
        /// </summary>
        private void ResetCalibrationValue()
        {
            LowLevelTextBox.SetText("0");
            LowValueAfterTextBox.SetText("0");
            LowValueBeforeTextBox.SetText("0");
            HighLevelTextBox.SetText("0");
            HighValueAfterTextBox.SetText("0");
            HighValueBeforeTextBox.SetText("0");
            RMSTb.SetText("0");
        }

        /// <summary>
        /// Maps each ColorState to a background and text colour pair. Any state value not tested
        /// below falls through to a transparent background with the default control text colour.
        /// </summary>
        private void SetBackColor(Control obj, ColorState state)
        {
            if (state == ColorState.Success)
            {
                // Success is a dark green background (RGB 0, 128, 64) with white text.
                obj.SetBackColor(Color.FromArgb(255, 0, 128, 64));
                obj.SetForeColor(Color.White);
            }
            else if (state == ColorState.Standby)
            {
                obj.SetBackColor(Color.White);
                obj.SetForeColor(Color.Black);
            }
            else if (state == ColorState.Testing)
            {
                // Testing is a purple background (RGB 90, 0, 192) with white text, so a running
                // step stands apart from success and standby.
                obj.SetBackColor(Color.FromArgb(255, 90, 0, 192));
                obj.SetForeColor(Color.White);
            }
            else if (state == ColorState.Control)
            {
                obj.SetBackColor(SystemColors.Control);
                obj.SetForeColor(SystemColors.ControlText);
            }
            else if (state == ColorState.Failed)
            {
                obj.SetBackColor(Color.DarkRed);
                obj.SetForeColor(Color.Black);
            }
            else
            {
                obj.SetBackColor(Color.Transparent);
                obj.SetForeColor(SystemColors.ControlText);
            }
        }

        /// <summary>
        /// Asks m_Extranet for the logged-on contact and returns the first object of the response,
        /// cast to ExtranetContact. It returns null when the response status is anything other than
        /// OK; IsGarraliaAdmin treats a null contact as a non-admin.
        /// </summary>
        private ExtranetContact LookupContactInfo()
        {
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Lookup contact info", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
            ExtranetContact loggedOnContact = new ExtranetContact();
            ExtranetResponse response = new ExtranetResponse();
            response = m_Extranet.LookupContact(true);

            if (response.status != ExtranetResponse.Status.OK)
            {
                // The warning carries the response message and the action log, with the actions
                // joined by ".. ", so the reason for the failed lookup appears in the log box.
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Could not find contact info on GARRALIA Extranet." + "Message: " + response.message + "." + "Action log: " + String.Join(".. ", response.actions.ToArray()), SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                loggedOnContact = null;
            }
            else
            {
                loggedOnContact = (ExtranetContact)response.objects.FirstOrDefault();
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Welcome, " + loggedOnContact.FullNameWithCompany, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
                // Appends an empty entry after the welcome line as a visual separator; it is the
                // only call in this method that passes false as the last argument.
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, string.Empty, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
            }
            return loggedOnContact;
        }

        /// <summary>
        /// Checks whether the current user belongs to the GARRALIA user group GARRALIAAdmin.
        /// The result can be used to decide on granting access rights in the GUI.
        /// </summary>
        private void IsGarraliaAdmin()
        {
            // Admin rights need both a non-null contact and the administrator user group. A failed
            // lookup (null contact) therefore always yields the restricted GUI.
            userIsGARRALIAAdmin = m_LoggedOnContact != null && m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.GARRALIAAdministrator;

            if (!userIsGARRALIAAdmin)
            {
                // Clear administrator only settings
                txtCalibMonths.Items.Clear();
                // Non-admins lose the list of choices and get a fixed calibration interval of 12
                // months, so they cannot pick another period.
                txtCalibMonths.Text = 12.ToString();
            }

            // The chained assignment gives all five admin-only labels and lines the same
            // visibility as the admin flag.
            lblSavePcbInformation.Visible =
            lineSaveDevice.Visible =
                lineSavePcb.Visible =
                    labelInfoValuesDevice.Visible =
                        labelInfoValuesPCB.Visible = userIsGARRALIAAdmin;

            // Admins keep the group box's current height. Others get a fixed height of 210, which
            // makes the box smaller now that the admin-only rows are hidden.
            this.gbInitInfo.Height = userIsGARRALIAAdmin ? this.gbInitInfo.Height : 210;

            //Disable controls that require GARRALIA admin rights
            FormsMethods.SetGroupBoxControlEnability(gbInitPCB.Controls, userIsGARRALIAAdmin, false);
            // The PCB and transmitter init group boxes are enabled only for admins; the same flag
            // drives both calls.
            FormsMethods.SetGroupBoxControlEnability(gbInitTransmitter.Controls, userIsGARRALIAAdmin, false);
        }

        /// <summary>
        /// Logs the startup messge.
        /// Writes a hardcoded text to the log box, informing the user about the basic hardware setup.
        /// </summary>
        public void LogStartupMessage()
        {
            string msg;
            // Extranet info is initialised first because the operator checks further down read
            // FExtranet.Operator, which this call sets up.
            ExtranetLoggedIn = FExtranet.InitExtraNetInfo(out msg);

            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, "How to proceed: ", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, "1. Power on the GARRALIA2xx device", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, "2. Connect Probe to GARRALIA2xx device", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, "3. Connect GARRALIA70 device to your pc. After few seconds a blue check will be shown", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, "4. Connect transmitter to your pc", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, "5. Click on \"Connect GARRALIA2xx Server\". After few seconds green check will be shown ", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, "6. Click on Enter Test Mode to start ", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, string.Empty, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, false);

            // -1 stands for "no operator", so without a logged-in operator the signature hint is
            // skipped entirely.
            int operatorId = FExtranet.Operator != null ? FExtranet.Operator.Id : -1;
            if (operatorId != -1)
            {
                // The signature file is named after the operator id inside the signatures folder;
                // for example, operator 42 maps to "42.jpg" in that folder.
                string oSignatureFile = System.IO.Path.Combine(GARRALIA.SharedClasses.Helpers.General.GetSignaturesFolder(), operatorId + ".jpg");
                if (!System.IO.File.Exists(oSignatureFile))
                {
                    // The hint only appears when that file is absent. It names the exact file name
                    // and directory the operator has to create.
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, System.Environment.NewLine + "HINT" +
                                System.Environment.NewLine + "If you want calibration certificates to be signed automatically:" +
                                System.Environment.NewLine + "- scan your signature into a JPG file called \"" + System.IO.Path.GetFileName(oSignatureFile) + "\"" +
                                System.Environment.NewLine + "- and put it in directory \"" + System.IO.Path.GetDirectoryName(oSignatureFile) + "\"" +
                                System.Environment.NewLine, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Hint), false, false);
                }
            }
            if (FExtranet.Operator != null)
            {
                // The title bar shows the operator's full name in brackets after the program name.
                this.Text = "SensorReadout [" + FExtranet.Operator.FullName + "]";
            }
        }

        /// <summary>
        /// Displays the message box.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="caption">The caption.</param>
        private void DisplayMessageBox(string text, string caption)
        {
            // Shows a modal box with only an OK button and the asterisk icon; the text and caption
            // are the only things a caller can change.
            this.ShowModalMessageBox(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Displays the driver log.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="textColor">The text color.</param>
        /// <param name="bold">if set to <c>true</c> the text is written in bold.</param>
        public void DisplayDriverlog(string text, Color textColor, bool bold = false)
        {
            // Writes text in an explicit colour, unlike DisplayLog, which derives the colour from
            // a LogLevel. It uses the AppendText overload that takes no file-writing flag.
            SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, text, textColor, bold, true);
        }

        public void DisplayLog(string text, LogLevel logLevel, bool bold = false)
        {
            // The colour comes from the log level, and false is passed for the file flag, so this
            // overload only logs to the text box.
            SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, false, text, SingletonLogger.Logger.TextBoxLogger.GetLogColor(logLevel), bold, true);
        }
        public void DisplayLog(bool write_in_file, string text, LogLevel logLevel, bool bold = false)
        {
            // Same as the overload above, but the caller decides through write_in_file whether the
            // entry also goes to the log file.
            SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, write_in_file, text, SingletonLogger.Logger.TextBoxLogger.GetLogColor(logLevel), false, true);
        }

        public void CloseForm()
        {
            try
            {
                // The network-change handler is detached first, so AddressChangedCallback cannot
                // fire while the server and device are being torn down. isClose is then set for
                // other code to read.
                System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged -= new System.Net.NetworkInformation.NetworkAddressChangedEventHandler(this.AddressChangedCallback);
                isClose = true;

                if (server != null)
                {
                    // The status callback is cleared before Close, so closing the server does not
                    // call back into the form being shut down.
                    server.onStatus = null;
                    server.Close();

                    // StopGarralia270Server is only called when the connected flag says the server
                    // was running; the reference is dropped afterwards either way.
                    if (garraliaServerConnected) { server.StopGarralia270Server(); }
                    server = null;
                }
                FToolTip.Dispose();
                // DisconnectDevice saves user settings and releases the serial device. Any
                // exception in this whole teardown is swallowed, so CloseForm itself never throws.
                DisconnectDevice();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks the connection by looking for the device's port name among the currently detected
        /// COM ports. A missing port (index -1) disconnects, returns to the connection tab and
        /// shows the failed indicator. A null device or port name only shows the failed indicator.
        /// </summary>
        private void CheckSuccessfullConnectionT1()
        {
            if (m_TSonic1 != null && m_TSonic1.portName != null)
            {
                if (SharedMethods.GetIndexPortComExistInList(m_TSonic1.portName) == -1)
                {
                    DisconnectDevice();
                    SetSelectedTab();
                    SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, false, "Connection failed", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                    ManageConnectionInfo(pbTsonicConnectionInfo, false);
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, false, "Connection successfull. T-Sonic1 device is connected on port " + this.m_TSonic1.portName, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
                    ManageConnectionInfo(pbTsonicConnectionInfo, true);
                }
            }
            else
            {
                ManageConnectionInfo(pbTsonicConnectionInfo, false);
            }
        }

        private void PopulateComPortCbx()
        {
            // Clearing goes through InvokeMethod instead of a direct call, because this method
            // also runs from the detection thread.
            ComPortcomboBox.InvokeMethod(new ThreadStart(ComPortcomboBox.Items.Clear));
            // Gets the COM ports on which the devices were detected; an empty list leaves the
            // combo box empty with nothing selected.
            List<string> portComListDetection = GARRALIA270Updater.Detection.GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices();

            if (portComListDetection.Count > 0)
            {
                foreach (string p in portComListDetection)
                {
                    ComPortcomboBox.AddItem(p);
                }

                // Selection priority: the port of the current device if it is listed, then the
                // last selected port, then the first item. Example: with COM3 and COM5 listed, a
                // device on COM5 selects COM5; with no device port and a remembered COM7, COM3 is
                // chosen. FindString matches items that begin with the given text, ignoring case.
                if (m_TSonic1 != null && m_TSonic1.portName != null && ComPortcomboBox.FindString(m_TSonic1.portName) != -1)
                {
                    ComPortcomboBox.SetSelectedItem(m_TSonic1.portName);
                }
                else if (portComTsonicSelected != null && ComPortcomboBox.FindString(portComTsonicSelected) != -1)
                {
                    ComPortcomboBox.SetSelectedItem(portComTsonicSelected);
                }
                else if (ComPortcomboBox.GetItems().Count > 0)
                {
                    ComPortcomboBox.SetSelectedIndex(0);
                }
            }
        }

        /// <summary>
        /// Reads the info of the unit at the fixed address. Only a GARRALIA70-type device is
        /// accepted; any other type resets the device info to empty. A socket failure is logged and
        /// not rethrown, and all other exceptions propagate.
        /// </summary>
        private void ConnectGARRALIA2xxDevice()
        {
            try
            {
                //Loading GARRALIA2xx device infos
                SensorReadOut.GARRALIA2xx.DigitalMessageTransfer com = new SensorReadOut.GARRALIA2xx.DigitalMessageTransfer(Properties.SensorReadOut.Default.Host);
                // ReadDeviceInformation fills m_garralia270DeviceInfo through ref; the type check
                // below reads its equipment number.
                com.ReadDeviceInformation(ref m_garralia270DeviceInfo);


                // Only a unit whose equipment number carries the prefix for the expected device
                // type is accepted for this calibration.
                if (SharedMethods.CheckGARRALIA2xxDeviceTypeWithPrefix(m_garralia270DeviceInfo.p_EquipmentNr.ToString(), GARRALIA2xxDeviceType.GARRALIA70))
                {
                    // The display name is derived from the equipment number. It then appears in
                    // the server button label as "Connect <name> Server" and in
                    // ShowQCDeviceConnectedStatus.
                    qcDeviceName = SharedMethods.GetGARRALIA2xxDeviceName(m_garralia270DeviceInfo.p_EquipmentNr.ToString(), true);
                    connectToServerBtn.SetText("Connect " + qcDeviceName + " Server");

                    // The server is only told about the unit if it already exists; otherwise only
                    // the name and the button label change.
                    if (server != null)
                    {
                        ManageConnectionInfo(this.pbGARRALIA2xxDeviceConnectionInfo, true);
                        server.SetGARRALIA270Connected(true);
                        server.GetConnectedStatus();
                    }
                }
                else
                {
                    // Resetting the info to a new empty object keeps data from the incompatible
                    // unit from being used later.
                    m_garralia270DeviceInfo = new GARRALIADeviceInfo();
                    SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, "The connected GARRALIA2xx device cannot calibrate a T-Sonic1. Please connect a compatible GARRALIA2xx.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), true, true);
                }
            }
            catch (Exception ex) when (ex.InnerException is System.Net.Sockets.SocketException)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, " Unable to connect the device : connection failed because connected host has failed to respond 192.168.200.1", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
            }
        }

        private void ManagePortComRemoved()
        {
            // FirstOrDefault returns null when tsonicPortCom is no longer among the detected
            // ports, which means the device's port has disappeared.
            string portExist = GARRALIA270Updater.Detection.GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices().FirstOrDefault(x => x == tsonicPortCom);

            if (portExist == null)
            {
                // Only a missing port triggers the disconnect of the ADT device family. The flag
                // reset and the button re-enable below run in both cases.
                DisconnectDevices(DeviceFamilyType.ADT);
            }

            onPortComConnect = false;
            EnableButtonsAndCursor(true);
        }

        /// <summary>
        /// Runs as connectThread's work. It first detects the QC unit, then searches the COM ports
        /// for the device, and on success reads the device, PCB and extranet info. The finally
        /// block always restores the GUI and removes the thread from listThreads.
        /// </summary>
        private void DetectDevice()
        {
            try
            {
                //Add all port com detected
                PopulateComPortCbx();

                if (!garralia270Status)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, "Detecting QC device...", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Information), false, true);

                    // QC detection is started by calling the network-change handler directly with
                    // null arguments, the same path a real address change takes. The 500 ms pause
                    // then gives it time to act.
                    AddressChangedCallback(null, null);

                    System.Threading.Thread.Sleep(500);

                }
                else
                {
                    ManageConnectionInfo(pbGARRALIA2xxDeviceConnectionInfo, true);
                }


                InitializeConnectionInfo(pbTsonicConnectionInfo);
                LoadUserSettings();

                ChangeStatusPictureBox(loadingStatusImage, pbTsonicConnectionInfo);
                // The equipment info table stays disabled while detection runs and is re-enabled
                // in finally, including on abort.
                tableLayoutEquipInfo.SetEnability(false);

                SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, "Detecting T-Sonic1...", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Information), false, true);
                DetectTSonic();

                Thread.Sleep(200);
                // The info lookups run only when a port answered as the device. Without one, the
                // method goes straight to the connection check and status display.
                if (tSonicStatus)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, "Lookup device info", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Information), false, true);
                    tbTsonicConnectionInfo.SetText("Lookup device info");

                    ShowTSonicInfo();
                    LookupPCBInfo();
                    LookupDeviceInfo();
                }

                CheckSuccessfullConnectionT1();
                ShowTsonicDeviceConnectedStatus();
            }
            catch (ThreadAbortException)
            {
                // An aborted thread returns quietly; the finally block still closes the port and
                // restores the buttons and flags.
                return;
            }
            finally
            {
                Thread.Sleep(300);
                // The port opened during detection is closed again, so it is only held open while
                // detection runs.
                m_TSonic1.ClosePort();
                tableLayoutEquipInfo.SetEnability(true);
                SetTabStatus();
                SetSelectedTab();

                // Mouse clicks queued while the form was busy are flushed before the buttons are
                // re-enabled, so they do not act on the restored GUI.
                FlushMouseMessages();

                this.onConnect = false;
                onPortComConnect = false;
                // tsonicPlugged records the outcome of this detection run, after the busy flags
                // have been cleared.
                this.tsonicPlugged= this.tSonicStatus;
                EnableButtonsAndCursor(true);
                SharedMethods.RemoveThread(this.connectThread, ref listThreads);
            }
        }

        /// <summary>
        /// Saves user settings, releases the device and resets all device-related GUI and info. The
        /// finally block clears the busy flags and removes connectThread even when an exception
        /// ended the try block early.
        /// </summary>
        private void DisconnectDevice()
        {
            try
            {
                SaveUserSettings();

                if (this.m_TSonic1 != null)
                {
                    // A connected device gets a normal Disconnect. Otherwise the port is opened
                    // only long enough to send LeaveTestMode, so the device does not stay in test
                    // mode. A timeout or denied port access is ignored there.
                    if (this.m_TSonic1.IsConnected())
                    {
                        this.m_TSonic1.Disconnect();
                    }
                    else
                    {
                        try
                        {
                            this.m_TSonic1.OpenPort();
                            this.m_TSonic1.LeaveTestMode();

                            this.m_TSonic1.ClosePort();
                        }
                        catch (System.TimeoutException)
                        {
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }
                }

                // Status is cleared before the displays below are refreshed, so they all show the
                // disconnected state.
                tSonicStatus = false;
                tsonicPlugged = tSonicStatus;

                ShowTsonicDeviceConnectedStatus();
                ManageConnectionInfo(pbTsonicConnectionInfo, false);
                // Settings saved at the start are reloaded here, so the fields cleared below do
                // not lose the user's saved choices.
                LoadUserSettings();

                ResetTSonicGui();
                ResetTest();
                ClearDevicesInfo();
                ClearExtranetInfo();
                picLoadingTsonic1.SetVisibility(false);

            }
            catch (NullReferenceException)
            {
                // A NullReferenceException or thread abort ends the reset early without an error;
                // the finally block still restores the flags and buttons.
                return;
            }
            catch (ThreadAbortException)
            {
                return;
            }
            finally
            {
                this.onConnect = false;
                onPortComConnect = false;
                SetTabStatus();
                ShowTsonicDeviceConnectedStatus();
                ShowQCDeviceConnectedStatus();
                this.FlushMouseMessages();
                EnableButtonsAndCursor(true);
                // connectThread is removed from listThreads on every path, matching DetectDevice,
                // because either can be the last work on that thread.
                SharedMethods.RemoveThread(this.connectThread, ref listThreads);
            }
        }

        /// <summary>
        /// Shows the equipment info tab when the device is detected and the connection tab
        /// otherwise.
        /// </summary>
        private void SetSelectedTab()
        {
            ultraTabControlCenter.SetSelectedTab(
                tSonicStatus
                    ? ultraTabControlCenter.Tabs[ultraTabPageEquipmentInfo.Tab.Key]
                    : ultraTabControlCenter.Tabs[ultraTabPageConnection.Tab.Key]);
        }

        /// <summary>
        ///  Shows the T-Sonic device connected status.
        /// </summary>
        private void ShowTsonicDeviceConnectedStatus()
        {
            // The PCB and equipment number labels need the device to be registered as well as
            // detected, so a detected but unregistered device hides them.
            bool isPcbTsonicConnected = tSonicStatus && m_TSonic1.DeviceRegistered && m_TSonic1.Detected;

            lblTSonicPcbNr.SetVisibility(isPcbTsonicConnected);
            tSonicPcbNr.SetVisibility(isPcbTsonicConnected);
            lblTSonicEqNr.SetVisibility(isPcbTsonicConnected);
            tSonicEqNr.SetVisibility(isPcbTsonicConnected);

            // The connected text and icons only need status plus detection, so an unregistered
            // device still shows as connected.
            bool isTsonicConnected = tSonicStatus && m_TSonic1.Detected;

            TSonicStatusConnectionLbl.SetText(isTsonicConnected ? "connected" : "not connected");
            ChangeStatusPictureBox(isTsonicConnected ? checkStatusImage : uncheckStatusImage, pbTopPanelTSonicStatus);
            ChangeStatusPictureBox(
                isTsonicConnected ? checkImage : errorImage,
                imageTSonicPictureBox);

            TopPanelButtonBehavior();
        }

        private void ShowQCDeviceConnectedStatus()
        {
            // The label is built from qcDeviceName, which ConnectGARRALIA2xxDevice sets from the
            // unit's equipment number.
            GARRALIA270StatusConnectionLbl.SetText(garralia270Status ? qcDeviceName + " is connected" : qcDeviceName + " is not connected");

            ChangeStatusPictureBox(garralia270Status ? checkStatusImage : uncheckStatusImage, pbTopPanelGARRALIA270Status);
            ChangeStatusPictureBox(
                garralia270Status ? checkImage : errorImage,
                imageGarralia270ConnectionPictureBox);


            // There are three outcomes: server and probe up with a registered probe gives "Probe
            // is connected"; server and probe up without registration gives "Probe is not
            // registered"; anything else gives "Probe is not connected".
            TProbeStatusConnectionLbl.SetText((serverStatus && tProbStatus) ? tProbeIsRegistered ? "Probe is connected" :
                                                            "Probe is not registered" : "Probe is not connected");

            // The small status icon shows the check only for a registered probe.
            ChangeStatusPictureBox((tProbStatus && serverStatus) ? tProbeIsRegistered ? checkStatusImage :
                                                 uncheckStatusImage : uncheckStatusImage, pbTopPanelTProbeStatus);

            // The large image needs only probe and server status, so an unregistered probe still
            // shows the check here.
            ChangeStatusPictureBox(
                (tProbStatus && serverStatus) ? checkImage : errorImage,
                imageTProbeConnectionPictureBox);

            TopPanelButtonBehavior();
        }

        private void TopPanelButtonBehavior()
        {
            // The server button appears only while the QC unit is connected. Connect and
            // disconnect are mutually exclusive, following tSonicStatus.
            connectToServerBtn.SetVisibility(garralia270Status);
            connectBtn.SetVisibility(!tSonicStatus);
            disconnectBtn.SetVisibility(tSonicStatus);
            // btnScan follows the opposite of connectBtn's Visible state, so it shows whenever the
            // connect button is hidden.
            btnScan.SetVisibility(!connectBtn.Visible);
        }

        /// <summary>
        /// Initialize the dropdown box with printers.
        /// </summary>
        private void InitPrinterList()
        {
            // Fills both printer combo boxes from the installed printers.
            string printerCbxPreviousSelection = string.Empty;

            foreach (string istrPrinters in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                comboBoxPrinter.Items.Add(istrPrinters);
                // Text is set on every pass, so the last installed printer ends up as the shown
                // choice in both boxes.
                comboBoxPrinter.Text = istrPrinters;

                comboBoxPrinterConnection.Items.Add(istrPrinters);
                comboBoxPrinterConnection.Text = istrPrinters;
            }

            if (!printerCbxPreviousSelection.Equals(string.Empty))
            {
                comboBoxPrinter.Text = printerCbxPreviousSelection;
            }

            // With no printers installed, the print option is disabled and a warning is logged.
            if (comboBoxPrinter.Items.Count <= 0)
            {
                checkBoxDocPrint.Enabled = false;
                SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, false, "No printer found. Printing will not be possible.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
            }
        }

        /// <summary>
        /// Enables or disables the LED test, the button test and the all-levels start together, so
        /// they always share one state.
        /// </summary>
        private void EnableCalibrationGUI(bool value)
        {
            TestLedBtn.SetEnability(value);
            TestLedcheckBox.SetEnability(value);
            TestBtnBtn.SetEnability(value);
            StartAllLevelBtn.SetEnability(value);
        }


        private void CheckCalibration()
        {
            // All returns true for an empty sequence, so an ActionState with no entries also
            // counts as fully checked.
            if (ActionState.All(a => a == CheckState.Checked))
            {
                if (WriteCalibrationInfo())
                {
                    SharedMethods.RemoveThread(this.reportThread, ref listThreads);
                    // Any earlier report thread is removed from listThreads before a new one
                    // starts running Report. The report only runs after WriteCalibrationInfo has
                    // succeeded.
                    reportThread = SharedMethods.StartThread(Report, true, ref listThreads, "reportThread");
                }
                else
                {
                    // A failed write or an unchecked action clears calibrationOnProgress, so
                    // another calibration can be started.
                    calibrationOnProgress = false;
                }
            }
            else
            {
                calibrationOnProgress = false;
            }
        }

        /// <summary>
        /// Searches for the device in three stages: the last selected port, then the port stored in
        /// settings, then every remaining listed port. The finally block stores the port that
        /// answered, or logs the failure, and always records the final combo selection.
        /// </summary>
        private void DetectTSonic()
        {
            bool foundTSonic = false;
            string savedPort = string.Empty;
            try
            {
                // The combo's Tag is 999 while the search runs and goes back to 0 in finally.
                this.ComPortcomboBox.Tag = 999;

                this.PopulateComPortCbx();

                int itemIndex = -1;


                //1-Test if device is connected at last tsonicPortCom value
                if (portComTsonicSelected != null)
                {
                    // FindString returns -1 when the remembered port is no longer listed, and
                    // stage 1 is then skipped.
                    itemIndex = this.ComPortcomboBox.FindString(portComTsonicSelected);
                }

                if (itemIndex > -1)
                {
                    if (DetectTSonic_withPortCom(portComTsonicSelected))
                    {
                        savedPort = portComTsonicSelected;
                        foundTSonic = true;
                        tSonicStatus = true;
                        this.ComPortcomboBox.SetSelectedItem(portComTsonicSelected);
                    }
                }

                //2-Test port com of default TSONIC1_Default_Port_Com
                if (foundTSonic == false)
                {
                    // Stage 2 is skipped when the stored default is empty or is the same port
                    // stage 1 already tried.
                    if (SensorReadout.Properties.SensorReadOut.Default.TSONIC1_Default_Port_Com != string.Empty &&
                    SensorReadout.Properties.SensorReadOut.Default.TSONIC1_Default_Port_Com != portComTsonicSelected)
                    {
                        if (SensorReadout.Properties.SensorReadOut.Default.TSONIC1_Default_Port_Com != string.Empty)
                        {
                            itemIndex = this.ComPortcomboBox.FindString(SensorReadout.Properties.SensorReadOut.Default.TSONIC1_Default_Port_Com);
                        }

                        if (itemIndex > -1)
                        {
                            ComPortcomboBox.SetSelectedItem(SensorReadout.Properties.SensorReadOut.Default.TSONIC1_Default_Port_Com);

                            if (DetectTSonic_withPortCom(SensorReadout.Properties.SensorReadOut.Default.TSONIC1_Default_Port_Com))
                            {
                                savedPort = SensorReadout.Properties.SensorReadOut.Default.TSONIC1_Default_Port_Com;
                                foundTSonic = true;
                                tSonicStatus = true;
                                this.ComPortcomboBox.SetSelectedItem(savedPort);
                            }
                        }
                    }
                }

                //3-Test in alls port com for detect TSonic
                if (foundTSonic == false)
                {
                    // Stage 3 tries each remaining item in list order and skips the two ports
                    // already tried. The first port that answers ends the search through return,
                    // and finally still runs and saves it.
                    for (int i = 0; i < this.ComPortcomboBox.Items.Count; i++)
                    {
                        string itemExist = this.ComPortcomboBox.Items[i].ToString();

                        if (itemExist != SensorReadout.Properties.SensorReadOut.Default.TSONIC1_Default_Port_Com && itemExist != portComTsonicSelected)
                        {
                            ComPortcomboBox.SetSelectedItem(itemExist);

                            if (DetectTSonic_withPortCom(itemExist))
                            {
                                savedPort = itemExist;
                                FLastPortCom = itemExist;
                                foundTSonic = true;
                                ComPortcomboBox.SetSelectedItem(itemExist);

                                return;
                            }
                        }

                    }
                }
                
            }
            finally
            {
                if (foundTSonic)
                {
                    // The found port becomes the new default for stage 2 of the next search, and
                    // tsonicPortCom, which ManagePortComRemoved compares against, is updated.
                    SensorReadout.Properties.SensorReadOut.Default.TSONIC1_Default_Port_Com = savedPort;
                    portComTsonicSelected = this.ComPortcomboBox.GetText();
                    this.tsonicPortCom = savedPort;
                }
                else
                {
                    this.tsonicPortCom = string.Empty;
                    // The failure warning is also written to the log file (first argument true),
                    // and the combo goes back to the previously selected port if there was one.
                    SingletonLogger.Logger.TextBoxLogger.AppendText(this.logTextBox, true, "T-Sonic1 not connected", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);

                    //Set selected item final
                    if (portComTsonicSelected != string.Empty && portComTsonicSelected != null)
                    {
                        this.ComPortcomboBox.SetSelectedItem(portComTsonicSelected);
                    }
                }

                if (this.ComPortcomboBox != null)
                {
                    this.ComPortcomboBox.Tag = 0;
                }

                // portComTsonicSelected ends as the combo's current text on both outcomes, so the
                // next search starts stage 1 there.
                portComTsonicSelected = this.ComPortcomboBox.GetText();
            }
        }

        /// <summary>
        /// Probes one port and returns m_TSonic1.Detected, not the probe's return value. Thread
        /// abort, a bad port argument or a timeout set Detected to false; other exceptions
        /// propagate. A failed probe also disables the calibration controls and shows the error
        /// image.
        /// </summary>
        private bool DetectTSonic_withPortCom(string portName)
        {
            try
            {
                this.TestBtnBtn.Tag = 0;
                ResetTest();
                if (this.m_TSonic1.DetectTSonic(portName))
                {
                    Console.WriteLine("FTSonic.ButtonName(1) : " + this.m_TSonic1.ButtonName(1));
                    ChangeStatusPictureBox(checkImage, imageTSonicPictureBox);
                    this.tSonicStatus = true;
                    this.StartBtn.Tag = 0;
                }
                else
                {
                    ChangeStatusPictureBox(errorImage, imageTSonicPictureBox);
                    this.StartBtn.Tag = 0;
                    EnableCalibrationGUI(false);
                    this.tSonicStatus = false;
                }
            }
            catch (ThreadAbortException)
            {
                m_TSonic1.Detected = false;
            }
            catch (ArgumentException)
            {
                m_TSonic1.Detected = false;
            }
            catch (System.TimeoutException)
            {
                // Only a timeout is logged; the abort and argument cases fail without a message.
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Connection has expired", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                m_TSonic1.Detected = false;
            }
            return m_TSonic1.Detected;
        }
        /// <summary>
        /// Sets the same state as a successful detection (check image, status, tags reset) without
        /// probing a port, then shows the device info and enables Start.
        /// </summary>
        private void InitTsonicInfoFromDeviceCommunication()
        {
            this.TestBtnBtn.Tag = 0;
            ResetTest();
            ChangeStatusPictureBox(checkImage, imageTSonicPictureBox);
            this.tSonicStatus = true;
            this.StartBtn.Tag = 0;
            ShowTSonicInfo();
            StartBtn.SetEnability(true);
        }

        /// <summary>
        /// Logs that a probe is attached to the GARRALIA2xx device.
        /// </summary>
        public void DetectTProb()
        {
            // Only logs when the probe status flag is set; otherwise it does nothing.
            if (tProbStatus)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Probe connected", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
            }
        }

        /// <summary>
        /// Probes one port like DetectTSonic_withPortCom. On success it also shows the device info
        /// and checks it against the extranet, after a 300 ms pause. Start is enabled from
        /// Detected, and a thread abort is swallowed.
        /// </summary>
        private bool DetectTSonic(string portName)
        {
            try
            {

                this.TestBtnBtn.Tag = 0;
                ResetTest();
                if (this.m_TSonic1.DetectTSonic(portName))
                {

                    tSonicStatus = true;
                    this.StartBtn.Tag = 0;
                    System.Threading.Thread.Sleep(300);
                    ShowTSonicInfo();
                    CheckExtranetMatching();
                }
                else
                {
                    tSonicStatus = false;
                    this.StartBtn.Tag = 0;
                    EnableCalibrationGUI(false);
                }
                StartBtn.SetEnability(m_TSonic1.Detected);
            }
            catch (ThreadAbortException)
            {
                // do nothing
            }
            return m_TSonic1.Detected;
        }
    }

}
