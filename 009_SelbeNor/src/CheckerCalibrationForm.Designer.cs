namespace SelbeNor
{
    public partial class CheckerCalibrationForm
    {
        /// <summary>
        /// Initialisiert die Komponente.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            this.ultraTabPageControlConnection = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tbLemoConnectionInfo = new System.Windows.Forms.TextBox();
            this.tbSinutestConnectionInfo = new System.Windows.Forms.TextBox();
            this.pbLemoConnectionInfo = new System.Windows.Forms.PictureBox();
            this.pbSinutestConnectionInfo = new System.Windows.Forms.PictureBox();
            this.pbCheckerDeviceConnectionInfo = new System.Windows.Forms.PictureBox();
            this.tbCheckerDeviceConnectionInfo = new System.Windows.Forms.TextBox();
            this.picLoadingSinutest = new System.Windows.Forms.PictureBox();
            this.picLoadingChecker = new System.Windows.Forms.PictureBox();
            this.comboBoxPrinterConnection = new System.Windows.Forms.ComboBox();
            this.picComSinutestDevice = new System.Windows.Forms.PictureBox();
            this.picComDevicePC = new System.Windows.Forms.PictureBox();
            this.picComPCWWW = new System.Windows.Forms.PictureBox();
            this.picComSinutestPC = new System.Windows.Forms.PictureBox();
            this.lblConnectionNavigate = new System.Windows.Forms.Label();
            this.lnkExtranet = new System.Windows.Forms.LinkLabel();
            this.pictureBoxSinutestCheckerConnection = new System.Windows.Forms.PictureBox();
            this.ultraTabPageControlEquInfo = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutEquipInfo = new System.Windows.Forms.TableLayoutPanel();
            this.gbInitCompanyInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtLblCompanyAdminEmail = new System.Windows.Forms.TextBox();
            this.txtLblContactEmail = new System.Windows.Forms.TextBox();
            this.lblArrowExtranet = new System.Windows.Forms.Label();
            this.btnRefreshAssignementInfo = new System.Windows.Forms.Button();
            this.lnkExtranetCompanies = new System.Windows.Forms.LinkLabel();
            this.lblContactEmail = new System.Windows.Forms.Label();
            this.txtLblCompanyCountry = new System.Windows.Forms.TextBox();
            this.txtLblCompanyRegion = new System.Windows.Forms.TextBox();
            this.lblCompanyCountry = new System.Windows.Forms.Label();
            this.lblCompanyRegion = new System.Windows.Forms.Label();
            this.txtLblCompanyCity = new System.Windows.Forms.TextBox();
            this.txtLblCompanyZip = new System.Windows.Forms.TextBox();
            this.lblCompanyCity = new System.Windows.Forms.Label();
            this.lblCompanyEmail = new System.Windows.Forms.Label();
            this.txtLblCompanyAddressLine2 = new System.Windows.Forms.TextBox();
            this.txtLblCompanyAddressLine1 = new System.Windows.Forms.TextBox();
            this.lblCompanyAdress = new System.Windows.Forms.Label();
            this.txtLblAssignedToTitle = new System.Windows.Forms.TextBox();
            this.gbInitStatusInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.labelSinutestCalibratedStaus = new System.Windows.Forms.Label();
            this.picBoxLifetimeWarrantyStatusValue = new System.Windows.Forms.PictureBox();
            this.pictureBoxSinutestCalibrationStatus = new System.Windows.Forms.PictureBox();
            this.picBoxDeviceCalibratedStatusValue = new System.Windows.Forms.PictureBox();
            this.labelLifetimeWarantyStaus = new System.Windows.Forms.Label();
            this.picBoxDeviceRegisteredStatusValue = new System.Windows.Forms.PictureBox();
            this.picBoxPcbRegisteredStatusValue = new System.Windows.Forms.PictureBox();
            this.labelDeviceCalibratedStaus = new System.Windows.Forms.Label();
            this.labelDeviceRegisteredStau = new System.Windows.Forms.Label();
            this.labelPcbRegisteredStaus = new System.Windows.Forms.Label();
            this.gbInitExtranetInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblExtraInfoIssue = new System.Windows.Forms.Label();
            this.txtLblExtraPcbSerialID = new System.Windows.Forms.TextBox();
            this.lblExtraInfoSerialID = new System.Windows.Forms.Label();
            this.lblExtraFirmware = new System.Windows.Forms.Label();
            this.txtLblExtraPcbComment = new System.Windows.Forms.TextBox();
            this.lblExtraInfoBatchNo = new System.Windows.Forms.Label();
            this.lblExtraInfoBatchMonth = new System.Windows.Forms.Label();
            this.txtLblExtraPcbNo = new System.Windows.Forms.TextBox();
            this.lblExtraInfoBatchYear = new System.Windows.Forms.Label();
            this.txtLblExtraBatchMonth = new System.Windows.Forms.TextBox();
            this.txtLblExtraBatchNo = new System.Windows.Forms.TextBox();
            this.txtLblExtraBatchYear = new System.Windows.Forms.TextBox();
            this.txtLblExtraPcbIssue = new System.Windows.Forms.TextBox();
            this.lblExtraDeviceComment = new System.Windows.Forms.Label();
            this.cbExtraDemo = new System.Windows.Forms.CheckBox();
            this.lblExtraCompanyID = new System.Windows.Forms.Label();
            this.lblExtraGARRALIAOrder = new System.Windows.Forms.Label();
            this.lblExtraDemo = new System.Windows.Forms.Label();
            this.lblExtraCusPO = new System.Windows.Forms.Label();
            this.lblExtraEqNo = new System.Windows.Forms.Label();
            this.lblExtraDevType = new System.Windows.Forms.Label();
            this.lblExtraCalidEndDt = new System.Windows.Forms.Label();
            this.txtLblExtraFirmware = new System.Windows.Forms.TextBox();
            this.lblExtraInfoPcbNo = new System.Windows.Forms.Label();
            this.btnRefreshDeviceInfo = new System.Windows.Forms.Button();
            this.txtLblExtraDeviceComment = new System.Windows.Forms.TextBox();
            this.txtLblExtraCalibEndDt = new System.Windows.Forms.TextBox();
            this.txtLblExtraDeviceType = new System.Windows.Forms.TextBox();
            this.txtLblExtraGARRALIAOrder = new System.Windows.Forms.TextBox();
            this.txtLblExtraCusPO = new System.Windows.Forms.TextBox();
            this.txtLblExtraCompanyID = new System.Windows.Forms.TextBox();
            this.txtLblExtraEqNo = new System.Windows.Forms.TextBox();
            this.icoLnkExtranetAssignedTo = new System.Windows.Forms.Label();
            this.lblExtraInfoPcbComment = new System.Windows.Forms.Label();
            this.lnkExtranetDevice = new System.Windows.Forms.LinkLabel();
            this.gbInitInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.gbInitPcbInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblAutogeneratedIfEmpty = new System.Windows.Forms.Label();
            this.btnForceWritePcb = new System.Windows.Forms.Button();
            this.lineSavePcb = new System.Windows.Forms.Panel();
            this.tbPCBNo = new System.Windows.Forms.MaskedTextBox();
            this.lblPcbInfoIssue = new System.Windows.Forms.Label();
            this.lblPcbInfoSerialID = new System.Windows.Forms.Label();
            this.lblPcbInfoBatchNo = new System.Windows.Forms.Label();
            this.lblPcbInfoBatchMonth = new System.Windows.Forms.Label();
            this.lblPcbInfoBatchYear = new System.Windows.Forms.Label();
            this.lblPcbInfoNo = new System.Windows.Forms.Label();
            this.lblPcbInfoComment = new System.Windows.Forms.Label();
            this.buttonPcbNoMinus = new System.Windows.Forms.Button();
            this.buttonPcbNoPlus = new System.Windows.Forms.Button();
            this.labelInfoValuesPCB = new System.Windows.Forms.Label();
            this.buttonSavePcb = new System.Windows.Forms.Button();
            this.lblSavePcbInformation = new System.Windows.Forms.Label();
            this.lblFromExtranetPcbComment = new System.Windows.Forms.Label();
            this.tbBatchNo = new System.Windows.Forms.TextBox();
            this.tbSerialID = new System.Windows.Forms.TextBox();
            this.tbBatchMonth = new System.Windows.Forms.MaskedTextBox();
            this.tbPcbIssue = new System.Windows.Forms.TextBox();
            this.tbBatchYear = new System.Windows.Forms.MaskedTextBox();
            this.tbPcbComment = new System.Windows.Forms.TextBox();
            this.gbInitDeviceInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnForceWriteDevice = new System.Windows.Forms.Button();
            this.tbCalibMonth = new System.Windows.Forms.ComboBox();
            this.lblMonths = new System.Windows.Forms.Label();
            this.lblDevInfoCalibMonth = new System.Windows.Forms.Label();
            this.cbDemo = new System.Windows.Forms.CheckBox();
            this.lblDevInfoDemo = new System.Windows.Forms.Label();
            this.buttonEquipmentNoMinus = new System.Windows.Forms.Button();
            this.buttonEquipmentNoPlus = new System.Windows.Forms.Button();
            this.lblFromExtranetDeviceComment = new System.Windows.Forms.Label();
            this.tbFirmware = new System.Windows.Forms.TextBox();
            this.lblFromExtranetCbDemo = new System.Windows.Forms.Label();
            this.lblDevInfoFirmware = new System.Windows.Forms.Label();
            this.labelInfoValuesDevice = new System.Windows.Forms.Label();
            this.tbDeviceComment = new System.Windows.Forms.TextBox();
            this.lblDevInfoComment = new System.Windows.Forms.Label();
            this.lineSaveDevice = new System.Windows.Forms.Panel();
            this.buttonSaveDevice = new System.Windows.Forms.Button();
            this.tbDeviceCalibEndDt = new System.Windows.Forms.TextBox();
            this.lblDevInfoCompanyID = new System.Windows.Forms.Label();
            this.tbDeviceTypeValue = new System.Windows.Forms.TextBox();
            this.lblDevInfoGarraliaOrder = new System.Windows.Forms.Label();
            this.lblFromExtranetGARRALIAOrder = new System.Windows.Forms.Label();
            this.lblDevInfoCusPO = new System.Windows.Forms.Label();
            this.lblFromExtranetPoNo = new System.Windows.Forms.Label();
            this.lblDevInfoEqNo = new System.Windows.Forms.Label();
            this.tbGARRALIAOrderNo = new System.Windows.Forms.MaskedTextBox();
            this.tbAssignedCompanyID = new System.Windows.Forms.MaskedTextBox();
            this.lblFromExtranetCompanyId = new System.Windows.Forms.Label();
            this.lblDevInfoDevType = new System.Windows.Forms.Label();
            this.tbCusPO = new System.Windows.Forms.TextBox();
            this.lblDevInfoCalibEndDt = new System.Windows.Forms.Label();
            this.tbEQ = new System.Windows.Forms.MaskedTextBox();
            this.ultraTabPageControlCalibration = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutCalibration = new System.Windows.Forms.TableLayoutPanel();
            this.gbDealerActions = new Infragistics.Win.Misc.UltraGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblWarningActions = new System.Windows.Forms.Label();
            this.lblReport = new System.Windows.Forms.Label();
            this.lblActionsPrinter = new System.Windows.Forms.Label();
            this.comboBoxPrinter = new System.Windows.Forms.ComboBox();
            this.checkBoxDocPrint = new System.Windows.Forms.CheckBox();
            this.checkBoxDocOpen = new System.Windows.Forms.CheckBox();
            this.lblActionsAfterReport = new System.Windows.Forms.Label();
            this.txtReportDir = new System.Windows.Forms.TextBox();
            this.lblActionsSaveReport = new System.Windows.Forms.Label();
            this.buttonReportPathBrowse = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbOrderDealerPo = new System.Windows.Forms.TextBox();
            this.tbOrderComment = new System.Windows.Forms.TextBox();
            this.lblActionsComments = new System.Windows.Forms.Label();
            this.lblActionsPoNo = new System.Windows.Forms.Label();
            this.gbCalibration = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPnlCalibration = new System.Windows.Forms.TableLayoutPanel();
            this.lblExpectedValues28 = new System.Windows.Forms.Label();
            this.lblExpectedValues34 = new System.Windows.Forms.Label();
            this.lblExpectedValue40 = new System.Windows.Forms.Label();
            this.lblExpectedValue46 = new System.Windows.Forms.Label();
            this.lblExpectedValue52 = new System.Windows.Forms.Label();
            this.lblExpectedValue58 = new System.Windows.Forms.Label();
            this.lblExpectedValue64 = new System.Windows.Forms.Label();
            this.lblExpectedValue70 = new System.Windows.Forms.Label();
            this.lblExpectedValue76 = new System.Windows.Forms.Label();
            this.lblExpectedValue82 = new System.Windows.Forms.Label();
            this.lblExpectedValue88 = new System.Windows.Forms.Label();
            this.lblExpectedValue94 = new System.Windows.Forms.Label();
            this.lblExpectedValue100 = new System.Windows.Forms.Label();
            this.lblExpectedValue = new System.Windows.Forms.Label();
            this.lblGain = new System.Windows.Forms.Label();
            this.lblAmpli = new System.Windows.Forms.Label();
            this.lblBeforeInt = new System.Windows.Forms.Label();
            this.lblAfterInt = new System.Windows.Forms.Label();
            this.lblGain0 = new System.Windows.Forms.Label();
            this.lblAmpli0 = new System.Windows.Forms.Label();
            this.lblBeforeInt0 = new System.Windows.Forms.Label();
            this.lblAfterInt0 = new System.Windows.Forms.Label();
            this.lblGain6 = new System.Windows.Forms.Label();
            this.lblAmpli6 = new System.Windows.Forms.Label();
            this.lblBeforeInt6 = new System.Windows.Forms.Label();
            this.lblAfterInt6 = new System.Windows.Forms.Label();
            this.lblGain12 = new System.Windows.Forms.Label();
            this.lblAmpli12 = new System.Windows.Forms.Label();
            this.lblBeforeInt12 = new System.Windows.Forms.Label();
            this.lblAfterInt12 = new System.Windows.Forms.Label();
            this.lblGain18 = new System.Windows.Forms.Label();
            this.lblAmpli18 = new System.Windows.Forms.Label();
            this.lblBeforeInt18 = new System.Windows.Forms.Label();
            this.lblAfterInt18 = new System.Windows.Forms.Label();
            this.lblGain24 = new System.Windows.Forms.Label();
            this.lblAmpli24 = new System.Windows.Forms.Label();
            this.lblBeforeInt24 = new System.Windows.Forms.Label();
            this.lblAfterInt24 = new System.Windows.Forms.Label();
            this.lblGain30 = new System.Windows.Forms.Label();
            this.lblAmpli30 = new System.Windows.Forms.Label();
            this.lblBeforeInt30 = new System.Windows.Forms.Label();
            this.lblAfterInt30 = new System.Windows.Forms.Label();
            this.lblGain36 = new System.Windows.Forms.Label();
            this.lblAmpli36 = new System.Windows.Forms.Label();
            this.lblBeforeInt36 = new System.Windows.Forms.Label();
            this.lblAfterInt36 = new System.Windows.Forms.Label();
            this.lblGain42 = new System.Windows.Forms.Label();
            this.lblAmpli42 = new System.Windows.Forms.Label();
            this.lblBeforeInt42 = new System.Windows.Forms.Label();
            this.lblAfterInt42 = new System.Windows.Forms.Label();
            this.lblGain48 = new System.Windows.Forms.Label();
            this.lblAmpli48 = new System.Windows.Forms.Label();
            this.lblBeforeInt48 = new System.Windows.Forms.Label();
            this.lblAfterInt48 = new System.Windows.Forms.Label();
            this.lblGain54 = new System.Windows.Forms.Label();
            this.lblAmpli54 = new System.Windows.Forms.Label();
            this.lblBeforeInt54 = new System.Windows.Forms.Label();
            this.lblAfterInt54 = new System.Windows.Forms.Label();
            this.lblGain60 = new System.Windows.Forms.Label();
            this.lblAmpli60 = new System.Windows.Forms.Label();
            this.lblBeforeInt60 = new System.Windows.Forms.Label();
            this.lblAfterInt60 = new System.Windows.Forms.Label();
            this.lblGain66 = new System.Windows.Forms.Label();
            this.lblAmpli66 = new System.Windows.Forms.Label();
            this.lblBeforeInt66 = new System.Windows.Forms.Label();
            this.lblAfterInt66 = new System.Windows.Forms.Label();
            this.lblGain72 = new System.Windows.Forms.Label();
            this.lblAmpli72 = new System.Windows.Forms.Label();
            this.lblBeforeInt72 = new System.Windows.Forms.Label();
            this.lblAfterInt72 = new System.Windows.Forms.Label();
            this.lblComp = new System.Windows.Forms.Label();
            this.lblComp0 = new System.Windows.Forms.Label();
            this.lblComp6 = new System.Windows.Forms.Label();
            this.lblComp12 = new System.Windows.Forms.Label();
            this.lblComp18 = new System.Windows.Forms.Label();
            this.lblComp24 = new System.Windows.Forms.Label();
            this.lblComp30 = new System.Windows.Forms.Label();
            this.lblComp36 = new System.Windows.Forms.Label();
            this.lblComp42 = new System.Windows.Forms.Label();
            this.lblComp48 = new System.Windows.Forms.Label();
            this.lblComp54 = new System.Windows.Forms.Label();
            this.lblComp60 = new System.Windows.Forms.Label();
            this.lblComp66 = new System.Windows.Forms.Label();
            this.lblComp72 = new System.Windows.Forms.Label();
            this.label109 = new System.Windows.Forms.Label();
            this.buttonCalib = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ultraTabPageActions = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutAction = new System.Windows.Forms.TableLayoutPanel();
            this.gbGARRALIAActions = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbForceUpdate = new System.Windows.Forms.CheckBox();
            this.cbUpdate = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bStart = new System.Windows.Forms.Button();
            this.cbCalibrationTest = new System.Windows.Forms.CheckBox();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tboxLog = new System.Windows.Forms.RichTextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.splitContainerCenterLog = new System.Windows.Forms.SplitContainer();
            this.ultraTabControlCenter = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabControlLog = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraPanelTop = new Infragistics.Win.Misc.UltraPanel();
            this.panelPortCom = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblTopPanelSinutest = new System.Windows.Forms.Label();
            this.cbSinuTest = new System.Windows.Forms.ComboBox();
            this.labelSinutestConnected = new System.Windows.Forms.Label();
            this.pbTopPanelSinutestStatus = new System.Windows.Forms.PictureBox();
            this.lblTopPanelSinuNotReco = new System.Windows.Forms.Label();
            this.lblCalibTillTopPanel = new System.Windows.Forms.Label();
            this.txtLblTopPanelSinutestCalibEndDt = new System.Windows.Forms.TextBox();
            this.pbTopPanelWarningSinuCalib = new System.Windows.Forms.PictureBox();
            this.lblTopPanelEquipNoSinuTest = new System.Windows.Forms.Label();
            this.txtLblTopPanelSinutestEquNo = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.buttonScan = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblTopPanelGARRALIADevice = new System.Windows.Forms.Label();
            this.cbChecker = new System.Windows.Forms.ComboBox();
            this.labelDeviceConnected = new System.Windows.Forms.Label();
            this.pbTopPanelDeviceStatus = new System.Windows.Forms.PictureBox();
            this.lblTopPanelPcbNo = new System.Windows.Forms.Label();
            this.txtLblTopPanelPcbNoDevice = new System.Windows.Forms.TextBox();
            this.lblTopPanelEquipNo = new System.Windows.Forms.Label();
            this.txtLblTopPanelEquipmentNo = new System.Windows.Forms.TextBox();
            this.ultraTabPageControlConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLemoConnectionInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSinutestConnectionInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheckerDeviceConnectionInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadingSinutest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadingChecker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picComSinutestDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picComDevicePC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picComPCWWW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picComSinutestPC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSinutestCheckerConnection)).BeginInit();
            this.ultraTabPageControlEquInfo.SuspendLayout();
            this.tableLayoutEquipInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitCompanyInfo)).BeginInit();
            this.gbInitCompanyInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitStatusInfo)).BeginInit();
            this.gbInitStatusInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLifetimeWarrantyStatusValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSinutestCalibrationStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceCalibratedStatusValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceRegisteredStatusValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPcbRegisteredStatusValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitExtranetInfo)).BeginInit();
            this.gbInitExtranetInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitInfo)).BeginInit();
            this.gbInitInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitPcbInfo)).BeginInit();
            this.gbInitPcbInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitDeviceInfo)).BeginInit();
            this.gbInitDeviceInfo.SuspendLayout();
            this.ultraTabPageControlCalibration.SuspendLayout();
            this.tableLayoutCalibration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDealerActions)).BeginInit();
            this.gbDealerActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCalibration)).BeginInit();
            this.gbCalibration.SuspendLayout();
            this.tableLayoutPnlCalibration.SuspendLayout();
            this.ultraTabPageActions.SuspendLayout();
            this.tableLayoutAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbGARRALIAActions)).BeginInit();
            this.gbGARRALIAActions.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerCenterLog)).BeginInit();
            this.splitContainerCenterLog.Panel1.SuspendLayout();
            this.splitContainerCenterLog.Panel2.SuspendLayout();
            this.splitContainerCenterLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCenter)).BeginInit();
            this.ultraTabControlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLog)).BeginInit();
            this.tabControlLog.SuspendLayout();
            this.ultraPanelTop.ClientArea.SuspendLayout();
            this.ultraPanelTop.SuspendLayout();
            this.panelPortCom.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelSinutestStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelWarningSinuCalib)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelDeviceStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControlConnection
            // 
            this.ultraTabPageControlConnection.AutoScroll = true;
            this.ultraTabPageControlConnection.AutoScrollMinSize = new System.Drawing.Size(700, 465);
            this.ultraTabPageControlConnection.Controls.Add(this.tbLemoConnectionInfo);
            this.ultraTabPageControlConnection.Controls.Add(this.tbSinutestConnectionInfo);
            this.ultraTabPageControlConnection.Controls.Add(this.pbLemoConnectionInfo);
            this.ultraTabPageControlConnection.Controls.Add(this.pbSinutestConnectionInfo);
            this.ultraTabPageControlConnection.Controls.Add(this.pbCheckerDeviceConnectionInfo);
            this.ultraTabPageControlConnection.Controls.Add(this.tbCheckerDeviceConnectionInfo);
            this.ultraTabPageControlConnection.Controls.Add(this.picLoadingSinutest);
            this.ultraTabPageControlConnection.Controls.Add(this.picLoadingChecker);
            this.ultraTabPageControlConnection.Controls.Add(this.comboBoxPrinterConnection);
            this.ultraTabPageControlConnection.Controls.Add(this.picComSinutestDevice);
            this.ultraTabPageControlConnection.Controls.Add(this.picComDevicePC);
            this.ultraTabPageControlConnection.Controls.Add(this.picComPCWWW);
            this.ultraTabPageControlConnection.Controls.Add(this.picComSinutestPC);
            this.ultraTabPageControlConnection.Controls.Add(this.lblConnectionNavigate);
            this.ultraTabPageControlConnection.Controls.Add(this.lnkExtranet);
            this.ultraTabPageControlConnection.Controls.Add(this.pictureBoxSinutestCheckerConnection);
            this.ultraTabPageControlConnection.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControlConnection.Name = "ultraTabPageControlConnection";
            this.ultraTabPageControlConnection.Size = new System.Drawing.Size(1355, 520);
            // 
            // tbLemoConnectionInfo
            // 
            this.tbLemoConnectionInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbLemoConnectionInfo.BackColor = System.Drawing.SystemColors.Window;
            this.tbLemoConnectionInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbLemoConnectionInfo.Location = new System.Drawing.Point(765, 433);
            this.tbLemoConnectionInfo.Name = "tbLemoConnectionInfo";
            this.tbLemoConnectionInfo.ReadOnly = true;
            this.tbLemoConnectionInfo.Size = new System.Drawing.Size(355, 19);
            this.tbLemoConnectionInfo.TabIndex = 244;
            this.tbLemoConnectionInfo.Text = "Connection to black lemo";
            // 
            // tbSinutestConnectionInfo
            // 
            this.tbSinutestConnectionInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbSinutestConnectionInfo.BackColor = System.Drawing.SystemColors.Window;
            this.tbSinutestConnectionInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSinutestConnectionInfo.Location = new System.Drawing.Point(766, 401);
            this.tbSinutestConnectionInfo.Name = "tbSinutestConnectionInfo";
            this.tbSinutestConnectionInfo.ReadOnly = true;
            this.tbSinutestConnectionInfo.Size = new System.Drawing.Size(278, 19);
            this.tbSinutestConnectionInfo.TabIndex = 243;
            this.tbSinutestConnectionInfo.Text = "Connection to the SinuTest";
            // 
            // pbLemoConnectionInfo
            // 
            this.pbLemoConnectionInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbLemoConnectionInfo.BackColor = System.Drawing.Color.Transparent;
            this.pbLemoConnectionInfo.Image = global::SelbeNor.Properties.Resources.status_question;
            this.pbLemoConnectionInfo.Location = new System.Drawing.Point(744, 436);
            this.pbLemoConnectionInfo.Name = "pbLemoConnectionInfo";
            this.pbLemoConnectionInfo.Size = new System.Drawing.Size(16, 16);
            this.pbLemoConnectionInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbLemoConnectionInfo.TabIndex = 242;
            this.pbLemoConnectionInfo.TabStop = false;
            // 
            // pbSinutestConnectionInfo
            // 
            this.pbSinutestConnectionInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbSinutestConnectionInfo.BackColor = System.Drawing.Color.Transparent;
            this.pbSinutestConnectionInfo.Image = global::SelbeNor.Properties.Resources.status_question;
            this.pbSinutestConnectionInfo.Location = new System.Drawing.Point(744, 404);
            this.pbSinutestConnectionInfo.Name = "pbSinutestConnectionInfo";
            this.pbSinutestConnectionInfo.Size = new System.Drawing.Size(16, 16);
            this.pbSinutestConnectionInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbSinutestConnectionInfo.TabIndex = 241;
            this.pbSinutestConnectionInfo.TabStop = false;
            // 
            // pbCheckerDeviceConnectionInfo
            // 
            this.pbCheckerDeviceConnectionInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbCheckerDeviceConnectionInfo.BackColor = System.Drawing.Color.Transparent;
            this.pbCheckerDeviceConnectionInfo.Image = global::SelbeNor.Properties.Resources.status_question;
            this.pbCheckerDeviceConnectionInfo.Location = new System.Drawing.Point(744, 372);
            this.pbCheckerDeviceConnectionInfo.Name = "pbCheckerDeviceConnectionInfo";
            this.pbCheckerDeviceConnectionInfo.Size = new System.Drawing.Size(16, 16);
            this.pbCheckerDeviceConnectionInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbCheckerDeviceConnectionInfo.TabIndex = 240;
            this.pbCheckerDeviceConnectionInfo.TabStop = false;
            // 
            // tbCheckerDeviceConnectionInfo
            // 
            this.tbCheckerDeviceConnectionInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbCheckerDeviceConnectionInfo.BackColor = System.Drawing.SystemColors.Window;
            this.tbCheckerDeviceConnectionInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbCheckerDeviceConnectionInfo.Location = new System.Drawing.Point(765, 369);
            this.tbCheckerDeviceConnectionInfo.Name = "tbCheckerDeviceConnectionInfo";
            this.tbCheckerDeviceConnectionInfo.ReadOnly = true;
            this.tbCheckerDeviceConnectionInfo.Size = new System.Drawing.Size(296, 19);
            this.tbCheckerDeviceConnectionInfo.TabIndex = 239;
            this.tbCheckerDeviceConnectionInfo.Text = "Connection to the Checker";
            // 
            // picLoadingSinutest
            // 
            this.picLoadingSinutest.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picLoadingSinutest.BackColor = System.Drawing.Color.Transparent;
            this.picLoadingSinutest.Image = global::SelbeNor.Properties.Resources.icoLoading;
            this.picLoadingSinutest.Location = new System.Drawing.Point(468, 66);
            this.picLoadingSinutest.Name = "picLoadingSinutest";
            this.picLoadingSinutest.Size = new System.Drawing.Size(32, 32);
            this.picLoadingSinutest.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLoadingSinutest.TabIndex = 215;
            this.picLoadingSinutest.TabStop = false;
            this.picLoadingSinutest.Visible = false;
            // 
            // picLoadingChecker
            // 
            this.picLoadingChecker.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picLoadingChecker.BackColor = System.Drawing.Color.Transparent;
            this.picLoadingChecker.Image = global::SelbeNor.Properties.Resources.icoLoading;
            this.picLoadingChecker.Location = new System.Drawing.Point(852, 83);
            this.picLoadingChecker.Name = "picLoadingChecker";
            this.picLoadingChecker.Size = new System.Drawing.Size(32, 32);
            this.picLoadingChecker.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLoadingChecker.TabIndex = 215;
            this.picLoadingChecker.TabStop = false;
            this.picLoadingChecker.Visible = false;
            // 
            // comboBoxPrinterConnection
            // 
            this.comboBoxPrinterConnection.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxPrinterConnection.BackColor = System.Drawing.Color.White;
            this.comboBoxPrinterConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrinterConnection.DropDownWidth = 222;
            this.comboBoxPrinterConnection.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.comboBoxPrinterConnection.FormattingEnabled = true;
            this.comboBoxPrinterConnection.Location = new System.Drawing.Point(391, 436);
            this.comboBoxPrinterConnection.Name = "comboBoxPrinterConnection";
            this.comboBoxPrinterConnection.Size = new System.Drawing.Size(245, 25);
            this.comboBoxPrinterConnection.TabIndex = 213;
            this.comboBoxPrinterConnection.SelectedValueChanged += new System.EventHandler(this.comboBoxPrinterConnection_SelectedValueChanged);
            // 
            // picComSinutestDevice
            // 
            this.picComSinutestDevice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picComSinutestDevice.BackColor = System.Drawing.Color.Transparent;
            this.picComSinutestDevice.Image = global::SelbeNor.Properties.Resources.error;
            this.picComSinutestDevice.Location = new System.Drawing.Point(670, 138);
            this.picComSinutestDevice.Name = "picComSinutestDevice";
            this.picComSinutestDevice.Size = new System.Drawing.Size(32, 32);
            this.picComSinutestDevice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picComSinutestDevice.TabIndex = 212;
            this.picComSinutestDevice.TabStop = false;
            // 
            // picComDevicePC
            // 
            this.picComDevicePC.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picComDevicePC.BackColor = System.Drawing.Color.Transparent;
            this.picComDevicePC.Image = global::SelbeNor.Properties.Resources.error;
            this.picComDevicePC.Location = new System.Drawing.Point(867, 245);
            this.picComDevicePC.Name = "picComDevicePC";
            this.picComDevicePC.Size = new System.Drawing.Size(32, 32);
            this.picComDevicePC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picComDevicePC.TabIndex = 212;
            this.picComDevicePC.TabStop = false;
            this.picComDevicePC.Paint += new System.Windows.Forms.PaintEventHandler(this.picComDevicePC_Paint);
            // 
            // picComPCWWW
            // 
            this.picComPCWWW.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picComPCWWW.BackColor = System.Drawing.Color.Transparent;
            this.picComPCWWW.Image = global::SelbeNor.Properties.Resources.error;
            this.picComPCWWW.Location = new System.Drawing.Point(599, 329);
            this.picComPCWWW.Name = "picComPCWWW";
            this.picComPCWWW.Size = new System.Drawing.Size(32, 32);
            this.picComPCWWW.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picComPCWWW.TabIndex = 212;
            this.picComPCWWW.TabStop = false;
            // 
            // picComSinutestPC
            // 
            this.picComSinutestPC.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picComSinutestPC.BackColor = System.Drawing.Color.Transparent;
            this.picComSinutestPC.Image = global::SelbeNor.Properties.Resources.error;
            this.picComSinutestPC.Location = new System.Drawing.Point(509, 240);
            this.picComSinutestPC.Name = "picComSinutestPC";
            this.picComSinutestPC.Size = new System.Drawing.Size(32, 32);
            this.picComSinutestPC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picComSinutestPC.TabIndex = 212;
            this.picComSinutestPC.TabStop = false;
            this.picComSinutestPC.Paint += new System.Windows.Forms.PaintEventHandler(this.picComSinutestPC_Paint);
            // 
            // lblConnectionNavigate
            // 
            this.lblConnectionNavigate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblConnectionNavigate.AutoSize = true;
            this.lblConnectionNavigate.BackColor = System.Drawing.Color.White;
            this.lblConnectionNavigate.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblConnectionNavigate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
            this.lblConnectionNavigate.Location = new System.Drawing.Point(511, 46);
            this.lblConnectionNavigate.Name = "lblConnectionNavigate";
            this.lblConnectionNavigate.Size = new System.Drawing.Size(169, 15);
            this.lblConnectionNavigate.TabIndex = 211;
            this.lblConnectionNavigate.Text = "You can navigate to Extranet »";
            // 
            // lnkExtranet
            // 
            this.lnkExtranet.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lnkExtranet.AutoSize = true;
            this.lnkExtranet.BackColor = System.Drawing.Color.White;
            this.lnkExtranet.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.lnkExtranet.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
            this.lnkExtranet.Location = new System.Drawing.Point(681, 46);
            this.lnkExtranet.Name = "lnkExtranet";
            this.lnkExtranet.Size = new System.Drawing.Size(157, 16);
            this.lnkExtranet.TabIndex = 205;
            this.lnkExtranet.TabStop = true;
            this.lnkExtranet.Text = "extranet.vendor.example";
            this.lnkExtranet.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
            this.lnkExtranet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtranet_LinkClicked);
            // 
            // pictureBoxSinutestCheckerConnection
            // 
            this.pictureBoxSinutestCheckerConnection.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSinutestCheckerConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxSinutestCheckerConnection.Image = global::SelbeNor.Properties.Resources.SinutestBLANKConnectionTest;
            this.pictureBoxSinutestCheckerConnection.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxSinutestCheckerConnection.Name = "pictureBoxSinutestCheckerConnection";
            this.pictureBoxSinutestCheckerConnection.Size = new System.Drawing.Size(1355, 520);
            this.pictureBoxSinutestCheckerConnection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxSinutestCheckerConnection.TabIndex = 206;
            this.pictureBoxSinutestCheckerConnection.TabStop = false;
            this.pictureBoxSinutestCheckerConnection.Click += new System.EventHandler(this.pictureBoxSinutestCheckerConnection_Click);
            // 
            // ultraTabPageControlEquInfo
            // 
            this.ultraTabPageControlEquInfo.AutoScroll = true;
            this.ultraTabPageControlEquInfo.Controls.Add(this.tableLayoutEquipInfo);
            this.ultraTabPageControlEquInfo.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControlEquInfo.Name = "ultraTabPageControlEquInfo";
            this.ultraTabPageControlEquInfo.Size = new System.Drawing.Size(1355, 520);
            // 
            // tableLayoutEquipInfo
            // 
            this.tableLayoutEquipInfo.AutoScroll = true;
            this.tableLayoutEquipInfo.BackColor = System.Drawing.Color.White;
            this.tableLayoutEquipInfo.ColumnCount = 1;
            this.tableLayoutEquipInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutEquipInfo.Controls.Add(this.gbInitCompanyInfo, 0, 3);
            this.tableLayoutEquipInfo.Controls.Add(this.gbInitStatusInfo, 0, 2);
            this.tableLayoutEquipInfo.Controls.Add(this.gbInitExtranetInfo, 0, 1);
            this.tableLayoutEquipInfo.Controls.Add(this.gbInitInfo, 0, 0);
            this.tableLayoutEquipInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutEquipInfo.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutEquipInfo.Name = "tableLayoutEquipInfo";
            this.tableLayoutEquipInfo.Padding = new System.Windows.Forms.Padding(4);
            this.tableLayoutEquipInfo.RowCount = 5;
            this.tableLayoutEquipInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutEquipInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutEquipInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutEquipInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutEquipInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutEquipInfo.Size = new System.Drawing.Size(1355, 520);
            this.tableLayoutEquipInfo.TabIndex = 0;
            this.tableLayoutEquipInfo.Visible = false;
            // 
            // gbInitCompanyInfo
            // 
            this.gbInitCompanyInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gbInitCompanyInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.UltraFlatXP;
            appearance20.BackColor = System.Drawing.SystemColors.Control;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            this.gbInitCompanyInfo.ContentAreaAppearance = appearance20;
            this.gbInitCompanyInfo.ContentPadding.Bottom = 3;
            this.gbInitCompanyInfo.ContentPadding.Left = 3;
            this.gbInitCompanyInfo.ContentPadding.Right = 3;
            this.gbInitCompanyInfo.ContentPadding.Top = 3;
            this.gbInitCompanyInfo.Controls.Add(this.txtLblCompanyAdminEmail);
            this.gbInitCompanyInfo.Controls.Add(this.txtLblContactEmail);
            this.gbInitCompanyInfo.Controls.Add(this.lblArrowExtranet);
            this.gbInitCompanyInfo.Controls.Add(this.btnRefreshAssignementInfo);
            this.gbInitCompanyInfo.Controls.Add(this.lnkExtranetCompanies);
            this.gbInitCompanyInfo.Controls.Add(this.lblContactEmail);
            this.gbInitCompanyInfo.Controls.Add(this.txtLblCompanyCountry);
            this.gbInitCompanyInfo.Controls.Add(this.txtLblCompanyRegion);
            this.gbInitCompanyInfo.Controls.Add(this.lblCompanyCountry);
            this.gbInitCompanyInfo.Controls.Add(this.lblCompanyRegion);
            this.gbInitCompanyInfo.Controls.Add(this.txtLblCompanyCity);
            this.gbInitCompanyInfo.Controls.Add(this.txtLblCompanyZip);
            this.gbInitCompanyInfo.Controls.Add(this.lblCompanyCity);
            this.gbInitCompanyInfo.Controls.Add(this.lblCompanyEmail);
            this.gbInitCompanyInfo.Controls.Add(this.txtLblCompanyAddressLine2);
            this.gbInitCompanyInfo.Controls.Add(this.txtLblCompanyAddressLine1);
            this.gbInitCompanyInfo.Controls.Add(this.lblCompanyAdress);
            this.gbInitCompanyInfo.Controls.Add(this.txtLblAssignedToTitle);
            this.gbInitCompanyInfo.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.gbInitCompanyInfo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.LeftTop;
            this.gbInitCompanyInfo.Location = new System.Drawing.Point(143, 556);
            this.gbInitCompanyInfo.Name = "gbInitCompanyInfo";
            this.gbInitCompanyInfo.Size = new System.Drawing.Size(1051, 147);
            this.gbInitCompanyInfo.TabIndex = 3;
            this.gbInitCompanyInfo.Text = "Assigned to";
            // 
            // txtLblCompanyAdminEmail
            // 
            this.txtLblCompanyAdminEmail.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyAdminEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyAdminEmail.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLblCompanyAdminEmail.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.txtLblCompanyAdminEmail.Location = new System.Drawing.Point(117, 59);
            this.txtLblCompanyAdminEmail.Multiline = true;
            this.txtLblCompanyAdminEmail.Name = "txtLblCompanyAdminEmail";
            this.txtLblCompanyAdminEmail.ReadOnly = true;
            this.txtLblCompanyAdminEmail.Size = new System.Drawing.Size(421, 40);
            this.txtLblCompanyAdminEmail.TabIndex = 150;
            this.txtLblCompanyAdminEmail.TabStop = false;
            this.txtLblCompanyAdminEmail.Text = "-";
            this.txtLblCompanyAdminEmail.WordWrap = false;
            // 
            // txtLblContactEmail
            // 
            this.txtLblContactEmail.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblContactEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblContactEmail.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLblContactEmail.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.txtLblContactEmail.Location = new System.Drawing.Point(117, 102);
            this.txtLblContactEmail.Multiline = true;
            this.txtLblContactEmail.Name = "txtLblContactEmail";
            this.txtLblContactEmail.ReadOnly = true;
            this.txtLblContactEmail.Size = new System.Drawing.Size(421, 40);
            this.txtLblContactEmail.TabIndex = 149;
            this.txtLblContactEmail.TabStop = false;
            this.txtLblContactEmail.Text = "-";
            this.txtLblContactEmail.WordWrap = false;
            // 
            // lblArrowExtranet
            // 
            this.lblArrowExtranet.AutoSize = true;
            this.lblArrowExtranet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArrowExtranet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
            this.lblArrowExtranet.Location = new System.Drawing.Point(97, 4);
            this.lblArrowExtranet.Name = "lblArrowExtranet";
            this.lblArrowExtranet.Size = new System.Drawing.Size(14, 15);
            this.lblArrowExtranet.TabIndex = 145;
            this.lblArrowExtranet.Text = "»";
            // 
            // btnRefreshAssignementInfo
            // 
            this.btnRefreshAssignementInfo.FlatAppearance.BorderSize = 0;
            this.btnRefreshAssignementInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshAssignementInfo.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshAssignementInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnRefreshAssignementInfo.Image = global::SelbeNor.Properties.Resources.refresh;
            this.btnRefreshAssignementInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshAssignementInfo.Location = new System.Drawing.Point(825, 0);
            this.btnRefreshAssignementInfo.Name = "btnRefreshAssignementInfo";
            this.btnRefreshAssignementInfo.Size = new System.Drawing.Size(232, 22);
            this.btnRefreshAssignementInfo.TabIndex = 1;
            this.btnRefreshAssignementInfo.Text = "Reload assignment info from Extranet";
            this.btnRefreshAssignementInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefreshAssignementInfo.UseVisualStyleBackColor = false;
            this.btnRefreshAssignementInfo.Click += new System.EventHandler(this.btnRefreshAssignmentInfo_Click);
            // 
            // lnkExtranetCompanies
            // 
            this.lnkExtranetCompanies.AutoSize = true;
            this.lnkExtranetCompanies.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkExtranetCompanies.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
            this.lnkExtranetCompanies.Location = new System.Drawing.Point(109, 6);
            this.lnkExtranetCompanies.Name = "lnkExtranetCompanies";
            this.lnkExtranetCompanies.Size = new System.Drawing.Size(54, 16);
            this.lnkExtranetCompanies.TabIndex = 0;
            this.lnkExtranetCompanies.TabStop = true;
            this.lnkExtranetCompanies.Text = "extranet";
            this.lnkExtranetCompanies.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkExtranetCompanies.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
            this.lnkExtranetCompanies.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtranetCompanies_LinkClicked);
            // 
            // lblContactEmail
            // 
            this.lblContactEmail.AutoSize = true;
            this.lblContactEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblContactEmail.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactEmail.ForeColor = System.Drawing.Color.Black;
            this.lblContactEmail.Location = new System.Drawing.Point(12, 102);
            this.lblContactEmail.Name = "lblContactEmail";
            this.lblContactEmail.Size = new System.Drawing.Size(93, 16);
            this.lblContactEmail.TabIndex = 143;
            this.lblContactEmail.Text = "Contact email:";
            // 
            // txtLblCompanyCountry
            // 
            this.txtLblCompanyCountry.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyCountry.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyCountry.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyCountry.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyCountry.Location = new System.Drawing.Point(610, 59);
            this.txtLblCompanyCountry.Name = "txtLblCompanyCountry";
            this.txtLblCompanyCountry.ReadOnly = true;
            this.txtLblCompanyCountry.Size = new System.Drawing.Size(213, 15);
            this.txtLblCompanyCountry.TabIndex = 141;
            this.txtLblCompanyCountry.TabStop = false;
            this.txtLblCompanyCountry.Text = "-";
            // 
            // txtLblCompanyRegion
            // 
            this.txtLblCompanyRegion.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyRegion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyRegion.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyRegion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyRegion.Location = new System.Drawing.Point(892, 58);
            this.txtLblCompanyRegion.Name = "txtLblCompanyRegion";
            this.txtLblCompanyRegion.ReadOnly = true;
            this.txtLblCompanyRegion.Size = new System.Drawing.Size(146, 15);
            this.txtLblCompanyRegion.TabIndex = 140;
            this.txtLblCompanyRegion.TabStop = false;
            this.txtLblCompanyRegion.Text = "-";
            // 
            // lblCompanyCountry
            // 
            this.lblCompanyCountry.AutoSize = true;
            this.lblCompanyCountry.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyCountry.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyCountry.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyCountry.Location = new System.Drawing.Point(550, 59);
            this.lblCompanyCountry.Name = "lblCompanyCountry";
            this.lblCompanyCountry.Size = new System.Drawing.Size(56, 16);
            this.lblCompanyCountry.TabIndex = 139;
            this.lblCompanyCountry.Text = "Country:";
            // 
            // lblCompanyRegion
            // 
            this.lblCompanyRegion.AutoSize = true;
            this.lblCompanyRegion.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyRegion.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyRegion.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyRegion.Location = new System.Drawing.Point(834, 58);
            this.lblCompanyRegion.Name = "lblCompanyRegion";
            this.lblCompanyRegion.Size = new System.Drawing.Size(52, 16);
            this.lblCompanyRegion.TabIndex = 138;
            this.lblCompanyRegion.Text = "Region:";
            // 
            // txtLblCompanyCity
            // 
            this.txtLblCompanyCity.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyCity.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyCity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyCity.Location = new System.Drawing.Point(689, 81);
            this.txtLblCompanyCity.Name = "txtLblCompanyCity";
            this.txtLblCompanyCity.ReadOnly = true;
            this.txtLblCompanyCity.Size = new System.Drawing.Size(340, 15);
            this.txtLblCompanyCity.TabIndex = 137;
            this.txtLblCompanyCity.TabStop = false;
            this.txtLblCompanyCity.Text = "-";
            // 
            // txtLblCompanyZip
            // 
            this.txtLblCompanyZip.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyZip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyZip.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyZip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyZip.Location = new System.Drawing.Point(611, 81);
            this.txtLblCompanyZip.Name = "txtLblCompanyZip";
            this.txtLblCompanyZip.ReadOnly = true;
            this.txtLblCompanyZip.Size = new System.Drawing.Size(72, 15);
            this.txtLblCompanyZip.TabIndex = 135;
            this.txtLblCompanyZip.TabStop = false;
            this.txtLblCompanyZip.Text = "-";
            // 
            // lblCompanyCity
            // 
            this.lblCompanyCity.AutoSize = true;
            this.lblCompanyCity.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyCity.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyCity.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyCity.Location = new System.Drawing.Point(552, 81);
            this.lblCompanyCity.Name = "lblCompanyCity";
            this.lblCompanyCity.Size = new System.Drawing.Size(33, 16);
            this.lblCompanyCity.TabIndex = 136;
            this.lblCompanyCity.Text = "City:";
            // 
            // lblCompanyEmail
            // 
            this.lblCompanyEmail.AutoSize = true;
            this.lblCompanyEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyEmail.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyEmail.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyEmail.Location = new System.Drawing.Point(12, 59);
            this.lblCompanyEmail.Name = "lblCompanyEmail";
            this.lblCompanyEmail.Size = new System.Drawing.Size(105, 16);
            this.lblCompanyEmail.TabIndex = 134;
            this.lblCompanyEmail.Text = "Company email:";
            // 
            // txtLblCompanyAddressLine2
            // 
            this.txtLblCompanyAddressLine2.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyAddressLine2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyAddressLine2.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyAddressLine2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyAddressLine2.Location = new System.Drawing.Point(611, 123);
            this.txtLblCompanyAddressLine2.Multiline = true;
            this.txtLblCompanyAddressLine2.Name = "txtLblCompanyAddressLine2";
            this.txtLblCompanyAddressLine2.ReadOnly = true;
            this.txtLblCompanyAddressLine2.Size = new System.Drawing.Size(400, 15);
            this.txtLblCompanyAddressLine2.TabIndex = 132;
            this.txtLblCompanyAddressLine2.TabStop = false;
            this.txtLblCompanyAddressLine2.Text = "-";
            // 
            // txtLblCompanyAddressLine1
            // 
            this.txtLblCompanyAddressLine1.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyAddressLine1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyAddressLine1.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyAddressLine1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyAddressLine1.Location = new System.Drawing.Point(611, 103);
            this.txtLblCompanyAddressLine1.Multiline = true;
            this.txtLblCompanyAddressLine1.Name = "txtLblCompanyAddressLine1";
            this.txtLblCompanyAddressLine1.ReadOnly = true;
            this.txtLblCompanyAddressLine1.Size = new System.Drawing.Size(400, 15);
            this.txtLblCompanyAddressLine1.TabIndex = 130;
            this.txtLblCompanyAddressLine1.TabStop = false;
            this.txtLblCompanyAddressLine1.Text = "-";
            // 
            // lblCompanyAdress
            // 
            this.lblCompanyAdress.AutoSize = true;
            this.lblCompanyAdress.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyAdress.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyAdress.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyAdress.Location = new System.Drawing.Point(550, 103);
            this.lblCompanyAdress.Name = "lblCompanyAdress";
            this.lblCompanyAdress.Size = new System.Drawing.Size(58, 16);
            this.lblCompanyAdress.TabIndex = 131;
            this.lblCompanyAdress.Text = "Address:";
            // 
            // txtLblAssignedToTitle
            // 
            this.txtLblAssignedToTitle.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblAssignedToTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblAssignedToTitle.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblAssignedToTitle.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtLblAssignedToTitle.Location = new System.Drawing.Point(15, 38);
            this.txtLblAssignedToTitle.Name = "txtLblAssignedToTitle";
            this.txtLblAssignedToTitle.ReadOnly = true;
            this.txtLblAssignedToTitle.Size = new System.Drawing.Size(455, 15);
            this.txtLblAssignedToTitle.TabIndex = 128;
            this.txtLblAssignedToTitle.TabStop = false;
            this.txtLblAssignedToTitle.Text = "-";
            // 
            // gbInitStatusInfo
            // 
            this.gbInitStatusInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gbInitStatusInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.UltraFlatXP;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BorderColor = System.Drawing.Color.Silver;
            this.gbInitStatusInfo.ContentAreaAppearance = appearance21;
            this.gbInitStatusInfo.ContentPadding.Bottom = 3;
            this.gbInitStatusInfo.ContentPadding.Left = 3;
            this.gbInitStatusInfo.ContentPadding.Right = 3;
            this.gbInitStatusInfo.ContentPadding.Top = 3;
            this.gbInitStatusInfo.Controls.Add(this.labelSinutestCalibratedStaus);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
