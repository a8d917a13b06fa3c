using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses.Enums;
using WebserviceInterface;

namespace SyviVel
{
    // State of SyviVelForm that its four files use (the declarations were not in the tree), and
    // its constructor.
    public partial class SyviVelForm : Form
    {
        private const string DEVICE_NOT_CONNECTED_TEXT = "MIDATRO not connected";
        private const string DEVICE_INFO_FROM_EXTRANET = "(from Extranet)";
        private const string DEVICE_INFO_FROM_PREVIOUS_VALUE = "Fields in orange are filled with your previous inputs";

        private ExtranetProxy m_extranet;
        private GARRALIA.SharedClasses.ExtranetContact m_loggedOnContact;
        private SoftwareCode m_appSoftwareCode;
        private ExtranetEnvironment m_appEnvironment;

        // The device as read from the MIDATRO (and completed from the Extranet), and as the
        // Extranet holds it.
        private SDT.SharedClasses.ThirdPartyDeviceInfo m_thirdPartyDeviceInfo;
        private SDT.SharedClasses.ThirdPartyDeviceInfo m_ThirdPartyDeviceInfoExtranet;
        private SDT.SharedClasses.ExtranetResponse m_deviceInfoExtranetResponse;
        private string m_midatroFirmwareVersion;

        private bool m_deviceRegistered;
        private bool m_deviceConnected;
        private bool m_formIsClosed;
        private bool m_inputFieldIsOk;
        private bool m_waitSaveProcess;

        // The calibration certificate downloaded for the device.
        private bool m_ReportExists;
        private string m_calibReportPath;
        private string m_midatroReportFolder;

        // Last inputs of the registration, shown for a device not yet on the Extranet.
        private string m_tmpInputEqNo;
        private string m_tmpInputPOno;
        private string m_tmpInputDeviceComment;
        private int m_tmpInputAssignCompanyId;
        private int m_tmpInputSDTOrderNo;
        private bool m_tmpCbDemo;

        private Thread m_connectionThread;
        private Thread m_saveProcessThread;
        private List<Thread> m_listThreads;

        public bool FormIsClosed
        {
            get { return m_formIsClosed; }
            set { m_formIsClosed = value; }
        }

        public SyviVelForm(ExtranetProxy extranet)
        {
            InitializeComponent();

            m_extranet = extranet;
            m_listThreads = new List<Thread>();
            m_appSoftwareCode = (SoftwareCode)Properties.SyviVel.Default.App_SoftwareCode;
            m_appEnvironment = (ExtranetEnvironment)Properties.SyviVel.Default.App_Environment;
            m_calibReportPath = string.Empty;
            m_midatroReportFolder = GARRALIA.SharedClasses.Helpers.General.GetSaveStorageFolder(Properties.SyviVel.Default.App_Name);

            tbIPAddress.Text = Properties.SyviVel.Default.Input_IPAddress;
            m_loggedOnContact = LookupContactInfo();

            ResetControls();
            LogStartupMessage();
            this.ActiveControl = btnConnect;
        }
    }
}
