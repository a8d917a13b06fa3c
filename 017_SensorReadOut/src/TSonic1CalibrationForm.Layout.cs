using System.Windows.Forms;

namespace SensorReadout
{
    public partial class TSonic1CalibrationForm
    {
        /// <summary>
        /// Creates the controls (Part1), then lays them out (Part2 to Part4).
        /// </summary>
        private void InitializeComponent()
        {
            InitializeComponentPart1();
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }

        /// <summary>Creates every control of the form.</summary>
        private void InitializeComponentPart1()
        {
            components = new System.ComponentModel.Container();
            ComPortcomboBox = new System.Windows.Forms.ComboBox();
            FToolTip = new ToolTip();
            ForceCalibrateBtn = new System.Windows.Forms.Button();
            GARRALIA270StatusConnectionLbl = new System.Windows.Forms.Label();
            HighLevelTextBox = new System.Windows.Forms.TextBox();
            HighValueAfterTextBox = new System.Windows.Forms.TextBox();
            HighValueBeforeTextBox = new System.Windows.Forms.TextBox();
            LowLevelTextBox = new System.Windows.Forms.TextBox();
            LowValueAfterTextBox = new System.Windows.Forms.TextBox();
            LowValueBeforeTextBox = new System.Windows.Forms.TextBox();
            RMSTb = new System.Windows.Forms.TextBox();
            SaveDeviceBtn = new System.Windows.Forms.Button();
            SavePCBBtn = new System.Windows.Forms.Button();
            StartAllLevelBtn = new System.Windows.Forms.Button();
            StartBtn = new System.Windows.Forms.Button();
            StartHighLevelBtn = new System.Windows.Forms.Button();
            StartLowLevelBtn = new System.Windows.Forms.Button();
            TProbeStatusConnectionLbl = new System.Windows.Forms.Label();
            TSonicStatusConnectionLbl = new System.Windows.Forms.Label();
            TestAnotherThingBtn = new System.Windows.Forms.Button();
            TestAnythingBtn = new System.Windows.Forms.Button();
            TestBtnBtn = new System.Windows.Forms.Button();
            TestBtnLbl = new System.Windows.Forms.Label();
            TestButtonCounterLbl = new System.Windows.Forms.Label();
            TestLedBtn = new System.Windows.Forms.Button();
            TestLedcheckBox = new System.Windows.Forms.CheckBox();
            UncalibrateBtn = new System.Windows.Forms.Button();
            btnRefreshAssignementInfo = new System.Windows.Forms.Button();
            btnRefreshDeviceInfo = new System.Windows.Forms.Button();
            btnReportPathBrowse = new System.Windows.Forms.Button();
            btnScan = new System.Windows.Forms.Button();
            button1 = new System.Windows.Forms.Button();
            buttonEquipmentNoMinus = new System.Windows.Forms.Button();
            buttonEquipmentNoPlus = new System.Windows.Forms.Button();
            buttonPcbNoMinus = new System.Windows.Forms.Button();
            buttonPcbNoPlus = new System.Windows.Forms.Button();
            cbDemo = new System.Windows.Forms.CheckBox();
            cbExtraDemo = new System.Windows.Forms.CheckBox();
            checkBoxDocOpen = new System.Windows.Forms.CheckBox();
            checkBoxDocPrint = new System.Windows.Forms.CheckBox();
            comboBoxPrinter = new System.Windows.Forms.ComboBox();
            comboBoxPrinterConnection = new System.Windows.Forms.ComboBox();
            connectBtn = new System.Windows.Forms.Button();
            connectToServerBtn = new System.Windows.Forms.Button();
            disconnectBtn = new System.Windows.Forms.Button();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            flowLayoutPanelTop = new System.Windows.Forms.FlowLayoutPanel();
            folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            garralia270CalibTill = new System.Windows.Forms.TextBox();
            garralia270EqNr = new System.Windows.Forms.TextBox();
            gbCalibration = new Infragistics.Win.Misc.UltraGroupBox();
            gbDealerActions = new Infragistics.Win.Misc.UltraGroupBox();
            gbInitCompanyInfo = new Infragistics.Win.Misc.UltraGroupBox();
            gbInitExtranetInfo = new Infragistics.Win.Misc.UltraGroupBox();
            gbInitInfo = new Infragistics.Win.Misc.UltraGroupBox();
            gbInitPCB = new Infragistics.Win.Misc.UltraGroupBox();
            gbInitStatusInfo = new Infragistics.Win.Misc.UltraGroupBox();
            gbInitTransmitter = new Infragistics.Win.Misc.UltraGroupBox();
            gbQCDevices = new Infragistics.Win.Misc.UltraGroupBox();
            gbTestExtra = new Infragistics.Win.Misc.UltraGroupBox();
            icoLnkExtranetCompanies = new System.Windows.Forms.Label();
            icoLnkExtranetDevice = new System.Windows.Forms.Label();
            imageComPCWWWPictureBox = new System.Windows.Forms.PictureBox();
            imageGarralia270ConnectionPictureBox = new System.Windows.Forms.PictureBox();
            imageTProbeConnectionPictureBox = new System.Windows.Forms.PictureBox();
            imageTSonicPictureBox = new System.Windows.Forms.PictureBox();
            label1 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            labelDeviceCalibratedStaus = new System.Windows.Forms.Label();
            labelDeviceRegisteredStau = new System.Windows.Forms.Label();
            labelInfoValuesDevice = new System.Windows.Forms.Label();
            labelInfoValuesPCB = new System.Windows.Forms.Label();
            labelLifetimeWarantyStaus = new System.Windows.Forms.Label();
            labelPcbRegisteredStaus = new System.Windows.Forms.Label();
            lblActionsAfterReport = new System.Windows.Forms.Label();
            lblActionsComments = new System.Windows.Forms.Label();
            lblActionsNotCalibrated = new System.Windows.Forms.Label();
            lblActionsPoNo = new System.Windows.Forms.Label();
            lblActionsPrinter = new System.Windows.Forms.Label();
            lblActionsSaveReport = new System.Windows.Forms.Label();
            lblCompanyRegion = new System.Windows.Forms.Label();
            lblConnectionNavigate = new System.Windows.Forms.Label();
            lblContactEmail = new System.Windows.Forms.Label();
            lblDevInfoCalibEndDt = new System.Windows.Forms.Label();
            lblDevInfoCalibMonth = new System.Windows.Forms.Label();
            lblDevInfoComment = new System.Windows.Forms.Label();
            lblDevInfoCompanyID = new System.Windows.Forms.Label();
            lblDevInfoCusPO = new System.Windows.Forms.Label();
            lblDevInfoDemo = new System.Windows.Forms.Label();
            lblDevInfoDevType = new System.Windows.Forms.Label();
            lblDevInfoEqNo = new System.Windows.Forms.Label();
            lblDevInfoFirmware = new System.Windows.Forms.Label();
            lblDevInfoSdtOrder = new System.Windows.Forms.Label();
            lblFromExtranetCbDemo = new System.Windows.Forms.Label();
            lblFromExtranetCompanyId = new System.Windows.Forms.Label();
            lblFromExtranetDeviceComment = new System.Windows.Forms.Label();
            lblFromExtranetPoNo = new System.Windows.Forms.Label();
            lblFromExtranetSDTOrder = new System.Windows.Forms.Label();
            lblMonths = new System.Windows.Forms.Label();
            lblReport = new System.Windows.Forms.Label();
            lblSavePcbInformation = new System.Windows.Forms.Label();
            lblTSonicEqNr = new System.Windows.Forms.Label();
            lblTSonicPcbNr = new System.Windows.Forms.Label();
            lineSaveDevice = new System.Windows.Forms.Panel();
            lineSavePcb = new System.Windows.Forms.Panel();
            lnkExtranet = new System.Windows.Forms.LinkLabel();
            lnkExtranetCompanies = new System.Windows.Forms.LinkLabel();
            lnkExtranetDevice = new System.Windows.Forms.LinkLabel();
            logTextBox = new System.Windows.Forms.RichTextBox();
            pbGARRALIA2xxDeviceConnectionInfo = new System.Windows.Forms.PictureBox();
            pbTopPanelGARRALIA270Status = new System.Windows.Forms.PictureBox();
            pbTopPanelTProbeStatus = new System.Windows.Forms.PictureBox();
            pbTopPanelTSonicStatus = new System.Windows.Forms.PictureBox();
            pbTprobeConnectionInfo = new System.Windows.Forms.PictureBox();
            pbTsonicConnectionInfo = new System.Windows.Forms.PictureBox();
            picBoxGARRALIA270CalibratedStatusValue = new System.Windows.Forms.PictureBox();
            picBoxLifetimeWarrantyStatusValue = new System.Windows.Forms.PictureBox();
            picBoxPcbRegisteredStausValue = new System.Windows.Forms.PictureBox();
            picBoxSDT270CalibratedStatusValue = new System.Windows.Forms.PictureBox();
            picBoxTProbeCalibratedStatusValue = new System.Windows.Forms.PictureBox();
            picBoxTSonicTest = new System.Windows.Forms.PictureBox();
            picBoxTransmitterCalibratedStatusValue = new System.Windows.Forms.PictureBox();
            picBoxTransmitterRegisteredStausValue = new System.Windows.Forms.PictureBox();
            picLoadingGARRALIA270 = new System.Windows.Forms.PictureBox();
            picLoadingTprob = new System.Windows.Forms.PictureBox();
            picLoadingTsonic1 = new System.Windows.Forms.PictureBox();
            pictureBoxSensorGARRALIADeviceConnection = new System.Windows.Forms.PictureBox();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            tProbeCalibTill = new System.Windows.Forms.TextBox();
            tProbeEqNr = new System.Windows.Forms.TextBox();
            tSonicEqNr = new System.Windows.Forms.TextBox();
            tSonicPcbNr = new System.Windows.Forms.TextBox();
            tabControlLog = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            tableLayoutEquipInfo = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelCalibration = new System.Windows.Forms.TableLayoutPanel();
            tbGARRALIA2xxDeviceConnectionInfo = new System.Windows.Forms.TextBox();
            tbTprobeConnectionInfo = new System.Windows.Forms.TextBox();
            tbTsonicConnectionInfo = new System.Windows.Forms.TextBox();
            textBoxOrderComment = new System.Windows.Forms.TextBox();
            textBoxOrderDealerPo = new System.Windows.Forms.TextBox();
            toolTip = new System.Windows.Forms.ToolTip();
            txtAssignedCompanyID = new System.Windows.Forms.MaskedTextBox();
            txtBatchMonth = new System.Windows.Forms.MaskedTextBox();
            txtBatchNo = new System.Windows.Forms.TextBox();
            txtBatchYear = new System.Windows.Forms.MaskedTextBox();
            txtCalibMonths = new System.Windows.Forms.ComboBox();
            txtCalibrated = new System.Windows.Forms.TextBox();
            txtDeviceComment = new System.Windows.Forms.TextBox();
            txtDeviceType = new System.Windows.Forms.TextBox();
            txtEqNbr = new System.Windows.Forms.MaskedTextBox();
            txtFirmware = new System.Windows.Forms.TextBox();
            txtGARRALIAOrderNo = new System.Windows.Forms.MaskedTextBox();
            txtLblAssignedToTitle = new System.Windows.Forms.TextBox();
            txtLblCompanyAddressLine1 = new System.Windows.Forms.TextBox();
            txtLblCompanyAddressLine2 = new System.Windows.Forms.TextBox();
            txtLblCompanyAdminEmail = new System.Windows.Forms.TextBox();
            txtLblCompanyCity = new System.Windows.Forms.TextBox();
            txtLblCompanyCountry = new System.Windows.Forms.TextBox();
            txtLblCompanyRegion = new System.Windows.Forms.TextBox();
            txtLblCompanyZip = new System.Windows.Forms.TextBox();
            txtLblContactEmail = new System.Windows.Forms.TextBox();
            txtLblExtraBatchMonth = new System.Windows.Forms.TextBox();
            txtLblExtraBatchNo = new System.Windows.Forms.TextBox();
            txtLblExtraBatchYear = new System.Windows.Forms.TextBox();
            txtLblExtraCalibrated = new System.Windows.Forms.TextBox();
            txtLblExtraCompanyID = new System.Windows.Forms.TextBox();
            txtLblExtraDeviceComment = new System.Windows.Forms.TextBox();
            txtLblExtraDeviceType = new System.Windows.Forms.TextBox();
            txtLblExtraEqNo = new System.Windows.Forms.TextBox();
            txtLblExtraGARRALIAOrder = new System.Windows.Forms.TextBox();
            txtLblExtraIssue = new System.Windows.Forms.TextBox();
            txtLblExtraPcbComment = new System.Windows.Forms.TextBox();
            txtLblExtraPcbNo = new System.Windows.Forms.TextBox();
            txtLblExtraPoNo = new System.Windows.Forms.TextBox();
            txtLblExtraSerialId = new System.Windows.Forms.TextBox();
            txtMacAdress = new System.Windows.Forms.TextBox();
            txtPCBno = new System.Windows.Forms.MaskedTextBox();
            txtPcbComment = new System.Windows.Forms.TextBox();
            txtPcbIssue = new System.Windows.Forms.TextBox();
            txtPoNo = new System.Windows.Forms.TextBox();
            txtReportDir = new System.Windows.Forms.TextBox();
            txtSDTOrderNo = new System.Windows.Forms.MaskedTextBox();
            txtSerialId = new System.Windows.Forms.TextBox();
            ultraPanelTop = new Infragistics.Win.Misc.UltraPanel();
            ultraTabControlCenter = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            ultraTabPageCalibration = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            ultraTabPageConnection = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            ultraTabPageEquipmentInfo = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            writeEqInfoBtn = new System.Windows.Forms.Button();
            writePCBBtn = new System.Windows.Forms.Button();
            CurrentLevelTextBox = new System.Windows.Forms.TextBox();
        }

        /// <summary>
        /// Start of the layout (Part3 and Part4 place and set up the controls, then resume it).
        /// </summary>
        private void InitializeComponentPart2()
        {
            SuspendLayout();
        }
    }
}
