/*
 * Sets up the form and runs the connection test that links the PC to a GARRALIA2xx device over IP
 * and to a SinuTest over a serial port. Init fills the combo boxes, images and saved user settings
 * into the controls, and IsGarraliaAdmin shows, hides or locks controls according to the logged-on
 * user's group. DetectDevice starts a test: it refreshes the port list and settings, creates or
 * updates the shared m_garralia270_calib object, and hands over to SetupConnections.
 * SetupConnections connects the SinuTest, then the device, then checks the link between the two.
 * Results are kept in shared fields such as statusSinutest, statusGARRALIA270,
 * sinutestIsRegistered and m_sinuCom, which the top panel, the buttons and later calls read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.EquipmentCommunication;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA.SharedClasses.Resources;
using GARRALIA.SharedClasses.Settings;
using GARRALIA.SharedClasses.SQLite;
using MisaRel.Communication.GARRALIA270;
using MisaRel.Communication.Sinutest;
using MisaRel.Forms;
using MisaRel.Properties;
using ObmeRex;
using ObmeRex.Communication.WiFi.Data;
using CyriRia;
using GARRALIA270Updater.Policy.Settings;
using GARRALIAUpdater.Policy;
using GARRALIAUpdater.Policy.Data.Models;
using GARRALIAUpdater.GARRALIAExtranet;
using SharedFormsClasses.Controls;
using SharedFormsClasses.Forms;
using SinutestSDK4API;
using SinutestSDK4API.Component;
using SinutestSDK4API.DotNet.Services.Common;
using SinutestSDK4API.DotNet.Services.Register;
using SinutestSDK4API.DotNet.Services.Results;
using SinutestSDK4API.DotNet.Services.Update.Device;
using SinutestSDK4API.DotNet.Services.Update.PCB;
using SinutestSDK4API.DotNet.Services.Verification;
using SinutestSDK4API.DotNet.Values;
using SinutestSDK4API.ServicesLib;
using SinutestSDK4API.ValuesLib;
using SinutestSDK4API.ValuesLib.Results;
using SinutestSDK4API.ValuesLib.Verification;
using WebserviceInterface.Members.DiverDownloadApi.Results;
using FillWingRates = WebserviceInterface.Members.DiverDownloadApi.Results.FillWingRates;
using ReportTemplate = SinutestSDK4API.ValuesLib.Results.ReportTemplate;
using Settings = MisaRel.Properties.MisaRel;

namespace MisaRel.Forms
{
    public partial class ObmeRexForm
    {
        /// <summary>
        /// Prepares the form's controls in a fixed order. The PCB type list and icons come first,
        /// then the extranet link text and the connection status reset. The IP box, the channel
        /// selector, the saved settings, the serial ports and the printers follow. It opens no
        /// connection; that happens later in DetectDevice.
        /// </summary>
        public void Init()
        {
            PopulateComboBoxPcbType();
            listThread = new List<Thread>();
            Icon = Resources.GARRALIAIcon;

            picTopPanelSinutestCalibrationStatus.Image = null;
            // Fetched here but only turned into display text further down, after the images and
            // button tags are set.
            var baseUrl = m_Extranet.GetBaseUrl();

            // Reload images (if moved around it still points to the image)
            imageConnectionCheck = Resources.check;
            imageConnectionError = Resources.error;
            imageStatusCheck = Resources.status_checked;
            imageStatusUncheck = Resources.status_unchecked;
            imageStatusQuestion = Resources.status_question;
            imageLoadingStatus = Resources.icoLoading;

            // hide "save & calibrate" only relevant if not admin
            btnInitCalibrate.Tag = true;
            btnInitSaveAndCalib.Tag = true;
            btnCalibration.Tag = false;

            // Assign garralia extranet url without protocol
            baseUrl = baseUrl.TrimEnd('/');
            baseUrl = baseUrl.Substring(baseUrl.IndexOf("//", StringComparison.Ordinal) + 2);
            lnkGARRALIAExtranet.Text = baseUrl;

            // enable the hyperlink and image icon only if the garralia has a pcb and is registered
            lnkExtranetDevices.Visible = false;
            icoLnkExtranetDevices.Visible = false;


            // The status icons are reset and the form is repainted before the settings load, so
            // any old connection state is cleared from view.
            ResetConnectionStatus();
            Refresh();

            InitTxtIPAddress();
            // Index 0 is the first entry of the channel selector on the advanced form, so every
            // session starts from that entry.
            advActForm.comboBoxNumChannel.SelectedIndex = 0;
            LoadUserSettings();
            PopulateComboBoxSerialPorts();
            PopulateComboBoxPrinter();
        }

        /// <summary>
        /// Sets userIsGARRALIAAdmin and adjusts the layout from it. The flag is true only when a
        /// contact is logged on and that contact's user group is GarraliaAdmin; a null contact
        /// counts as non-admin.
        /// </summary>
        private void IsGarraliaAdmin()
        {
            userIsGARRALIAAdmin = (m_LoggedOnContact != null) && (m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.GarraliaAdmin);

            if (!userIsGARRALIAAdmin)
            {
                // if no admin but company member changes calibration time you can reset it only on your GARRALIA2xx then
                tbCalibMonths.Items.Clear();
                // Non-admins get no choices in the list and a fixed value of 12. LoadUserSettings
                // writes the same 12 for non-admins, so the two stay consistent.
                tbCalibMonths.Text = 12.ToString();
                // lower height of groupboxes
                gbInitInfo.Height = 217;
                gbCalibration.Height = 489;
            }
            // The info labels get a caption only for admins; other users see empty labels.
            labelInfoValuesDevice.Text = userIsGARRALIAAdmin ? "Values used during the last registration to Extranet" : string.Empty;
            labelInfoValuesPCB.Text = labelInfoValuesDevice.Text;
            // hide some controls if no garralia admin
            lineCalibrationTable.Visible = userIsGARRALIAAdmin;
            lblSavePcbInformation.Visible = userIsGARRALIAAdmin;
            btnInitCalibrate.Visible = userIsGARRALIAAdmin;
            btnInit.Visible = userIsGARRALIAAdmin;

            btnShowAdvancedFormCalib.Visible = userIsGARRALIAAdmin;

            // only sdtadmin can edit these fields
            // enable /disable values
            FormsMethods.SetGroupBoxControlEnability(gbInitDevice.Controls, userIsGARRALIAAdmin, m_formIsClosed);
        }

        /// <summary>
        /// Rebuilds the PCB type list from scratch. Index 0 is an empty string, so the box can show
        /// "no type", and then the known PcbType values follow in a fixed order.
        /// </summary>
        private void PopulateComboBoxPcbType()
        {
            comboBoxPcbType.Items.Clear();
            comboBoxPcbType.Items.Add(string.Empty);
            comboBoxPcbType.Items.Add(PcbType.Unknown);
            comboBoxPcbType.Items.Add(PcbType.DISKity);
            comboBoxPcbType.Items.Add(PcbType.DISKity2);
            comboBoxPcbType.Items.Add(PcbType.DISKtrion);
            comboBoxPcbType.Items.Add(PcbType.DISKtrion2);
            comboBoxPcbType.Items.Add(PcbType.DISKtrionX);
            comboBoxPcbType.Items.Add(PcbType.DISKtrionXCA);
            comboBoxPcbType.Items.Add(PcbType.DISKovery);
            // the types DeterminePcbType selects from a PCB number's prefix (the list held none)
            comboBoxPcbType.Items.AddRange(new object[] { PcbType.GARRALIA271_PCB, PcbType.GARRALIA272_PCB, PcbType.GARRALIA501_PCB, PcbType.SAR084_PCB_RS, PcbType.SAR084_PCB_SNS, PcbType.GARRALIA508_PCB, PcbType.GARRALIA525_PCB, PcbType.GARRALIA526_PCB });
        }

        /// <summary>
        /// Adds every installed printer to both printer boxes. Each loop pass overwrites the
        /// displayed text, so the last printer listed wins unless one matches the saved
        /// Input_Printer, which is applied after the loop.
        /// </summary>
        private void PopulateComboBoxPrinter()
        {
            // Stays empty unless a printer name equals the saved setting exactly, which decides
            // whether the saved choice overrides the last one listed.
            string checkPrinter = string.Empty;

            foreach (string sPrinter in PrinterSettings.InstalledPrinters)
            {
                // change settings within visual studio if needed
                comboBoxPrinter.Items.Add(sPrinter);
                comboBoxPrinter.Text = sPrinter;

                comboBoxPrinterConnection.Items.Add(sPrinter);
                comboBoxPrinterConnection.Text = sPrinter;

                if (sPrinter == Settings.Default.Input_Printer)
                    checkPrinter = sPrinter;
            }

            if(checkPrinter != string.Empty)
            {
                comboBoxPrinter.Text = checkPrinter;
                comboBoxPrinterConnection.Text = checkPrinter;
            }


            // With no printers installed, both print checkboxes are disabled and an error is
            // logged, so no print can be requested.
            if (comboBoxPrinter.Items.Count <= 0)
            {
                chkDocPrintFuncTest.Enabled = false;
                chkDocPrintCalib.Enabled = false;

                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox,
                    "No printer found. Printing will not be possible.",
                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Error));
            }
        }

        /// <summary>
        /// Populates the combo box serial ports.
        /// </summary>
        /// <param name="setSelectedIndex">if set to <c>true</c>, it tries to preselect the last used comport if available or first one found.</param>
        private void PopulateComboBoxSerialPorts(bool setSelectedIndex = true)
        {
            // The saved port is read before the list is cleared, and is used below to reselect it.
            string tmpLastPort = Settings.Default.Input_COMPort_DefaultValue;

            // Only the ports the detection helper reports for GARRALIA devices are listed, not
            // every serial port on the machine.
            var ports = GARRALIA270Updater.Detection.GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices();
            // The clear and the adds go through SafeThread, as do the later selection reads and
            // writes in this method.
            SafeThread.InvokeMethod(combo_SerialPorts, new ThreadStart(combo_SerialPorts.Items.Clear));

            foreach (string _comString in ports)
            {
                SafeThread.AddItem(combo_SerialPorts, _comString);
            }

            if (setSelectedIndex)
            {
                // FindString returns -1 when no item starts with the saved name, so a saved port
                // that is no longer present leaves the box without a selection.
                if (tmpLastPort != string.Empty)
                    SafeThread.SetSelectedIndex(this.combo_SerialPorts, (combo_SerialPorts.FindString(tmpLastPort)));

                // if it's the first start, set to first item
                if (ports.Count > 0 && SafeThread.GetSelectedIndex(combo_SerialPorts) == -1)
                    SafeThread.SetSelectedIndex(combo_SerialPorts, 0);
            }

            // m_sinuCom is replaced only when the selected index is 1 or higher and the item text
            // differs from the current value. A selection at index 0 leaves m_sinuCom unchanged.
            if (SafeThread.GetSelectedIndex(combo_SerialPorts) >= 1 && m_sinuCom != SafeThread.GetItemFromIndex(combo_SerialPorts, SafeThread.GetSelectedIndex(combo_SerialPorts)).ToString())
                m_sinuCom = SafeThread.GetItemFromIndex(combo_SerialPorts, SafeThread.GetSelectedIndex(combo_SerialPorts)).ToString();
        }

        /// <summary>
        /// Copies the saved user settings into the checkboxes, text boxes and advanced-form
        /// controls, and into the tmp_ fields. DetectDevice calls this on every connection test, so
        /// any unsaved edits in these controls are overwritten each time.
        /// </summary>
        private void LoadUserSettings()
        {
            ReportDir = Settings.Default.Input_ReportPath;
            SafeThread.SetCheckedValue(chkDocOpen, Settings.Default.Input_OpenWordDoc);
            SafeThread.SetCheckedValue(chkDocPrintFuncTest, Settings.Default.Input_PrintWordDocFuncTest);
            SafeThread.SetCheckedValue(chkDocPrintCalib, Settings.Default.Input_PrintWordDocCalib);
            // The result depends on userIsGARRALIAAdmin as it stands when this runs. Admins get
            // their saved month count; everyone else gets 12.
            if (userIsGARRALIAAdmin)
            {
                SafeThread.SetText(tbCalibMonths, Settings.Default.Input_AdminCalibMonths.ToString());
            }
            else
            {
                SafeThread.SetText(tbCalibMonths, 12.ToString());
            }

            // Zero or negative values are not written, so the company ID and order number boxes
            // keep whatever they already held.
            if (Settings.Default.Input_AssignedCompanyID > 0)
            {
                SafeThread.SetText(tbAssignedCompanyID, Settings.Default.Input_AssignedCompanyID.ToString());
            }
            if (Settings.Default.Input_GARRALIAOrderNo > 0)
            {
                SafeThread.SetText(tbGARRALIAOrderNo, Settings.Default.Input_GARRALIAOrderNo.ToString());
            }
            SafeThread.SetText(txtDeviceKeyPO, Settings.Default.Input_PONumber_Calibration.ToString());

            tmp_poNo = Settings.Default.Input_POno.ToString();

            SafeThread.SetCheckedValue(advActForm.chkBoxVerifVGND, Settings.Default.Input_chkVerificationVGND);
            SafeThread.SetCheckedValue(advActForm.chkBoxVerifStandard, Settings.Default.Input_chkVerificationStandardBand);
            SafeThread.SetCheckedValue(advActForm.chkBoxVerifAudio, Settings.Default.Input_chkVerificationAudioBand);
            SafeThread.SetCheckedValue(advActForm.chkBoxVerifChannel2, Settings.Default.Input_chkVerificationChannel2);
            SafeThread.SetCheckedValue(advActForm.chkBoxVerifChannel3, Settings.Default.Input_chkVerificationChannel3);
            SafeThread.SetValue(advActForm.numVerifRetries, Settings.Default.Input_numVerificationRetries);
            SafeThread.SetValue(advActForm.numVerifRetryDelay, Settings.Default.Input_numVerificationRetryDelay);
            SafeThread.SetValue(advActForm.numVerifRangeMin, Settings.Default.Input_numVerificationMin);
            SafeThread.SetValue(advActForm.numVerifRangeMax, Settings.Default.Input_numVerificationMax);



            // These tmp_ fields keep the loaded values alongside the controls, for comparison with
            // what the user enters later.
            tmp_assignCompanyId = Settings.Default.Input_AssignedCompanyID;
            tmp_calibMonths = Settings.Default.Input_AdminCalibMonths;
            tmp_demo = Settings.Default.Input_cbDemo;
            tmp_eqNr = Settings.Default.Input_EqNr;
            tmp_garraliaOrderNo = Settings.Default.Input_GARRALIAOrderNo;
            tmp_deviceComment = Settings.Default.Input_deviceComment;
            tmp_pcbNo = Settings.Default.Input_PcbNo;
            tmp_batchNo = Settings.Default.Input_BatchNo;
            tmp_batchMonth = Settings.Default.Input_BatchMonth;
            tmp_batchYear = Settings.Default.Input_BatchYear;

            tmp_pcbComment = Settings.Default.Input_PcbComment;
        }

        /// <summary>
        /// Fills the IP box with the last saved address or, if none was saved, with the default
        /// DeviceAddress.
        /// </summary>
        private void InitTxtIPAddress()
        {
            if (Settings.Default.Input_IPAddress_DefaultValue != string.Empty)
                txt_IPAddress.Text = Settings.Default.Input_IPAddress_DefaultValue;
            else
                txt_IPAddress.Text = Settings.Default.DeviceAddress;
            // Deselect text. Otherwise entire text will be highlighted.
            txt_IPAddress.Select(0, 0);
        }
        
        /// <summary>
        /// Selects the first list entry whose port number is above 2 and above the number of the
        /// port in use. The saved default port and empty entries are skipped. If nothing qualifies,
        /// the selection is left unchanged.
        /// </summary>
        private void SelectNextSerialPort()
        {
            int usedPort = 0;
            int next = 0;
            // Substring(3) drops the three-letter prefix, so "COM4" becomes 4. With no port in
            // use, usedPort stays 0.
            if (m_sinuCom != null && m_sinuCom.Length > 0)
                usedPort = System.Convert.ToInt16(m_sinuCom.Substring(3));


            // start search at first entry
            for (int i = 0; i < combo_SerialPorts.Items.Count; i++)
            {
                // set to next nonempty port
                if (combo_SerialPorts.Items[i].ToString() != string.Empty && combo_SerialPorts.Items[i].ToString() != Settings.Default.Input_COMPort_DefaultValue)
                {
                    next = System.Convert.ToInt16(combo_SerialPorts.Items[i].ToString().Substring(3));
                    // Example: with COM4 in use and items COM1, COM3, COM6, COM1 fails the "above
                    // 2" test, COM3 is not above 4, and COM6 is selected.
                    if (next > 2 && next > usedPort)
                    {
                        SafeThread.SetSelectedIndex(combo_SerialPorts, i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Open connections to the GARRALIA270 and to the SinuTest.
        /// </summary>
        private bool DetectDevice(bool _closeConnection, bool _restartGARRALIA270App)
        {
            // Returns the result of SetupConnections, or false when no channel 2 or 3 sensor is
            // ticked or when the IP box is empty.
            LogProgress("Testing connections....");
            // we assume connecting procedure is still ongoing
            IsConnTestRunning = true;
            // The port list is refreshed with false so the user's current selection is kept.
            PopulateComboBoxSerialPorts(false);
            LoadUserSettings();

            // we want to test steps 2 or 3, etc. if ther are any sensors connected (e.g. step2 sensor) relevant for detection
            bool _sensorsExist = (advActForm.chkBoxStepsChannel2.Checked || advActForm.chkBoxStepsChannel3.Checked);

            if (_sensorsExist)
            {
                try
                {
                    // The IP box is the source of truth, and the stored address follows whatever
                    // the user typed.
                    if (m_garralia270_ipaddress != txt_IPAddress.Text)
                    {
                        m_garralia270_ipaddress = txt_IPAddress.Text;
                    }
                    if (m_garralia270_ipaddress != null && m_garralia270_ipaddress != string.Empty)
                    {
                        // InitObmeRex must run before SetupConnections, because FindSinutest and
                        // the device steps call methods on m_garralia270_calib without a null
                        // check.
                        InitObmeRex();
                        return SetupConnections(_closeConnection, _restartGARRALIA270App);
                    }
                    else
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox,
                            "No IP address was given, GARRALIA2xx standard IP address is now displayed, please click the connect button again.",
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Error));

                        // The default address is put into the box so that a second click on
                        // connect has an address to use.
                        SafeThread.SetText(txt_IPAddress, Settings.Default.DeviceAddress);
                    }
                }
                catch (Exception ex)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox,
                        "Error setting up connections: " + ex.Message,
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Error));
                }
            }
            else
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox,
                    "No sensors connected OR you didn't select one. Please check the sensor(s) you'd like to test/calibrate and retry.",
                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Error));
            }
            // The flag is reset here only on the paths that do not reach SetupConnections; on a
            // successful hand-over SetupConnections resets it itself.
            IsConnTestRunning = false;
            return false;
        }

        /// <summary>
        /// Creates the shared m_garralia270_calib object once, with the serial port when one is
        /// known and otherwise with the IP address only. On later calls it only updates the port
        /// and address.
        /// </summary>
        private void InitObmeRex()
        {
            if (m_garralia270_calib == null)
            {
                if (m_sinuCom != null)
                    m_garralia270_calib = new MisaRel.Communication.GARRALIA270.ObmeRex(m_sinuCom, m_garralia270_ipaddress);
                else
                    m_garralia270_calib = new MisaRel.Communication.GARRALIA270.ObmeRex(m_garralia270_ipaddress);

                // The two log handlers are attached only when the object is created, so repeated
                // connection tests do not attach duplicate handlers.
                m_garralia270_calib.m_DelegateLog +=
                    new MisaRel.Communication.GARRALIA270.FormLog(Log);
                m_garralia270_calib.m_DelegateLogLevel +=
                    new MisaRel.Communication.GARRALIA270.FormLoglevel(Log);
            }
            else
            {
                // An existing object keeps its SinutestPort once set; m_sinuCom is copied over
                // only when that port is null or empty.
                if (m_sinuCom != null)
                    if (m_garralia270_calib.SinutestPort == null || m_garralia270_calib.SinutestPort == String.Empty)
                        m_garralia270_calib.SinutestPort = m_sinuCom;

                // The device address is replaced only when a non-empty new address differs from
                // the stored one.
                if (m_garralia270_ipaddress != null && m_garralia270_ipaddress != string.Empty)
                    if (m_garralia270_calib.m_GARRALIA270ipaddr != m_garralia270_ipaddress)
                        m_garralia270_calib.m_GARRALIA270ipaddr = m_garralia270_ipaddress;
            }
        }

        /// <summary>
        /// Setups the connections.
        /// If one connection is already done, it doesn't connect again.
        /// </summary>
        /// <param name="_closeConnections">if set to <c>true</c>, it closes the connections when finished.</param>
        private bool SetupConnections(bool _closeConnections, bool _restartGARRALIA270App)
        {
            // Runs the checks in order: network, SinuTest, device, then the link between them.
            // Each check updates its status icon. hasErrors decides the return value and whether
            // connections are closed at the end.
            bool connected = false;
            bool hasErrors = false;

            blackOk = false;
            redOk = false;
            bool networkConnection = false;

            bool garralia270IsOk = false;

            string errMsg = string.Empty;
            try
            {
                // Set before the test, so it is true even if TestNetworkConnection throws. It is
                // later passed by reference to the link check.
                networkConnection = true;

                // A failed network test only shows the error icon. hasErrors is set only when the
                // test throws.
                ChangeStatusImage(TestNetworkConnection()
                    ? imageConnectionCheck
                    : imageConnectionError, picConnWwwPc);
            }
            catch (Exception ex)
            {
                // if network connection fails, we set to "SinuTest not connected" later on, no errorbox or hard error
                hasErrors = true;
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, ex.Message,
                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Error));
            }

            // Open SinuTest connection
            InitializeConnectionInfo(pbSinuTestConnectionInfo);
            ChangeStatusImage(imageLoadingStatus, pbSinuTestConnectionInfo);
            // FindSinutest sets hasErrors here only through an exception. If no SinuTest is found
            // without any exception, statusSinutest is false but hasErrors is unchanged.
            ConnectSinutestToPc(ref hasErrors);
            // if sinuconnection ok then lookup sinutest infos, we loop over thread to update progress bar so it won't look like frozen screen
            if (statusSinutest)
            {
                SafeThread.SetText(tbGarralia2xxConnectionInfo, "Lookup SinuTest info");
                // Registration info is looked up only after a working SinuTest connection, and the
                // SinuTest details are shown only when it is registered.
                LookupSinutest();
                if (sinutestIsRegistered)
                    ShowSinutestInfo();
            }
            ManageConnectionInfo(pbSinuTestConnectionInfo, statusSinutest);

            try
            {
                // Open GARRALIA270 connection
                InitializeConnectionInfo(pbGarralia2xxConnectionInfo);
                ChangeStatusImage(imageLoadingStatus, pbGarralia2xxConnectionInfo);
                // Unlike the SinuTest step, a device that fails to connect always sets hasErrors,
                // so the whole procedure then reports failure.
                ConnectGARRALIA270DeviceToPC(ref hasErrors, ref garralia270IsOk);

                if (statusGARRALIA270)
                {
                    // e.g. GARRALIA210, GARRALIA270
                    garralia2xxDeviceName = SharedMethods.GetGARRALIA2xxDeviceName(m_garralia270devInfo.p_EquipmentNr.ToString(), false);

                    if (!isCalibOrActionRunning) // don't lookup garralia info if we're calibrating, otherwise it only leads to problems in eventhandler
                    {
                        SafeThread.SetText(tbGarralia2xxConnectionInfo, "Lookup device info");
                        SetTabStatus();
                        ShowGARRALIA270DeviceInfo();
                        LookupPCBInfo();
                        LookupDeviceInfo(-1);
                    }
                    // only relevant for analog mode
                    if (m_garralia270_calib != null)
                        m_garralia270_calib.SetupAnalogMode(true);
                }
                ManageConnectionInfo(pbGarralia2xxConnectionInfo, statusGARRALIA270);

                // Setup connection between GARRALIA270 and SinuTest
                // if garralia connection fails also lemo verification fails (restartGARRALIA2xx will do reset)
                if (statusSinutest && sinutestIsRegistered && statusGARRALIA270)
                {
                    InitializeConnectionInfo(pbLemoConnectionInfo);
                    ChangeStatusImage(imageLoadingStatus, pbLemoConnectionInfo);
                    ConnectionBetweenGARRALIA270AndSinutest(ref hasErrors, ref networkConnection, ref errMsg, ref redOk, ref blackOk, ref _restartGARRALIA270App);
                    ManageConnectionInfo(pbLemoConnectionInfo, redOk && blackOk);
                }
                else
                {
                    ManageConnectionInfo(pbLemoConnectionInfo, false);
                }
                // end procedure with showing status of tabs and channels
                SetTabStatus();
                SetChannelStatus(redOk, blackOk);

                // update some flags so we know if all are connected
                GARRALIA270ConnectedToSinutest = redOk && blackOk;

                #region End of connection procedure

                if (!hasErrors)
                {
                    connected = true;
                    m_isConnOk = true;
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Connected successfully.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success));
                }
                else
                {
                    connected = false;
                    m_isConnOk = false;
                }
                // Close connections if it's alone (no CheckPairing / Init)
                if (_closeConnections || hasErrors)
                {
                    // normally we are disconnecting all, but if we do entire connection-proc we want to skip the analog procedure so we don't do a restart if at this moment the diver is connected to the wp viper cable
                    CloseConnections(false);
                }

                #endregion

                // enable buttons by default
                SafeThread.SetVisibility(this.btnDisconnect, statusSinutest || statusGARRALIA270);
                SafeThread.SetVisibility(this.btnScan, statusSinutest || statusGARRALIA270);
                SafeThread.SetVisibility(this.btnConnect, !statusSinutest && !statusGARRALIA270);

                ChangeTopPanelConnectedStatus();

                IsConnTestRunning = false;
            }
            catch (ObjectDisposedException e)
            {
                // A disposed control, for example after the form closes, ends the procedure
                // without rethrowing. connected then keeps its current value, and
                // IsConnTestRunning is not reset here.
                Console.WriteLine(e);
            }
            finally
            {
                // wait some ms until update is loaded so there is no visual irritation
                Thread.Sleep(200);
                // jump to correct tab after connection is ok
                Console.WriteLine(ultraTabControlCenter);
                // After the test the view moves to equipment info if that tab is visible,
                // otherwise to the connection tab. It stays put when the calibration tab is
                // showing.
                if (ultraTabControlCenter.SelectedTab != ultraTabPageControlCalibration.Tab)
                {
                    SetSelectedTab(ultraTabPageControlEquipmentInfo.Tab.Visible ? ultraTabPageControlEquipmentInfo : ultraTabPageControlConnection);
                }
            }

            return connected;
        }

        /// <summary>
        /// Reflects the shared status fields in the top panel. The SinuTest has three states: "not
        /// connected", "not registered" when connected but unregistered, and "connected".
        /// </summary>
        private void ChangeTopPanelConnectedStatus()
        {
            ChangeStatusImage(statusGARRALIA270 ? imageStatusCheck : imageStatusUncheck, pbTopPanelGarralia270Status);
            ChangeStatusImage(statusSinutest
                               ? (sinutestIsRegistered ? imageStatusCheck : imageStatusUncheck)
                               : imageStatusUncheck, pbTopPanelSinutestStatus);

            // The device name is set only after a successful connection, so the "not connected"
            // text shows whatever name an earlier successful connection stored.
            SafeThread.SetText(GARRALIA2xxStatusConnectionLbl, statusGARRALIA270 ? garralia2xxDeviceName + " connected" : garralia2xxDeviceName + " not connected");
            SafeThread.SetText(labelSinutestConnected, statusSinutest
                                ? (sinutestIsRegistered ? "connected" : "not registered")
                                : "not connected");

            // The SinuTest calibration date and equipment number are shown only for a SinuTest
            // that is both connected and registered.
            SafeThread.SetVisibility(lblSinuTestCalibTopPanel, statusSinutest && sinutestIsRegistered);
            SafeThread.SetVisibility(SinutestCalibEndDtTopPanel, statusSinutest && sinutestIsRegistered);
            SafeThread.SetVisibility(lblSinuTestEqNrTopPanel, statusSinutest && sinutestIsRegistered);
            SafeThread.SetVisibility(SinuTestEqNrTopPanel, statusSinutest && sinutestIsRegistered);

            // The PCB number and the equipment number each need a connected device and their own
            // registration flag, so either one can be shown without the other.
            SafeThread.SetVisibility(lblGARRALIA270PcbNrTopPanel, statusGARRALIA270 && pcbRegistered);
            SafeThread.SetVisibility(GARRALIA270PcbNrLblTopPanel, statusGARRALIA270 && pcbRegistered);

            SafeThread.SetVisibility(lblGARRALIA270NrTopPanel, statusGARRALIA270 && garralia270IsRegistered);
            SafeThread.SetVisibility(GARRALIA270EqNrLblTopPanel, statusGARRALIA270 && garralia270IsRegistered);

            // sinutest not connected so hide icon
            if (picTopPanelSinutestCalibrationStatus.Visible && !statusSinutest)
                SafeThread.SetVisibility(picTopPanelSinutestCalibrationStatus, false);
        }

        /// <summary>
        /// Opens the SinuTest connection using the selected serial port or scans all serial ports to find a SinuTest.
        /// </summary>
        /// <returns></returns>
        private bool FindSinutest()
        {
            // Tries ports in three stages and stops at the first that answers: the port chosen
            // last time, then the saved default port, then every other listed port. Each attempt
            // opens the port, runs setup, which fills m_sinuTestInfo, and closes it again. It
            // throws only when nothing is found and the last failed attempt raised an exception.
            int defSelectedIndex = -1;
            bool sinutestFound = false;

            bool errorFlag = false;
            string usedErrorString = string.Empty;

            PopulateComboBoxSerialPorts(false);


            // first try to connect to the sinutest of the prefedined list of sinutests
            if (portComSinutestSelected != null)
            {
                // OpenSinuTestConnection returning false skips the port silently; errorFlag is set
                // only when setup throws.
                if (m_garralia270_calib.OpenSinuTestConnection(false, portComSinutestSelected))
                {
                    try
                    {
                        sinutestFound = m_garralia270_calib.SetupSinuTestConnection(ref m_sinuTestInfo);
                    }
                    catch (Exception ex1)
                    {
                        errorFlag = true;
                        usedErrorString = ex1.Message;
                    }

                    if (sinutestFound)
                    {
                        errorFlag = false;
                        m_sinuCom = portComSinutestSelected;
                        // Only this first stage and the default-port stage write the found port to
                        // m_garralia270_calib.SinutestPort.
                        m_garralia270_calib.SinutestPort = m_sinuCom;
                        SafeThread.SetSelectedItem(combo_SerialPorts, portComSinutestSelected);
                    }

                    try
                    {
                        // The port is closed after each attempt whether or not it was found, and
                        // close errors are ignored so the search can go on.
                        m_garralia270_calib.CloseSinuTestConnection();
                    }
                    catch (Exception) { }
                }
            }


            // Check default comport stored in settings
            if (!sinutestFound && Settings.Default.Input_COMPort_DefaultValue != string.Empty && Settings.Default.Input_COMPort_DefaultValue != portComSinutestSelected)
            {
                defSelectedIndex = combo_SerialPorts.FindString(Settings.Default.Input_COMPort_DefaultValue);
                if (defSelectedIndex > -1)
                {
                    SafeThread.SetSelectedIndex(combo_SerialPorts, defSelectedIndex);
                    if (m_garralia270_calib.OpenSinuTestConnection(false, Settings.Default.Input_COMPort_DefaultValue))
                    {
                        try
                        {
                            sinutestFound = m_garralia270_calib.SetupSinuTestConnection(ref m_sinuTestInfo);
                        }
                        catch (Exception ex2)
                        {
                            errorFlag = true;
                            usedErrorString = ex2.Message;
                        }

                        if (sinutestFound)
                        {
                            errorFlag = false;
                            m_sinuCom = Settings.Default.Input_COMPort_DefaultValue;
                            SafeThread.SetSelectedItem(combo_SerialPorts, m_sinuCom);
                            m_garralia270_calib.SinutestPort = m_sinuCom;
                        }

                        try
                        {
                            m_garralia270_calib.CloseSinuTestConnection();
                        }
                        catch (Exception) { }
                    }
                }
            }


            // Check every comport if still no SinuTest found
            if (!sinutestFound)
            {
                // The loop condition stops the scan at the first SinuTest found. Ports already
                // tried in the first two stages are skipped.
                for (int i = 0; i < combo_SerialPorts.Items.Count && !sinutestFound; i++)
                {
                    if (combo_SerialPorts.Items[i].ToString() != portComSinutestSelected && combo_SerialPorts.Items[i].ToString() != Settings.Default.Input_COMPort_DefaultValue)
                    {
                        // The flag is cleared for each scanned port, so the only error that can be
                        // thrown is the one from the last port tried.
                        errorFlag = false;
                        SafeThread.SetSelectedIndex(combo_SerialPorts, i);
                        if (m_garralia270_calib.OpenSinuTestConnection(false, combo_SerialPorts.Items[i].ToString()))
                        {
                            try
                            {
                                sinutestFound = m_garralia270_calib.SetupSinuTestConnection(ref m_sinuTestInfo);
                            }
                            catch (Exception ex3)
                            {
                                errorFlag = true;
                                usedErrorString = ex3.Message;
                            }

                            if (sinutestFound)
                            {
                                errorFlag = false;
                                // Only a port found by the full scan becomes the new saved default
                                // in Settings. The first two stages leave the setting unchanged.
                                Settings.Default.Input_COMPort_DefaultValue = combo_SerialPorts.Items[i].ToString();
                                SafeThread.SetSelectedItem(combo_SerialPorts, combo_SerialPorts.Items[i].ToString());
                                m_sinuCom = combo_SerialPorts.Items[i].ToString();
                            }

                            try
                            {
                                m_garralia270_calib.CloseSinuTestConnection();
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }


            // Restore Last Selected Index only if not found
            if (!sinutestFound && portComSinutestSelected != null && portComSinutestSelected != string.Empty)
            {
                SafeThread.SetSelectedItem(combo_SerialPorts, portComSinutestSelected);
            }
            else
            {
                portComSinutestSelected = SafeThread.GetText(combo_SerialPorts);
            }

            // Example: the scan tries COM3, where setup throws, and then COM5, which opens but is
            // not a SinuTest. errorFlag was cleared at COM5, so the method returns false instead
            // of throwing.
            if (!sinutestFound & errorFlag)
            {
                throw new Exception(usedErrorString);
            }

            return sinutestFound;
        }

        /// <summary>
        /// Try to find and connect to a connected SinuTest.
        /// </summary>
        private void ConnectSinutestToPc(ref bool hasErrors)
        {
            // Sets statusSinutest from the search and turns any exception from it into an error
            // icon, a log entry and hasErrors.
            try
            {
                statusSinutest = FindSinutest();

                ChangeStatusImage(statusSinutest
                                  ? imageConnectionCheck
                                  : imageConnectionError, picConnSinuPc);
                // The port selector is locked while a SinuTest is connected, so the port cannot
                // change during a session.
                SafeThread.SetEnability(combo_SerialPorts, !statusSinutest);
            }
            catch (Exception ex)
            {
                hasErrors = true;
                statusSinutest = false;
                ChangeStatusImage(imageConnectionError, picConnSinuPc);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, ex.Message,
                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Error));
            }
        }

        /// <summary>
        /// Opens the connection with the GARRALIA270.
        /// </summary>
        private void ConnectGARRALIA270DeviceToPC(ref bool hasErrors, ref bool garralia270Ok)
        {
            // Stores the result in statusGARRALIA270 and garralia270Ok, and locks the IP box while
            // the device is connected. A failed connection sets hasErrors only if it is not
            // already set, so earlier errors are never cleared.
            try
            {
                garralia270Ok = TryToConnectToGARRALIA270();
                // A successful connection must not clear an error already reported by an earlier
                // step, hence the guard.
                if (!hasErrors)
                    hasErrors = !garralia270Ok;

                ChangeStatusImage(garralia270Ok
                                  ? imageConnectionCheck
                                  : imageConnectionError, picConnGarraliaPc);
                statusGARRALIA270 = garralia270Ok;
                SafeThread.SetReadOnly(txt_IPAddress, statusGARRALIA270);
            }
            catch (Exception ex)
            {
                // An exception counts as an error and as not connected, and the message goes to
                // the log box.
                hasErrors = true;
                statusGARRALIA270 = false;
                ChangeStatusImage(imageConnectionError, picConnGarraliaPc);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, ex.Message,
                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Error));
            }
        }
    }
}
