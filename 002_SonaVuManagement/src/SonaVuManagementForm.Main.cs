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
using SonaVuManagement.Properties;
using WebserviceInterface;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

namespace SonaVuManagement
{
    /// <summary>
    /// Main window: connects to a SonaVu camera, reads its info and its calibration report from
    /// the vendor's file server, and registers the camera and its PCB on the Extranet.
    /// </summary>
    public partial class SonaVuManagementForm : Form
    {
        private const string DEVICE_NOT_CONNECTED_TEXT = "Device not connected";
        private const string DEVICE_CONNECTED_TEXT = "Device connected";
        private const string DEVICE_INFO_FROM_EXTRANET = "From Extranet";
        private const string DEVICE_INFO_FROM_PREVIOUS_VALUE = "Device not registered: the values are the last inputs";

        // Extranet login of the SonaVu dealer account, used for the users of the dealer office
        // (settings; empty: no dealer account).
        private static readonly string LOGIN_EXTRANET_SONAVU = Properties.SonaVuManagement.Default.SonaVu_DealerLogin;
        private static readonly string PWD_EXTRANET_SONAVU = Properties.SonaVuManagement.Default.SonaVu_DealerPassword;

        private SonaVu m_sonavu;
        private bool m_sonavuConnected;

        private GARRALIADeviceInfo m_deviceInfo;
        private GARRALIADeviceInfo m_deviceInfoExtranet;
        private ExtranetResponse m_deviceInfoExtranetResponse;

        private ExtranetProxy m_extranet;
        private string m_appName;
        private ExtranetEnvironment m_appEnvironment;
        private SoftwareCode m_appSoftwareCode;
        private ExtranetContact m_loggedOnContact;

        private List<Thread> m_listThreads;
        private Thread m_connectionThread;
        private Thread m_saveProcessThread;

        private bool m_formIsClosed;
        private bool m_waitSaveProcess;
        private bool m_deviceRegistered;
        private bool m_pcbRegistered;
        private bool m_inputFieldIsOk;
        private bool m_ReportExists;
        private string m_calibReportPath;
        private DateTime m_calibDateToSave;

        // Last inputs of the registration, shown for a device not yet on the Extranet.
        private long m_tmpInputEqNo;
        private int m_tmpInputAssignCompanyId;
        private string m_tmpInputPOno;
        private int m_tmpInputGARRALIAOrderNo;
        private bool m_tmpCbDemo;
        private string m_tmpInputDeviceComment;
        private string m_tmpInputPcbComment;

        public SonaVuManagementForm(ExtranetProxy extranet)
        {
            InitializeComponent();

            m_extranet = extranet;
            m_appName = Properties.SonaVuManagement.Default.App_Name;
            m_appEnvironment = ExtranetEnvironment.Production;
            m_appSoftwareCode = SoftwareCode.SDTSonaVuApp;
            m_listThreads = new List<Thread>();
            m_calibReportPath = string.Empty;

            // The camera's address comes from the settings (default: the address of the designer).
            tbIPAddress.Text = Properties.SonaVuManagement.Default.SonaVu_IPAddress;

            m_loggedOnContact = LookupContactInfo();
            picComPCWWW.Image = m_loggedOnContact != null ? Resources.status_checked : Resources.error;
            LoadUserSettings();

            ResetControls();
            EnableButtons(false);
            EnablePanels(false);
            ultraPanelTop.Enabled = true;
            // The calibration date is shown and written as yyyy-MM-dd (the designer sets the Custom
            // format without a pattern; Mono's picker parses its Text with that pattern).
            dtbDeviceCalibDate.CustomFormat = "yyyy-MM-dd";
            dtbDeviceCalibDate.Value = DateTime.Today;
            LogStartupMessage();
            this.ActiveControl = mtbTopPanelEquNo;
        }

        public bool FormIsClosed
        {
            get { return m_formIsClosed; }
        }

        #region Connection

        /// <summary>
        /// Reads the camera's info and its calibration report from the vendor's file server,
        /// shows them, then looks the camera up on the Extranet on a thread.
        /// </summary>
        private void SonaVuConnection()
        {
            string ip = tbIPAddress.Text.Trim();
            string serial = mtbTopPanelEquNo.Text.Trim();
            m_sonavuConnected = false;
            m_ReportExists = false;
            m_calibReportPath = string.Empty;

            if (!mtbTopPanelEquNo.MaskCompleted)
            {
                TextBoxLogger.AppendText(rtboxLog, "Please enter the 8 digits of the serial number.", TextBoxLogger.GetLogColor(LogLevel.ERROR));
                ultraPanelTop.Enabled = true;
                return;
            }

            m_sonavu = new SonaVu();
            TextBoxLogger.AppendText(rtboxLog, "Connection to the SonaVu at " + ip + "...", TextBoxLogger.GetLogColor(LogLevel.WARNING));
            SonaVu.TaskResult result = RunTask(() => m_sonavu.SonaVuConnection(ip, serial));
            pbConnectionInfo.Image = result.Status ? Resources.status_checked : Resources.error;
            pbReadingInfo.Image = result.Status ? Resources.status_checked : Resources.error;
            this.Refresh();
            if (!result.Status)
            {
                TextBoxLogger.AppendText(rtboxLog, result.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
                labelDeviceConnectedStatus.Text = DEVICE_NOT_CONNECTED_TEXT;
                pbDeviceConnectedStatus.Image = Resources.status_unchecked;
                ultraPanelTop.Enabled = true;
                return;
            }

            m_sonavuConnected = true;
            picComDevicePC.Image = Resources.status_checked;
            tableLayoutEquipmentInfo.Visible = true;
            labelDeviceConnectedStatus.Text = DEVICE_CONNECTED_TEXT;
            pbDeviceConnectedStatus.Image = Resources.status_checked;
            TextBoxLogger.AppendText(rtboxLog, "SonaVu connected (" + m_sonavu.LinkAPI + "): " + m_sonavu.SonaVuSystemInfo().Replace(Environment.NewLine, ", ")
                + "firmware " + m_sonavu.FirmwareVersion + ".", TextBoxLogger.GetLogColor(LogLevel.SUCCESS));

            string folder = General.GetSaveStorageFolder(null);
            result = RunTask(() => m_sonavu.SonaVuGetReport(folder));
            pbReadingReportInfo.Image = result.Status ? Resources.status_checked : Resources.error;
            if (result.Status)
            {
                m_calibReportPath = m_sonavu.CalibrationReportPath;
                m_ReportExists = File.Exists(m_calibReportPath);
                TextBoxLogger.AppendText(rtboxLog, "Calibration report downloaded to " + m_calibReportPath, TextBoxLogger.GetLogColor(LogLevel.SUCCESS));
            }
            else
                TextBoxLogger.AppendText(rtboxLog, result.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
            this.Refresh();

            ReadSonaVuInfo();
            InitDeviceInfo();

            m_connectionThread = SharedMethods.StartThread(new ThreadStart(LookupSonaVu), true, ref m_listThreads, "connectThread");
        }

        /// <summary>Runs a camera call off the UI thread and waits for its result.</summary>
        private static SonaVu.TaskResult RunTask(Func<Task<SonaVu.TaskResult>> call)
        {
            return Task.Run(call).Result;
        }

        #endregion Connection

        #region Extranet lookups

        /// <summary>Thread of the Extranet lookup after a connect or a reload.</summary>
        private void LookupSonaVu()
        {
            LookupInfoAndUpdate();
            SetLockComponents(true);
            SharedMethods.RemoveThread(m_connectionThread, ref m_listThreads);
        }

        /// <summary>
        /// Looks the PCB and the device up; a registered device with a calibration date to save
        /// later than the Extranet's gets its calibration key, session and report, then is read again.
        /// </summary>
        private void LookupInfoAndUpdate()
        {
            LookupPCBInfo();
            LookupDeviceInfo();

            if (CreateCalibrationKey())
            {
                LookupDeviceInfo();
            }
            PopulateExtranetDeviceStatus();

            SafeThread.InvokeMethod(this, () => InitDeviceInfo(), m_formIsClosed);
        }

        /// <summary>The signed-in contact, or null when the Extranet does not find it.</summary>
        private ExtranetContact LookupContactInfo()
        {
            ExtranetResponse response = m_extranet.LookupContact(true);
            if (response.status != ExtranetResponse.Status.ok)
            {
                TextBoxLogger.AppendText(rtboxLog, "Could not find contact info on GARRALIA Extranet. Message: " + response.message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
                return null;
            }
            ExtranetContact contact = response.objects.FirstOrDefault() as ExtranetContact;
            if (contact != null)
                TextBoxLogger.AppendText(rtboxLog, "Welcome, " + contact.FullNameWithCompany, TextBoxLogger.GetLogColor(LogLevel.INFO));
            return contact;
        }

        /// <summary>Only GARRALIA administrators and internal users may register devices.</summary>
        private bool UserCanSave()
        {
            return m_loggedOnContact != null
                && (isSDTAdminUser() || m_loggedOnContact.User.UserGroup == ExtranetUserGroup.GARRALIA_Internal_Users);
        }

        private bool isSDTAdminUser()
        {
            return m_loggedOnContact != null && m_loggedOnContact.User.UserGroup == ExtranetUserGroup.GarraliaAdmin;
        }

        /// <summary>A user of the dealer office (settings: its company id) when a dealer account is set.</summary>
        private bool isSDTNADealerUser()
        {
            return m_loggedOnContact != null && !string.IsNullOrEmpty(LOGIN_EXTRANET_SONAVU)
                && m_loggedOnContact.Company.Id == Properties.SonaVuManagement.Default.SonaVu_DealerCompanyId;
        }

        #endregion Extranet lookups

        #region GUI

        /// <summary>Empties the device section and the Extranet sections.</summary>
        private void ResetControls()
        {
            m_deviceInfo = null;
            m_deviceInfoExtranet = null;
            m_deviceInfoExtranetResponse = null;
            m_deviceRegistered = false;
            m_pcbRegistered = false;
            m_ReportExists = false;
            m_calibReportPath = string.Empty;

            picComDevicePC.Image = Resources.error;
            tableLayoutEquipmentInfo.Visible = false;
            foreach (TextBoxBase tb in new TextBoxBase[] { tbEqNo, tbPcbSerialId, tbPcbNo, tbIssue, tbDeviceType, tbFirmware,
                tbBatchNo, tbBatchMonth, tbBatchYear, tbAssignedCompanyID, tbDealerPoNo, tbGARRALIAOrderNo,
                tbDeviceComment, tbPcbComment, tbExtranetPcbComment, tbExtranetDeviceComment })
                tb.Text = string.Empty;
            cbDemo.Checked = false;
            cbExtranetDemo.Checked = false;
            ClearExtranetInfo();
        }

        private void LogStartupMessage()
        {
            TextBoxLogger.AppendText(rtboxLog, "How to proceed:", TextBoxLogger.GetLogColor(LogLevel.INFO), true, false);
            TextBoxLogger.AppendText(rtboxLog, " 1. Connect the SonaVu to the network of this PC", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            TextBoxLogger.AppendText(rtboxLog, " 2. Enter the serial number of the SonaVu (8 digits)", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            TextBoxLogger.AppendText(rtboxLog, " 3. Click on Connect", TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
        }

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
            try
            {
                NativeMessage msg;
                while (PeekMessage(out msg, IntPtr.Zero, WM_MOUSEFIRST, WM_MOUSELAST, PM_REMOVE)) { }
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }

        #endregion GUI
    }

    // Named by a using static line of SonaVuManagementForm.Extranet.cs; nothing of it is used.
    internal static class Util { }
}
