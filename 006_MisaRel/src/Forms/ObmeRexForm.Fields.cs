using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using WebserviceInterface;

namespace MisaRel.Forms
{
    /// <summary>
    /// The members the parts of the form read and write but none declared: the Extranet session,
    /// the device and PCB records (the GARRALIA270 names and the older SDT270 names the earlier
    /// parts use), the worker threads, the busy flags, the status images, and the constructor.
    /// </summary>
    public partial class ObmeRexForm
    {
        #region Fields

        private readonly string APPNAME = "ObmeRex";
        private readonly int APPVERSION = typeof(ObmeRexForm).Assembly.GetName().Version.Major * 100 + typeof(ObmeRexForm).Assembly.GetName().Version.Minor;

        private ExtranetProxy m_Extranet;
        private ExtranetContact m_LoggedOnContact;
        private bool m_loggedOn;
        private string username = string.Empty;
        private string password = string.Empty;
        private bool userIsGARRALIAAdmin;
        private bool userIsSDTAdmin;
        private GARRALIA.SharedClasses.Enums.ExtranetEnvironment m_environment;

        private string m_sinuCom;
        private string portComSinutestSelected;
        private SinuTestCommunication.SinuTestDeviceInfo m_sinuTestInfo;
        private MeasuringDevice m_MultimeterDevice = new MeasuringDevice();
        private bool sinutestIsRegistered;

        private SDT.SharedClasses.SDTDeviceInfo m_sdt270devInfoExtranet = new SDT.SharedClasses.SDTDeviceInfo();
        private SDT.SharedClasses.ExtranetResponse m_deviceInfoExtranetResponse;
        private SDT.SharedClasses.EquipmentInfo m_pcbInfoExtranet = new SDT.SharedClasses.EquipmentInfo();
        private GARRALIA.SharedClasses.Enums.DeviceType m_deviceType;
        private bool garralia270IsRegistered;
        private bool sdt270IsRegistered;
        private bool pcbRegistered;
        private bool m_sdt270_appStarted;
        private bool m_atexDetected;
        private bool m_needsMttWorkaround;
        private bool m_softwareUpdateRequired;
        private long? m_prevPcbId;
        private long? m_updatedPcbId;
        private int m_deviceAssignedCompanyIdExtranet = -1;
        private long m_newEquipmentNo;
        private object senderTag;
        private GARRALIA270Updater.GARRALIADevice.GARRALIADeviceUserControl updater = new GARRALIA270Updater.GARRALIADevice.GARRALIADeviceUserControl(GARRALIA.SharedClasses.Enums.SoftwareCode.SDT270, null);

        private CalibrationSession m_CalibrationSession;
        private MisaRel.Entity.VerificationReport m_newVerificationReport;
        private MisaRel.Entity.FunctionalTestReport m_funcTestReport;
        private bool m_showVerificationForm;
        private FolderBrowserDialog m_reportDirDialog;

        private System.Windows.Forms.Timer m_Clock;
        private int m_autoConnectTries;
        private bool m_isConnOk;

        private List<Thread> listThread = new List<Thread>();
        private Thread actionThread;
        private Thread calibThread;
        private Thread connectThread;
        private Thread saveThread;

        private bool isBusy;
        private bool isCalibOrActionRunning;
        private bool m_isActionRunning;
        private bool m_isCalibRunning;
        private bool m_isConnTestRunning;
        private bool m_isFuncTestRunning;
        private bool m_isInitCalibRunning;
        private bool m_isInitRunning;
        private bool m_isSavingWritingRunning;
        private bool m_isUpdateRunning;

        private Image imageStatusCheck;
        private Image imageStatusQuestion;
        private Image imageLoadingStatus;

        // the operator's last inputs, read from the settings by LoadUserSettings
        private int tmp_assignCompanyId;
        private int tmp_calibMonths;
        private bool tmp_demo;
        private int tmp_eqNr;
        private int tmp_garraliaOrderNo;
        private int tmp_sdtOrderNo;
        private string tmp_deviceComment;
        private string tmp_poNo;
        private int tmp_pcbNo;
        private int tmp_batchNo;
        private int tmp_batchMonth;
        private int tmp_batchYear;
        private string tmp_pcbComment;

        #endregion Fields

        #region The newer (GARRALIA270) names of the members the earlier (SDT270) parts declare

        private string m_garralia270_ipaddress
        {
            get { return m_sdt270_ipaddress; }
            set { m_sdt270_ipaddress = value; }
        }

        private MisaRel.Communication.GARRALIA270.ObmeRex m_garralia270_calib
        {
            get { return m_sdt270_calib; }
            set { m_sdt270_calib = value; }
        }

        private GARRALIADeviceInfo m_garralia270devInfo
        {
            get { return m_sdt270devInfo; }
        }

        private GARRALIADeviceInfo m_garralia270devInfoExtranet
        {
            get { return m_sdt270devInfoExtranet; }
        }

        private string garralia2xxDeviceName
        {
            get { return sdt2xxDeviceName; }
            set { sdt2xxDeviceName = value; }
        }

        private bool statusGARRALIA270
        {
            get { return statusSDT270; }
            set { statusSDT270 = value; }
        }

        private bool m_garralia270_appStarted
        {
            get { return m_sdt270_appStarted; }
            set { m_sdt270_appStarted = value; }
        }

        private bool GARRALIA270ConnectedToSinutest
        {
            get { return SDT270ConnectedToSinutest; }
            set { SDT270ConnectedToSinutest = value; }
        }

        private void StartGARRALIA270App() { StartSDT270App(); }
        private void StopGARRALIA270App() { StopSDT270App(); }
        private bool TryToConnectToGARRALIA270() { return TryToConnectToSDT270(); }
        private void SetGARRALIA270DateTime() { SetSDT270DateTime(); }
        public void DisconnectGARRALIA270(bool disconnectDevice = false) { DisconnectSDT270(disconnectDevice); }
        private void ConnectionBetweenGARRALIA270AndSinutest(ref bool hasErrors, ref bool wwwOk, ref string tmpExMsg, ref bool redOk, ref bool blackOk, ref bool _restartGARRALIA270App)
        {
            ConnectionBetweenSDT270AndSinutest(ref hasErrors, ref wwwOk, ref tmpExMsg, ref redOk, ref blackOk, ref _restartGARRALIA270App);
        }

        /// <summary>The device application's stop/start button under its older name.</summary>
        public void ManageSDT270App_Click(object sender, System.EventArgs e) { ManageGARRALIA270App_Click(sender, e); }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool PeekMessage(out NativeMessage lpMsg, System.IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        private struct NativeMessage { public System.IntPtr handle; public uint msg; public System.IntPtr wParam; public System.IntPtr lParam; public uint time; public System.Drawing.Point p; }

        /// <summary>
        /// Drops the mouse clicks queued while the form was busy, so they do not run buttons
        /// afterwards (Windows message queue; under Mono there is none to empty).
        /// </summary>
        private void FlushMouseMessages()
        {
            if (System.Environment.OSVersion.Platform != System.PlatformID.Win32NT)
                return;
            NativeMessage msg;
            const uint WM_MOUSEFIRST = 0x200, WM_MOUSELAST = 0x20D, PM_REMOVE = 1;
            while (PeekMessage(out msg, System.IntPtr.Zero, WM_MOUSEFIRST, WM_MOUSELAST, PM_REMOVE)) { }
        }

        // the earlier (SDT270) parts call the form's log helpers with the older enum types
        System.Drawing.Font GetLabelFont(SDT.SharedClasses.Enums.LogLevel _logLevel) { return GetLabelFont((GARRALIA.SharedClasses.Enums.LogLevel)(int)_logLevel); }
        void PlaySound(SDT.SharedClasses.Enums.LogLevel _logLevel) { PlaySound((GARRALIA.SharedClasses.Enums.LogLevel)(int)_logLevel); }
        void LogAppend(string _value, SDT.SharedClasses.Enums.LogLevel _logLevel) { LogAppend(_value, (GARRALIA.SharedClasses.Enums.LogLevel)(int)_logLevel); }
        void Log(string value, SDT.SharedClasses.Enums.LogLevel logLevel) { Log(value, (GARRALIA.SharedClasses.Enums.LogLevel)(int)logLevel); }
        public void LogProgress(object _value, SDT.SharedClasses.Enums.LogLevel _logLevel) { LogProgress(_value, (GARRALIA.SharedClasses.Enums.LogLevel)(int)_logLevel); }
        private void DetermineLifetimeWarrantyStatus(SDT.SharedClasses.Enums.LifetimeWarrantyStatus lifetimewarr) { DetermineLifetimeWarrantyStatus((GARRALIA.SharedClasses.Enums.LifetimeWarrantyStatus)(int)lifetimewarr); }

        /// <summary>A PCB made by the newer parts saved through the earlier parts' call (same values, older type).</summary>
        private SDT.SharedClasses.Pcb SavePcbOnExtranet(GARRALIA.SharedClasses.Pcb _pcb)
        {
            SDT.SharedClasses.Pcb pcb = _pcb as SDT.SharedClasses.Pcb;
            if (pcb == null && _pcb != null)
            {
                pcb = new SDT.SharedClasses.Pcb();
                foreach (System.Reflection.PropertyInfo p in typeof(GARRALIA.SharedClasses.Pcb).GetProperties())
                    if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                        p.SetValue(pcb, p.GetValue(_pcb));
            }
            return SavePcbOnExtranet(pcb);
        }

        #endregion

        /// <summary>The signed-in user is an SDT (GARRALIA) administrator; read by AdvancedActionForm.</summary>
        public static bool UserIsSdtAdmin { get; private set; }

        /// <summary>
        /// Builds the form on the signed-in Extranet session, runs the form's Init and logs the
        /// user on (contact lookup).
        /// </summary>
        public ObmeRexForm(ExtranetProxy extranet)
        {
            m_Extranet = extranet;
            InitializeComponent();
            Logon();
            advActForm = new AdvancedActionForm(this, ToSdtContact(m_LoggedOnContact));
            Init();
        }

        /// <summary>
        /// The same, keeping the user name and password signed in with: the form hands them to
        /// the calibration and verification libraries, which sign in on the Extranet themselves.
        /// </summary>
        public ObmeRexForm(ExtranetProxy extranet, string login, string password) : this(extranet)
        {
            username = login;
            this.password = password;
        }

        /// <summary>The signed-in contact as the advanced dialog takes it (the older type).</summary>
        private static SDT.SharedClasses.ExtranetContact ToSdtContact(ExtranetContact contact)
        {
            if (contact == null)
                return null;
            SDT.SharedClasses.ExtranetContact sdt = new SDT.SharedClasses.ExtranetContact { Id = contact.Id, FullName = contact.FullName, Email = contact.Email, Company = contact.Company };
            sdt.User.Login = contact.User.Login;
            sdt.User.Password = contact.User.Password;
            sdt.User.UserGroup = (SDT.SharedClasses.Enums.ExtranetUserGroup)(int)contact.User.UserGroup;
            return sdt;
        }
    }
}
