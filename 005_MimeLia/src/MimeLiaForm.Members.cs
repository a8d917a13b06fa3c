/*
 * Runs the tool window's work. The constructor builds the controls and the two seven-row value
 * tables, loads the settings and signs in. ConnectThread links the serial device and then the
 * device, looks both up on the Extranet and fills the shared flags that SetTabStatus and the
 * status pictures read. Verification and calibration sweep both channels into m_initial_values and
 * m_final_values and keep the outcome in FinalStatus, which CreateDeviceCalibrationExtranet sends
 * on with those rows. Long actions run on worker threads started through StartAction, touch
 * controls only through SafeThread and turn the buttons off with EnableButtonsAndCursor while they
 * run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using MimeLia.Helpers;
using MimeLia.Services;
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Helpers;
using SDT280Server;
using SinuTestCommunication;
using WebserviceInterface;
using SafeThread = SharedFormsClasses.Controls.SafeThread;
using Settings = MimeLia.Properties.MimeLia;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

namespace MimeLia
{
    /// <summary>
    /// The SDT340 calibration tool's window: connects the SDT340 (its server over the USB network
    /// link) and the SinuTest signal generator, registers the PCB and the device on the Extranet,
    /// writes their info into the device, tests, verifies and calibrates it, updates its firmware.
    /// </summary>
    public partial class MimeLiaForm
    {
        private const string BUTTON_SERVER_CONNECTED = "Disconnect SDT340";
        private const string BUTTON_SERVER_DISCONNECTED = "Connect SDT340";

        /// <summary>
        /// Stored as an int in CalibBtn.Tag and verificationBtn.Tag; EnableButtonsAndCursor only
        /// touches a button whose Tag holds enableStart.
        /// </summary>
        private enum buttonState { enableStart, enableStop }

        /// <summary>
        /// Opened on the chosen serial port by ConnectSinuTest, and closed again when that connect
        /// fails.
        /// </summary>
        private SinuTestCommunicationClass m_sinutest;
        /// <summary>
        /// Created once in the constructor; Connect340, Disconnect340 and the calibration code all
        /// share this one instance.
        /// </summary>
        private SDT280Communication m_SDT340Comm;
        private CalibrationHelper m_calibration;
        /// <summary>
        /// Starts as an empty info, so the display and lookup code never meet null before a device
        /// is read; Connect340 replaces it and ClearDeviceInfo resets it.
        /// </summary>
        private SDT340DeviceInfo m_deviceInfo = new SDT340DeviceInfo();
        /// <summary>
        /// Holds the Extranet session and what was last looked up (PCB, device, serial device,
        /// company); the lookups fill it and the display code reads it back.
        /// </summary>
        private ExtranetUtils FExtranet;

        /// <summary>Rows 0..6 (signal 40..100 dBµV, gain 60..0 dB): readings before (verification) and after calibration.</summary>
        private CalibrationValues[] m_initial_values;
        /// <summary>
        /// Index idx holds gain 60 - 10 * idx: row 0 is gain 60 at signal 40 and row 6 is gain 0 at
        /// signal 100, the order CreateDeviceCalibrationExtranet relies on.
        /// </summary>
        private CalibrationValues[] m_final_values;

        /// <summary>[0] RPM test passed, [1] temperature test passed.</summary>
        private bool[] FunctionnalTestStatus = new bool[2];
        private float lastTempValue;
        private float lastRPMValue;
        /// <summary>
        /// Sweep checks this after the readings and then reports csNothingToDo.
        /// </summary>
        private bool StopAction;
        /// <summary>
        /// Outcome of the last verification or calibration; CreateDeviceCalibrationExtranet marks
        /// the session calibrated only when it is csCalibrate.
        /// </summary>
        private CompensationHelper.CompensationHelperStatus FinalStatus = CompensationHelper.CompensationHelperStatus.csNothingToDo;

        /// <summary>
        /// Link states filled by ConnectSinuTest, Connect340 and ExternalPowerSupplyTest; the two
        /// channel flags hold the black and red lines' power readings.
        /// </summary>
        private bool SDT340Status, SinuTestStatus, SinuTestRedChannelStatus, SinuTestBlackChannelStatus;
        /// <summary>
        /// Extranet lookup results; each is set to false before its lookup or in its failure path,
        /// so a failed lookup leaves it false.
        /// </summary>
        private bool sdt340IsRegistered, pcbIsRegistered, sinutestIsRegistered, sinuTestIsCalibrated;
        /// <summary>
        /// calibrationRunning and updateRunning make AddressChangedCallback ignore link changes;
        /// detectionSDT340 is true only while Connect340 runs.
        /// </summary>
        private bool calibrationRunning, fromCalibration, updateRunning, detectionSDT340, FormIsClosed;

        /// <summary>
        /// listThreads tracks the started worker threads; ConnectThread takes dataThread off it
        /// when it ends.
        /// </summary>
        private Thread actionsThread, dataThread, saveThread;
        private List<Thread> listThreads = new List<Thread>();

        private SDT270Updater.SDTDevice.SDTDeviceUserControl updater;
        private ExtranetEnvironment m_environment = ExtranetEnvironment.Production;
        private int m_appVersionToolManagement;

        private string ReportDir;
        private string ExtranetHost;
        /// <summary>
        /// Button captions taken at start-up and written back when a run ends, so a run may change
        /// the captions in the meantime.
        /// </summary>
        private string VerificationBtnText;
        private string CalibBtnText;

        /// <summary>
        /// checkImage and checkStatusImage are the same resource, as are errorImage and
        /// uncheckStatusImage; the status pictures here use the second pair.
        /// </summary>
        private readonly Image checkImage = global::MimeLia.Properties.Resources.status_checked;
        private readonly Image errorImage = global::MimeLia.Properties.Resources.status_unchecked;
        private readonly Image checkStatusImage = global::MimeLia.Properties.Resources.status_checked;
        private readonly Image uncheckStatusImage = global::MimeLia.Properties.Resources.status_unchecked;

        /// <summary>The order number box (named after the maker's former name in the calibration code).</summary>
        private MaskedTextBox tbSDTOrderNo { get { return tbGARRALIAOrderNo; } }

        /// <summary>Months a calibration key is valid for the operator's company (15 for an OEM, else 12).</summary>
        private int CalibrationMonthsValid { get { return FExtranet.CalibrationMonthsValid; } }

        /// <summary>The tool's window for the signed-in Extranet user.</summary>
        public MimeLiaForm(ExtranetProxy extranet)
        {
            // Must come first: the value tables below wrap text boxes that exist only once the
            // controls are built.
            InitializeComponent();

            // DeviceAddress is static, so the address from the settings holds for every
            // SDT280Communication, including the one made below.
            SDT280Communication.DeviceAddress = Settings.Default.SDT340_IPAddress;
            m_appVersionToolManagement = General.GetAppVersion(null);
            ExtranetHost = extranet.p_Host;
            // The Extranet helper is given the session and the path of SDT270Updater.lic in the
            // storage folder.
            FExtranet = new ExtranetUtils(extranet, Path.Combine(General.GetSaveStorageFolder(), "SDT270Updater.lic"));
            // Messages the helper raises are shown through DisplayMsgBox, modal to this window.
            FExtranet.delegateDisplayMsgBox = DisplayMsgBox;
            m_sinutest = new SinuTestCommunicationClass();
            m_SDT340Comm = new SDT280Communication();

            // Rows before intervention: verification and the first calibration sweep write their
            // readings and compensations into these b-prefixed boxes.
            m_initial_values = new CalibrationValues[]
            {
                new CalibrationValues(bUS60ValueTxt, bUS60CompTxt, bAudio60ValueTxt, bAudio60CompTxt),
                new CalibrationValues(bUS50ValueTxt, bUS50CompTxt, bAudio50ValueTxt, bAudio50CompTxt),
                new CalibrationValues(bUS40ValueTxt, bUS40CompTxt, bAudio40ValueTxt, bAudio40CompTxt),
                new CalibrationValues(bUS30ValueTxt, bUS30CompTxt, bAudio30ValueTxt, bAudio30CompTxt),
                new CalibrationValues(bUS20Valuetxt, bUS20CompTxt, bAudio20ValueTxt, bAudio20CompTxt),
                new CalibrationValues(bUS10ValueTxt, bUS10CompTxt, bAudio10ValueTxt, bAudio10CompTxt),
                new CalibrationValues(bUS0ValueTxt, bUS0CompTxt, bAudio0ValueTxt, bAudio0CompTxt),
            };
            // Rows after calibration, backed by the a-prefixed boxes of the calibration table; the
            // second calibration sweep and the calculation step fill them.
            m_final_values = new CalibrationValues[]
            {
                new CalibrationValues(aUS60ValueTxt, aUS60CompTxt, aAudio60ValueTxt, aAudio60CompTxt),
                new CalibrationValues(aUS50ValueTxt, aUS50CompTxt, aAudio50ValueTxt, aAudio50CompTxt),
                new CalibrationValues(aUS40ValueTxt, aUS40CompTxt, aAudio40ValueTxt, aAudio40CompTxt),
                new CalibrationValues(aUS30ValueTxt, aUS30CompTxt, aAudio30ValueTxt, aAudio30CompTxt),
                new CalibrationValues(aUS20ValueTxt, aUS20CompTxt, aAudio20ValueTxt, aAudio20CompTxt),
                new CalibrationValues(aUS10ValueTxt, aUS10CompTxt, aAudio10ValueTxt, aAudio10CompTxt),
                new CalibrationValues(aUS0ValueTxt, aUS0CompTxt, aAudio0ValueTxt, aAudio0CompTxt),
            };

            // Both buttons start idle; without an int Tag, EnableButtonsAndCursor would never
            // enable or disable them.
            CalibBtn.Tag = (int)buttonState.enableStart;
            verificationBtn.Tag = (int)buttonState.enableStart;
            CalibBtnText = CalibBtn.Text;
            VerificationBtnText = verificationBtn.Text;

            LoadUserSettings();
            // The printer list and the port list each read their last choice straight from the
            // settings.
            InitPrinterList();
            RefreshSerialPorts();

            string contactName;
            // A failed sign-in only skips the log line; the window still opens.
            if (FExtranet.InitExtraNetInfo(out contactName))
                TextBoxLogger.AppendText(logTextBox, false, "Signed in on " + ExtranetHost + " as " + contactName, TextBoxLogger.GetLogColor(LogLevel.Info));
            // All link and registration flags are still false here, so the tabs start in their
            // unconnected state.
            SetTabStatus();
        }

        #region settings, lists

        private void LoadUserSettings()
        {
            // An empty setting falls back to a Reports folder under the storage folder, built by
            // plain concatenation so that it ends with a separator.
            ReportDir = Settings.Default.Input_ReportDir;
            if (string.IsNullOrEmpty(ReportDir))
                ReportDir = General.GetSaveStorageFolder() + "Reports" + Path.DirectorySeparatorChar;
            txtReportDir.Text = ReportDir;
            checkBoxDocOpen.Checked = Settings.Default.Input_DocOpen;
            checkBoxDocPrint.Checked = Settings.Default.Input_DocPrint;
        }

        /// <summary>
        /// The controls are read through SafeThread, so this can be called from a worker thread;
        /// Save writes all five values at once.
        /// </summary>
        private void SaveUserSettings()
        {
            Settings.Default.Input_ReportDir = ReportDir;
            Settings.Default.Input_DocOpen = SafeThread.GetChecked(checkBoxDocOpen);
            Settings.Default.Input_DocPrint = SafeThread.GetChecked(checkBoxDocPrint);
            Settings.Default.Input_Printer = SafeThread.GetText(comboBoxPrinter);
            Settings.Default.Input_SinuTestPort = SafeThread.GetText(combo_SerialPorts);
            Settings.Default.Save();
        }

        /// <summary>The printers the system knows (none when printing is not set up).</summary>
        private void InitPrinterList()
        {
            // Cleared first, so a second call does not list the printers twice.
            comboBoxPrinter.Items.Clear();
            // Any failure while listing leaves the box empty instead of stopping the window from
            // opening.
            try
            {
                foreach (string printer in PrinterSettings.InstalledPrinters)
                    comboBoxPrinter.Items.Add(printer);
            }
            catch (Exception)
            {
            }
            // Set even when the name is not in the list, so the saved printer still shows as text.
            comboBoxPrinter.Text = Settings.Default.Input_Printer;
        }

        /// <summary>The serial ports a SinuTest may be on; the last one used is chosen again.</summary>
        private void RefreshSerialPorts()
        {
            // The port list is gathered before the call onto the combo box's thread, so only the
            // filling of the box runs there.
            List<string> ports = SDT270Updater.Detection.SDTDevicesDetection.portComDetection.GetListPortComOfSDTDevices();
            SafeThread.InvokeMethod(combo_SerialPorts, () =>
            {
                combo_SerialPorts.Items.Clear();
                foreach (string port in ports)
                    combo_SerialPorts.Items.Add(port);
                string last = Settings.Default.Input_SinuTestPort;
                // The saved port is chosen only while it still exists; otherwise the first port is
                // chosen, and with no ports nothing is selected.
                if (!string.IsNullOrEmpty(last) && ports.Contains(last))
                    combo_SerialPorts.SelectedItem = last;
                else if (ports.Count > 0)
                    combo_SerialPorts.SelectedIndex = 0;
            });
        }

        #endregion

        #region connection

        /// <summary>Connects the SinuTest on the chosen serial port and reads what the Extranet knows of it.</summary>
        private void ConnectSinuTest()
        {
            // Read through SafeThread because this runs from ConnectThread.
            string port = SafeThread.GetText(combo_SerialPorts);
            try
            {
                // An empty port becomes an exception, so it takes the common failure path: status
                // false, port closed, error logged.
                if (string.IsNullOrEmpty(port))
                    throw new Exception("No serial port to look for the SinuTest on.");
                // Closed before opening, so a reconnect on a port opened earlier starts over.
                m_sinutest.ClosePort();
                m_sinutest.OpenPort(port);
                SinuTestDeviceInfo info = new SinuTestDeviceInfo();
                // The identity read is what proves the serial device answers; if it fails, the
                // catch closes the port.
                m_sinutest.ReadDeviceInformation(ref info, true);
                m_sinutest.p_SinutestPort = port;
                // The status is set only after the read has succeeded.
                SinuTestStatus = true;
                TextBoxLogger.AppendText(logTextBox, false, string.Format("SinuTest {0} connected on {1}", info.p_id, port), TextBoxLogger.GetLogColor(LogLevel.Info));

                bool black = false, red = false;
                // The power readings are kept for the status display and do not affect
                // SinuTestStatus.
                m_sinutest.ReadSensorPowerSupply(ref black, ref red);
                SinuTestBlackChannelStatus = black;
                SinuTestRedChannelStatus = red;

                // The Extranet lookup has its own try, so an Extranet error leaves the serial
                // device connected but counted as neither registered nor calibrated.
                try
                {
                    FExtranet.LookupSinuTest(info.p_id, info.p_firmwareVersion);
                    // A DeviceId above zero is what counts as registered.
                    sinutestIsRegistered = FExtranet.SinuTest.DeviceId > 0;
                    sinuTestIsCalibrated = FExtranet.SinuTestIsCalibrated();
                }
                catch (Exception ex)
                {
                    sinutestIsRegistered = false;
                    sinuTestIsCalibrated = false;
                    TextBoxLogger.AppendText(logTextBox, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error));
                }
                SafeThread.SetText(SinuTestEqNrLbl, sinutestIsRegistered ? FExtranet.SinuTest.DeviceNoString : "-");
                // Without registration, both labels show a dash instead of a number or date.
                SafeThread.SetText(lblSinuTestCalibDate, sinutestIsRegistered ? FExtranet.SinuTestCalibratedDate().ToShortDateString() : "-");
                ChangeStatusPictureBox(sinuTestIsCalibrated ? checkStatusImage : uncheckStatusImage, picBoxSinuTestCalibratedStatusValue);
                SafeThread.SetText(lblSinutestInfo, string.Format("SinuTest {0} on {1}: {2}, calibrated until {3}; black lemo {4}, red lemo {5}",
                    FExtranet.SinuTest.DeviceNoString, port, sinutestIsRegistered ? "registered" : "not registered",
                    FExtranet.SinuTestCalibratedDate().ToShortDateString(), black ? "powered" : "off", red ? "powered" : "off"));
                // Only a warning; the connection stands either way.
                if (!sinuTestIsCalibrated)
                    TextBoxLogger.AppendText(logTextBox, true, "The SinuTest is not registered or its calibration has expired.", TextBoxLogger.GetLogColor(LogLevel.Warning));
            }
            catch (UnauthorizedAccessException ex)
            {
                // A port held by another program or refused is reported in a modal box, and the
                // port is not closed here.
                SinuTestStatus = false;
                ShowUnauthrorizedPortComException(this, ex.Message);
            }
            catch (Exception ex)
            {
                SinuTestStatus = false;
                m_sinutest.ClosePort();
                TextBoxLogger.AppendText(logTextBox, true, "SinuTest not connected: " + ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error));
            }
        }

        /// <summary>Connects the SDT340 (its server on the USB network link) and reads its info and what the Extranet holds of it.</summary>
        private void Connect340()
        {
            // True only while this method runs; the finally clears it even on an exception.
            detectionSDT340 = true;
            try
            {
                SDT340DeviceInfo info = new SDT340DeviceInfo();
                // Both the link check and the info read must succeed; GetDeviceInfo fills info by
                // ref.
                if (m_SDT340Comm.IsDeviceConnected() && m_SDT340Comm.GetDeviceInfo(ref info))
                {
                    // The fresh info replaces the shared copy before the lookups, which read its
                    // serial id and equipment number.
                    m_deviceInfo = info;
                    SDT340Status = true;
                    TextBoxLogger.AppendText(logTextBox, false, string.Format("SDT340 connected (PCB {0}, firmware {1})", info.p_PcbSerialId, info.p_FirmwareVersionAsString), TextBoxLogger.GetLogColor(LogLevel.Info));
                    // The PCB lookup runs before the device lookup, and both run before
                    // ShowDeviceInfo, which shows the flags they set.
                    LookupPCBInfo();
                    LookupDeviceInfo();
                    ShowDeviceInfo();
                    // Removing first keeps a single subscription when Connect340 runs again;
                    // removing a handler that is not attached does nothing.
                    NetworkChange.NetworkAddressChanged -= AddressChangedCallback;
                    NetworkChange.NetworkAddressChanged += AddressChangedCallback;
                }
                else
                {
                    SDT340Status = false;
                    TextBoxLogger.AppendText(logTextBox, true, "SDT340 not found on " + SDT280Communication.DeviceAddress, TextBoxLogger.GetLogColor(LogLevel.Error));
                }
            }
            finally
            {
                detectionSDT340 = false;
                // The tabs are refreshed however the detection ended.
                SetTabStatus();
            }
        }

        private void Disconnect340(object state)
        {
            // Detached first, so later link changes no longer call AddressChangedCallback.
            NetworkChange.NetworkAddressChanged -= AddressChangedCallback;
            if (m_SDT340Comm != null)
                m_SDT340Comm.Disconnect();
            SDT340Status = false;
            // Clearing the info and the registration flags keeps the display from showing the last
            // device's values.
            ClearDeviceInfo();
            SetTabStatus();
        }

        /// <summary>The USB network link came or went: the SDT340 is looked for again (not while updating it).</summary>
        private void AddressChangedCallback(object sender, EventArgs e)
        {
            // While an update or a calibration runs, link changes are ignored, so the device is
            // not disconnected mid-run.
            if (updateRunning || calibrationRunning)
                return;
            // Only a lost device is acted on; a device that appears is left for a later connect.
            if (!m_SDT340Comm.IsDeviceConnected())
                Disconnect340(null);
        }

        private void ClearDeviceInfo()
        {
            m_deviceInfo = new SDT340DeviceInfo();
            sdt340IsRegistered = false;
            pcbIsRegistered = false;
            // Every input of the PCB and device groups is emptied, while the Extranet-side boxes
            // keep their text.
            foreach (Control c in new Control[] { tbPcbSerialId, tbPcbNo, tbBatchNo, tbBatchMonth, tbBatchYear, tbPcbComment, tbEqNo, tbAssignedCompany, tbPoNo, tbGARRALIAOrderNo, tbDeviceComment, tbDeviceType, tbDeviceCalibrated })
                SafeThread.SetText(c, string.Empty);
            SafeThread.SetText(SDT340PcbNrLbl, "-");
            SafeThread.SetText(SDT340EqNrLbl, "-");
        }

        private void ConnectThread()
        {
            try
            {
                // The buttons are disabled before either link is tried and enabled again in the
                // finally, even when a connect throws.
                EnableButtonsAndCursor(false);
                // The serial device is tried before the device; ConnectSinuTest catches its own
                // failures, so the device is still tried.
                ConnectSinuTest();
                Connect340();
            }
            finally
            {
                SetTabStatus();
                EnableButtonsAndCursor(true);
                // The thread takes itself off the tracked list when it is done.
                SharedMethods.RemoveThread(dataThread, ref listThreads);
                FlushMouseMessages();
            }
        }

        #endregion

        #region Extranet

        private void LookupPCBInfo()
        {
            // Reset first, so any failure below leaves the PCB unregistered.
            pcbIsRegistered = false;
            try
            {
                int pcbNr, batchNo, batchMonth, batchYear;
                // The device's serial id and issue are copied into the Extranet info before the
                // lookup, so it describes this board even when the lookup fails.
                FExtranet.DeviceInfo.p_PcbSerialId = m_deviceInfo.p_PcbSerialId;
                FExtranet.DeviceInfo.p_PcbIssue = m_deviceInfo.p_PcbIssue;
                // With no serial id there is no lookup; registered needs both a successful lookup
                // and PCBRegistered.
                if (!string.IsNullOrEmpty(m_deviceInfo.p_PcbSerialId))
                    pcbIsRegistered = FExtranet.LookupDevicePCBInfo(m_deviceInfo.p_PcbSerialId, out pcbNr, out batchNo, out batchMonth, out batchYear) && FExtranet.PCBRegistered;
                // An unregistered board gets PcbNr 0 in the helper.
                if (!pcbIsRegistered)
                    FExtranet.PcbNr = 0;
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error));
            }
            // Also runs after the catch, so the status picture always matches the flag.
            IsNewPcb();
        }

        private void LookupDeviceInfo()
        {
            sdt340IsRegistered = false;
            try
            {
                int prefix, nr;
                DateTime year;
                // Looked up by serial id or equipment number, whichever is known; with neither,
                // the device stays unregistered. The equipment number is cast to int.
                if (!string.IsNullOrEmpty(m_deviceInfo.p_PcbSerialId) || m_deviceInfo.p_EquipmentNr > 0)
                    sdt340IsRegistered = FExtranet.LookupDeviceInfo(m_deviceInfo.p_PcbSerialId, (int)m_deviceInfo.p_EquipmentNr, out prefix, out year, out nr) && FExtranet.DeviceRegistered;
                // An unregistered device gets EqbNr 0 in the helper.
                if (!sdt340IsRegistered)
                    FExtranet.EqbNr = 0;
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error));
            }
            IsNewDevice();
        }

        private void IsNewPcb()
        {
            ChangeStatusPictureBox(pcbIsRegistered ? checkStatusImage : uncheckStatusImage, picBoxPcbRegisteredStausValue);
            SafeThread.SetText(labelPcbRegisteredStaus, pcbIsRegistered ? "PCB registered" : "PCB not registered");
        }

        private void IsNewDevice()
        {
            SDTDeviceInfo info = FExtranet.DeviceInfo;
            ChangeStatusPictureBox(sdt340IsRegistered ? checkStatusImage : uncheckStatusImage, picBoxDeviceRegisteredStausValue);
            SafeThread.SetText(labelDeviceRegisteredStau, sdt340IsRegistered ? "Device registered" : "Device not registered");
            // The Extranet is asked about calibration only for a registered device.
            bool calibrated = sdt340IsRegistered && FExtranet.Sdt280IsCalibrated();
            ChangeStatusPictureBox(calibrated ? checkStatusImage : uncheckStatusImage, picBoxDeviceCalibratedStatusValue);
            // An unregistered device shows an Unknown warranty status.
            DetermineLifetimeWarrantyStatus(sdt340IsRegistered ? info.p_LifeTimeWarrantyStatus : LifetimeWarrantyStatus.Unknown);
            AllLinkActions(sdt340IsRegistered);
        }

        /// <summary>What the Extranet registered is written into the device (PCB number, batch, equipment number).</summary>
        private void UpdateExtranetInfo()
        {
            SDTDeviceInfo info = FExtranet.DeviceInfo;
            // Only values the Extranet has registered are copied, so an unregistered PCB or device
            // keeps the numbers the device already holds.
            if (FExtranet.PCBRegistered)
            {
                m_deviceInfo.p_PcbNr = info.p_PcbNr;
                m_deviceInfo.p_BatchNr = info.p_BatchNr;
                m_deviceInfo.p_BatchMonth = info.p_BatchMonth;
                m_deviceInfo.p_BatchYear = info.p_BatchYear;
            }
            if (FExtranet.DeviceRegistered)
                m_deviceInfo.p_EquipmentNr = info.p_EquipmentNr;
            // After a successful write the info is read back, so m_deviceInfo shows what the
            // device stores; after a failed write it keeps the copied values, which are not in the
            // device.
            if (m_SDT340Comm != null && m_SDT340Comm.UpdateExtranetInfo(m_deviceInfo))
                m_SDT340Comm.GetDeviceInfo(ref m_deviceInfo);
            else
                TextBoxLogger.AppendText(logTextBox, true, "The Extranet info could not be written into the device", TextBoxLogger.GetLogColor(LogLevel.Error));
        }

        /// <summary>Shows the device's info (inputs, top panel) and what the Extranet holds of it.</summary>
        private void ShowDeviceInfo()
        {
            SDTDeviceInfo ext = FExtranet.DeviceInfo;
            SafeThread.SetText(tbPcbSerialId, m_deviceInfo.p_PcbSerialId);
            // Numbers of zero or less show as empty, and a PCB number is padded to 6 digits: 42
            // gives 000042.
            SafeThread.SetText(tbPcbNo, m_deviceInfo.p_PcbNr > 0 ? m_deviceInfo.p_PcbNr.ToString("000000") : string.Empty);
            SafeThread.SetText(tbBatchNo, m_deviceInfo.p_BatchNr > 0 ? m_deviceInfo.p_BatchNr.ToString() : string.Empty);
            SafeThread.SetText(tbBatchMonth, m_deviceInfo.p_BatchMonth > 0 ? m_deviceInfo.p_BatchMonth.ToString() : string.Empty);
            SafeThread.SetText(tbBatchYear, m_deviceInfo.p_BatchYear > 0 ? m_deviceInfo.p_BatchYear.ToString() : string.Empty);
            // The equipment number is padded to 9 digits: 1234 gives 000001234.
            SafeThread.SetText(tbEqNo, m_deviceInfo.p_EquipmentNr > 0 ? m_deviceInfo.p_EquipmentNr.ToString("000000000") : string.Empty);
            // The tank test box follows the first of the device's mode flags; with no flags it is
            // unchecked.
            SafeThread.SetCheckedValue(cbTankTestMode, m_deviceInfo.p_SDT340Mode != null && m_deviceInfo.p_SDT340Mode[0]);
            SafeThread.SetText(SDT340PcbNrLbl, m_deviceInfo.p_PcbNr > 0 ? m_deviceInfo.p_PcbNr.ToString() : "-");
            SafeThread.SetText(SDT340EqNrLbl, m_deviceInfo.p_EquipmentNr > 0 ? m_deviceInfo.p_EquipmentNr.ToString() : "-");
            SafeThread.SetText(tbDeviceType, "SDT340");

            SafeThread.SetText(tbExtraSerialId, ext.p_PcbSerialId);
            SafeThread.SetText(tbExtraIssue, ext.p_PcbIssue.ToString());
            // The Extranet numbers show a dash unless the matching lookup found them registered.
            SafeThread.SetText(tbExtraPcbNo, pcbIsRegistered ? ext.p_PcbNr.ToString() : "-");
            SafeThread.SetText(tbExtraBatchNo, pcbIsRegistered ? ext.p_BatchNr.ToString() : "-");
            SafeThread.SetText(tbExtraBatchMonth, pcbIsRegistered ? ext.p_BatchMonth.ToString() : "-");
            SafeThread.SetText(tbExtraBatchYear, pcbIsRegistered ? ext.p_BatchYear.ToString() : "-");
            SafeThread.SetText(tbExtraPcbComment, ext.p_PcbComment);
            SafeThread.SetText(tbExtraEqNo, sdt340IsRegistered ? ext.p_EquipmentNr.ToString() : "-");
            SafeThread.SetText(tbExtraCompanyID, sdt340IsRegistered ? ext.p_ExtranetAssignedCompanyId.ToString() : "-");
            SafeThread.SetText(tbExtraPoNo, ext.p_PoNo);
            SafeThread.SetText(tbExtraGARRALIAOrder, ext.p_SDTPoNo > 0 ? ext.p_SDTPoNo.ToString() : "-");
            SafeThread.SetText(tbExtraDeviceType, sdt340IsRegistered ? ext.p_DeviceType.ToString() : "-");
            // A due date still at DateTime.MinValue shows a dash, as does an unregistered device.
            SafeThread.SetText(tbExtraCalibrated, sdt340IsRegistered && ext.p_CalibrationDueDate > DateTime.MinValue ? ext.p_CalibrationDueDate.ToShortDateString() : "-");
            SafeThread.SetText(tbDeviceCalibrated, sdt340IsRegistered && ext.p_CalibrationDueDate > DateTime.MinValue ? ext.p_CalibrationDueDate.ToShortDateString() : "-");
            SafeThread.SetText(tbExtraDeviceComment, ext.p_EquipmentComment);
            SafeThread.SetCheckedValue(cbExtraDemo, ext.p_Demo);
            SafeThread.SetCheckedValue(cbExtraTankTestMode, ext.p_SDT340Mode != null && ext.p_SDT340Mode.Length > 0 && ext.p_SDT340Mode[0]);
            SafeThread.SetText(tbExtraFirmware, m_deviceInfo.p_FirmwareVersionAsString);
            SafeThread.SetText(tbExtraUpdPack, m_deviceInfo.p_UpdatePackageVersionAsString);
            SafeThread.SetText(tbExtraKernel, m_deviceInfo.p_KernelVersionNo.ToString());
            SafeThread.SetText(tbExtraFPGA, m_deviceInfo.p_FpgaVersionNo.ToString());
            SafeThread.SetText(tbExtraUboot, m_deviceInfo.p_UbootVersionNo.ToString());
            SafeThread.SetText(tbExtraServer, m_deviceInfo.p_ServerVersionAsString);
            SafeThread.SetText(tbExtraLib, m_deviceInfo.p_LibVersionAsString);
            SafeThread.SetText(tbExtraBluetooth, m_deviceInfo.p_Is_bluetooth_enabled == 1 ? "enabled" : "disabled");

            GARRALIA.SharedClasses.ExtranetCompany company = FExtranet.AssignCompany;
            // With no company assigned, the company labels keep whatever they showed before.
            if (company != null)
            {
                SafeThread.SetText(txtLblAssignedToTitle, company.Name);
                SafeThread.SetText(txtLblCompanyAddressLine1, company.AddressLine1);
                SafeThread.SetText(txtLblCompanyAddressLine2, company.AddressLine2);
                SafeThread.SetText(txtLblCompanyZip, company.Zip);
                SafeThread.SetText(txtLblCompanyCity, company.City);
                SafeThread.SetText(txtLblCompanyRegion, company.Region);
                SafeThread.SetText(txtLblCompanyCountry, company.Country);
                SafeThread.SetText(txtLblCompanyAdminEmail, company.AdminEmail);
                SafeThread.SetText(txtLblContactEmail, company.SupportEmail);
            }
        }

        /// <summary>A PCB number is empty (not yet given) or 6 digits.</summary>
        private bool ValidatePCBNr(string pcbNr)
        {
            // Null and surrounding spaces count as empty: null and "   " pass, "012345" passes,
            // "12345" and "01234x" fail.
            string text = (pcbNr ?? string.Empty).Trim();
            if (text == string.Empty)
                return true;
            int nr;
            return text.Length == 6 && int.TryParse(text, out nr);
        }

        private void CreateDeviceCalibrationExtranet()
        {
            List<VerificationDataReceiver> rows = new List<VerificationDataReceiver>();
            for (int idx = 0; idx < 7; idx++)
            {
                // Row idx stands for signal 40 + 10 * idx and gain 100 - signal: idx 0 is 40 dBµV
                // at 60 dB, and idx 6 is 100 dBµV at 0 dB.
                int signal = 40 + idx * 10;
                // Each row yields one US and one Audio entry, 14 in all, each pairing the before
                // and after readings of the same row.
                rows.Add(new VerificationDataReceiver { Channel = "US", Frequency = 40000, InputSignal = signal, Amplification = 100 - signal, BeforeIntervention = m_initial_values[idx].ValueUS, AfterIntervention = m_final_values[idx].ValueUS });
                rows.Add(new VerificationDataReceiver { Channel = "Audio", Frequency = 1200, InputSignal = signal, Amplification = 100 - signal, BeforeIntervention = m_initial_values[idx].ValueAudio, AfterIntervention = m_final_values[idx].ValueAudio });
            }
            TextBoxLogger.AppendText(logTextBox, false, "Saving the calibration on the Extranet", TextBoxLogger.GetLogColor(LogLevel.Verbose), false, true);
            // The session is marked calibrated only when FinalStatus is csCalibrate, and the
            // functional test value is 1 only when both tests passed.
            CalibrationSession session = FExtranet.CreateDeviceCalibrationExtranet(FinalStatus == CompensationHelper.CompensationHelperStatus.csCalibrate, functionnalTestResult() ? 1 : 0, rows);
            TextBoxLogger.AppendText(logTextBox, false, "Calibration session " + session.p_id + " created", TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
        }

        private void UploadReportToExtranet(string reportDocPath)
        {
            // A missing path or file is logged and nothing is sent.
            if (string.IsNullOrEmpty(reportDocPath) || !File.Exists(reportDocPath))
            {
                TextBoxLogger.AppendText(logTextBox, true, "No report to upload", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                return;
            }
            FExtranet.UploadReportToExtranet(reportDocPath);
            TextBoxLogger.AppendText(logTextBox, false, "Report uploaded to the Extranet (" + reportDocPath + ")", TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
        }

        private DialogResult DisplayMsgBox(string text, string caption)
        {
            return SafeThread.ShowModalMessageBox(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void DisplayLog(string text)
        {
            TextBoxLogger.AppendText(logTextBox, false, text, TextBoxLogger.GetLogColor(LogLevel.Verbose), false, true);
        }

        #endregion

        #region calibration, verification

        /// <summary>
        /// One reading of the sweep: judged by its compensation and shown in the row of the step
        /// (verification: the initial row, calibration: the final row, calculation: only the
        /// compensation). A calibration reading beyond correction is refused, so the helper reads
        /// it again (up to 3 times) before the sweep fails.
        /// </summary>
        private bool OnCalibrationCompensation(SinuTestCommunicationClass.Channel channel, int signal_idx, int signal, int gain, float rms, float compensation, int nbRetry)
        {
            // The compensation alone decides the status; the reading itself is only stored and
            // logged.
            CompensationHelper.CompensationHelperStatus status = CompensationHelper.Judge(compensation);
            // Without a calibration helper, the reading is treated as a verification.
            CalibrationStepMode step = m_calibration == null ? CalibrationStepMode.VerificationMode : m_calibration.calibrationStep;
            // The calculation step only fills the final compensation box, in invariant format with
            // three decimals: 0.35 gives 0.350.
            if (step == CalibrationStepMode.CalculationMode)
            {
                m_final_values[signal_idx].setBindingCompensation(channel, compensation.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture));
                return true;
            }
            // Verification readings go to the initial rows, and calibration readings to the final
            // rows.
            CalibrationValues row = step == CalibrationStepMode.VerificationMode ? m_initial_values[signal_idx] : m_final_values[signal_idx];
            row.setValue(channel, rms, compensation, status);
            TextBoxLogger.AppendText(logTextBox, false, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}: signal {2} dBµV, gain {3} dB, read {4:0.00} dBµV, compensation {5:0.000} ({6}, try {7})",
                step == CalibrationStepMode.VerificationMode ? "Verification" : "Calibration", channel, signal, gain, rms, compensation, status, nbRetry), TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
            // Verification accepts every reading; calibration refuses only a csRejected one.
            return step == CalibrationStepMode.VerificationMode || status != CompensationHelper.CompensationHelperStatus.csRejected;
        }

        /// <summary>
        /// Calibration: the levels are read as the device has them (initial rows); when every row
        /// can be corrected, the compensations (signal less level read, added to the device's
        /// present ones) are written into the device and the levels read again (final rows).
        /// Returns the final rows' judgement, csRejected when a row is beyond correction,
        /// csFailed when the device did not answer and csNothingToDo when stopped.
        /// </summary>
        private CompensationHelper.CompensationHelperStatus CheckCalibration()
        {
            // Set for the whole run, so AddressChangedCallback leaves the device alone; the
            // finally clears it.
            calibrationRunning = true;
            // Reset so that a stop or an exception never leaves the previous run's result behind.
            FinalStatus = CompensationHelper.CompensationHelperStatus.csNothingToDo;
            try
            {
                ResetCalibrationValues();
                TextBoxLogger.AppendText(logTextBox, false, "Reading the levels before calibration", TextBoxLogger.GetLogColor(LogLevel.Verbose), false, true);
                // First sweep: the device's present levels go into the initial rows and are
                // judged.
                CompensationHelper.CompensationHelperStatus status = Sweep(CalibrationStepMode.VerificationMode, true);
                // A rejected row stops the run before anything is written to the device.
                if (status == CompensationHelper.CompensationHelperStatus.csRejected)
                {
                    TextBoxLogger.AppendText(logTextBox, true, "The device is out of the range calibration can correct: calibration rejected", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    return FinalStatus = status;
                }
                // A missing reading or a stop also ends the run with nothing written.
                if (status == CompensationHelper.CompensationHelperStatus.csFailed || status == CompensationHelper.CompensationHelperStatus.csNothingToDo)
                    return FinalStatus = status;

                float[] us, audio;
                // The device's present calibration is read so the compensations can be added to
                // it.
                if (!m_SDT340Comm.GetCalibration(out us, out audio))
                {
                    TextBoxLogger.AppendText(logTextBox, true, "The device's calibration could not be read", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    return FinalStatus = CompensationHelper.CompensationHelperStatus.csFailed;
                }
                // Example: a stored US entry of 1.200 with a row compensation of 0.350 becomes
                // 1.550; only the first seven entries of each array change.
                for (int idx = 0; idx < 7; idx++)
                {
                    us[idx] += m_initial_values[idx].CompensationUS;
                    audio[idx] += m_initial_values[idx].CompensationAudio;
                }
                if (!m_SDT340Comm.SetCalibration(us, audio))
                {
                    TextBoxLogger.AppendText(logTextBox, true, "The compensations could not be written into the device", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    return FinalStatus = CompensationHelper.CompensationHelperStatus.csFailed;
                }
                TextBoxLogger.AppendText(logTextBox, false, "Compensations written, reading the levels after calibration", TextBoxLogger.GetLogColor(LogLevel.Verbose), false, true);
                // The second sweep reads the corrected levels into the final rows, and its
                // judgement is the calibration's result.
                FinalStatus = Sweep(CalibrationStepMode.CalibrationMode, false);
                TextBoxLogger.AppendText(logTextBox, FinalStatus != CompensationHelper.CompensationHelperStatus.csCalibrate, "Calibration result: " + FinalStatus,
                    TextBoxLogger.GetLogColor(FinalStatus == CompensationHelper.CompensationHelperStatus.csCalibrate ? LogLevel.Info : LogLevel.Error), false, true);
                return FinalStatus;
            }
            finally
            {
                // Even on an exception, the button gets back its idle tag and caption, so
                // EnableButtonsAndCursor manages it again.
                calibrationRunning = false;
                SafeThread.SetTag(CalibBtn, (int)buttonState.enableStart);
                SafeThread.SetText(CalibBtn, CalibBtnText);
            }
        }

        /// <summary>Verification: the levels are read as the device has them and judged (initial rows).</summary>
        private void CheckVerification()
        {
            try
            {
                ResetCalibrationValues();
                // The calibration tab is brought forward so the rows can be watched as they fill.
                SafeThread.SetSelectedTab(ultraTabControlCenter, ultraTabPageCalibration.Tab);
                // Verification is the first sweep of a calibration, run on its own.
                FinalStatus = Sweep(CalibrationStepMode.VerificationMode, true);
                // csCalibrate means within tolerance, csToCalibrate means calibration is needed,
                // and any other status counts as a failure.
                string text = FinalStatus == CompensationHelper.CompensationHelperStatus.csCalibrate ? "Verification passed: the device is within tolerance"
                    : FinalStatus == CompensationHelper.CompensationHelperStatus.csToCalibrate ? "Verification: the device needs calibration"
                    : "Verification failed: " + FinalStatus;
                TextBoxLogger.AppendText(logTextBox, FinalStatus != CompensationHelper.CompensationHelperStatus.csCalibrate, text,
                    TextBoxLogger.GetLogColor(FinalStatus == CompensationHelper.CompensationHelperStatus.csCalibrate ? LogLevel.Info : LogLevel.Warning), false, true);
            }
            finally
            {
                SafeThread.SetTag(verificationBtn, (int)buttonState.enableStart);
                SafeThread.SetText(verificationBtn, VerificationBtnText);
            }
        }

        /// <summary>One sweep of both channels; the judgement of its rows, csFailed when a reading is missing (device error), csNothingToDo when stopped.</summary>
        private CompensationHelper.CompensationHelperStatus Sweep(CalibrationStepMode mode, bool verificationStep)
        {
            // The sweep waits on the window's thread, pumping its messages (CheckThread), so the
            // readings its worker shows on the window are painted as they come.
            SafeThread.InvokeMethod(this, () => ReadRMS(mode));
            // A stop wins over the readings, even those already taken.
            if (StopAction)
                return CompensationHelper.CompensationHelperStatus.csNothingToDo;
            // verificationStep picks the table to check: the initial rows for a verification
            // sweep, the final rows otherwise.
            foreach (CalibrationValues row in verificationStep ? m_initial_values : m_final_values)
            {
                // One unmeasured row anywhere makes the whole sweep csFailed.
                if (!row.Measured)
                    return CompensationHelper.CompensationHelperStatus.csFailed;
            }
            return buildStatus(verificationStep);
        }

        /// <summary>The external power supply test: the SinuTest sees the SDT340 draw power on the black and red lemo lines.</summary>
        private void ExternalPowerSupplyTest()
        {
            bool black = false, red = false;
            // Read afresh each time; the results also replace the channel flags ConnectSinuTest
            // stored.
            m_sinutest.ReadSensorPowerSupply(ref black, ref red);
            SinuTestBlackChannelStatus = black;
            SinuTestRedChannelStatus = red;
            SafeThread.SetText(LemoBlackPowerSupplyLbl, black ? "OK" : "NOT OK");
            SafeThread.SetText(LemoRedPowerSupplyLbl, red ? "OK" : "NOT OK");
            SafeThread.SetText(AcceleroPowerSupplyLbl, red ? "OK" : "NOT OK");
            SafeThread.SetForeColor(LemoBlackPowerSupplyLbl, black ? SystemColors.WindowText : Color.DarkRed);
            SafeThread.SetForeColor(LemoRedPowerSupplyLbl, red ? SystemColors.WindowText : Color.DarkRed);
            SafeThread.SetForeColor(AcceleroPowerSupplyLbl, red ? SystemColors.WindowText : Color.DarkRed);
            // The test passes only when both lines are powered; a failure is logged as an error.
            TextBoxLogger.AppendText(logTextBox, !(black && red), "External power supply test " + (black && red ? "successfully" : "failed"),
                TextBoxLogger.GetLogColor(black && red ? LogLevel.Info : LogLevel.Error), false, true);
        }

        /// <summary>Both functional tests (RPM, temperature) passed.</summary>
        private bool functionnalTestResult()
        {
            // Both flags start false, so this stays false until both tests have run and passed.
            return FunctionnalTestStatus[0] && FunctionnalTestStatus[1];
        }

        #endregion

        #region form helpers

        private void ChangeStatusPictureBox(Image image, PictureBox pictureBox)
        {
            SafeThread.SetImage(pictureBox, image);
        }

        /// <summary>Disables the action buttons (and shows the wait cursor) while an action runs.</summary>
        private void EnableButtonsAndCursor(bool enable)
        {
            // The action buttons, the port list and the refresh buttons are turned on and off
            // together.
            foreach (Control c in new Control[] { connectBtn, disconnectBtn, scanBtn, connectServerBtn, combo_SerialPorts, writeDeviceBtn, saveDeviceBtn, writePcbBtn, savePcbBtn,
                functionnalTestBtn, UpdateBtn, BluetoothModuleBtn, Test1Btn, RebootBtn, UncalibrateBtn, btnRefreshDeviceInfo, btnRefreshAssignementInfo })
                SafeThread.SetEnability(c, enable);
            // The run buttons are toggled only while idle; one in its stop state keeps its
            // enablement.
            if (CalibBtn.Tag is int && (int)CalibBtn.Tag == (int)buttonState.enableStart)
                SafeThread.SetEnability(CalibBtn, enable);
            if (verificationBtn.Tag is int && (int)verificationBtn.Tag == (int)buttonState.enableStart)
                SafeThread.SetEnability(verificationBtn, enable);
            SafeThread.SetCursor(this, enable ? Cursors.Default : Cursors.WaitCursor);
        }

        /// <summary>
        /// Clicks made while an action ran are not to start another one; the buttons were disabled
        /// meanwhile, so the pending clicks are handled (and ignored) before they come back.
        /// </summary>
        private void FlushMouseMessages()
        {
            SafeThread.InvokeMethod(this, Application.DoEvents, false);
        }

        private void ShowUnauthrorizedPortComException(object sender, string message)
        {
            TextBoxLogger.AppendText(logTextBox, true, message, TextBoxLogger.GetLogColor(LogLevel.Error));
            SafeThread.ShowModalMessageBox(this, "The serial port is used by another program or not allowed:\n" + message, "Serial port", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Runs an action on actionsThread unless one runs.</summary>
        private bool StartAction(ThreadStart action, string name)
        {
            // One action at a time: while actionsThread is alive, the call returns false and
            // starts nothing.
            if (actionsThread != null && actionsThread.IsAlive)
                return false;
            actionsThread = SharedMethods.StartThread(action, true, ref listThreads, name);
            return true;
        }

        #endregion
    }
}
