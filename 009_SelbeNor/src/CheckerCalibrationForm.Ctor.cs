using GARRALIA270Updater.GARRALIAChecker;
using WebserviceInterface;

namespace SelbeNor
{
    public partial class CheckerCalibrationForm
    {
        /// <summary>
        /// The tool's window for the signed-in Extranet user; appVersion is the tool's version the
        /// updater is told.
        /// </summary>
        public CheckerCalibrationForm(ExtranetProxy extranet, int appVersion)
        {
            InitializeComponent();

            m_appVersionToolManagement = appVersion;

            // The Checker and its firmware updater; the updater reports into the log and the progress bar.
            m_Checker = new CheckerDevice();
            updater = new CheckerUpdater();
            updater.p_delegateLog = CheckerUpdateLog;
            updater.p_delegateStatus = UpdateStatus;
            updater.p_delegateProgressSetup = SetupProgressBar;
            updater.p_delegateProgressValue = ChangeValueProgressBar;
            updater.p_delegatePortBusy = PortComBusy;

            InitMember(extranet);
            ChangeParentControls();
            InitExtranetLinkUrl();
            InitPrinterList();
            IsGARRALIAAdmin();
            InitDeviceStatusPanel();
            LoadUserSettings();
            ShowConnectButton();
            SetTabStatus();
            LogStartupMessage();
        }
    }
}
