/*
 * Part of the calibration form: it handles shutdown, saving and loading settings, role-dependent
 * layout, setup guidance in the log box, and detection of the reference meter and the serial
 * device. Init subscribes the driver callbacks and sets the starting images and button tags.
 * SaveUserSettings copies control values into the persisted settings, while LoadUserSettings puts
 * most of them back into m_tmp fields rather than into controls. Plug events come in two ways:
 * network address changes drive AddressChangedCallback for the GARRALIA2xx device, and device
 * window messages drive ScanPortCom, which hands the work to background threads. After a server
 * connect, GetDeviceInfo reads the equipment numbers and looks each one up through FExtranet to
 * set the registration and calibration status images.
 */
using GARRALIA.SharedClasses.ActiveMessages;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.GA;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA2xxNET;
using GARRALIAUpdater;
using SensorReadout.Driver;
using SensorReadout.Properties;
using SharedFormsClasses.Controls;
using SingletonLogger;
using SingletonLogger.Logger;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface;
using WebserviceInterface.GARRALIA270Service;
using static SharedFormsClasses.Controls.FormsMethods;
using Control = System.Windows.Forms.Control;
using Timer = System.Windows.Forms.Timer;
using Settings = SensorReadout.Properties.SensorReadOut;

namespace SensorReadout
{
    public partial class TSonic9CalibrationForm : Form
    {
        /// <summary>
        /// Unsubscribing from address changes comes first, so no new network notification reaches
        /// the form during teardown. Next the closed flags are set, settings are saved, and the
        /// server and device are shut down. Any exception is swallowed, and the finally block
        /// re-enables buttons and cursor even when teardown fails.
        /// </summary>
        public void CloseForm()
        {
            try
            {
                NetworkChange.NetworkAddressChanged -= AddressChangedCallback;

                formIsClosed = true;
                isClose = true;
                SaveUserSettings();
                if (server != null)
                {
                    // onStatus is cleared before Close, so this form's handler is no longer
                    // attached when the server closes.
                    server.onStatus = null;
                    server.Close();
                    // The 270 server is stopped only when garraliaServerConnected is true. server
                    // is then set to null, so later code in this form sees no server.
                    if (garraliaServerConnected)
                        server.StopGarralia270Server();

                    server = null;
                }
                // DisconnectDevice runs whether or not a server existed.
                DisconnectDevice();
            }
            catch (Exception) { }
            finally { EnableButtonsAndCursor(true); }

        }

        /// <summary>
        /// A false status drops the message entirely. A true status writes it in the error colour
        /// with the file flag set, the same way as DisplayLog(true, ...).
        /// </summary>
        private void ShowUnauthorizedPortComException(string message, bool status)
        {
            if (status)
            {
                TextBoxLogger.AppendText(logTextBox, true, message, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
        }

        /// <summary>
        /// Only an operator whose user group is GARRALIAAdmin counts as admin, so with no operator
        /// the form takes the non-admin layout. Admins get the explanatory label moved into place.
        /// Non-admins lose the month choices and are fixed at 12 months, and gbInitInfo shrinks to
        /// height 210 because the save labels and lines are hidden.
        /// </summary>
        private void IsGarraliaAdmin()
        {
            string startUpMsg;
            // startUpMsg is discarded here; only the login result is kept in ExtranetLoggedIn.
            ExtranetLoggedIn = FExtranet.InitExtraNetInfo(out startUpMsg);
            userIsGARRALIAAdmin = FExtranet.Operator != null && FExtranet.Operator.User.UserGroup == ExtranetUserGroup.GARRALIAAdmin;
            if (userIsGARRALIAAdmin)
            {
                labelInfoValuesPCB.Text = "Values used during the last\n registration to Extranet";
                labelInfoValuesPCB.Location = new Point(13, 214);
            }
            else
            {
                txtCalibMonths.Items.Clear();
                txtCalibMonths.Text = (12).ToString();
            }
            lblSavePcbInformation.Visible = userIsGARRALIAAdmin;
            lineSavePcb.Visible = userIsGARRALIAAdmin;
            lineSaveDevice.Visible = userIsGARRALIAAdmin;
            labelInfoValuesDevice.Visible = userIsGARRALIAAdmin;
            labelInfoValuesPCB.Visible = userIsGARRALIAAdmin;
            gbInitInfo.Height = userIsGARRALIAAdmin ? gbInitInfo.Height : 210;

            // The controls in both init group boxes follow admin status, with formIsClosed passed
            // to the helper as well.
            gbInitPCB.Controls.SetGroupBoxControlEnability(userIsGARRALIAAdmin, formIsClosed);
            gbInitTransmitter.Controls.SetGroupBoxControlEnability(userIsGARRALIAAdmin, formIsClosed);
        }

        /// <summary>
        /// Each text field is stored only when it is non-null and non-empty, so clearing a box
        /// keeps the previously saved value. A numeric field that fails to parse stores 0: a PCB
        /// number of "12a" is saved as 0, while "" leaves the old number. The splitter distance,
        /// the two document checkboxes and the demo flag are written on every call.
        /// </summary>
        public void SaveUserSettings()
        {
            Settings.Default.Size_Log_TSonic9 = splitContainer1.SplitterDistance;
            Settings.Default.TSONIC9_Input_OpenWordDoc = checkBoxDocOpen.GetChecked();
            Settings.Default.TSONIC9_Input_PrintWordDocCalib = checkBoxDocPrint.GetChecked();
            // The printer is stored only when the combo returns a selected item; otherwise the
            // earlier printer setting remains.
            if (comboBoxPrinter.GetSelectedItem() != null)
                Settings.Default.TSONIC9_Input_Printer = comboBoxPrinter.GetSelectedItem().ToString();

            if (txtReportDir.GetText() != null && !txtReportDir.GetText().Equals(string.Empty))
                Settings.Default.TSONIC9_Input_ReportPath = txtReportDir.GetText();

            if (txtCalibMonths.GetText() != null && !txtCalibMonths.GetText().Equals(string.Empty))
            {
                // Non-numeric input falls back to 12 months.
                if (int.TryParse(txtCalibMonths.GetText(), out int parsedCalibMonths))
                    Settings.Default.Input_AdminCalibMonths = parsedCalibMonths;
                else
                    Settings.Default.Input_AdminCalibMonths = 12;
            }

            // The PO number goes to ExtranetPONumber here and again to TSONIC9_Input_poNo further
            // down, under the same empty check.
            if (txtPoNo.GetText() != null && !txtPoNo.GetText().Equals(string.Empty))
                Settings.Default.ExtranetPONumber = txtPoNo.GetText();

            if (textBoxOrderDealerPo.GetText() != null && !textBoxOrderDealerPo.GetText().Equals(string.Empty))
                Settings.Default.Input_DeviceCalibKeyPO = textBoxOrderDealerPo.GetText();

            if (txtPCBno.GetText() != null && !txtPCBno.GetText().Equals(string.Empty))
            {
                if (int.TryParse(txtPCBno.GetText(), out int parsedPcbNo))
                    Settings.Default.TSONIC9_Input_pcbNo = parsedPcbNo;
                else
                    Settings.Default.TSONIC9_Input_pcbNo = 0;
            }

            if (txtBatchNo.GetText() != null && !txtBatchNo.GetText().Equals(string.Empty))
            {
                if (int.TryParse(txtBatchNo.GetText(), out int parsedBatchNo))
                    Settings.Default.TSONIC9_Input_batchNo = parsedBatchNo;
                else
                    Settings.Default.TSONIC9_Input_batchNo = 0;
            }

            if (txtBatchMonth.GetText() != null && !txtBatchMonth.GetText().Equals(string.Empty))
            {
                if (int.TryParse(txtBatchMonth.GetText(), out int parsedBatchMonth))
                    Settings.Default.TSONIC9_Input_batchMonth = parsedBatchMonth;
                else
                    Settings.Default.TSONIC9_Input_batchMonth = 0;
            }

            if (txtBatchYear.GetText() != null && !txtBatchYear.GetText().Equals(string.Empty))
            {
                if (int.TryParse(txtBatchYear.GetText(), out int parsedBatchYear))
                    Settings.Default.TSONIC9_Input_batchYear = parsedBatchYear;
                else
                    Settings.Default.TSONIC9_Input_batchYear = 0;
            }

            // The PCB comment is stored only when the equipment-number box has text. In that case
            // it is stored as it stands, even when it is empty.
            if (txtEqNbr.GetText() != null && !txtEqNbr.GetText().Equals(string.Empty))
            {
                Settings.Default.TSONIC9_Input_pcbComment = txtPcbComment.GetText();
                if (int.TryParse(txtEqNbr.GetText(), out int parsedEqNo))
                    Settings.Default.TSONIC9_Input_eqNo = parsedEqNo;
                else
                    Settings.Default.TSONIC9_Input_eqNo = 0;
            }

            if (txtAssignedCompanyID.GetText() != null && !txtAssignedCompanyID.GetText().Equals(string.Empty))
            {
                if (int.TryParse(txtAssignedCompanyID.GetText(), out int parsedCompanyId))
                    Settings.Default.TSONIC9_Input_companyId = parsedCompanyId;
                else
                    Settings.Default.TSONIC9_Input_companyId = 0;
            }

            if (txtPoNo.GetText() != null && !txtPoNo.GetText().Equals(string.Empty))
                Settings.Default.TSONIC9_Input_poNo = txtPoNo.GetText();

            if (txtGARRALIAOrderNo.GetText() != null && !txtGARRALIAOrderNo.GetText().Equals(string.Empty))
            {
                if (int.TryParse(txtGARRALIAOrderNo.GetText(), out int parsedGarraliaOrder))
                    Settings.Default.TSONIC9_Input_garraliaPoNo = parsedGarraliaOrder;
                else
                    Settings.Default.TSONIC9_Input_garraliaPoNo = 0;
            }

            // The demo flag has no empty check, so it is written every time.
            Settings.Default.TSONIC9_Input_demo = cbDemo.GetChecked();

            if (txtDeviceComment.GetText() != null && !txtDeviceComment.GetText().Equals(string.Empty))
                Settings.Default.TSONIC9_Input_deviceComment = txtDeviceComment.GetText();

            // Save is called once after all the assignments, so every change above persists
            // together.
            Settings.Default.Save();
        }

        /// <summary>
        /// Only the general options go straight into controls. The PCB, batch, equipment, company,
        /// order, demo and device-comment values are held in m_tmp fields rather than written to
        /// their text boxes.
        /// </summary>
        private void LoadUserSettings()
        {
            // General Settings
            ReportDir = Settings.Default.TSONIC9_Input_ReportPath;
            checkBoxDocOpen.SetCheckedValue(Settings.Default.TSONIC9_Input_OpenWordDoc);
            checkBoxDocPrint.SetCheckedValue(Settings.Default.TSONIC9_Input_PrintWordDocCalib);
            textBoxOrderDealerPo.SetText(Settings.Default.Input_DeviceCalibKeyPO);

            m_tmpPcbNo = Settings.Default.TSONIC9_Input_pcbNo;
            m_tmpBatchNo = Settings.Default.TSONIC9_Input_batchNo;
            m_tmpBatchMonth = Settings.Default.TSONIC9_Input_batchMonth;
            m_tmpBatchYear = Settings.Default.TSONIC9_Input_batchYear;
            m_tmpPcbComment = Settings.Default.TSONIC9_Input_pcbComment;
            m_tmpEqNo = Settings.Default.TSONIC9_Input_eqNo;
            m_tmpCompanyId = Settings.Default.TSONIC9_Input_companyId;
            m_tmpPoNo = Settings.Default.TSONIC9_Input_poNo;
            m_tmpGarraliaOrder = Settings.Default.TSONIC9_Input_garraliaPoNo;
            m_tmpDemo = Settings.Default.TSONIC9_Input_demo;
            m_tmpDeviceComment = Settings.Default.TSONIC9_Input_deviceComment;

            // Admin status is read from FExtranet.Operator at call time instead of from
            // userIsGARRALIAAdmin. Non-admins always get 12 months, which matches IsGarraliaAdmin.
            if (FExtranet.Operator != null && FExtranet.Operator.User.UserGroup == ExtranetUserGroup.GARRALIAAdmin)
            {
                txtCalibMonths.SetText(Settings.Default.Input_AdminCalibMonths.ToString());
            }
            else
            {
                txtCalibMonths.SetText((12).ToString());
            }

        }

        /// <summary>
        /// The extranet login is read again, then the six numbered setup steps are printed with
        /// qcDeviceName filled in, followed by a blank line. When an operator is logged in and the
        /// signatures folder has no JPG named after the operator Id, a warning explains where to
        /// put one. For example, operator Id 42 needs 42.jpg in that folder. The window title then
        /// shows the operator's full name.
        /// </summary>
        public void LogStartupMessage()
        {
            string startUpMsg;
            ExtranetLoggedIn = FExtranet.InitExtraNetInfo(out startUpMsg);
            TextBoxLogger.AppendText(logTextBox, "How to proceed: ", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            TextBoxLogger.AppendText(logTextBox, "1. Power on the " + qcDeviceName + " device", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            TextBoxLogger.AppendText(logTextBox, "2. Connect Probe to " + qcDeviceName + " device", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            TextBoxLogger.AppendText(logTextBox, "3. Connect GARRALIA70 device to your pc. After few seconds a blue check will be shown", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            TextBoxLogger.AppendText(logTextBox, "4. Connect transmitter to your pc", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            TextBoxLogger.AppendText(logTextBox, "5. Click on \"Connect " + qcDeviceName + " Server\". After few seconds green check will be shown ", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            TextBoxLogger.AppendText(logTextBox, "6. Click on Enter Test Mode to start ", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            TextBoxLogger.AppendText(logTextBox, string.Empty, TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);

            // -1 marks the case with no operator, so the signature check is skipped when nobody is
            // logged in.
            var operatorId = FExtranet.Operator?.Id ?? -1;

            if (operatorId != -1)
            {
                string imgFilePath = Path.Combine(General.GetSignaturesFolder(), operatorId + ".jpg");
                if (!File.Exists(imgFilePath))
                {
                    TextBoxLogger.AppendText(logTextBox, Environment.NewLine + "HINT" + Environment.NewLine +
                        "If you want calibration certificates to be signed automatically:" + Environment.NewLine +
                        "- scan your signature into a JPG file called \"" + Path.GetFileName(imgFilePath) + "\"" + Environment.NewLine +
                        "- and put it in directory \"" + Path.GetDirectoryName(imgFilePath) + "\"" + Environment.NewLine, TextBoxLogger.GetLogColor(LogLevel.WARN), false, false);
                }
            }
            if (FExtranet.Operator != null)
            {
                Text = "SensorReadout [" + FExtranet.Operator.FullName + "]";
            }
        }

        private void DisplayMessageBox(string text, string caption)
        {
            // This is a modal OK box with the asterisk icon and the first button as the default.
            this.ShowModalMessageBox(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// This overload logs to the box only, with the file flag false.
        /// </summary>
        public void DisplayLog(string text, LogLevel logLevel, bool bold = false)
        {
            DisplayLog(false, text, logLevel, bold);
        }

        public void DisplayLog(bool write_in_file, string text, LogLevel logLevel, bool bold = false)
        {
            // Every DisplayLog call passes true as the last AppendText argument, the same as
            // DisplayDriverlog.
            TextBoxLogger.AppendText(logTextBox, write_in_file, text, TextBoxLogger.GetLogColor(logLevel), bold, true);
        }

        /// <summary>
        /// Driver messages bring their own colour instead of a LogLevel, and they use the
        /// AppendText overload that takes no file flag.
        /// </summary>
        public void DisplayDriverlog(string text, Color textColor, bool bold = false)
        {
            TextBoxLogger.AppendText(logTextBox, text, textColor, bold, true);
        }

        /// <summary>
        /// Images are loaded before IsGarraliaAdmin and the status updates below, which use them.
        /// </summary>
        private void Init()
        {
            // Images
            checkImage = Resources.check;
            errorImage = Resources.error;
            checkStatusImage = Resources.status_checked;
            uncheckStatusImage = Resources.status_unchecked;
            questionStatusImage = Resources.status_question;
            loadingStatusImage = Resources.icoLoading;

            // Check if admin
            IsGarraliaAdmin();
            InitExtranetLinkUrl();
            InitPrinterList();
            // Define Events
            m_TSonic9.FResponseCallback += TSonicResponse;
            m_TSonic9.FSendCallback += TSonicSend;
            m_TSonic9.FTestLedCallback += testLED;
            m_TSonic9.FTestSegmentCallback += testSegment;
            m_TSonic9.FLogCallback += TSonicLog;

            lastBLEVersion = General.GetLastTSonic9BLEVersion();

            // One handler serves all three test checkboxes.
            TestLedcheckBox.CheckedChanged += checkBox_CheckedChanged;
            testSegmentCheckBox.CheckedChanged += checkBox_CheckedChanged;
            testBuzzercheckBox.CheckedChanged += checkBox_CheckedChanged;
            ExtranetHost = ExtranetUtils.GetExtranetHost();
            txtGARRALIAOrderNo.ResetText();
            // The calibration GUI starts disabled and the test state is reset before any device
            // connection exists.
            EnableCalibrationGUI(false);
            ResetTest();
            initParentImage();
            // Tags hold button state; StartBtn uses 0 for "not in test mode", matching the reset
            // in GARRALIA270Disconnected.
            connectToServerBtn.Tag = 1;
            StartBtn.Tag = 0;
            // The PC-to-internet image shows the error image when CheckInternetConnection fails
            // against the extranet base URL, and the check image otherwise.
            ChangeStatusPictureBox(!SharedMethods.CheckInternetConnection(m_Extranet.GetBaseUrl()) ? errorImage : checkImage, imageComPCWWWPictureBox);
        }

        /// <summary>
        /// These controls are reparented onto the connection picture box, so their Location is
        /// measured from that picture box and transparent backgrounds show the picture rather than
        /// the form.
        /// </summary>
        private void initParentImage()
        {
            lnkExtranet.Parent = pictureBoxSensorGARRALIADeviceConnection;
            lblConnectionNavigate.Parent = pictureBoxSensorGARRALIADeviceConnection;
            imageComPCWWWPictureBox.Parent = pictureBoxSensorGARRALIADeviceConnection;
            imageTSonicPictureBox.Parent = pictureBoxSensorGARRALIADeviceConnection;
            imageTProbeConnectionPictureBox.Parent = pictureBoxSensorGARRALIADeviceConnection;
            imageGarralia270ConnectionPictureBox.Parent = pictureBoxSensorGARRALIADeviceConnection;
            comboBoxPrinterConnection.Parent = pictureBoxSensorGARRALIADeviceConnection;
            picLoadingGARRALIA270.Parent = pictureBoxSensorGARRALIADeviceConnection;
            picLoadingTsonic9.Parent = pictureBoxSensorGARRALIADeviceConnection;
            picLoadingTprob.Parent = pictureBoxSensorGARRALIADeviceConnection;
        }

        /// <summary>
        /// Every installed printer goes into both combos. Because each pass sets Text, the last
        /// printer is shown unless one matches the saved printer, which then wins. With printers A,
        /// B and C and B saved, B is shown; with none saved, C is shown. With no printers the print
        /// checkbox is disabled.
        /// </summary>
        private void InitPrinterList()
        {
            string printerName = string.Empty;
            foreach (String printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                // Add to Dropdown box
                comboBoxPrinter.Items.Add(printer);
                comboBoxPrinter.Text = printer;

                comboBoxPrinterConnection.Items.Add(printer);
                comboBoxPrinterConnection.Text = printer;

                // Check if this printer is user selected printer
                if (printer == Settings.Default.TSONIC9_Input_Printer)
                {
                    printerName = printer;
                }
            }

            if (!printerName.Equals(string.Empty))
            {
                comboBoxPrinter.Text = printerName;
                comboBoxPrinterConnection.Text = printerName;
            }

            if (comboBoxPrinter.Items.Count <= 0)
            {
                checkBoxDocPrint.Enabled = false;
            }
        }

        /// <summary>
        /// garralia2xxOnDetection keeps a second notification from doing any work while one is
        /// being handled. Work happens only when the computed plugged state differs from
        /// garralia2xxPlugged, and that field is updated after the handling, so repeated
        /// notifications with the same state do nothing.
        /// </summary>
        private void AddressChangedCallback(object sender, EventArgs e)
        {
            if (!garralia2xxOnDetection)
            {
                garralia2xxOnDetection = true;
                bool plugged = false;
                // The reference meter is recognised only by a network interface whose DNS suffix
                // is exactly "garralia270.net"; no match means it is treated as unplugged.
                plugged = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(x => x.GetIPProperties().DnsSuffix == "garralia270.net") != null;
                if (plugged != garralia2xxPlugged)
                {
                    EnableButtonsAndCursor(false);
                    if (plugged == true)
                    {
                        // After a plug-in is detected, this thread blocks for 1.5 seconds before
                        // ConnectGARRALIA2xxDevice runs.
                        Thread.Sleep(1500);
                        ConnectGARRALIA2xxDevice();
                    }
                    else
                    {
                        // On unplug the test state and images are reset. If a server exists, both
                        // connection indicators are marked failed, the server is told the 270 is
                        // disconnected and its status is requested. The device name then goes back
                        // to GARRALIA2xx.
                        GARRALIA270Disconnected();
                        if (server != null)
                        {
                            ManageConnectionInfo(pbGARRALIA2xxDeviceConnectionInfo, false, null);
                            ManageConnectionInfo(pbTprobeConnectionInfo, false, null);
                            server.SetGARRALIA270Connected(false);
                            server.GetConnectedStatus();
                        }
                        qcDeviceName = "GARRALIA2xx";
                    }

                    EnableButtonsAndCursor(true);
                    garralia2xxPlugged = plugged;
                }
                garralia2xxOnDetection = false;
            }
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // While onPortComConnect is set, messages are not scanned, so repeated device
            // notifications during a connect attempt are ignored; all messages still reach
            // base.WndProc.
            if (!onPortComConnect)
            {
                // Any WParam other than 0x8000 counts as removal. The value matters only when
                // CheckDeviceEvent accepts the message.
                bool plugged = m.WParam.ToInt32() == 0x8000;
                if (m.CheckDeviceEvent())
                {
                    ScanPortCom(plugged);
                }
            }
            base.WndProc(ref m);
        }

        public void ScanPortCom(bool plugged)
        {
            // Work is done only on a change of state, so repeated device events with the same
            // state do nothing.
            if (plugged != tsonicPlugged)
            {
                tsonicPlugged = plugged;
                EnableButtonsAndCursor(false);
                // onPortComConnect is set before the worker thread starts, so WndProc ignores
                // device messages while the flag stays set.
                onPortComConnect = true;
                if (plugged == true)
                {
                    // On plug-in DetectDevice runs on a new thread, and on removal
                    // ManagePortComRemoved does. Both threads are stored in connectThread and
                    // tracked in listThreads.
                    connectThread = SharedMethods.StartThread(DetectDevice, true, ref listThreads, nameof(connectThread));
                }
                else
                {
                    connectThread = SharedMethods.StartThread(ManagePortComRemoved, false, ref listThreads, nameof(connectThread));
                }
            }
        }

        /// <summary>
        /// This runs with buttons and cursor disabled and the probe indicator showing the loading
        /// image. A successful server connect goes on to GetDeviceInfo, and a failed one marks the
        /// probe connection as failed. Exceptions are swallowed, and the finally block always
        /// updates the tabs, calls FlushMouseMessages, removes serverThread from listThreads and
        /// re-enables the UI.
        /// </summary>
        private void ConnectToServer()
        {
            EnableButtonsAndCursor(false);
            InitializeConnectionInfo(pbTprobeConnectionInfo);
            ChangeStatusPictureBox(loadingStatusImage, pbTprobeConnectionInfo);
            try
            {
                if (server.ConnectToServer())
                    GetDeviceInfo();
                else
                    ManageConnectionInfo(pbTprobeConnectionInfo, false, null);
            }
            catch (Exception) { }
            finally { SetTabStatus(); FlushMouseMessages(); SharedMethods.RemoveThread(serverThread, ref listThreads); EnableButtonsAndCursor(true); }
        }

        /// <summary>
        /// This returns the form to its state before test mode. The start button reverts to "Enter
        /// test mode" with Tag 0, matching Init, and the driver leaves test mode. After a 500 ms
        /// pause, the calibration GUI is disabled, the test is reset, the calibrated images are
        /// cleared and the connection images get the check image. The four status flags are cleared
        /// and the RMS control is removed.
        /// </summary>
        private void GARRALIA270Disconnected()
        {
            if (StartBtn != null)
            {
                // The text change goes through Invoke so it runs on the button's thread, while the
                // Tag assignment runs on the calling thread.
                StartBtn.Invoke(new MethodInvoker(() => StartBtn.Text = "Enter test mode"));
                StartBtn.Tag = 0;
            }
            m_TSonic9.LeaveTestMode();
            Thread.Sleep(500);
            EnableCalibrationGUI(false);
            ResetTest();
            ChangeStatusPictureBox(uncheckStatusImage, picBoxTProbeCalibratedStatusValue);
            ChangeStatusPictureBox(uncheckStatusImage, picBoxGARRALIA270CalibratedStatusValue);
            ChangeStatusPictureBox(checkImage, imageTProbeConnectionPictureBox);
            ChangeStatusPictureBox(uncheckStatusImage, pbTopPanelTProbeStatus);
            ChangeStatusPictureBox(uncheckStatusImage, pbTopPanelGARRALIA270Status);
            ChangeStatusPictureBox(checkImage, imageGarralia270ConnectionPictureBox);
            InitCalibrationTextValueTprobAndGARRALIA270();
            tProbStatus = false;
            serverStatus = false;
            garralia270Status = false;
            garralia270StatusTemp = false;
            SetTabStatus();
            rmsControl.RemoveFrom(RMSGb);
            ShowTestDevicePicture(false);
        }

        /// <summary>
        /// The server supplies the 2xx equipment number and id plus the probe number, and each
        /// value starts at 0. A probe number above 0 triggers the extranet lookup; a probe number
        /// of 0 logs an error and marks the probe as failed. A 2xx number above 0 triggers the
        /// device lookup, and a 2xx number of 0 produces no message. The connected status is
        /// requested whether or not GetEqnr succeeded.
        /// </summary>
        private void GetDeviceInfo()
        {
            uint garralia2xxEqNr = 0;
            uint garralia2xxEqId = 0;
            uint probeEqNr = 0;
            if (server.GetEqnr(out garralia2xxEqNr, out garralia2xxEqId, out probeEqNr))
            {
                // These traces go to the console, not to the log box.
                System.Console.WriteLine("getDevicesInfo: " + garralia2xxEqNr + "," + garralia2xxEqId + "," + probeEqNr);
                if (probeEqNr > 0)
                {
                    getProbExtraNetInfo(probeEqNr);
                    System.Console.WriteLine("getProbExtraNetInfo: " + FprobeEquipmentNr);
                }
                else
                {
                    TextBoxLogger.AppendText(logTextBox, true, "Tprobe is not connected", TextBoxLogger.GetLogColor(LogLevel.ERROR), true, true);
                    ManageConnectionInfo(pbTprobeConnectionInfo, false, null);
                }

                if (garralia2xxEqNr > 0)
                {
                    getGARRALIA2xxExtraNetInfo(garralia2xxEqNr, garralia2xxEqId);
                    System.Console.WriteLine("getGARRALIA270ExtraNetInfo: " + FSDT270EquipmentNr);
                }
            }
            server.GetConnectedStatus();
        }

        /// <summary>
        /// Both dates start at today and are passed by ref, so a lookup that leaves them unchanged
        /// checks the probe against today's date. An unregistered probe is forced to uncalibrated.
        /// FprobeEquipmentNr is set on every call, registered or not.
        /// </summary>
        private void getProbExtraNetInfo(uint eqNr)
        {
            DateTime lastCalibDate = DateTime.Today;
            DateTime creationDate = DateTime.Today;

            tProbeIsRegistered = FExtranet.getProbExtraNetInfo(eqNr, ref creationDate, ref lastCalibDate);

            if (tProbeIsRegistered)
            {
                // The calibration state comes from comparing the last calibration date with
                // tProbeCalibTill.
                tProbeIsCalibrated = FormsMethods.CheckCalibrationDate(lastCalibDate, tProbeCalibTill);
                tProbeEqNr.SetText(eqNr.ToString());
                if (!tProbeIsCalibrated)
                {
                    ManageConnectionInfo(pbTprobeConnectionInfo, false, "Tprobe is not calibrated");
                    TextBoxLogger.AppendText(logTextBox, true, "Tprobe is not calibrated", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                }
                else
                {
                    ManageConnectionInfo(pbTprobeConnectionInfo, true, null);
                }
            }
            else
            {
                ManageConnectionInfo(pbTprobeConnectionInfo, false, "Tprobe is not registered in the extranet");
                TextBoxLogger.AppendText(logTextBox, true, "Tprobe is not registered in the extranet", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                tProbeIsCalibrated = false;
            }
            ChangeStatusPictureBox(tProbeIsCalibrated ? checkStatusImage : uncheckStatusImage, picBoxTProbeCalibratedStatusValue);
            FprobeEquipmentNr = eqNr;
        }

        /// <summary>
        /// This follows the probe lookup, with two differences. FSDT270EquipmentNr is set only for
        /// a registered device. A registered, calibrated device gets no ManageConnectionInfo call
        /// here, so its connection indicator keeps its previous state. eqId is used only for the
        /// lookup.
        /// </summary>
        private void getGARRALIA2xxExtraNetInfo(uint eqNr, uint eqId)
        {
            DateTime lastCalibDate = DateTime.Today;
            DateTime creationDate = DateTime.Today;

            garralia270IsRegistered = FExtranet.getDeviceExtraNetInfo(eqNr, eqId, ref creationDate, ref lastCalibDate);
            if (garralia270IsRegistered)
            {
                garralia270IsCalibrated = FormsMethods.CheckCalibrationDate(lastCalibDate, garralia270CalibTill);
                garralia270EqNr.SetText(eqNr.ToString());
                FSDT270EquipmentNr = eqNr;
                if (!garralia270IsCalibrated)
                {
                    TextBoxLogger.AppendText(logTextBox, true, qcDeviceName + " is not calibrated", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                    ManageConnectionInfo(pbGARRALIA2xxDeviceConnectionInfo, false, qcDeviceName + " device is not calibrated");
                }
            }
            else
            {
                TextBoxLogger.AppendText(logTextBox, true, qcDeviceName + " is not registered in the extranet", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                ManageConnectionInfo(pbGARRALIA2xxDeviceConnectionInfo, false, qcDeviceName + " is not registered in extranet.");
                garralia270IsCalibrated = false;
            }
            // The calibrated image follows garralia270IsCalibrated, which is false for an
            // unregistered device.
            ChangeStatusPictureBox(garralia270IsCalibrated ? checkStatusImage : uncheckStatusImage, picBoxGARRALIA270CalibratedStatusValue);
        }
    }
}
