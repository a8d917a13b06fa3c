/*
 * Drives a window that connects to a networked device, reads its identity, calibration date and
 * certificate, and registers the device and its board on the Extranet. The connection steps run in
 * order, and the caller waits while each device call is awaited on a pool thread; the results are
 * copied into a device info object. A worker thread then looks up the board and the device, may
 * create a calibration session, and hands the display back to the UI thread. The device info, its
 * Extranet copy and the two registered flags are shared by both threads. The lookup must follow
 * ReadVigilantInfo, since it is skipped when no device info exists. Saved user inputs prefill the
 * registration boxes for devices the Extranet does not know.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SharedFormsClasses.Controls;
using VigilantManagement.Properties;
using WebserviceInterface;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

namespace VigilantManagement
{
    /// <summary>
    /// Main window: connects to a Vigilant device, reads its system info, calibration date and
    /// certificate, and registers the device and its PCB on the Extranet.
    /// </summary>
    public partial class VigilantManagementForm : Form
    {
        /// <summary>
        /// Texts of the connection status label and of the notes that mark values read from the
        /// Extranet.
        /// </summary>
        private const string DEVICE_NOT_CONNECTED_TEXT = "Device not connected";
        private const string DEVICE_CONNECTED_TEXT = "Device connected";
        private const string DEVICE_INFO_FROM_EXTRANET = "From Extranet";

        /// <summary>
        /// Replaced by a new instance on every connection attempt, so its properties belong to the
        /// last device tried.
        /// </summary>
        private Vigilant m_vigilant;
        private bool m_vigilantConnected;

        /// <summary>
        /// Values reported by the device, filled by ReadVigilantInfo; the device lookup also copies
        /// the board id and the equipment id into it.
        /// </summary>
        private GARRALIADeviceInfo m_deviceInfo;
        /// <summary>
        /// Extranet copy of the device: LookupPCBInfo creates it if needed and fills the board
        /// fields, then LookupDeviceInfo replaces it with the object the Extranet returned.
        /// </summary>
        private GARRALIADeviceInfo m_deviceInfoExtranet;
        private ExtranetResponse m_deviceInfoExtranetResponse;

        private ExtranetProxy m_extranet;
        private ExtranetEnvironment m_appEnvironment;
        private SoftwareCode m_appSoftwareCode;
        private ExtranetContact m_loggedOnContact;

        /// <summary>
        /// Threads started through SharedMethods; the list is passed by reference so a finished
        /// thread can remove itself.
        /// </summary>
        private List<Thread> m_listThreads;
        private Thread m_connectionThread;
        private Thread m_saveProcessThread;

        /// <summary>
        /// Passed to every SafeThread call; when set, EnableButtons and EnablePanels use a blocking
        /// Invoke instead of BeginInvoke.
        /// </summary>
        private bool m_formIsClosed;
        private bool m_waitSaveProcess;
        /// <summary>
        /// Reset to false before each lookup and set only after a successful one, so a failed call
        /// leaves it false.
        /// </summary>
        private bool m_deviceRegistered;
        private bool m_pcbRegistered;
        private bool m_inputFieldIsOk;
        private bool m_ReportExists;
        /// <summary>
        /// Local path of the downloaded certificate, empty when none was fetched for the current
        /// connection.
        /// </summary>
        private string m_calibReportPath;

        // Last inputs of the registration, shown for a device not yet on the Extranet.
        private int m_tmpInputAssignCompanyId;
        private string m_tmpInputPOno;
        private int m_tmpInputGARRALIAOrderNo;
        private bool m_tmpCbDemo;
        private string m_tmpInputDeviceComment;
        private string m_tmpInputPcbComment;

        /// <summary>
        /// The proxy is kept for every Extranet call. The contact lookup runs before the panels are
        /// set because UserCanSave depends on it, and its welcome line lands in the log before the
        /// start-up instructions.
        /// </summary>
        public VigilantManagementForm(ExtranetProxy extranet)
        {
            InitializeComponent();

            m_extranet = extranet;
            m_listThreads = new List<Thread>();
            m_calibReportPath = string.Empty;

            // The device addresses come from the settings (default: the addresses of the designer).
            string[] addresses = Properties.VigilantManagement.Default.Vigilant_IPAddresses
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // An empty setting leaves the designer's address list in place.
            if (addresses.Length > 0)
            {
                cbIPAddress.Items.Clear();
                cbIPAddress.Items.AddRange(addresses);
            }
            // Needs at least one entry in the list, from the settings or the designer; otherwise
            // setting index 0 throws.
            cbIPAddress.SelectedIndex = 0;

            m_loggedOnContact = LookupContactInfo();
            picComPCWWW.Image = m_loggedOnContact != null ? Resources.status_checked : Resources.error;
            LoadUserSettings();

            ResetControls();
            // Everything is disabled first and then only the top panel is reopened, so the user
            // can connect but cannot touch the device or Extranet sections yet.
            EnableButtons(false);
            EnablePanels(false);
            ultraPanelTop.Enabled = true;
            LogStartupMessage();
            this.ActiveControl = tbPassword;
        }

        public bool FormIsClosed
        {
            get { return m_formIsClosed; }
        }

        #region Connection

        /// <summary>
        /// Reads the device's system info, its calibration date and its certificate from the
        /// vendor's file server, shows them, then looks the device up on the Extranet on a thread.
        /// </summary>
        private void VigilantConnection()
        {
            // The address is read here, before any task starts, so the device call gets the text
            // shown when the connection begins.
            string ip = cbIPAddress.Text;
            m_vigilant = new Vigilant();
            m_vigilantConnected = false;
            m_ReportExists = false;
            m_calibReportPath = string.Empty;

            TextBoxLogger.AppendText(rtboxLog, "Connection to the Vigilant at " + ip + "...", TextBoxLogger.GetLogColor(LogLevel.WARNING));
            // Each step waits for its device call. A failed connection stops here and reopens the
            // top panel, while a failed calibration date or certificate read is only logged and
            // the steps continue.
            Vigilant.TaskResult result = RunTask(() => m_vigilant.VigilantConnection(ip, tbLogin.Text, tbPassword.Text));
            pbConnectionInfo.Image = result.Status ? Resources.status_checked : Resources.error;
            pbReadingInfo.Image = result.Status ? Resources.status_checked : Resources.error;
            // The caller is blocked in RunTask between steps, so Refresh repaints the status icons
            // before the next wait.
            this.Refresh();
            if (!result.Status)
            {
                TextBoxLogger.AppendText(rtboxLog, result.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
                labelDeviceConnectedStatus.Text = DEVICE_NOT_CONNECTED_TEXT;
                pbDeviceConnectedStatus.Image = Resources.status_unchecked;
                ultraPanelTop.Enabled = true;
                return;
            }

            m_vigilantConnected = true;
            picComDevicePC.Image = Resources.status_checked;
            tableLayoutEquipmentInfo.Visible = true;
            labelDeviceConnectedStatus.Text = DEVICE_CONNECTED_TEXT;
            pbDeviceConnectedStatus.Image = Resources.status_checked;
            tbTopPanelEquNo.Text = m_vigilant.FullSerial.ToString();
            TextBoxLogger.AppendText(rtboxLog, "Vigilant " + m_vigilant.VigilantID + " connected: host " + m_vigilant.Host
                + ", serial " + m_vigilant.FullSerial + ", board " + m_vigilant.BoardModel + " rev. " + m_vigilant.BoardRevision
                + ", firmware " + m_vigilant.FirmwareVersion + ", licence " + m_vigilant.License + ".", TextBoxLogger.GetLogColor(LogLevel.SUCCESS));

            result = RunTask(() => m_vigilant.VigilantGetCalibrationDate());
            pbReadingCalibInfo.Image = result.Status ? Resources.status_checked : Resources.error;
            if (result.Status)
                TextBoxLogger.AppendText(rtboxLog, "Calibration date: " + m_vigilant.CalibrationDate.ToString("yyyy-MM-dd"), TextBoxLogger.GetLogColor(LogLevel.SUCCESS));
            else
                TextBoxLogger.AppendText(rtboxLog, result.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
            this.Refresh();

            // The certificate is downloaded into the storage folder returned by the shared helper.
            string folder = General.GetSaveStorageFolder(null);
            result = RunTask(() => m_vigilant.VigilantGetReport(folder));
            pbReadingReportInfo.Image = result.Status ? Resources.status_checked : Resources.error;
            if (result.Status)
            {
                m_calibReportPath = m_vigilant.CalibrationReportPath;
                // Set from the file actually being on disk, so a reported success without a file
                // still leaves m_ReportExists false.
                m_ReportExists = File.Exists(m_calibReportPath);
                TextBoxLogger.AppendText(rtboxLog, "Certificate downloaded to " + m_calibReportPath, TextBoxLogger.GetLogColor(LogLevel.SUCCESS));
            }
            else
                TextBoxLogger.AppendText(rtboxLog, result.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
            this.Refresh();

            // ReadVigilantInfo must run before InitDeviceInfo and the lookup thread, because both
            // return early when m_deviceInfo is null.
            ReadVigilantInfo();
            InitDeviceInfo();

            // The handle is kept in m_connectionThread so LookupVigilant can remove its own entry
            // from m_listThreads when done.
            m_connectionThread = SharedMethods.StartThread(new ThreadStart(LookupVigilant), true, ref m_listThreads, "connectThread");
        }

        /// <summary>Runs a device call off the UI thread and waits for its result.</summary>
        private static Vigilant.TaskResult RunTask(Func<Task<Vigilant.TaskResult>> call)
        {
            // Task.Run unwraps the async call and starts it on a pool thread, where no UI
            // synchronization context is captured, so its continuations do not need the thread
            // blocked on Result. A fault surfaces here as an AggregateException.
            return Task.Run(call).Result;
        }

        /// <summary>The device info from what the Vigilant reported (serial = equipment and PCB number).</summary>
        private void ReadVigilantInfo()
        {
            try
            {
                // The object is assigned before its fields, so an exception part-way leaves a
                // partly filled m_deviceInfo that the later steps still use.
                m_deviceInfo = new GARRALIADeviceInfo();
                // The full serial serves as equipment number, board number and, as text, board
                // serial id; e.g. serial 1234 gives 1234, 1234 and "1234".
                m_deviceInfo.p_EquipmentNr = m_vigilant.FullSerial;
                m_deviceInfo.p_PcbSerialId = m_vigilant.FullSerial.ToString();
                m_deviceInfo.p_PcbNr = m_vigilant.FullSerial;
                m_deviceInfo.p_PcbIssue = m_vigilant.BoardRevision;
                m_deviceInfo.p_DeviceType = DeviceType.VIGILANT;
                m_deviceInfo.p_FirmwareVersionNo = m_vigilant.ParseFirmwareVersionToInt();
                m_deviceInfo.p_CalibratedOn = m_vigilant.CalibrationDate;
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(rtboxLog, ex.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
            }
        }

        /// <summary>Fills the device section from the device and, when registered, from the Extranet.</summary>
        private void InitDeviceInfo()
        {
            // Returns until a connection has produced device info; ResetControls sets m_deviceInfo
            // to null, so nothing is shown after a reset.
            if (m_deviceInfo == null || m_vigilant == null) return;

            tbEqNo.Text = m_deviceInfo.p_EquipmentNr.ToString();
            tbPcbSerialId.Text = m_deviceInfo.p_PcbSerialId;
            tbPcbNo.Text = m_deviceInfo.p_PcbNr.ToString();
            tbIssue.Text = m_deviceInfo.p_PcbIssue.ToString();
            tbDeviceType.Text = DeviceTypeInfo.GetDeviceTypeName(m_deviceInfo.p_DeviceType);
            tbFirmware.Text = m_vigilant.FirmwareVersion;
            // A calibration date of DateTime.MinValue is shown as an empty box; otherwise the date
            // is written as four-digit year, month and day.
            tbDeviceCalibDate.Text = m_vigilant.CalibrationDate == DateTime.MinValue ? string.Empty : m_vigilant.CalibrationDate.ToString("yyyy-MM-dd");

            // A registered device shows the Extranet values, with an order number of zero or less
            // left empty. Otherwise the inputs loaded from the user settings are shown, e.g. a
            // stored company id of 0 gives an empty box.
            if (m_deviceRegistered && m_deviceInfoExtranet != null)
            {
                tbAssignedCompanyID.Text = m_deviceInfoExtranet.p_ExtranetAssignedCompanyId.ToString();
                tbDealerPoNo.Text = m_deviceInfoExtranet.p_PoNo;
                tbGARRALIAOrderNo.Text = m_deviceInfoExtranet.p_GARRALIAPoNo <= 0 ? string.Empty : m_deviceInfoExtranet.p_GARRALIAPoNo.ToString();
                cbDemo.Checked = m_deviceInfoExtranet.p_Demo;
                tbDeviceComment.Text = m_deviceInfoExtranet.p_EquipmentComment;
            }
            else
            {
                tbAssignedCompanyID.Text = m_tmpInputAssignCompanyId > 0 ? m_tmpInputAssignCompanyId.ToString() : string.Empty;
                tbDealerPoNo.Text = m_tmpInputPOno;
                tbGARRALIAOrderNo.Text = m_tmpInputGARRALIAOrderNo > 0 ? m_tmpInputGARRALIAOrderNo.ToString() : string.Empty;
                cbDemo.Checked = m_tmpCbDemo;
                tbDeviceComment.Text = m_tmpInputDeviceComment;
            }
            // The notes beside the inputs tell where their values come from.
            string deviceNote = m_deviceRegistered ? DEVICE_INFO_FROM_EXTRANET : string.Empty;
            labelAssignInfo.Text = deviceNote;
            labelDealerPoNoInfo.Text = deviceNote;
            labelGARRALIAPoInfo.Text = deviceNote;
            labelDemoInfo.Text = deviceNote;
            labelDeviceCommentInfo.Text = deviceNote;
            labelPcbCommentInfo.Text = m_pcbRegistered ? DEVICE_INFO_FROM_EXTRANET : string.Empty;
            labelDeviceInfoText.Visible = !m_deviceRegistered;

            // The batch boxes are written only for a registered board, with month and year in two
            // digits, so 3 becomes "03". For an unregistered board they keep their current text.
            if (m_pcbRegistered && m_deviceInfoExtranet != null)
            {
                tbBatchNo.Text = m_deviceInfoExtranet.p_BatchNr.ToString();
                tbBatchMonth.Text = m_deviceInfoExtranet.p_BatchMonth.ToString("00");
                tbBatchYear.Text = m_deviceInfoExtranet.p_BatchYear.ToString("00");
                tbPcbComment.Text = m_deviceInfoExtranet.p_PcbComment;
            }
            else
            {
                tbPcbComment.Text = m_tmpInputPcbComment;
            }
        }

        #endregion Connection

        #region Extranet lookups

        /// <summary>Thread of the Extranet lookup after a connect or a reload.</summary>
        private void LookupVigilant()
        {
            // Runs on the worker thread: the controls are unlocked only after the lookup, and the
            // thread removes its own entry last.
            LookupInfoAndUpdate();
            SetLockComponents(true);
            SharedMethods.RemoveThread(m_connectionThread, ref m_listThreads);
        }

        /// <summary>
        /// Looks the PCB and the device up; a registered device whose calibration date is later
        /// than the Extranet's gets a calibration session with its certificate, then is read again.
        /// </summary>
        private void LookupInfoAndUpdate()
        {
            // Without device info there is no serial to look up, so the Extranet calls are
            // skipped.
            if (m_deviceInfo == null)
            {
                TextBoxLogger.AppendText(rtboxLog, "Lookup device info in Extranet is skipped. No device info available.", TextBoxLogger.GetLogColor(LogLevel.ERROR));
                return;
            }

            // The board lookup must come first: it creates or fills m_deviceInfoExtranet, which
            // the device lookup then replaces with the Extranet's object.
            LookupPCBInfo();
            LookupDeviceInfo();
            PopulateExtranetDeviceStatus();

            // Only the date parts are compared, so a later time on the same day does not count.
            // For example, a device date one day after the Extranet's creates the session, and
            // then the device is looked up again so the display shows the updated record.
            if (m_deviceRegistered && m_deviceInfoExtranet != null
                && m_deviceInfo.p_CalibratedOn.Date > m_deviceInfoExtranet.p_CalibratedOn.Date)
            {
                TextBoxLogger.AppendText(rtboxLog, "New calibration of " + m_deviceInfo.p_CalibratedOn.ToString("yyyy-MM-dd") + ": creating the calibration session...", TextBoxLogger.GetLogColor(LogLevel.WARNING));
                CreateDeviceCalibrationExtranet();
                LookupDeviceInfo();
                PopulateExtranetDeviceStatus();
            }

            // The boxes are filled on the UI thread only after both lookups have set their
            // registered flags.
            SafeThread.InvokeMethod(this, new ThreadStart(InitDeviceInfo), m_formIsClosed);
        }

        /// <summary>Loads the PCB from the Extranet.</summary>
        private void LookupPCBInfo()
        {
            // Reset first so a failed lookup leaves the board marked as unregistered.
            m_pcbRegistered = false;
            TextBoxLogger.AppendText(rtboxLog, "Lookup PCB info in Extranet...", TextBoxLogger.GetLogColor(LogLevel.WARNING));
            try
            {
                ExtranetResponse response = InitExtranetProxyInstance().LookupPcb(m_deviceInfo.p_PcbSerialId);
                // A non-success status becomes an exception that carries the message and the
                // action log joined by spaces. It then reaches the same catch as a network error
                // or an empty result list.
                if (response.status != WebserviceInterface.PsionWebService.Status.SUCCESS)
                    throw new Exception(response.message + " Action log: " + string.Join(" ", response.actions.ToArray()));

                EquipmentInfo pcbInfo = (EquipmentInfo)response.objects[0];
                if (m_deviceInfoExtranet == null) m_deviceInfoExtranet = new GARRALIADeviceInfo();
                m_deviceInfoExtranet.p_PcbSerialId = pcbInfo.p_PcbSerialId;
                m_deviceInfoExtranet.p_PcbNr = pcbInfo.p_PcbNr;
                m_deviceInfoExtranet.p_PcbIssue = pcbInfo.p_PcbIssue;
                m_deviceInfoExtranet.p_BatchNr = pcbInfo.p_BatchNr;
                m_deviceInfoExtranet.p_BatchMonth = pcbInfo.p_BatchMonth;
                m_deviceInfoExtranet.p_BatchYear = pcbInfo.p_BatchYear;
                m_deviceInfoExtranet.p_PcbComment = pcbInfo.p_PcbComment;
                m_pcbRegistered = true;

                SafeThread.InvokeMethod(this, new ThreadStart(PopulateExtranetPcbInfo), m_formIsClosed);
                TextBoxLogger.AppendText(rtboxLog, "PCB info retrieved from GARRALIA Extranet (serial ID " + pcbInfo.p_PcbSerialId + ").", TextBoxLogger.GetLogColor(LogLevel.SUCCESS));
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(rtboxLog, "Problem detected while looking up PCB info on GARRALIA Extranet: " + ex.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
                ClearExtranetInfo();
            }
        }

        /// <summary>Loads the device from the Extranet (by equipment number and PCB serial id).</summary>
        private void LookupDeviceInfo()
        {
            m_deviceRegistered = false;
            TextBoxLogger.AppendText(rtboxLog, "Lookup device info in Extranet...", TextBoxLogger.GetLogColor(LogLevel.WARNING));
            try
            {
                m_deviceInfoExtranetResponse = InitExtranetProxyInstance().LookupDevice(m_deviceInfo.p_EquipmentNr, m_deviceInfo.p_PcbSerialId);
                if (m_deviceInfoExtranetResponse.status != WebserviceInterface.PsionWebService.Status.SUCCESS)
                    throw new Exception(m_deviceInfoExtranetResponse.message + " Action log: " + string.Join(" ", m_deviceInfoExtranetResponse.actions.ToArray()));

                m_deviceInfoExtranet = (GARRALIADeviceInfo)m_deviceInfoExtranetResponse.objects[0];
                // The Extranet ids are copied back into the device-reported info, so later
                // Extranet calls made with m_deviceInfo carry them.
                m_deviceInfo.p_PcbId = m_deviceInfoExtranet.p_PcbId;
                m_deviceInfo.p_ExtranetEquipmentId = m_deviceInfoExtranet.p_ExtranetEquipmentId;
                m_deviceRegistered = true;

                TextBoxLogger.AppendText(rtboxLog, "Device info retrieved from GARRALIA Extranet (equipment n° " + m_deviceInfoExtranet.p_EquipmentNr + ").", TextBoxLogger.GetLogColor(LogLevel.SUCCESS));
                SafeThread.InvokeMethod(this, new ThreadStart(PopulateExtranetInfo), m_formIsClosed);
            }
            catch (Exception ex)
            {
                // On any failure m_deviceRegistered stays false, so InitDeviceInfo falls back to
                // the saved inputs.
                TextBoxLogger.AppendText(rtboxLog, "Problem detected while looking up device info on GARRALIA Extranet: " + ex.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
                ClearExtranetDeviceInfo();
                ClearExtranetAssignmentInfo();
            }
        }

        /// <summary>The signed-in contact, or null when the Extranet does not find it.</summary>
        private ExtranetContact LookupContactInfo()
        {
            // Runs during construction on the UI thread. Only a non-success status is logged; a
            // success with no contact object returns null silently through FirstOrDefault and the
            // as-cast.
            ExtranetResponse response = m_extranet.LookupContact(true);
            if (response.status != WebserviceInterface.PsionWebService.Status.SUCCESS)
            {
                TextBoxLogger.AppendText(rtboxLog, "Could not find contact info on GARRALIA Extranet. Message: " + response.message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
                return null;
            }
            ExtranetContact contact = response.objects.FirstOrDefault() as ExtranetContact;
            if (contact != null)
                TextBoxLogger.AppendText(rtboxLog, "Welcome, " + contact.FullNameWithCompany, TextBoxLogger.GetLogColor(LogLevel.INFO));
            return contact;
        }

        /// <summary>The Extranet client the calls go through.</summary>
        private ExtranetProxy InitExtranetProxyInstance()
        {
            // Every Extranet call goes through this one proxy passed to the constructor.
            return m_extranet;
        }

        /// <summary>Only GARRALIA administrators and internal users may register devices.</summary>
        private bool UserCanSave()
        {
            // False whenever no contact was found; otherwise the user group must be the admin
            // group or the internal users group.
            return m_loggedOnContact != null
                && (isGARRALIAAdminUser() || m_loggedOnContact.User.UserGroup == ExtranetUserGroup.GARRALIA_Internal_Users);
        }

        private bool isGARRALIAAdminUser()
        {
            return m_loggedOnContact != null && m_loggedOnContact.User.UserGroup == ExtranetUserGroup.GarraliaAdmin;
        }

        #endregion Extranet lookups

        #region GUI

        private void SetLockComponents(bool enable)
        {
            // true unlocks, giving the default cursor and enabled controls; false shows the wait
            // cursor and disables them.
            SafeThread.SetCursor(this, enable ? Cursors.Default : Cursors.WaitCursor);
            EnableButtons(enable);
            EnablePanels(enable);
        }

        private void EnableButtons(bool enable)
        {
            // Off the UI thread the method queues itself back onto it, where InvokeRequired is
            // false. BeginInvoke returns at once, while Invoke waits for the change when the form
            // is marked closed.
            if (!this.InvokeRequired)
            {
                btnDisconnect.Enabled = enable;
                btnRefreshDeviceInfo.Enabled = enable;
                btnRefreshAssignmentInfo.Enabled = enable;
                btnViewReport.Enabled = enable;
                btnSaveDeviceInfo.Enabled = enable;
                lnkExtranetDevice.Enabled = enable;
                lnkExtranetCompanies.Enabled = enable;
            }
            else if (m_formIsClosed)
                this.Invoke(new MethodInvoker(delegate { EnableButtons(enable); }));
            else
                this.BeginInvoke(new MethodInvoker(delegate { EnableButtons(enable); }));
        }

        private void EnablePanels(bool enable)
        {
            if (!this.InvokeRequired)
            {
                ultraPanelTop.Enabled = enable;
                // The registration inputs are only open to users who may save.
                ultraGroupBoxDeviceInfo.Enabled = enable && UserCanSave();
                ultraGroupBoxExtranetDeviceInfo.Enabled = enable;
                ultraGroupBoxAssignedTo.Enabled = enable;
                ultraGroupBoxStatus.Enabled = enable;
            }
            else if (m_formIsClosed)
                this.Invoke(new MethodInvoker(delegate { EnablePanels(enable); }));
            else
                this.BeginInvoke(new MethodInvoker(delegate { EnablePanels(enable); }));
        }

        /// <summary>Empties the device section and the Extranet sections.</summary>
        private void ResetControls()
        {
            // Clearing the model first makes InitDeviceInfo and the lookup skip until a new
            // connection fills m_deviceInfo.
            m_deviceInfo = null;
            m_deviceInfoExtranet = null;
            m_deviceInfoExtranetResponse = null;
            m_deviceRegistered = false;
            m_pcbRegistered = false;
            m_ReportExists = false;
            m_calibReportPath = string.Empty;

            tbTopPanelEquNo.Text = "-";
            picComDevicePC.Image = Resources.error;
            tableLayoutEquipmentInfo.Visible = false;
            foreach (TextBoxBase tb in new TextBoxBase[] { tbEqNo, tbPcbSerialId, tbPcbNo, tbIssue, tbDeviceType, tbFirmware,
                tbDeviceCalibDate, tbBatchNo, tbBatchMonth, tbBatchYear, tbAssignedCompanyID, tbDealerPoNo, tbGARRALIAOrderNo,
                tbDeviceComment, tbPcbComment, tbExtranetPcbComment, tbExtranetDeviceComment })
                tb.Text = string.Empty;
            cbDemo.Checked = false;
            cbExtranetDemo.Checked = false;
            ClearExtranetInfo();
        }

        private void LogStartupMessage()
        {
            TextBoxLogger.AppendText(rtboxLog, "How to proceed:", TextBoxLogger.GetLogColor(LogLevel.INFO), true, false);
            TextBoxLogger.AppendText(rtboxLog, " 1. Connect the Vigilant to the network of this PC", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            TextBoxLogger.AppendText(rtboxLog, " 2. Choose its IP address and enter the password of the device", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            TextBoxLogger.AppendText(rtboxLog, " 3. Click on Connect", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
        }

        /// <summary>
        /// Field order and types follow the Win32 MSG structure, and sequential layout keeps that
        /// order for the marshaler.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NativeMessage
        {
            public IntPtr hWnd;
            public uint msg;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public System.Drawing.Point p;
        }

        [DllImport("user32.dll")]
        private static extern bool PeekMessage(out NativeMessage lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

        /// <summary>Drops the mouse clicks queued while the form was busy (Windows only; elsewhere nothing to do).</summary>
        private void FlushMouseMessages()
        {
            const uint WM_MOUSEFIRST = 0x0200, WM_MOUSELAST = 0x020D, PM_REMOVE = 0x0001;
            // The missing-library and missing-entry-point exceptions are caught, so the method
            // does nothing where user32 or PeekMessage is absent.
            try
            {
                NativeMessage msg;
                // PM_REMOVE takes each message out of the queue. With a null window handle, mouse
                // messages for every window of the calling thread are drained until PeekMessage
                // finds none.
                while (PeekMessage(out msg, IntPtr.Zero, WM_MOUSEFIRST, WM_MOUSELAST, PM_REMOVE)) { }
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }

        #endregion GUI

        #region Stored user inputs

        private void LoadUserSettings()
        {
            Properties.VigilantManagement s = Properties.VigilantManagement.Default;
            // Copied into fields and not into the boxes, since InitDeviceInfo decides per device
            // whether these or the Extranet values are shown.
            m_tmpInputAssignCompanyId = s.Input_AssignedCompanyID;
            m_tmpInputPOno = s.Input_PONo;
            m_tmpInputGARRALIAOrderNo = s.Input_GARRALIAOrderNo;
            m_tmpCbDemo = s.CheckBox_Demo;
            m_tmpInputDeviceComment = s.Input_DeviceComment;
            m_tmpInputPcbComment = s.Input_PCBComment;
        }

        private void SaveUserSettings()
        {
            Properties.VigilantManagement s = Properties.VigilantManagement.Default;
            s.Size_Log_Vigilant = splitContainer1.SplitterDistance;
            int value;
            // The text is trimmed and then parsed, and anything that does not parse is stored as
            // 0; e.g. " 42 " gives 42 and "12a" gives 0, which InitDeviceInfo later shows as an
            // empty box.
            s.Input_AssignedCompanyID = int.TryParse(tbAssignedCompanyID.Text.Trim(), out value) ? value : 0;
            s.Input_GARRALIAOrderNo = int.TryParse(tbGARRALIAOrderNo.Text.Trim(), out value) ? value : 0;
            s.Input_PONo = tbDealerPoNo.Text;
            s.CheckBox_Demo = cbDemo.Checked;
            s.Input_DeviceComment = tbDeviceComment.Text;
            s.Input_PCBComment = tbPcbComment.Text;
            // Writes the user-scoped values; application-scoped ones such as the address list are
            // not changed.
            s.Save();
        }

        #endregion Stored user inputs
    }
}

namespace VigilantManagement.Classes.Devices
{
    // Named by a using line of VigilantManagementForm.Handlers.cs; nothing of it is used.
    internal static class NamespaceMarker { }
}
