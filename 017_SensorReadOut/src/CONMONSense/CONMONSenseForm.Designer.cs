namespace SensorReadout.CONMONSense
{
  partial class CONMONSenseForm
  {
    private void InitializeComponent()
    {
        Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CONMONSenseForm));
        this.ultraTabPageWelcome = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        this.connectionPictureBox = new System.Windows.Forms.PictureBox();
        this.ultraTabPageCONMONSenseInfo = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        this.tableLayoutPanelCONMONSenseInfo = new System.Windows.Forms.TableLayoutPanel();
        this.ultraGroupBoxExtranetSensorInfo = new Infragistics.Win.Misc.UltraGroupBox();
        this.tbExtranetSensorVerifDate = new System.Windows.Forms.TextBox();
        this.labelExtranetVerifDate = new System.Windows.Forms.Label();
        this.tbExtranetFirmware = new System.Windows.Forms.TextBox();
        this.labelExtranetFirmware = new System.Windows.Forms.Label();
        this.btnRefreshSensorInfo = new System.Windows.Forms.Button();
        this.tbExtranetPcbComment = new System.Windows.Forms.TextBox();
        this.labelExtranetPcbComment = new System.Windows.Forms.Label();
        this.tbExtranetPcbNo = new System.Windows.Forms.TextBox();
        this.tbExtranetBatchYear = new System.Windows.Forms.TextBox();
        this.tbExtranetBatchMonth = new System.Windows.Forms.TextBox();
        this.tbExtranetBatchNo = new System.Windows.Forms.TextBox();
        this.tbExtranetIssue = new System.Windows.Forms.TextBox();
        this.tbExtranetPcbSerialId = new System.Windows.Forms.TextBox();
        this.tbExtranetSensorComment = new System.Windows.Forms.TextBox();
        this.labelExtranetSensorComment = new System.Windows.Forms.Label();
        this.tbExtranetSensorCalibDate = new System.Windows.Forms.TextBox();
        this.tbExtranetSensorType = new System.Windows.Forms.TextBox();
        this.tbExtranetGARRALIAOrderNo = new System.Windows.Forms.TextBox();
        this.tbExtranetDealerPoNo = new System.Windows.Forms.TextBox();
        this.tbExtranetAssignedCompanyID = new System.Windows.Forms.TextBox();
        this.tbExtranetEqNo = new System.Windows.Forms.TextBox();
        this.cbExtranetDemo = new System.Windows.Forms.CheckBox();
        this.labelExtranetDemo = new System.Windows.Forms.Label();
        this.icoLnkExtranetSensor = new System.Windows.Forms.Label();
        this.lnkExtranetSensor = new System.Windows.Forms.LinkLabel();
        this.labelExtranetBatchYear = new System.Windows.Forms.Label();
        this.labelExtranetBatchMonth = new System.Windows.Forms.Label();
        this.labelExtranetAssignInfo = new System.Windows.Forms.Label();
        this.labelExtranetIssue = new System.Windows.Forms.Label();
        this.labelExtranetBatchNo = new System.Windows.Forms.Label();
        this.labelExtranetSensorType = new System.Windows.Forms.Label();
        this.labelExtranetPcbNo = new System.Windows.Forms.Label();
        this.labelExtranetAssignedCompany = new System.Windows.Forms.Label();
        this.labelExtranetPcbSerialId = new System.Windows.Forms.Label();
        this.labelExtranetCalibDate = new System.Windows.Forms.Label();
        this.labelExtranetEqNo = new System.Windows.Forms.Label();
        this.labelExtranetDealerPo = new System.Windows.Forms.Label();
        this.labelExtranetGARRALIAOrder = new System.Windows.Forms.Label();
        this.ultraGroupBoxSensorInfo = new Infragistics.Win.Misc.UltraGroupBox();
        this.button1 = new System.Windows.Forms.Button();
        this.tbSensorVerifDate = new System.Windows.Forms.TextBox();
        this.labelVerifDate = new System.Windows.Forms.Label();
        this.tbFirmware = new System.Windows.Forms.TextBox();
        this.labelFirmware = new System.Windows.Forms.Label();
        this.labelPcbInfo = new System.Windows.Forms.Label();
        this.labelPcbCommentInfo = new System.Windows.Forms.Label();
        this.labelSensorCommentInfo = new System.Windows.Forms.Label();
        this.labelDemoInfo = new System.Windows.Forms.Label();
        this.labelGARRALIAPoInfo = new System.Windows.Forms.Label();
        this.labelDealerPoNoInfo = new System.Windows.Forms.Label();
        this.tbPcbNo = new System.Windows.Forms.TextBox();
        this.tbPcbSerialId = new System.Windows.Forms.TextBox();
        this.tbIssue = new System.Windows.Forms.TextBox();
        this.tbSensorCalibDate = new System.Windows.Forms.TextBox();
        this.tbSensorType = new System.Windows.Forms.TextBox();
        this.labelSensorInfoText = new System.Windows.Forms.Label();
        this.panelLineSensorInfo = new System.Windows.Forms.Panel();
        this.tbPcbComment = new System.Windows.Forms.TextBox();
        this.labelPcbComment = new System.Windows.Forms.Label();
        this.tbSensorComment = new System.Windows.Forms.TextBox();
        this.labelSensorComment = new System.Windows.Forms.Label();
        this.cbDemo = new System.Windows.Forms.CheckBox();
        this.labelDemo = new System.Windows.Forms.Label();
        this.btnSaveSensorInfo = new System.Windows.Forms.Button();
        this.buttonEquipmentNoMinus = new System.Windows.Forms.Button();
        this.buttonEquipmentNoPlus = new System.Windows.Forms.Button();
        this.tbBatchYear = new System.Windows.Forms.MaskedTextBox();
        this.tbEqNo = new System.Windows.Forms.MaskedTextBox();
        this.tbBatchMonth = new System.Windows.Forms.MaskedTextBox();
        this.labelBatchYear = new System.Windows.Forms.Label();
        this.labelBatchMonth = new System.Windows.Forms.Label();
        this.tbBatchNo = new System.Windows.Forms.TextBox();
        this.tbDealerPoNo = new System.Windows.Forms.TextBox();
        this.labelAssignInfo = new System.Windows.Forms.Label();
        this.labelIssue = new System.Windows.Forms.Label();
        this.tbAssignedCompanyID = new System.Windows.Forms.MaskedTextBox();
        this.labelBatchNo = new System.Windows.Forms.Label();
        this.tbGARRALIAOrderNo = new System.Windows.Forms.MaskedTextBox();
        this.labelSensorType = new System.Windows.Forms.Label();
        this.labelPcbNo = new System.Windows.Forms.Label();
        this.labelAssignedCompany = new System.Windows.Forms.Label();
        this.labelPcbSerialId = new System.Windows.Forms.Label();
        this.labelCalibDate = new System.Windows.Forms.Label();
        this.labelEqNo = new System.Windows.Forms.Label();
        this.labelDealerPo = new System.Windows.Forms.Label();
        this.labelGARRALIAOrder = new System.Windows.Forms.Label();
        this.ultraGroupBoxAssignedTo = new Infragistics.Win.Misc.UltraGroupBox();
        this.icoLnkExtranetAssignedTo = new System.Windows.Forms.Label();
        this.btnRefreshAssignmentInfo = new System.Windows.Forms.Button();
        this.lnkExtranetCompanies = new System.Windows.Forms.LinkLabel();
        this.txtLblContactEmail = new System.Windows.Forms.TextBox();
        this.labelContactEmail = new System.Windows.Forms.Label();
        this.txtLblCompanyCountry = new System.Windows.Forms.TextBox();
        this.txtLblCompanyRegion = new System.Windows.Forms.TextBox();
        this.labelCompanyCountry = new System.Windows.Forms.Label();
        this.labelCompanyRegion = new System.Windows.Forms.Label();
        this.txtLblCompanyCity = new System.Windows.Forms.TextBox();
        this.txtLblCompanyZip = new System.Windows.Forms.TextBox();
        this.labelCompanyCity = new System.Windows.Forms.Label();
        this.txtLblCompanyAdminEmail = new System.Windows.Forms.TextBox();
        this.labelCompanyEmail = new System.Windows.Forms.Label();
        this.txtLblCompanyAddressLine2 = new System.Windows.Forms.TextBox();
        this.txtLblCompanyAddressLine1 = new System.Windows.Forms.TextBox();
        this.labelCompanyAddress = new System.Windows.Forms.Label();
        this.txtLblAssignedToTitle = new System.Windows.Forms.TextBox();
        this.ultraGroupBoxStatus = new Infragistics.Win.Misc.UltraGroupBox();
        this.picBoxSensorVerifStatusValue = new System.Windows.Forms.PictureBox();
        this.labelSensorVerifiedStatus = new System.Windows.Forms.Label();
        this.picBoxSensorLTWStatusValue = new System.Windows.Forms.PictureBox();
        this.labelSensorLTWStatus = new System.Windows.Forms.Label();
        this.picBoxSensorCalibStatusValue = new System.Windows.Forms.PictureBox();
        this.labelSensorCalibratedStatus = new System.Windows.Forms.Label();
        this.picBoxSensorRegisteredStatusValue = new System.Windows.Forms.PictureBox();
        this.labelSensorRegisteredStaus = new System.Windows.Forms.Label();
        this.picBoxPcbRegisteredStausValue = new System.Windows.Forms.PictureBox();
        this.labelPcbRegisteredStaus = new System.Windows.Forms.Label();
        this.ultraTabPageVerification = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        this.tableVerification = new System.Windows.Forms.TableLayoutPanel();
        this.gbReportOptions = new Infragistics.Win.Misc.UltraGroupBox();
        this.cbMicrophoneDAQEqNo = new System.Windows.Forms.ComboBox();
        this.tbMultimeterCalibDueDate = new System.Windows.Forms.TextBox();
        this.tbMicrophoneCalibDueDate = new System.Windows.Forms.TextBox();
        this.cbMultimeterEqNo = new System.Windows.Forms.ComboBox();
        this.lblVerifValuesUsed = new System.Windows.Forms.Label();
        this.separatorLineVerification = new System.Windows.Forms.Panel();
        this.lblActionsPrinter = new System.Windows.Forms.Label();
        this.comboBoxPrinter = new System.Windows.Forms.ComboBox();
        this.checkBoxDocPrint = new System.Windows.Forms.CheckBox();
        this.checkBoxDocOpen = new System.Windows.Forms.CheckBox();
        this.lblActionsAfterReport = new System.Windows.Forms.Label();
        this.tbReportDir = new System.Windows.Forms.TextBox();
        this.lblActionsSaveReport = new System.Windows.Forms.Label();
        this.btnReportPathBrowse = new System.Windows.Forms.Button();
        this.lblMicroCalibDueDate = new System.Windows.Forms.Label();
        this.lblMicroCalibOnDate = new System.Windows.Forms.Label();
        this.lblReport = new System.Windows.Forms.Label();
        this.lblQCDeviceInfo = new System.Windows.Forms.Label();
        this.lblMicroEqNo = new System.Windows.Forms.Label();
        this.lblMultimeterEqNo = new System.Windows.Forms.Label();
        this.gbVerification = new Infragistics.Win.Misc.UltraGroupBox();
        this.lblHetResFeqNotNecess = new System.Windows.Forms.Label();
        this.panel1 = new System.Windows.Forms.Panel();
        this.btnGenerateReport = new System.Windows.Forms.Button();
        this.tableVerificationValues = new System.Windows.Forms.TableLayoutPanel();
        this.numUpDownHeterodResFrequ = new System.Windows.Forms.NumericUpDown();
        this.numUpDownMeasSignal = new System.Windows.Forms.NumericUpDown();
        this.lblSignalType = new System.Windows.Forms.Label();
        this.lblBackgroundNoise = new System.Windows.Forms.Label();
        this.lblHeterodynedRes = new System.Windows.Forms.Label();
        this.lblReadingValues = new System.Windows.Forms.Label();
        this.lblLimitValues = new System.Windows.Forms.Label();
        this.lblMinValues = new System.Windows.Forms.Label();
        this.lblMaxValues = new System.Windows.Forms.Label();
        this.lblBackNoiseMinValues = new System.Windows.Forms.Label();
        this.lblBackNoiseMaxValues = new System.Windows.Forms.Label();
        this.lblMeasSignalMinValues = new System.Windows.Forms.Label();
        this.lblMeasSignalMaxValues = new System.Windows.Forms.Label();
        this.lblHeterResMinValues = new System.Windows.Forms.Label();
        this.lblHeterResMaxValues = new System.Windows.Forms.Label();
        this.lblMeasuredSignal = new System.Windows.Forms.Label();
        this.numUpDownBackgroundNoise = new System.Windows.Forms.NumericUpDown();
        this.ultraTabPageCalibration = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
        this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.ultraTabControlCenter = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
        this.ultraTabSharedControlsPage5 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
        this.ultraTabControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
        this.ultraTabSharedControlsPage4 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
        this.ultraPanelTop = new Infragistics.Win.Misc.UltraPanel();
        this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
        this.labelSensorComPort = new System.Windows.Forms.Label();
        this.cbPortCom = new System.Windows.Forms.ComboBox();
        this.buttonConnect = new System.Windows.Forms.Button();
        this.buttonDisconnect = new System.Windows.Forms.Button();
        this.buttonScan = new System.Windows.Forms.Button();
        this.labelSensorConnectedStatus = new System.Windows.Forms.Label();
        this.pbSensorConnectedStatus = new System.Windows.Forms.PictureBox();
        this.labelTopPcbNo = new System.Windows.Forms.Label();
        this.tbTopPcbNo = new System.Windows.Forms.TextBox();
        this.labelTopSensorEqNo = new System.Windows.Forms.Label();
        this.tbTopEqNo = new System.Windows.Forms.TextBox();
        this.ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
        this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
        this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
        this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
        this.ultraTabPageWelcome.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.connectionPictureBox)).BeginInit();
        this.ultraTabPageCONMONSenseInfo.SuspendLayout();
        this.tableLayoutPanelCONMONSenseInfo.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxExtranetSensorInfo)).BeginInit();
        this.ultraGroupBoxExtranetSensorInfo.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxSensorInfo)).BeginInit();
        this.ultraGroupBoxSensorInfo.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxAssignedTo)).BeginInit();
        this.ultraGroupBoxAssignedTo.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxStatus)).BeginInit();
        this.ultraGroupBoxStatus.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picBoxSensorVerifStatusValue)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picBoxSensorLTWStatusValue)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picBoxSensorCalibStatusValue)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picBoxSensorRegisteredStatusValue)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picBoxPcbRegisteredStausValue)).BeginInit();
        this.ultraTabPageVerification.SuspendLayout();
        this.tableVerification.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions)).BeginInit();
        this.gbReportOptions.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gbVerification)).BeginInit();
        this.gbVerification.SuspendLayout();
        this.tableVerificationValues.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numUpDownHeterodResFrequ)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numUpDownMeasSignal)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numUpDownBackgroundNoise)).BeginInit();
        this.ultraTabPageControl5.SuspendLayout();
        this.ultraTabPageControl2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCenter)).BeginInit();
        this.ultraTabControlCenter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl2)).BeginInit();
        this.ultraTabControl2.SuspendLayout();
        this.ultraPanelTop.ClientArea.SuspendLayout();
        this.ultraPanelTop.SuspendLayout();
        this.flowLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbSensorConnectedStatus)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
        this.ultraTabControl.SuspendLayout();
        this.SuspendLayout();
        // 
        // ultraTabPageWelcome
        // 
        this.ultraTabPageWelcome.Controls.Add(this.connectionPictureBox);
        this.ultraTabPageWelcome.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraTabPageWelcome.Name = "ultraTabPageWelcome";
        this.ultraTabPageWelcome.Size = new System.Drawing.Size(1212, 488);
        // 
        // connectionPictureBox
        // 
        this.connectionPictureBox.BackColor = System.Drawing.Color.Transparent;
        this.connectionPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.connectionPictureBox.Image = global::SensorReadout.Properties.Resources.CONMONSense;
        this.connectionPictureBox.Location = new System.Drawing.Point(0, 0);
        this.connectionPictureBox.MinimumSize = new System.Drawing.Size(300, 300);
        this.connectionPictureBox.Name = "connectionPictureBox";
        this.connectionPictureBox.Size = new System.Drawing.Size(1212, 488);
        this.connectionPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.connectionPictureBox.TabIndex = 1;
        this.connectionPictureBox.TabStop = false;
        // 
        // ultraTabPageCONMONSenseInfo
        // 
        this.ultraTabPageCONMONSenseInfo.Controls.Add(this.tableLayoutPanelCONMONSenseInfo);
        this.ultraTabPageCONMONSenseInfo.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraTabPageCONMONSenseInfo.Name = "ultraTabPageCONMONSenseInfo";
        this.ultraTabPageCONMONSenseInfo.Size = new System.Drawing.Size(1212, 488);
        // 
        // tableLayoutPanelCONMONSenseInfo
        // 
        this.tableLayoutPanelCONMONSenseInfo.AutoScroll = true;
        this.tableLayoutPanelCONMONSenseInfo.BackColor = System.Drawing.Color.White;
        this.tableLayoutPanelCONMONSenseInfo.ColumnCount = 1;
        this.tableLayoutPanelCONMONSenseInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelCONMONSenseInfo.Controls.Add(this.ultraGroupBoxExtranetSensorInfo, 0, 1);
        this.tableLayoutPanelCONMONSenseInfo.Controls.Add(this.ultraGroupBoxSensorInfo, 0, 0);
        this.tableLayoutPanelCONMONSenseInfo.Controls.Add(this.ultraGroupBoxAssignedTo, 0, 3);
        this.tableLayoutPanelCONMONSenseInfo.Controls.Add(this.ultraGroupBoxStatus, 0, 2);
        this.tableLayoutPanelCONMONSenseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelCONMONSenseInfo.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelCONMONSenseInfo.Name = "tableLayoutPanelCONMONSenseInfo";
        this.tableLayoutPanelCONMONSenseInfo.Padding = new System.Windows.Forms.Padding(4);
        this.tableLayoutPanelCONMONSenseInfo.RowCount = 5;
        this.tableLayoutPanelCONMONSenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelCONMONSenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelCONMONSenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelCONMONSenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelCONMONSenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanelCONMONSenseInfo.Size = new System.Drawing.Size(1212, 488);
        this.tableLayoutPanelCONMONSenseInfo.TabIndex = 0;
        this.tableLayoutPanelCONMONSenseInfo.Visible = false;
        // 
        // ultraGroupBoxExtranetSensorInfo
        // 
        this.ultraGroupBoxExtranetSensorInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.ultraGroupBoxExtranetSensorInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
        appearance33.BackColor = System.Drawing.SystemColors.Control;
        appearance33.BorderColor = System.Drawing.Color.Silver;
        this.ultraGroupBoxExtranetSensorInfo.ContentAreaAppearance = appearance33;
        this.ultraGroupBoxExtranetSensorInfo.ContentPadding.Bottom = 3;
        this.ultraGroupBoxExtranetSensorInfo.ContentPadding.Left = 3;
        this.ultraGroupBoxExtranetSensorInfo.ContentPadding.Right = 3;
        this.ultraGroupBoxExtranetSensorInfo.ContentPadding.Top = 3;
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetSensorVerifDate);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetVerifDate);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetFirmware);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetFirmware);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.btnRefreshSensorInfo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetPcbComment);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetPcbComment);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetPcbNo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetBatchYear);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetBatchMonth);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetBatchNo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetIssue);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetPcbSerialId);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetSensorComment);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetSensorComment);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetSensorCalibDate);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetSensorType);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetGARRALIAOrderNo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetDealerPoNo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetAssignedCompanyID);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.tbExtranetEqNo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.cbExtranetDemo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetDemo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.icoLnkExtranetSensor);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.lnkExtranetSensor);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetBatchYear);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetBatchMonth);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetAssignInfo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetIssue);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetBatchNo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetSensorType);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetPcbNo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetAssignedCompany);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetPcbSerialId);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetCalibDate);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetEqNo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetDealerPo);
        this.ultraGroupBoxExtranetSensorInfo.Controls.Add(this.labelExtranetGARRALIAOrder);
        this.ultraGroupBoxExtranetSensorInfo.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ultraGroupBoxExtranetSensorInfo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeftCorner;
        this.ultraGroupBoxExtranetSensorInfo.Location = new System.Drawing.Point(147, 266);
        this.ultraGroupBoxExtranetSensorInfo.Margin = new System.Windows.Forms.Padding(4);
        this.ultraGroupBoxExtranetSensorInfo.Name = "ultraGroupBoxExtranetSensorInfo";
        this.ultraGroupBoxExtranetSensorInfo.Size = new System.Drawing.Size(900, 191);
        this.ultraGroupBoxExtranetSensorInfo.TabIndex = 8;
        this.ultraGroupBoxExtranetSensorInfo.Text = "Extranet sensor info";
        // 
        // tbExtranetSensorVerifDate
        // 
        this.tbExtranetSensorVerifDate.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetSensorVerifDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetSensorVerifDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetSensorVerifDate.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetSensorVerifDate.Location = new System.Drawing.Point(383, 41);
        this.tbExtranetSensorVerifDate.Name = "tbExtranetSensorVerifDate";
        this.tbExtranetSensorVerifDate.ReadOnly = true;
        this.tbExtranetSensorVerifDate.Size = new System.Drawing.Size(145, 15);
        this.tbExtranetSensorVerifDate.TabIndex = 218;
        this.tbExtranetSensorVerifDate.TabStop = false;
        this.tbExtranetSensorVerifDate.Text = "-";
        // 
        // labelExtranetVerifDate
        // 
        this.labelExtranetVerifDate.AutoSize = true;
        this.labelExtranetVerifDate.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetVerifDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetVerifDate.Location = new System.Drawing.Point(304, 41);
        this.labelExtranetVerifDate.Name = "labelExtranetVerifDate";
        this.labelExtranetVerifDate.Size = new System.Drawing.Size(58, 16);
        this.labelExtranetVerifDate.TabIndex = 217;
        this.labelExtranetVerifDate.Text = "Verified: ";
        // 
        // tbExtranetFirmware
        // 
        this.tbExtranetFirmware.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetFirmware.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetFirmware.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetFirmware.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetFirmware.Location = new System.Drawing.Point(383, 89);
        this.tbExtranetFirmware.Name = "tbExtranetFirmware";
        this.tbExtranetFirmware.ReadOnly = true;
        this.tbExtranetFirmware.Size = new System.Drawing.Size(145, 15);
        this.tbExtranetFirmware.TabIndex = 216;
        this.tbExtranetFirmware.TabStop = false;
        this.tbExtranetFirmware.Text = "-";
        // 
        // labelExtranetFirmware
        // 
        this.labelExtranetFirmware.AutoSize = true;
        this.labelExtranetFirmware.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetFirmware.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetFirmware.Location = new System.Drawing.Point(304, 89);
        this.labelExtranetFirmware.Name = "labelExtranetFirmware";
        this.labelExtranetFirmware.Size = new System.Drawing.Size(64, 16);
        this.labelExtranetFirmware.TabIndex = 215;
        this.labelExtranetFirmware.Text = "Firmware:";
        // 
        // btnRefreshSensorInfo
        // 
        this.btnRefreshSensorInfo.FlatAppearance.BorderSize = 0;
        this.btnRefreshSensorInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnRefreshSensorInfo.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnRefreshSensorInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
        this.btnRefreshSensorInfo.Image = global::SensorReadout.Properties.Resources.refresh;
        this.btnRefreshSensorInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnRefreshSensorInfo.Location = new System.Drawing.Point(702, -2);
        this.btnRefreshSensorInfo.Name = "btnRefreshSensorInfo";
        this.btnRefreshSensorInfo.Size = new System.Drawing.Size(205, 22);
        this.btnRefreshSensorInfo.TabIndex = 19;
        this.btnRefreshSensorInfo.Text = "Reload sensor info from Extranet";
        this.btnRefreshSensorInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnRefreshSensorInfo.UseVisualStyleBackColor = false;
        this.btnRefreshSensorInfo.Click += new System.EventHandler(this.btnRefreshSensorInfo_Click);
        // 
        // tbExtranetPcbComment
        // 
        this.tbExtranetPcbComment.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetPcbComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetPcbComment.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetPcbComment.Location = new System.Drawing.Point(694, 107);
        this.tbExtranetPcbComment.Multiline = true;
        this.tbExtranetPcbComment.Name = "tbExtranetPcbComment";
        this.tbExtranetPcbComment.ReadOnly = true;
        this.tbExtranetPcbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.tbExtranetPcbComment.Size = new System.Drawing.Size(185, 72);
        this.tbExtranetPcbComment.TabIndex = 214;
        this.tbExtranetPcbComment.TabStop = false;
        // 
        // labelExtranetPcbComment
        // 
        this.labelExtranetPcbComment.AutoSize = true;
        this.labelExtranetPcbComment.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetPcbComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetPcbComment.Location = new System.Drawing.Point(690, 89);
        this.labelExtranetPcbComment.Name = "labelExtranetPcbComment";
        this.labelExtranetPcbComment.Size = new System.Drawing.Size(92, 16);
        this.labelExtranetPcbComment.TabIndex = 213;
        this.labelExtranetPcbComment.Text = "PCB comment:";
        // 
        // tbExtranetPcbNo
        // 
        this.tbExtranetPcbNo.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetPcbNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetPcbNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetPcbNo.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetPcbNo.Location = new System.Drawing.Point(740, 65);
        this.tbExtranetPcbNo.Name = "tbExtranetPcbNo";
        this.tbExtranetPcbNo.ReadOnly = true;
        this.tbExtranetPcbNo.Size = new System.Drawing.Size(138, 15);
        this.tbExtranetPcbNo.TabIndex = 212;
        this.tbExtranetPcbNo.TabStop = false;
        this.tbExtranetPcbNo.Text = "-";
        // 
        // tbExtranetBatchYear
        // 
        this.tbExtranetBatchYear.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetBatchYear.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetBatchYear.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetBatchYear.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetBatchYear.Location = new System.Drawing.Point(632, 137);
        this.tbExtranetBatchYear.Name = "tbExtranetBatchYear";
        this.tbExtranetBatchYear.ReadOnly = true;
        this.tbExtranetBatchYear.Size = new System.Drawing.Size(33, 15);
        this.tbExtranetBatchYear.TabIndex = 211;
        this.tbExtranetBatchYear.TabStop = false;
        this.tbExtranetBatchYear.Text = "-";
        // 
        // tbExtranetBatchMonth
        // 
        this.tbExtranetBatchMonth.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetBatchMonth.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetBatchMonth.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetBatchMonth.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetBatchMonth.Location = new System.Drawing.Point(632, 113);
        this.tbExtranetBatchMonth.Name = "tbExtranetBatchMonth";
        this.tbExtranetBatchMonth.ReadOnly = true;
        this.tbExtranetBatchMonth.Size = new System.Drawing.Size(33, 15);
        this.tbExtranetBatchMonth.TabIndex = 210;
        this.tbExtranetBatchMonth.TabStop = false;
        this.tbExtranetBatchMonth.Text = "-";
        // 
        // tbExtranetBatchNo
        // 
        this.tbExtranetBatchNo.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetBatchNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetBatchNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetBatchNo.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetBatchNo.Location = new System.Drawing.Point(632, 89);
        this.tbExtranetBatchNo.Name = "tbExtranetBatchNo";
        this.tbExtranetBatchNo.ReadOnly = true;
        this.tbExtranetBatchNo.Size = new System.Drawing.Size(33, 15);
        this.tbExtranetBatchNo.TabIndex = 209;
        this.tbExtranetBatchNo.TabStop = false;
        this.tbExtranetBatchNo.Text = "-";
        // 
        // tbExtranetIssue
        // 
        this.tbExtranetIssue.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetIssue.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetIssue.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetIssue.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetIssue.Location = new System.Drawing.Point(632, 65);
        this.tbExtranetIssue.Name = "tbExtranetIssue";
        this.tbExtranetIssue.ReadOnly = true;
        this.tbExtranetIssue.Size = new System.Drawing.Size(33, 15);
        this.tbExtranetIssue.TabIndex = 208;
        this.tbExtranetIssue.TabStop = false;
        this.tbExtranetIssue.Text = "-";
        // 
        // tbExtranetPcbSerialId
        // 
        this.tbExtranetPcbSerialId.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetPcbSerialId.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetPcbSerialId.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetPcbSerialId.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetPcbSerialId.Location = new System.Drawing.Point(632, 41);
        this.tbExtranetPcbSerialId.Name = "tbExtranetPcbSerialId";
        this.tbExtranetPcbSerialId.ReadOnly = true;
        this.tbExtranetPcbSerialId.Size = new System.Drawing.Size(246, 15);
        this.tbExtranetPcbSerialId.TabIndex = 207;
        this.tbExtranetPcbSerialId.TabStop = false;
        this.tbExtranetPcbSerialId.Text = "-";
        // 
        // tbExtranetSensorComment
        // 
        this.tbExtranetSensorComment.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetSensorComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetSensorComment.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetSensorComment.Location = new System.Drawing.Point(306, 135);
        this.tbExtranetSensorComment.Multiline = true;
        this.tbExtranetSensorComment.Name = "tbExtranetSensorComment";
        this.tbExtranetSensorComment.ReadOnly = true;
        this.tbExtranetSensorComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.tbExtranetSensorComment.Size = new System.Drawing.Size(220, 44);
        this.tbExtranetSensorComment.TabIndex = 206;
        this.tbExtranetSensorComment.TabStop = false;
        // 
        // labelExtranetSensorComment
        // 
        this.labelExtranetSensorComment.AutoSize = true;
        this.labelExtranetSensorComment.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetSensorComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetSensorComment.Location = new System.Drawing.Point(303, 113);
        this.labelExtranetSensorComment.Name = "labelExtranetSensorComment";
        this.labelExtranetSensorComment.Size = new System.Drawing.Size(107, 16);
        this.labelExtranetSensorComment.TabIndex = 205;
        this.labelExtranetSensorComment.Text = "Sensor comment:";
        // 
        // tbExtranetSensorCalibDate
        // 
        this.tbExtranetSensorCalibDate.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetSensorCalibDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetSensorCalibDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetSensorCalibDate.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetSensorCalibDate.Location = new System.Drawing.Point(383, 65);
        this.tbExtranetSensorCalibDate.Name = "tbExtranetSensorCalibDate";
        this.tbExtranetSensorCalibDate.ReadOnly = true;
        this.tbExtranetSensorCalibDate.Size = new System.Drawing.Size(145, 15);
        this.tbExtranetSensorCalibDate.TabIndex = 204;
        this.tbExtranetSensorCalibDate.TabStop = false;
        this.tbExtranetSensorCalibDate.Text = "-";
        // 
        // tbExtranetSensorType
        // 
        this.tbExtranetSensorType.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetSensorType.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetSensorType.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetSensorType.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetSensorType.Location = new System.Drawing.Point(138, 65);
        this.tbExtranetSensorType.Name = "tbExtranetSensorType";
        this.tbExtranetSensorType.ReadOnly = true;
        this.tbExtranetSensorType.Size = new System.Drawing.Size(145, 15);
        this.tbExtranetSensorType.TabIndex = 203;
        this.tbExtranetSensorType.TabStop = false;
        this.tbExtranetSensorType.Text = "-";
        // 
        // tbExtranetGARRALIAOrderNo
        // 
        this.tbExtranetGARRALIAOrderNo.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetGARRALIAOrderNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetGARRALIAOrderNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetGARRALIAOrderNo.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetGARRALIAOrderNo.Location = new System.Drawing.Point(138, 137);
        this.tbExtranetGARRALIAOrderNo.Name = "tbExtranetGARRALIAOrderNo";
        this.tbExtranetGARRALIAOrderNo.ReadOnly = true;
        this.tbExtranetGARRALIAOrderNo.Size = new System.Drawing.Size(80, 15);
        this.tbExtranetGARRALIAOrderNo.TabIndex = 202;
        this.tbExtranetGARRALIAOrderNo.TabStop = false;
        this.tbExtranetGARRALIAOrderNo.Text = "-";
        // 
        // tbExtranetDealerPoNo
        // 
        this.tbExtranetDealerPoNo.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetDealerPoNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetDealerPoNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetDealerPoNo.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetDealerPoNo.Location = new System.Drawing.Point(138, 113);
        this.tbExtranetDealerPoNo.Name = "tbExtranetDealerPoNo";
        this.tbExtranetDealerPoNo.ReadOnly = true;
        this.tbExtranetDealerPoNo.Size = new System.Drawing.Size(80, 15);
        this.tbExtranetDealerPoNo.TabIndex = 201;
        this.tbExtranetDealerPoNo.TabStop = false;
        this.tbExtranetDealerPoNo.Text = "-";
        // 
        // tbExtranetAssignedCompanyID
        // 
        this.tbExtranetAssignedCompanyID.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetAssignedCompanyID.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetAssignedCompanyID.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetAssignedCompanyID.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetAssignedCompanyID.Location = new System.Drawing.Point(138, 89);
        this.tbExtranetAssignedCompanyID.Name = "tbExtranetAssignedCompanyID";
        this.tbExtranetAssignedCompanyID.ReadOnly = true;
        this.tbExtranetAssignedCompanyID.Size = new System.Drawing.Size(55, 15);
        this.tbExtranetAssignedCompanyID.TabIndex = 200;
        this.tbExtranetAssignedCompanyID.TabStop = false;
        this.tbExtranetAssignedCompanyID.Text = "-";
        // 
        // tbExtranetEqNo
        // 
        this.tbExtranetEqNo.BackColor = System.Drawing.SystemColors.Control;
        this.tbExtranetEqNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbExtranetEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbExtranetEqNo.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbExtranetEqNo.Location = new System.Drawing.Point(138, 41);
        this.tbExtranetEqNo.Name = "tbExtranetEqNo";
        this.tbExtranetEqNo.ReadOnly = true;
        this.tbExtranetEqNo.Size = new System.Drawing.Size(80, 15);
        this.tbExtranetEqNo.TabIndex = 199;
        this.tbExtranetEqNo.TabStop = false;
        this.tbExtranetEqNo.Text = "-";
        // 
        // cbExtranetDemo
        // 
        this.cbExtranetDemo.Enabled = false;
        this.cbExtranetDemo.Location = new System.Drawing.Point(136, 161);
        this.cbExtranetDemo.Name = "cbExtranetDemo";
        this.cbExtranetDemo.Size = new System.Drawing.Size(14, 14);
        this.cbExtranetDemo.TabIndex = 198;
        this.cbExtranetDemo.TabStop = false;
        this.cbExtranetDemo.UseVisualStyleBackColor = true;
        // 
        // labelExtranetDemo
        // 
        this.labelExtranetDemo.AutoSize = true;
        this.labelExtranetDemo.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetDemo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetDemo.Location = new System.Drawing.Point(17, 161);
        this.labelExtranetDemo.Name = "labelExtranetDemo";
        this.labelExtranetDemo.Size = new System.Drawing.Size(45, 16);
        this.labelExtranetDemo.TabIndex = 197;
        this.labelExtranetDemo.Text = "Demo:";
        // 
        // icoLnkExtranetSensor
        // 
        this.icoLnkExtranetSensor.AutoSize = true;
        this.icoLnkExtranetSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.icoLnkExtranetSensor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
        this.icoLnkExtranetSensor.Location = new System.Drawing.Point(149, 2);
        this.icoLnkExtranetSensor.Name = "icoLnkExtranetSensor";
        this.icoLnkExtranetSensor.Size = new System.Drawing.Size(14, 15);
        this.icoLnkExtranetSensor.TabIndex = 196;
        this.icoLnkExtranetSensor.Text = "»";
        // 
        // lnkExtranetSensor
        // 
        this.lnkExtranetSensor.AutoSize = true;
        this.lnkExtranetSensor.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lnkExtranetSensor.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
        this.lnkExtranetSensor.Location = new System.Drawing.Point(161, 4);
        this.lnkExtranetSensor.Name = "lnkExtranetSensor";
        this.lnkExtranetSensor.Size = new System.Drawing.Size(53, 16);
        this.lnkExtranetSensor.TabIndex = 18;
        this.lnkExtranetSensor.TabStop = true;
        this.lnkExtranetSensor.Text = "extranet";
        this.lnkExtranetSensor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.lnkExtranetSensor.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
        this.lnkExtranetSensor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtranetSensor_LinkClicked);
        // 
        // labelExtranetBatchYear
        // 
        this.labelExtranetBatchYear.AutoSize = true;
        this.labelExtranetBatchYear.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetBatchYear.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetBatchYear.Location = new System.Drawing.Point(549, 137);
        this.labelExtranetBatchYear.Name = "labelExtranetBatchYear";
        this.labelExtranetBatchYear.Size = new System.Drawing.Size(73, 16);
        this.labelExtranetBatchYear.TabIndex = 177;
        this.labelExtranetBatchYear.Text = "Batch year:";
        // 
        // labelExtranetBatchMonth
        // 
        this.labelExtranetBatchMonth.AutoSize = true;
        this.labelExtranetBatchMonth.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetBatchMonth.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetBatchMonth.Location = new System.Drawing.Point(549, 113);
        this.labelExtranetBatchMonth.Name = "labelExtranetBatchMonth";
        this.labelExtranetBatchMonth.Size = new System.Drawing.Size(82, 16);
        this.labelExtranetBatchMonth.TabIndex = 175;
        this.labelExtranetBatchMonth.Text = "Batch month:";
        // 
        // labelExtranetAssignInfo
        // 
        this.labelExtranetAssignInfo.AutoSize = true;
        this.labelExtranetAssignInfo.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetAssignInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetAssignInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.labelExtranetAssignInfo.Location = new System.Drawing.Point(194, 92);
        this.labelExtranetAssignInfo.Name = "labelExtranetAssignInfo";
        this.labelExtranetAssignInfo.Size = new System.Drawing.Size(57, 12);
        this.labelExtranetAssignInfo.TabIndex = 175;
        this.labelExtranetAssignInfo.Text = "Extranet ID";
        // 
        // labelExtranetIssue
        // 
        this.labelExtranetIssue.AutoSize = true;
        this.labelExtranetIssue.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetIssue.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetIssue.Location = new System.Drawing.Point(549, 65);
        this.labelExtranetIssue.Name = "labelExtranetIssue";
        this.labelExtranetIssue.Size = new System.Drawing.Size(65, 16);
        this.labelExtranetIssue.TabIndex = 170;
        this.labelExtranetIssue.Text = "PCB Issue:";
        // 
        // labelExtranetBatchNo
        // 
        this.labelExtranetBatchNo.AutoSize = true;
        this.labelExtranetBatchNo.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetBatchNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetBatchNo.Location = new System.Drawing.Point(549, 89);
        this.labelExtranetBatchNo.Name = "labelExtranetBatchNo";
        this.labelExtranetBatchNo.Size = new System.Drawing.Size(61, 16);
        this.labelExtranetBatchNo.TabIndex = 173;
        this.labelExtranetBatchNo.Text = "Batch no:";
        // 
        // labelExtranetSensorType
        // 
        this.labelExtranetSensorType.AutoSize = true;
        this.labelExtranetSensorType.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetSensorType.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetSensorType.Location = new System.Drawing.Point(15, 65);
        this.labelExtranetSensorType.Name = "labelExtranetSensorType";
        this.labelExtranetSensorType.Size = new System.Drawing.Size(77, 16);
        this.labelExtranetSensorType.TabIndex = 168;
        this.labelExtranetSensorType.Text = "Sensor type:";
        // 
        // labelExtranetPcbNo
        // 
        this.labelExtranetPcbNo.AutoSize = true;
        this.labelExtranetPcbNo.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetPcbNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetPcbNo.Location = new System.Drawing.Point(690, 65);
        this.labelExtranetPcbNo.Name = "labelExtranetPcbNo";
        this.labelExtranetPcbNo.Size = new System.Drawing.Size(48, 16);
        this.labelExtranetPcbNo.TabIndex = 172;
        this.labelExtranetPcbNo.Text = "PCB n°:";
        // 
        // labelExtranetAssignedCompany
        // 
        this.labelExtranetAssignedCompany.AutoSize = true;
        this.labelExtranetAssignedCompany.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetAssignedCompany.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetAssignedCompany.Location = new System.Drawing.Point(15, 89);
        this.labelExtranetAssignedCompany.Name = "labelExtranetAssignedCompany";
        this.labelExtranetAssignedCompany.Size = new System.Drawing.Size(121, 16);
        this.labelExtranetAssignedCompany.TabIndex = 169;
        this.labelExtranetAssignedCompany.Text = "Assign to company:";
        // 
        // labelExtranetPcbSerialId
        // 
        this.labelExtranetPcbSerialId.AutoSize = true;
        this.labelExtranetPcbSerialId.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetPcbSerialId.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetPcbSerialId.Location = new System.Drawing.Point(549, 41);
        this.labelExtranetPcbSerialId.Name = "labelExtranetPcbSerialId";
        this.labelExtranetPcbSerialId.Size = new System.Drawing.Size(83, 16);
        this.labelExtranetPcbSerialId.TabIndex = 168;
        this.labelExtranetPcbSerialId.Text = "PCB Serial ID:";
        // 
        // labelExtranetCalibDate
        // 
        this.labelExtranetCalibDate.AutoSize = true;
        this.labelExtranetCalibDate.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetCalibDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetCalibDate.Location = new System.Drawing.Point(304, 65);
        this.labelExtranetCalibDate.Name = "labelExtranetCalibDate";
        this.labelExtranetCalibDate.Size = new System.Drawing.Size(72, 16);
        this.labelExtranetCalibDate.TabIndex = 167;
        this.labelExtranetCalibDate.Text = "Calibrated:";
        // 
        // labelExtranetEqNo
        // 
        this.labelExtranetEqNo.AutoSize = true;
        this.labelExtranetEqNo.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetEqNo.Location = new System.Drawing.Point(14, 41);
        this.labelExtranetEqNo.Name = "labelExtranetEqNo";
        this.labelExtranetEqNo.Size = new System.Drawing.Size(86, 16);
        this.labelExtranetEqNo.TabIndex = 166;
        this.labelExtranetEqNo.Text = "Equipment n°:";
        // 
        // labelExtranetDealerPo
        // 
        this.labelExtranetDealerPo.AutoSize = true;
        this.labelExtranetDealerPo.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetDealerPo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetDealerPo.Location = new System.Drawing.Point(15, 113);
        this.labelExtranetDealerPo.Name = "labelExtranetDealerPo";
        this.labelExtranetDealerPo.Size = new System.Drawing.Size(117, 16);
        this.labelExtranetDealerPo.TabIndex = 171;
        this.labelExtranetDealerPo.Text = "Dealer/Cust. PO n°:";
        // 
        // labelExtranetGARRALIAOrder
        // 
        this.labelExtranetGARRALIAOrder.AutoSize = true;
        this.labelExtranetGARRALIAOrder.BackColor = System.Drawing.Color.Transparent;
        this.labelExtranetGARRALIAOrder.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelExtranetGARRALIAOrder.Location = new System.Drawing.Point(16, 137);
        this.labelExtranetGARRALIAOrder.Name = "labelExtranetGARRALIAOrder";
        this.labelExtranetGARRALIAOrder.Size = new System.Drawing.Size(80, 16);
        this.labelExtranetGARRALIAOrder.TabIndex = 173;
        this.labelExtranetGARRALIAOrder.Text = "GARRALIA order n°:";
        // 
        // ultraGroupBoxSensorInfo
        // 
        this.ultraGroupBoxSensorInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
        appearance42.BorderColor = System.Drawing.Color.Red;
        appearance42.BorderColor2 = System.Drawing.Color.Red;
        appearance42.BorderColor3DBase = System.Drawing.Color.Red;
        this.ultraGroupBoxSensorInfo.Appearance = appearance42;
        this.ultraGroupBoxSensorInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
        appearance43.BackColor = System.Drawing.SystemColors.Control;
        appearance43.BorderColor = System.Drawing.Color.Silver;
        this.ultraGroupBoxSensorInfo.ContentAreaAppearance = appearance43;
        this.ultraGroupBoxSensorInfo.ContentPadding.Bottom = 3;
        this.ultraGroupBoxSensorInfo.ContentPadding.Left = 3;
        this.ultraGroupBoxSensorInfo.ContentPadding.Right = 3;
        this.ultraGroupBoxSensorInfo.ContentPadding.Top = 3;
        this.ultraGroupBoxSensorInfo.Controls.Add(this.button1);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbSensorVerifDate);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelVerifDate);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbFirmware);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelFirmware);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelPcbInfo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelPcbCommentInfo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelSensorCommentInfo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelDemoInfo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelGARRALIAPoInfo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelDealerPoNoInfo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbPcbNo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbPcbSerialId);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbIssue);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbSensorCalibDate);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbSensorType);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelSensorInfoText);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.panelLineSensorInfo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbPcbComment);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelPcbComment);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbSensorComment);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelSensorComment);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.cbDemo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelDemo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.btnSaveSensorInfo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.buttonEquipmentNoMinus);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.buttonEquipmentNoPlus);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbBatchYear);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbEqNo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbBatchMonth);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelBatchYear);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelBatchMonth);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbBatchNo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbDealerPoNo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelAssignInfo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelIssue);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbAssignedCompanyID);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelBatchNo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.tbGARRALIAOrderNo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelSensorType);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelPcbNo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelAssignedCompany);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelPcbSerialId);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelCalibDate);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelEqNo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelDealerPo);
        this.ultraGroupBoxSensorInfo.Controls.Add(this.labelGARRALIAOrder);
        this.ultraGroupBoxSensorInfo.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ultraGroupBoxSensorInfo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeftCorner;
        this.ultraGroupBoxSensorInfo.Location = new System.Drawing.Point(147, 8);
        this.ultraGroupBoxSensorInfo.Margin = new System.Windows.Forms.Padding(4);
        this.ultraGroupBoxSensorInfo.Name = "ultraGroupBoxSensorInfo";
        this.ultraGroupBoxSensorInfo.Size = new System.Drawing.Size(900, 250);
        this.ultraGroupBoxSensorInfo.TabIndex = 7;
        this.ultraGroupBoxSensorInfo.Text = "Sensor info";
        // 
        // button1
        // 
        this.button1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.button1.AutoSize = true;
        this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
        this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button1.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button1.ForeColor = System.Drawing.Color.White;
        this.button1.Location = new System.Drawing.Point(757, 212);
        this.button1.Margin = new System.Windows.Forms.Padding(0);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(58, 30);
        this.button1.TabIndex = 216;
        this.button1.Text = "Write";
        this.button1.UseVisualStyleBackColor = false;
        this.button1.Visible = false;
        this.button1.Click += new System.EventHandler(this.btnWriteSensorInfo_Click);
        // 
        // tbSensorVerifDate
        // 
        this.tbSensorVerifDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbSensorVerifDate.Location = new System.Drawing.Point(384, 35);
        this.tbSensorVerifDate.Margin = new System.Windows.Forms.Padding(2);
        this.tbSensorVerifDate.Name = "tbSensorVerifDate";
        this.tbSensorVerifDate.ReadOnly = true;
        this.tbSensorVerifDate.Size = new System.Drawing.Size(145, 22);
        this.tbSensorVerifDate.TabIndex = 215;
        this.tbSensorVerifDate.TabStop = false;
        // 
        // labelVerifDate
        // 
        this.labelVerifDate.AutoSize = true;
        this.labelVerifDate.BackColor = System.Drawing.Color.Transparent;
        this.labelVerifDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelVerifDate.Location = new System.Drawing.Point(304, 38);
        this.labelVerifDate.Name = "labelVerifDate";
        this.labelVerifDate.Size = new System.Drawing.Size(58, 16);
        this.labelVerifDate.TabIndex = 214;
        this.labelVerifDate.Text = "Verified: ";
        // 
        // tbFirmware
        // 
        this.tbFirmware.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbFirmware.Location = new System.Drawing.Point(384, 91);
        this.tbFirmware.Margin = new System.Windows.Forms.Padding(2);
        this.tbFirmware.Name = "tbFirmware";
        this.tbFirmware.ReadOnly = true;
        this.tbFirmware.Size = new System.Drawing.Size(145, 22);
        this.tbFirmware.TabIndex = 212;
        this.tbFirmware.TabStop = false;
        // 
        // labelFirmware
        // 
        this.labelFirmware.AutoSize = true;
        this.labelFirmware.BackColor = System.Drawing.Color.Transparent;
        this.labelFirmware.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelFirmware.Location = new System.Drawing.Point(304, 94);
        this.labelFirmware.Name = "labelFirmware";
        this.labelFirmware.Size = new System.Drawing.Size(64, 16);
        this.labelFirmware.TabIndex = 211;
        this.labelFirmware.Text = "Firmware:";
        // 
        // labelPcbInfo
        // 
        this.labelPcbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.labelPcbInfo.AutoSize = true;
        this.labelPcbInfo.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelPcbInfo.ForeColor = System.Drawing.Color.Orange;
        this.labelPcbInfo.Location = new System.Drawing.Point(283, 5);
        this.labelPcbInfo.Name = "labelPcbInfo";
        this.labelPcbInfo.Size = new System.Drawing.Size(617, 15);
        this.labelPcbInfo.TabIndex = 210;
        this.labelPcbInfo.Text = "For security reasons, the UPDATE of PCB informations are not applied in the Extran" +
    "et but just in the CONMONSense.";
        // 
        // labelPcbCommentInfo
        // 
        this.labelPcbCommentInfo.AutoSize = true;
        this.labelPcbCommentInfo.BackColor = System.Drawing.Color.Transparent;
        this.labelPcbCommentInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelPcbCommentInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.labelPcbCommentInfo.Location = new System.Drawing.Point(782, 96);
        this.labelPcbCommentInfo.Name = "labelPcbCommentInfo";
        this.labelPcbCommentInfo.Size = new System.Drawing.Size(69, 13);
        this.labelPcbCommentInfo.TabIndex = 209;
        this.labelPcbCommentInfo.Text = sensorInfoFromExtranet;
        // 
        // labelSensorCommentInfo
        // 
        this.labelSensorCommentInfo.AutoSize = true;
        this.labelSensorCommentInfo.BackColor = System.Drawing.Color.Transparent;
        this.labelSensorCommentInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelSensorCommentInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.labelSensorCommentInfo.Location = new System.Drawing.Point(410, 127);
        this.labelSensorCommentInfo.Name = "labelSensorCommentInfo";
        this.labelSensorCommentInfo.Size = new System.Drawing.Size(69, 13);
        this.labelSensorCommentInfo.TabIndex = 208;
        this.labelSensorCommentInfo.Text = sensorInfoFromExtranet;
        // 
        // labelDemoInfo
        // 
        this.labelDemoInfo.AutoSize = true;
        this.labelDemoInfo.BackColor = System.Drawing.Color.Transparent;
        this.labelDemoInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelDemoInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.labelDemoInfo.Location = new System.Drawing.Point(221, 180);
        this.labelDemoInfo.Name = "labelDemoInfo";
        this.labelDemoInfo.Size = new System.Drawing.Size(69, 13);
        this.labelDemoInfo.TabIndex = 207;
        this.labelDemoInfo.Text = sensorInfoFromExtranet;
        // 
        // labelGARRALIAPoInfo
        // 
        this.labelGARRALIAPoInfo.AutoSize = true;
        this.labelGARRALIAPoInfo.BackColor = System.Drawing.Color.Transparent;
        this.labelGARRALIAPoInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelGARRALIAPoInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.labelGARRALIAPoInfo.Location = new System.Drawing.Point(221, 151);
        this.labelGARRALIAPoInfo.Name = "labelGARRALIAPoInfo";
        this.labelGARRALIAPoInfo.Size = new System.Drawing.Size(69, 13);
        this.labelGARRALIAPoInfo.TabIndex = 206;
        this.labelGARRALIAPoInfo.Text = sensorInfoFromExtranet;
        // 
        // labelDealerPoNoInfo
        // 
        this.labelDealerPoNoInfo.AutoSize = true;
        this.labelDealerPoNoInfo.BackColor = System.Drawing.Color.Transparent;
        this.labelDealerPoNoInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelDealerPoNoInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.labelDealerPoNoInfo.Location = new System.Drawing.Point(221, 123);
        this.labelDealerPoNoInfo.Name = "labelDealerPoNoInfo";
        this.labelDealerPoNoInfo.Size = new System.Drawing.Size(69, 13);
        this.labelDealerPoNoInfo.TabIndex = 205;
        this.labelDealerPoNoInfo.Text = sensorInfoFromExtranet;
        // 
        // tbPcbNo
        // 
        this.tbPcbNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbPcbNo.Location = new System.Drawing.Point(741, 63);
        this.tbPcbNo.Margin = new System.Windows.Forms.Padding(2);
        this.tbPcbNo.Name = "tbPcbNo";
        this.tbPcbNo.ReadOnly = true;
        this.tbPcbNo.Size = new System.Drawing.Size(138, 22);
        this.tbPcbNo.TabIndex = 204;
        this.tbPcbNo.TabStop = false;
        // 
        // tbPcbSerialId
        // 
        this.tbPcbSerialId.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbPcbSerialId.Location = new System.Drawing.Point(633, 35);
        this.tbPcbSerialId.Margin = new System.Windows.Forms.Padding(2);
        this.tbPcbSerialId.Name = "tbPcbSerialId";
        this.tbPcbSerialId.ReadOnly = true;
        this.tbPcbSerialId.Size = new System.Drawing.Size(246, 22);
        this.tbPcbSerialId.TabIndex = 203;
        this.tbPcbSerialId.TabStop = false;
        // 
        // tbIssue
        // 
        this.tbIssue.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbIssue.Location = new System.Drawing.Point(633, 63);
        this.tbIssue.Margin = new System.Windows.Forms.Padding(2);
        this.tbIssue.Name = "tbIssue";
        this.tbIssue.ReadOnly = true;
        this.tbIssue.Size = new System.Drawing.Size(33, 22);
        this.tbIssue.TabIndex = 202;
        this.tbIssue.TabStop = false;
        // 
        // tbSensorCalibDate
        // 
        this.tbSensorCalibDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbSensorCalibDate.Location = new System.Drawing.Point(384, 63);
        this.tbSensorCalibDate.Margin = new System.Windows.Forms.Padding(2);
        this.tbSensorCalibDate.Name = "tbSensorCalibDate";
        this.tbSensorCalibDate.ReadOnly = true;
        this.tbSensorCalibDate.Size = new System.Drawing.Size(145, 22);
        this.tbSensorCalibDate.TabIndex = 201;
        this.tbSensorCalibDate.TabStop = false;
        // 
        // tbSensorType
        // 
        this.tbSensorType.BackColor = System.Drawing.SystemColors.Control;
        this.tbSensorType.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbSensorType.Location = new System.Drawing.Point(138, 63);
        this.tbSensorType.Margin = new System.Windows.Forms.Padding(2);
        this.tbSensorType.Name = "tbSensorType";
        this.tbSensorType.ReadOnly = true;
        this.tbSensorType.Size = new System.Drawing.Size(146, 22);
        this.tbSensorType.TabIndex = 200;
        this.tbSensorType.TabStop = false;
        // 
        // labelSensorInfoText
        // 
        this.labelSensorInfoText.AutoSize = true;
        this.labelSensorInfoText.BackColor = System.Drawing.Color.Transparent;
        this.labelSensorInfoText.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelSensorInfoText.ForeColor = System.Drawing.SystemColors.ControlText;
        this.labelSensorInfoText.Location = new System.Drawing.Point(15, 219);
        this.labelSensorInfoText.Name = "labelSensorInfoText";
        this.labelSensorInfoText.Size = new System.Drawing.Size(290, 16);
        this.labelSensorInfoText.TabIndex = 199;
        this.labelSensorInfoText.Text = "Values used during the last registration to Extranet";
        // 
        // panelLineSensorInfo
        // 
        this.panelLineSensorInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelLineSensorInfo.Location = new System.Drawing.Point(17, 204);
        this.panelLineSensorInfo.Margin = new System.Windows.Forms.Padding(0);
        this.panelLineSensorInfo.Name = "panelLineSensorInfo";
        this.panelLineSensorInfo.Size = new System.Drawing.Size(863, 1);
        this.panelLineSensorInfo.TabIndex = 198;
        // 
        // tbPcbComment
        // 
        this.tbPcbComment.AcceptsReturn = true;
        this.tbPcbComment.BackColor = System.Drawing.Color.White;
        this.tbPcbComment.Font = new System.Drawing.Font("Century Gothic", 9F);
        this.tbPcbComment.Location = new System.Drawing.Point(694, 113);
        this.tbPcbComment.Margin = new System.Windows.Forms.Padding(0);
        this.tbPcbComment.Multiline = true;
        this.tbPcbComment.Name = "tbPcbComment";
        this.tbPcbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.tbPcbComment.Size = new System.Drawing.Size(185, 81);
        this.tbPcbComment.TabIndex = 16;
        // 
        // labelPcbComment
        // 
        this.labelPcbComment.AutoSize = true;
        this.labelPcbComment.BackColor = System.Drawing.Color.Transparent;
        this.labelPcbComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelPcbComment.Location = new System.Drawing.Point(691, 93);
        this.labelPcbComment.Name = "labelPcbComment";
        this.labelPcbComment.Size = new System.Drawing.Size(92, 16);
        this.labelPcbComment.TabIndex = 194;
        this.labelPcbComment.Text = "PCB comment:";
        // 
        // tbSensorComment
        // 
        this.tbSensorComment.AcceptsReturn = true;
        this.tbSensorComment.BackColor = System.Drawing.Color.White;
        this.tbSensorComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbSensorComment.Location = new System.Drawing.Point(307, 141);
        this.tbSensorComment.Margin = new System.Windows.Forms.Padding(0);
        this.tbSensorComment.Multiline = true;
        this.tbSensorComment.Name = "tbSensorComment";
        this.tbSensorComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.tbSensorComment.Size = new System.Drawing.Size(220, 53);
        this.tbSensorComment.TabIndex = 12;
        // 
        // labelSensorComment
        // 
        this.labelSensorComment.AutoSize = true;
        this.labelSensorComment.BackColor = System.Drawing.Color.Transparent;
        this.labelSensorComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelSensorComment.Location = new System.Drawing.Point(304, 122);
        this.labelSensorComment.Name = "labelSensorComment";
        this.labelSensorComment.Size = new System.Drawing.Size(107, 16);
        this.labelSensorComment.TabIndex = 192;
        this.labelSensorComment.Text = "Sensor comment:";
        // 
        // cbDemo
        // 
        this.cbDemo.BackColor = System.Drawing.SystemColors.Control;
        this.cbDemo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.cbDemo.Location = new System.Drawing.Point(138, 177);
        this.cbDemo.Name = "cbDemo";
        this.cbDemo.Size = new System.Drawing.Size(18, 18);
        this.cbDemo.TabIndex = 11;
        this.cbDemo.UseVisualStyleBackColor = false;
        // 
        // labelDemo
        // 
        this.labelDemo.AutoSize = true;
        this.labelDemo.BackColor = System.Drawing.Color.Transparent;
        this.labelDemo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelDemo.Location = new System.Drawing.Point(15, 178);
        this.labelDemo.Name = "labelDemo";
        this.labelDemo.Size = new System.Drawing.Size(45, 16);
        this.labelDemo.TabIndex = 190;
        this.labelDemo.Text = "Demo:";
        // 
        // btnSaveSensorInfo
        // 
        this.btnSaveSensorInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.btnSaveSensorInfo.AutoSize = true;
        this.btnSaveSensorInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
        this.btnSaveSensorInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSaveSensorInfo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnSaveSensorInfo.ForeColor = System.Drawing.Color.White;
        this.btnSaveSensorInfo.Location = new System.Drawing.Point(821, 212);
        this.btnSaveSensorInfo.Margin = new System.Windows.Forms.Padding(0);
        this.btnSaveSensorInfo.Name = "btnSaveSensorInfo";
        this.btnSaveSensorInfo.Size = new System.Drawing.Size(58, 30);
        this.btnSaveSensorInfo.TabIndex = 17;
        this.btnSaveSensorInfo.Text = "Save";
        this.btnSaveSensorInfo.UseVisualStyleBackColor = false;
        this.btnSaveSensorInfo.Click += new System.EventHandler(this.btnSaveSensorInfo_Click);
        // 
        // buttonEquipmentNoMinus
        // 
        this.buttonEquipmentNoMinus.BackColor = System.Drawing.Color.DarkGray;
        this.buttonEquipmentNoMinus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.buttonEquipmentNoMinus.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonEquipmentNoMinus.ForeColor = System.Drawing.Color.White;
        this.buttonEquipmentNoMinus.Location = new System.Drawing.Point(260, 34);
        this.buttonEquipmentNoMinus.Margin = new System.Windows.Forms.Padding(0);
        this.buttonEquipmentNoMinus.Name = "buttonEquipmentNoMinus";
        this.buttonEquipmentNoMinus.Size = new System.Drawing.Size(24, 24);
        this.buttonEquipmentNoMinus.TabIndex = 7;
        this.buttonEquipmentNoMinus.Text = "-";
        this.buttonEquipmentNoMinus.UseVisualStyleBackColor = false;
        this.buttonEquipmentNoMinus.Click += new System.EventHandler(this.buttonEquipmentNoMinus_Click);
        // 
        // buttonEquipmentNoPlus
        // 
        this.buttonEquipmentNoPlus.BackColor = System.Drawing.Color.DarkGray;
        this.buttonEquipmentNoPlus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.buttonEquipmentNoPlus.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonEquipmentNoPlus.ForeColor = System.Drawing.Color.White;
        this.buttonEquipmentNoPlus.Location = new System.Drawing.Point(234, 34);
        this.buttonEquipmentNoPlus.Margin = new System.Windows.Forms.Padding(0);
        this.buttonEquipmentNoPlus.Name = "buttonEquipmentNoPlus";
        this.buttonEquipmentNoPlus.Size = new System.Drawing.Size(24, 24);
        this.buttonEquipmentNoPlus.TabIndex = 6;
        this.buttonEquipmentNoPlus.Text = "+";
        this.buttonEquipmentNoPlus.UseVisualStyleBackColor = false;
        this.buttonEquipmentNoPlus.Click += new System.EventHandler(this.buttonEquipmentNoPlus_Click);
        // 
        // tbBatchYear
        // 
        this.tbBatchYear.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbBatchYear.Location = new System.Drawing.Point(633, 147);
        this.tbBatchYear.Mask = "00";
        this.tbBatchYear.Name = "tbBatchYear";
        this.tbBatchYear.Size = new System.Drawing.Size(33, 22);
        this.tbBatchYear.TabIndex = 15;
        // 
        // tbEqNo
        // 
        this.tbEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbEqNo.Location = new System.Drawing.Point(138, 35);
        this.tbEqNo.Mask = "000000000";
        this.tbEqNo.Name = "tbEqNo";
        this.tbEqNo.Size = new System.Drawing.Size(80, 22);
        this.tbEqNo.TabIndex = 5;
        this.tbEqNo.TextChanged += new System.EventHandler(this.tbEqNo_TextChanged);
        // 
        // tbBatchMonth
        // 
        this.tbBatchMonth.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbBatchMonth.Location = new System.Drawing.Point(633, 118);
        this.tbBatchMonth.Mask = "00";
        this.tbBatchMonth.Name = "tbBatchMonth";
        this.tbBatchMonth.Size = new System.Drawing.Size(33, 22);
        this.tbBatchMonth.TabIndex = 14;
        // 
        // labelBatchYear
        // 
        this.labelBatchYear.AutoSize = true;
        this.labelBatchYear.BackColor = System.Drawing.Color.Transparent;
        this.labelBatchYear.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelBatchYear.Location = new System.Drawing.Point(550, 150);
        this.labelBatchYear.Name = "labelBatchYear";
        this.labelBatchYear.Size = new System.Drawing.Size(73, 16);
        this.labelBatchYear.TabIndex = 177;
        this.labelBatchYear.Text = "Batch year:";
        // 
        // labelBatchMonth
        // 
        this.labelBatchMonth.AutoSize = true;
        this.labelBatchMonth.BackColor = System.Drawing.Color.Transparent;
        this.labelBatchMonth.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelBatchMonth.Location = new System.Drawing.Point(549, 122);
        this.labelBatchMonth.Name = "labelBatchMonth";
        this.labelBatchMonth.Size = new System.Drawing.Size(82, 16);
        this.labelBatchMonth.TabIndex = 175;
        this.labelBatchMonth.Text = "Batch month:";
        // 
        // tbBatchNo
        // 
        this.tbBatchNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbBatchNo.Location = new System.Drawing.Point(633, 90);
        this.tbBatchNo.Margin = new System.Windows.Forms.Padding(2);
        this.tbBatchNo.Name = "tbBatchNo";
        this.tbBatchNo.Size = new System.Drawing.Size(33, 22);
        this.tbBatchNo.TabIndex = 13;
        // 
        // tbDealerPoNo
        // 
        this.tbDealerPoNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbDealerPoNo.Location = new System.Drawing.Point(138, 119);
        this.tbDealerPoNo.Margin = new System.Windows.Forms.Padding(2);
        this.tbDealerPoNo.Name = "tbDealerPoNo";
        this.tbDealerPoNo.Size = new System.Drawing.Size(80, 22);
        this.tbDealerPoNo.TabIndex = 9;
        // 
        // labelAssignInfo
        // 
        this.labelAssignInfo.AutoSize = true;
        this.labelAssignInfo.BackColor = System.Drawing.Color.Transparent;
        this.labelAssignInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelAssignInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.labelAssignInfo.Location = new System.Drawing.Point(221, 96);
        this.labelAssignInfo.Name = "labelAssignInfo";
        this.labelAssignInfo.Size = new System.Drawing.Size(69, 13);
        this.labelAssignInfo.TabIndex = 175;
        this.labelAssignInfo.Text = sensorInfoFromExtranet;
        // 
        // labelIssue
        // 
        this.labelIssue.AutoSize = true;
        this.labelIssue.BackColor = System.Drawing.Color.Transparent;
        this.labelIssue.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelIssue.Location = new System.Drawing.Point(550, 66);
        this.labelIssue.Name = "labelIssue";
        this.labelIssue.Size = new System.Drawing.Size(64, 16);
        this.labelIssue.TabIndex = 170;
        this.labelIssue.Text = "PCB issue:";
        // 
        // tbAssignedCompanyID
        // 
        this.tbAssignedCompanyID.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbAssignedCompanyID.Location = new System.Drawing.Point(138, 91);
        this.tbAssignedCompanyID.Mask = "000000";
        this.tbAssignedCompanyID.Name = "tbAssignedCompanyID";
        this.tbAssignedCompanyID.Size = new System.Drawing.Size(80, 22);
        this.tbAssignedCompanyID.TabIndex = 8;
        // 
        // labelBatchNo
        // 
        this.labelBatchNo.AutoSize = true;
        this.labelBatchNo.BackColor = System.Drawing.Color.Transparent;
        this.labelBatchNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelBatchNo.Location = new System.Drawing.Point(549, 94);
        this.labelBatchNo.Name = "labelBatchNo";
        this.labelBatchNo.Size = new System.Drawing.Size(61, 16);
        this.labelBatchNo.TabIndex = 173;
        this.labelBatchNo.Text = "Batch no:";
        // 
        // tbGARRALIAOrderNo
        // 
        this.tbGARRALIAOrderNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbGARRALIAOrderNo.Location = new System.Drawing.Point(138, 147);
        this.tbGARRALIAOrderNo.Mask = "00000000";
        this.tbGARRALIAOrderNo.Name = "tbGARRALIAOrderNo";
        this.tbGARRALIAOrderNo.Size = new System.Drawing.Size(80, 22);
        this.tbGARRALIAOrderNo.TabIndex = 10;
        // 
        // labelSensorType
        // 
        this.labelSensorType.AutoSize = true;
        this.labelSensorType.BackColor = System.Drawing.Color.Transparent;
        this.labelSensorType.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelSensorType.Location = new System.Drawing.Point(15, 66);
        this.labelSensorType.Name = "labelSensorType";
        this.labelSensorType.Size = new System.Drawing.Size(77, 16);
        this.labelSensorType.TabIndex = 168;
        this.labelSensorType.Text = "Sensor type:";
        // 
        // labelPcbNo
        // 
        this.labelPcbNo.AutoSize = true;
        this.labelPcbNo.BackColor = System.Drawing.Color.Transparent;
        this.labelPcbNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelPcbNo.Location = new System.Drawing.Point(691, 66);
        this.labelPcbNo.Name = "labelPcbNo";
        this.labelPcbNo.Size = new System.Drawing.Size(48, 16);
        this.labelPcbNo.TabIndex = 172;
        this.labelPcbNo.Text = "PCB n°:";
        // 
        // labelAssignedCompany
        // 
        this.labelAssignedCompany.AutoSize = true;
        this.labelAssignedCompany.BackColor = System.Drawing.Color.Transparent;
        this.labelAssignedCompany.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelAssignedCompany.Location = new System.Drawing.Point(15, 94);
        this.labelAssignedCompany.Name = "labelAssignedCompany";
        this.labelAssignedCompany.Size = new System.Drawing.Size(121, 16);
        this.labelAssignedCompany.TabIndex = 17;
        this.labelAssignedCompany.Text = "Assign to company:";
        // 
        // labelPcbSerialId
        // 
        this.labelPcbSerialId.AutoSize = true;
        this.labelPcbSerialId.BackColor = System.Drawing.Color.Transparent;
        this.labelPcbSerialId.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelPcbSerialId.Location = new System.Drawing.Point(549, 39);
        this.labelPcbSerialId.Name = "labelPcbSerialId";
        this.labelPcbSerialId.Size = new System.Drawing.Size(83, 16);
        this.labelPcbSerialId.TabIndex = 168;
        this.labelPcbSerialId.Text = "PCB Serial ID:";
        // 
        // labelCalibDate
        // 
        this.labelCalibDate.AutoSize = true;
        this.labelCalibDate.BackColor = System.Drawing.Color.Transparent;
        this.labelCalibDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelCalibDate.Location = new System.Drawing.Point(304, 66);
        this.labelCalibDate.Name = "labelCalibDate";
        this.labelCalibDate.Size = new System.Drawing.Size(72, 16);
        this.labelCalibDate.TabIndex = 167;
        this.labelCalibDate.Text = "Calibrated:";
        // 
        // labelEqNo
        // 
        this.labelEqNo.AutoSize = true;
        this.labelEqNo.BackColor = System.Drawing.Color.Transparent;
        this.labelEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelEqNo.Location = new System.Drawing.Point(15, 38);
        this.labelEqNo.Name = "labelEqNo";
        this.labelEqNo.Size = new System.Drawing.Size(86, 16);
        this.labelEqNo.TabIndex = 25;
        this.labelEqNo.Text = "Equipment n°:";
        // 
        // labelDealerPo
        // 
        this.labelDealerPo.AutoSize = true;
        this.labelDealerPo.BackColor = System.Drawing.Color.Transparent;
        this.labelDealerPo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelDealerPo.Location = new System.Drawing.Point(15, 122);
        this.labelDealerPo.Name = "labelDealerPo";
        this.labelDealerPo.Size = new System.Drawing.Size(117, 16);
        this.labelDealerPo.TabIndex = 16;
        this.labelDealerPo.Text = "Dealer/Cust. PO n°:";
        // 
        // labelGARRALIAOrder
        // 
        this.labelGARRALIAOrder.AutoSize = true;
        this.labelGARRALIAOrder.BackColor = System.Drawing.Color.Transparent;
        this.labelGARRALIAOrder.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelGARRALIAOrder.Location = new System.Drawing.Point(15, 150);
        this.labelGARRALIAOrder.Name = "labelGARRALIAOrder";
        this.labelGARRALIAOrder.Size = new System.Drawing.Size(80, 16);
        this.labelGARRALIAOrder.TabIndex = 173;
        this.labelGARRALIAOrder.Text = "GARRALIA order n°:";
        // 
        // ultraGroupBoxAssignedTo
        // 
        this.ultraGroupBoxAssignedTo.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.ultraGroupBoxAssignedTo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
        appearance37.BackColor = System.Drawing.SystemColors.Control;
        appearance37.BorderColor = System.Drawing.Color.Silver;
        this.ultraGroupBoxAssignedTo.ContentAreaAppearance = appearance37;
        this.ultraGroupBoxAssignedTo.ContentPadding.Bottom = 3;
        this.ultraGroupBoxAssignedTo.ContentPadding.Left = 3;
        this.ultraGroupBoxAssignedTo.ContentPadding.Right = 3;
        this.ultraGroupBoxAssignedTo.ContentPadding.Top = 3;
        this.ultraGroupBoxAssignedTo.Controls.Add(this.icoLnkExtranetAssignedTo);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.btnRefreshAssignmentInfo);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.lnkExtranetCompanies);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.txtLblContactEmail);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.labelContactEmail);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.txtLblCompanyCountry);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.txtLblCompanyRegion);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.labelCompanyCountry);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.labelCompanyRegion);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.txtLblCompanyCity);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.txtLblCompanyZip);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.labelCompanyCity);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.txtLblCompanyAdminEmail);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.labelCompanyEmail);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.txtLblCompanyAddressLine2);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.txtLblCompanyAddressLine1);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.labelCompanyAddress);
        this.ultraGroupBoxAssignedTo.Controls.Add(this.txtLblAssignedToTitle);
        this.ultraGroupBoxAssignedTo.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ultraGroupBoxAssignedTo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeftCorner;
        this.ultraGroupBoxAssignedTo.Location = new System.Drawing.Point(147, 551);
        this.ultraGroupBoxAssignedTo.Margin = new System.Windows.Forms.Padding(4);
        this.ultraGroupBoxAssignedTo.Name = "ultraGroupBoxAssignedTo";
        this.ultraGroupBoxAssignedTo.Size = new System.Drawing.Size(900, 147);
        this.ultraGroupBoxAssignedTo.TabIndex = 188;
        this.ultraGroupBoxAssignedTo.Text = "Assigned to";
        // 
        // icoLnkExtranetAssignedTo
        // 
        this.icoLnkExtranetAssignedTo.AutoSize = true;
        this.icoLnkExtranetAssignedTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.icoLnkExtranetAssignedTo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
        this.icoLnkExtranetAssignedTo.Location = new System.Drawing.Point(95, 3);
        this.icoLnkExtranetAssignedTo.Name = "icoLnkExtranetAssignedTo";
        this.icoLnkExtranetAssignedTo.Size = new System.Drawing.Size(14, 15);
        this.icoLnkExtranetAssignedTo.TabIndex = 145;
        this.icoLnkExtranetAssignedTo.Text = "»";
        // 
        // btnRefreshAssignmentInfo
        // 
        this.btnRefreshAssignmentInfo.FlatAppearance.BorderSize = 0;
        this.btnRefreshAssignmentInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnRefreshAssignmentInfo.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnRefreshAssignmentInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
        this.btnRefreshAssignmentInfo.Image = global::SensorReadout.Properties.Resources.refresh;
        this.btnRefreshAssignmentInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnRefreshAssignmentInfo.Location = new System.Drawing.Point(664, -2);
        this.btnRefreshAssignmentInfo.Name = "btnRefreshAssignmentInfo";
        this.btnRefreshAssignmentInfo.Size = new System.Drawing.Size(236, 22);
        this.btnRefreshAssignmentInfo.TabIndex = 21;
        this.btnRefreshAssignmentInfo.Text = "Reload assignment info from Extranet";
        this.btnRefreshAssignmentInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnRefreshAssignmentInfo.UseVisualStyleBackColor = false;
        this.btnRefreshAssignmentInfo.Click += new System.EventHandler(this.btnRefreshAssignmentInfo_Click);
        // 
        // lnkExtranetCompanies
        // 
        this.lnkExtranetCompanies.AutoSize = true;
        this.lnkExtranetCompanies.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lnkExtranetCompanies.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
        this.lnkExtranetCompanies.Location = new System.Drawing.Point(107, 5);
        this.lnkExtranetCompanies.Name = "lnkExtranetCompanies";
        this.lnkExtranetCompanies.Size = new System.Drawing.Size(53, 16);
        this.lnkExtranetCompanies.TabIndex = 20;
        this.lnkExtranetCompanies.TabStop = true;
        this.lnkExtranetCompanies.Text = "extranet";
        this.lnkExtranetCompanies.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.lnkExtranetCompanies.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
        this.lnkExtranetCompanies.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtranetCompanies_LinkClicked);
        // 
        // txtLblContactEmail
        // 
        this.txtLblContactEmail.BackColor = System.Drawing.SystemColors.Control;
        this.txtLblContactEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtLblContactEmail.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtLblContactEmail.ForeColor = System.Drawing.SystemColors.ControlText;
        this.txtLblContactEmail.Location = new System.Drawing.Point(121, 99);
        this.txtLblContactEmail.Multiline = true;
        this.txtLblContactEmail.Name = "txtLblContactEmail";
        this.txtLblContactEmail.ReadOnly = true;
        this.txtLblContactEmail.Size = new System.Drawing.Size(297, 40);
        this.txtLblContactEmail.TabIndex = 142;
        this.txtLblContactEmail.TabStop = false;
        this.txtLblContactEmail.Text = "-";
        this.txtLblContactEmail.WordWrap = false;
        // 
        // labelContactEmail
        // 
        this.labelContactEmail.AutoSize = true;
        this.labelContactEmail.BackColor = System.Drawing.Color.Transparent;
        this.labelContactEmail.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelContactEmail.ForeColor = System.Drawing.Color.Black;
        this.labelContactEmail.Location = new System.Drawing.Point(14, 99);
        this.labelContactEmail.Name = "labelContactEmail";
        this.labelContactEmail.Size = new System.Drawing.Size(92, 16);
        this.labelContactEmail.TabIndex = 143;
        this.labelContactEmail.Text = "Contact email:";
        // 
        // txtLblCompanyCountry
        // 
        this.txtLblCompanyCountry.BackColor = System.Drawing.SystemColors.Control;
        this.txtLblCompanyCountry.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtLblCompanyCountry.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtLblCompanyCountry.ForeColor = System.Drawing.SystemColors.ControlText;
        this.txtLblCompanyCountry.Location = new System.Drawing.Point(484, 58);
        this.txtLblCompanyCountry.Name = "txtLblCompanyCountry";
        this.txtLblCompanyCountry.ReadOnly = true;
        this.txtLblCompanyCountry.Size = new System.Drawing.Size(130, 15);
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
        this.txtLblCompanyRegion.Location = new System.Drawing.Point(669, 57);
        this.txtLblCompanyRegion.Name = "txtLblCompanyRegion";
        this.txtLblCompanyRegion.ReadOnly = true;
        this.txtLblCompanyRegion.Size = new System.Drawing.Size(130, 15);
        this.txtLblCompanyRegion.TabIndex = 140;
        this.txtLblCompanyRegion.TabStop = false;
        this.txtLblCompanyRegion.Text = "-";
        // 
        // labelCompanyCountry
        // 
        this.labelCompanyCountry.AutoSize = true;
        this.labelCompanyCountry.BackColor = System.Drawing.Color.Transparent;
        this.labelCompanyCountry.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelCompanyCountry.ForeColor = System.Drawing.Color.Black;
        this.labelCompanyCountry.Location = new System.Drawing.Point(425, 58);
        this.labelCompanyCountry.Name = "labelCompanyCountry";
        this.labelCompanyCountry.Size = new System.Drawing.Size(55, 16);
        this.labelCompanyCountry.TabIndex = 139;
        this.labelCompanyCountry.Text = "Country:";
        // 
        // labelCompanyRegion
        // 
        this.labelCompanyRegion.AutoSize = true;
        this.labelCompanyRegion.BackColor = System.Drawing.Color.Transparent;
        this.labelCompanyRegion.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelCompanyRegion.ForeColor = System.Drawing.Color.Black;
        this.labelCompanyRegion.Location = new System.Drawing.Point(611, 57);
        this.labelCompanyRegion.Name = "labelCompanyRegion";
        this.labelCompanyRegion.Size = new System.Drawing.Size(51, 16);
        this.labelCompanyRegion.TabIndex = 138;
        this.labelCompanyRegion.Text = "Region:";
        // 
        // txtLblCompanyCity
        // 
        this.txtLblCompanyCity.BackColor = System.Drawing.SystemColors.Control;
        this.txtLblCompanyCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtLblCompanyCity.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtLblCompanyCity.ForeColor = System.Drawing.SystemColors.ControlText;
        this.txtLblCompanyCity.Location = new System.Drawing.Point(564, 79);
        this.txtLblCompanyCity.Name = "txtLblCompanyCity";
        this.txtLblCompanyCity.ReadOnly = true;
        this.txtLblCompanyCity.Size = new System.Drawing.Size(330, 15);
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
        this.txtLblCompanyZip.Location = new System.Drawing.Point(484, 79);
        this.txtLblCompanyZip.Name = "txtLblCompanyZip";
        this.txtLblCompanyZip.ReadOnly = true;
        this.txtLblCompanyZip.Size = new System.Drawing.Size(58, 15);
        this.txtLblCompanyZip.TabIndex = 135;
        this.txtLblCompanyZip.TabStop = false;
        this.txtLblCompanyZip.Text = "-";
        // 
        // labelCompanyCity
        // 
        this.labelCompanyCity.AutoSize = true;
        this.labelCompanyCity.BackColor = System.Drawing.Color.Transparent;
        this.labelCompanyCity.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelCompanyCity.ForeColor = System.Drawing.Color.Black;
        this.labelCompanyCity.Location = new System.Drawing.Point(425, 79);
        this.labelCompanyCity.Name = "labelCompanyCity";
        this.labelCompanyCity.Size = new System.Drawing.Size(32, 16);
        this.labelCompanyCity.TabIndex = 136;
        this.labelCompanyCity.Text = "City:";
        // 
        // txtLblCompanyAdminEmail
        // 
        this.txtLblCompanyAdminEmail.BackColor = System.Drawing.SystemColors.Control;
        this.txtLblCompanyAdminEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtLblCompanyAdminEmail.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtLblCompanyAdminEmail.ForeColor = System.Drawing.SystemColors.ControlText;
        this.txtLblCompanyAdminEmail.Location = new System.Drawing.Point(122, 58);
        this.txtLblCompanyAdminEmail.Multiline = true;
        this.txtLblCompanyAdminEmail.Name = "txtLblCompanyAdminEmail";
        this.txtLblCompanyAdminEmail.ReadOnly = true;
        this.txtLblCompanyAdminEmail.Size = new System.Drawing.Size(297, 40);
        this.txtLblCompanyAdminEmail.TabIndex = 133;
        this.txtLblCompanyAdminEmail.TabStop = false;
        this.txtLblCompanyAdminEmail.Text = "-";
        this.txtLblCompanyAdminEmail.WordWrap = false;
        // 
        // labelCompanyEmail
        // 
        this.labelCompanyEmail.AutoSize = true;
        this.labelCompanyEmail.BackColor = System.Drawing.Color.Transparent;
        this.labelCompanyEmail.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelCompanyEmail.ForeColor = System.Drawing.Color.Black;
        this.labelCompanyEmail.Location = new System.Drawing.Point(14, 58);
        this.labelCompanyEmail.Name = "labelCompanyEmail";
        this.labelCompanyEmail.Size = new System.Drawing.Size(104, 16);
        this.labelCompanyEmail.TabIndex = 134;
        this.labelCompanyEmail.Text = "Company email:";
        // 
        // txtLblCompanyAddressLine2
        // 
        this.txtLblCompanyAddressLine2.BackColor = System.Drawing.SystemColors.Control;
        this.txtLblCompanyAddressLine2.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtLblCompanyAddressLine2.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtLblCompanyAddressLine2.ForeColor = System.Drawing.SystemColors.ControlText;
        this.txtLblCompanyAddressLine2.Location = new System.Drawing.Point(484, 119);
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
        this.txtLblCompanyAddressLine1.Location = new System.Drawing.Point(484, 99);
        this.txtLblCompanyAddressLine1.Multiline = true;
        this.txtLblCompanyAddressLine1.Name = "txtLblCompanyAddressLine1";
        this.txtLblCompanyAddressLine1.ReadOnly = true;
        this.txtLblCompanyAddressLine1.Size = new System.Drawing.Size(400, 15);
        this.txtLblCompanyAddressLine1.TabIndex = 130;
        this.txtLblCompanyAddressLine1.TabStop = false;
        this.txtLblCompanyAddressLine1.Text = "-";
        // 
        // labelCompanyAddress
        // 
        this.labelCompanyAddress.AutoSize = true;
        this.labelCompanyAddress.BackColor = System.Drawing.Color.Transparent;
        this.labelCompanyAddress.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelCompanyAddress.ForeColor = System.Drawing.Color.Black;
        this.labelCompanyAddress.Location = new System.Drawing.Point(425, 99);
        this.labelCompanyAddress.Name = "labelCompanyAddress";
        this.labelCompanyAddress.Size = new System.Drawing.Size(57, 16);
        this.labelCompanyAddress.TabIndex = 131;
        this.labelCompanyAddress.Text = "Address:";
        // 
        // txtLblAssignedToTitle
        // 
        this.txtLblAssignedToTitle.BackColor = System.Drawing.SystemColors.Control;
        this.txtLblAssignedToTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtLblAssignedToTitle.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtLblAssignedToTitle.ForeColor = System.Drawing.Color.RoyalBlue;
        this.txtLblAssignedToTitle.Location = new System.Drawing.Point(18, 33);
        this.txtLblAssignedToTitle.Name = "txtLblAssignedToTitle";
        this.txtLblAssignedToTitle.ReadOnly = true;
        this.txtLblAssignedToTitle.Size = new System.Drawing.Size(455, 15);
        this.txtLblAssignedToTitle.TabIndex = 128;
        this.txtLblAssignedToTitle.TabStop = false;
        this.txtLblAssignedToTitle.Text = "-";
        // 
        // ultraGroupBoxStatus
        // 
        this.ultraGroupBoxStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.ultraGroupBoxStatus.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
        appearance38.BackColor = System.Drawing.SystemColors.Control;
        appearance38.BorderColor = System.Drawing.Color.Silver;
        this.ultraGroupBoxStatus.ContentAreaAppearance = appearance38;
        this.ultraGroupBoxStatus.ContentPadding.Bottom = 3;
        this.ultraGroupBoxStatus.ContentPadding.Left = 3;
        this.ultraGroupBoxStatus.ContentPadding.Right = 3;
        this.ultraGroupBoxStatus.ContentPadding.Top = 3;
        this.ultraGroupBoxStatus.Controls.Add(this.picBoxSensorVerifStatusValue);
        this.ultraGroupBoxStatus.Controls.Add(this.labelSensorVerifiedStatus);
        this.ultraGroupBoxStatus.Controls.Add(this.picBoxSensorLTWStatusValue);
        this.ultraGroupBoxStatus.Controls.Add(this.labelSensorLTWStatus);
        this.ultraGroupBoxStatus.Controls.Add(this.picBoxSensorCalibStatusValue);
        this.ultraGroupBoxStatus.Controls.Add(this.labelSensorCalibratedStatus);
        this.ultraGroupBoxStatus.Controls.Add(this.picBoxSensorRegisteredStatusValue);
        this.ultraGroupBoxStatus.Controls.Add(this.labelSensorRegisteredStaus);
        this.ultraGroupBoxStatus.Controls.Add(this.picBoxPcbRegisteredStausValue);
        this.ultraGroupBoxStatus.Controls.Add(this.labelPcbRegisteredStaus);
        this.ultraGroupBoxStatus.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ultraGroupBoxStatus.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeftCorner;
        this.ultraGroupBoxStatus.Location = new System.Drawing.Point(147, 465);
        this.ultraGroupBoxStatus.Margin = new System.Windows.Forms.Padding(4);
        this.ultraGroupBoxStatus.Name = "ultraGroupBoxStatus";
        this.ultraGroupBoxStatus.Size = new System.Drawing.Size(900, 78);
        this.ultraGroupBoxStatus.TabIndex = 189;
        this.ultraGroupBoxStatus.Text = "Status";
        // 
        // picBoxSensorVerifStatusValue
        // 
        this.picBoxSensorVerifStatusValue.BackColor = System.Drawing.Color.Transparent;
        this.picBoxSensorVerifStatusValue.Image = global::SensorReadout.Properties.Resources.status_unchecked;
        this.picBoxSensorVerifStatusValue.Location = new System.Drawing.Point(483, 45);
        this.picBoxSensorVerifStatusValue.Name = "picBoxSensorVerifStatusValue";
        this.picBoxSensorVerifStatusValue.Size = new System.Drawing.Size(16, 16);
        this.picBoxSensorVerifStatusValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.picBoxSensorVerifStatusValue.TabIndex = 149;
        this.picBoxSensorVerifStatusValue.TabStop = false;
        // 
        // labelSensorVerifiedStatus
        // 
        this.labelSensorVerifiedStatus.AutoSize = true;
        this.labelSensorVerifiedStatus.BackColor = System.Drawing.Color.Transparent;
        this.labelSensorVerifiedStatus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelSensorVerifiedStatus.ForeColor = System.Drawing.Color.Black;
        this.labelSensorVerifiedStatus.Location = new System.Drawing.Point(384, 45);
        this.labelSensorVerifiedStatus.Name = "labelSensorVerifiedStatus";
        this.labelSensorVerifiedStatus.Size = new System.Drawing.Size(92, 16);
        this.labelSensorVerifiedStatus.TabIndex = 148;
        this.labelSensorVerifiedStatus.Text = "Sensor verified";
        // 
        // picBoxSensorLTWStatusValue
        // 
        this.picBoxSensorLTWStatusValue.BackColor = System.Drawing.Color.Transparent;
        this.picBoxSensorLTWStatusValue.Image = global::SensorReadout.Properties.Resources.status_unchecked;
        this.picBoxSensorLTWStatusValue.Location = new System.Drawing.Point(864, 45);
        this.picBoxSensorLTWStatusValue.Name = "picBoxSensorLTWStatusValue";
        this.picBoxSensorLTWStatusValue.Size = new System.Drawing.Size(16, 16);
        this.picBoxSensorLTWStatusValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.picBoxSensorLTWStatusValue.TabIndex = 147;
        this.picBoxSensorLTWStatusValue.TabStop = false;
        // 
        // labelSensorLTWStatus
        // 
        this.labelSensorLTWStatus.AutoSize = true;
        this.labelSensorLTWStatus.BackColor = System.Drawing.Color.Transparent;
        this.labelSensorLTWStatus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelSensorLTWStatus.ForeColor = System.Drawing.Color.Black;
        this.labelSensorLTWStatus.Location = new System.Drawing.Point(754, 45);
        this.labelSensorLTWStatus.Name = "labelSensorLTWStatus";
        this.labelSensorLTWStatus.Size = new System.Drawing.Size(105, 16);
        this.labelSensorLTWStatus.TabIndex = 146;
        this.labelSensorLTWStatus.Text = "Lifetime warranty";
        // 
        // picBoxSensorCalibStatusValue
        // 
        this.picBoxSensorCalibStatusValue.BackColor = System.Drawing.Color.Transparent;
        this.picBoxSensorCalibStatusValue.Image = global::SensorReadout.Properties.Resources.status_unchecked;
        this.picBoxSensorCalibStatusValue.Location = new System.Drawing.Point(676, 45);
        this.picBoxSensorCalibStatusValue.Name = "picBoxSensorCalibStatusValue";
        this.picBoxSensorCalibStatusValue.Size = new System.Drawing.Size(16, 16);
        this.picBoxSensorCalibStatusValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.picBoxSensorCalibStatusValue.TabIndex = 145;
        this.picBoxSensorCalibStatusValue.TabStop = false;
        // 
        // labelSensorCalibratedStatus
        // 
        this.labelSensorCalibratedStatus.AutoSize = true;
        this.labelSensorCalibratedStatus.BackColor = System.Drawing.Color.Transparent;
        this.labelSensorCalibratedStatus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelSensorCalibratedStatus.ForeColor = System.Drawing.Color.Black;
        this.labelSensorCalibratedStatus.Location = new System.Drawing.Point(560, 45);
        this.labelSensorCalibratedStatus.Name = "labelSensorCalibratedStatus";
        this.labelSensorCalibratedStatus.Size = new System.Drawing.Size(109, 16);
        this.labelSensorCalibratedStatus.TabIndex = 144;
        this.labelSensorCalibratedStatus.Text = "Sensor calibrated";
        // 
        // picBoxSensorRegisteredStatusValue
        // 
        this.picBoxSensorRegisteredStatusValue.BackColor = System.Drawing.Color.Transparent;
        this.picBoxSensorRegisteredStatusValue.Image = global::SensorReadout.Properties.Resources.status_unchecked;
        this.picBoxSensorRegisteredStatusValue.Location = new System.Drawing.Point(307, 45);
        this.picBoxSensorRegisteredStatusValue.Name = "picBoxSensorRegisteredStatusValue";
        this.picBoxSensorRegisteredStatusValue.Size = new System.Drawing.Size(16, 16);
        this.picBoxSensorRegisteredStatusValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.picBoxSensorRegisteredStatusValue.TabIndex = 143;
        this.picBoxSensorRegisteredStatusValue.TabStop = false;
        // 
        // labelSensorRegisteredStaus
        // 
        this.labelSensorRegisteredStaus.AutoSize = true;
        this.labelSensorRegisteredStaus.BackColor = System.Drawing.Color.Transparent;
        this.labelSensorRegisteredStaus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelSensorRegisteredStaus.ForeColor = System.Drawing.Color.Black;
        this.labelSensorRegisteredStaus.Location = new System.Drawing.Point(193, 45);
        this.labelSensorRegisteredStaus.Name = "labelSensorRegisteredStaus";
        this.labelSensorRegisteredStaus.Size = new System.Drawing.Size(107, 16);
        this.labelSensorRegisteredStaus.TabIndex = 142;
        this.labelSensorRegisteredStaus.Text = "Sensor registered";
        // 
        // picBoxPcbRegisteredStausValue
        // 
        this.picBoxPcbRegisteredStausValue.BackColor = System.Drawing.Color.Transparent;
        this.picBoxPcbRegisteredStausValue.Image = global::SensorReadout.Properties.Resources.status_unchecked;
        this.picBoxPcbRegisteredStausValue.Location = new System.Drawing.Point(116, 45);
        this.picBoxPcbRegisteredStausValue.Name = "picBoxPcbRegisteredStausValue";
        this.picBoxPcbRegisteredStausValue.Size = new System.Drawing.Size(16, 16);
        this.picBoxPcbRegisteredStausValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.picBoxPcbRegisteredStausValue.TabIndex = 141;
        this.picBoxPcbRegisteredStausValue.TabStop = false;
        // 
        // labelPcbRegisteredStaus
        // 
        this.labelPcbRegisteredStaus.AutoSize = true;
        this.labelPcbRegisteredStaus.BackColor = System.Drawing.Color.Transparent;
        this.labelPcbRegisteredStaus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelPcbRegisteredStaus.ForeColor = System.Drawing.Color.Black;
        this.labelPcbRegisteredStaus.Location = new System.Drawing.Point(17, 45);
        this.labelPcbRegisteredStaus.Name = "labelPcbRegisteredStaus";
        this.labelPcbRegisteredStaus.Size = new System.Drawing.Size(92, 16);
        this.labelPcbRegisteredStaus.TabIndex = 140;
        this.labelPcbRegisteredStaus.Text = "PCB registered";
        // 
        // ultraTabPageVerification
        // 
        this.ultraTabPageVerification.Controls.Add(this.tableVerification);
        this.ultraTabPageVerification.Location = new System.Drawing.Point(1, 27);
        this.ultraTabPageVerification.Name = "ultraTabPageVerification";
        this.ultraTabPageVerification.Size = new System.Drawing.Size(1212, 488);
        // 
        // tableVerification
        // 
        this.tableVerification.AutoScroll = true;
        this.tableVerification.BackColor = System.Drawing.Color.White;
        this.tableVerification.ColumnCount = 1;
        this.tableVerification.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableVerification.Controls.Add(this.gbReportOptions, 0, 0);
        this.tableVerification.Controls.Add(this.gbVerification, 0, 1);
        this.tableVerification.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableVerification.Location = new System.Drawing.Point(0, 0);
        this.tableVerification.Name = "tableVerification";
        this.tableVerification.Padding = new System.Windows.Forms.Padding(4);
        this.tableVerification.RowCount = 3;
        this.tableVerification.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableVerification.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableVerification.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableVerification.Size = new System.Drawing.Size(1212, 488);
        this.tableVerification.TabIndex = 1;
        this.tableVerification.Visible = false;
        // 
        // gbReportOptions
        // 
        this.gbReportOptions.Anchor = System.Windows.Forms.AnchorStyles.None;
        appearance13.BorderColor = System.Drawing.Color.Red;
        appearance13.BorderColor2 = System.Drawing.Color.Red;
        appearance13.BorderColor3DBase = System.Drawing.Color.Red;
        this.gbReportOptions.Appearance = appearance13;
        this.gbReportOptions.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
        appearance14.BackColor = System.Drawing.SystemColors.Control;
        appearance14.BorderColor = System.Drawing.Color.Silver;
        this.gbReportOptions.ContentAreaAppearance = appearance14;
        this.gbReportOptions.ContentPadding.Bottom = 3;
        this.gbReportOptions.ContentPadding.Left = 3;
        this.gbReportOptions.ContentPadding.Right = 3;
        this.gbReportOptions.ContentPadding.Top = 3;
        this.gbReportOptions.Controls.Add(this.cbMicrophoneDAQEqNo);
        this.gbReportOptions.Controls.Add(this.tbMultimeterCalibDueDate);
        this.gbReportOptions.Controls.Add(this.tbMicrophoneCalibDueDate);
        this.gbReportOptions.Controls.Add(this.cbMultimeterEqNo);
        this.gbReportOptions.Controls.Add(this.lblVerifValuesUsed);
        this.gbReportOptions.Controls.Add(this.separatorLineVerification);
        this.gbReportOptions.Controls.Add(this.lblActionsPrinter);
        this.gbReportOptions.Controls.Add(this.comboBoxPrinter);
        this.gbReportOptions.Controls.Add(this.checkBoxDocPrint);
        this.gbReportOptions.Controls.Add(this.checkBoxDocOpen);
        this.gbReportOptions.Controls.Add(this.lblActionsAfterReport);
        this.gbReportOptions.Controls.Add(this.tbReportDir);
        this.gbReportOptions.Controls.Add(this.lblActionsSaveReport);
        this.gbReportOptions.Controls.Add(this.btnReportPathBrowse);
        this.gbReportOptions.Controls.Add(this.lblMicroCalibDueDate);
        this.gbReportOptions.Controls.Add(this.lblMicroCalibOnDate);
        this.gbReportOptions.Controls.Add(this.lblReport);
        this.gbReportOptions.Controls.Add(this.lblQCDeviceInfo);
        this.gbReportOptions.Controls.Add(this.lblMicroEqNo);
        this.gbReportOptions.Controls.Add(this.lblMultimeterEqNo);
        this.gbReportOptions.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.gbReportOptions.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeftCorner;
        this.gbReportOptions.Location = new System.Drawing.Point(215, 8);
        this.gbReportOptions.Margin = new System.Windows.Forms.Padding(4);
        this.gbReportOptions.Name = "gbReportOptions";
        this.gbReportOptions.Size = new System.Drawing.Size(765, 239);
        this.gbReportOptions.TabIndex = 8;
        this.gbReportOptions.Text = "Report";
        // 
        // cbMicrophoneDAQEqNo
        // 
        this.cbMicrophoneDAQEqNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbMicrophoneDAQEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cbMicrophoneDAQEqNo.FormattingEnabled = true;
        this.cbMicrophoneDAQEqNo.Location = new System.Drawing.Point(648, 130);
        this.cbMicrophoneDAQEqNo.Name = "cbMicrophoneDAQEqNo";
        this.cbMicrophoneDAQEqNo.Size = new System.Drawing.Size(106, 25);
        this.cbMicrophoneDAQEqNo.TabIndex = 451;
        this.cbMicrophoneDAQEqNo.SelectionChangeCommitted += new System.EventHandler(this.cbMicrophoneEqNo_SelectionChangeCommitted);
        // 
        // tbMultimeterCalibDueDate
        // 
        this.tbMultimeterCalibDueDate.BackColor = System.Drawing.Color.White;
        this.tbMultimeterCalibDueDate.Font = new System.Drawing.Font("Century Gothic", 9F);
        this.tbMultimeterCalibDueDate.Location = new System.Drawing.Point(648, 100);
        this.tbMultimeterCalibDueDate.Name = "tbMultimeterCalibDueDate";
        this.tbMultimeterCalibDueDate.ReadOnly = true;
        this.tbMultimeterCalibDueDate.Size = new System.Drawing.Size(106, 22);
        this.tbMultimeterCalibDueDate.TabIndex = 450;
        // 
        // tbMicrophoneCalibDueDate
        // 
        this.tbMicrophoneCalibDueDate.BackColor = System.Drawing.Color.White;
        this.tbMicrophoneCalibDueDate.Font = new System.Drawing.Font("Century Gothic", 9F);
        this.tbMicrophoneCalibDueDate.Location = new System.Drawing.Point(648, 162);
        this.tbMicrophoneCalibDueDate.Name = "tbMicrophoneCalibDueDate";
        this.tbMicrophoneCalibDueDate.ReadOnly = true;
        this.tbMicrophoneCalibDueDate.Size = new System.Drawing.Size(106, 22);
        this.tbMicrophoneCalibDueDate.TabIndex = 449;
        // 
        // cbMultimeterEqNo
        // 
        this.cbMultimeterEqNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbMultimeterEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cbMultimeterEqNo.FormattingEnabled = true;
        this.cbMultimeterEqNo.Location = new System.Drawing.Point(648, 66);
        this.cbMultimeterEqNo.Name = "cbMultimeterEqNo";
        this.cbMultimeterEqNo.Size = new System.Drawing.Size(106, 25);
        this.cbMultimeterEqNo.TabIndex = 448;
        this.cbMultimeterEqNo.SelectionChangeCommitted += new System.EventHandler(this.cbMultimeterEqNo_SelectionChangeCommitted);
        // 
        // lblVerifValuesUsed
        // 
        this.lblVerifValuesUsed.AutoSize = true;
        this.lblVerifValuesUsed.BackColor = System.Drawing.Color.Transparent;
        this.lblVerifValuesUsed.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblVerifValuesUsed.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblVerifValuesUsed.Location = new System.Drawing.Point(5, 211);
        this.lblVerifValuesUsed.Name = "lblVerifValuesUsed";
        this.lblVerifValuesUsed.Size = new System.Drawing.Size(570, 16);
        this.lblVerifValuesUsed.TabIndex = 447;
        this.lblVerifValuesUsed.Text = "Values used during the last check. Make sure the QC devices informations displaye" +
    "d are correct. ";
        // 
        // separatorLineVerification
        // 
        this.separatorLineVerification.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.separatorLineVerification.Location = new System.Drawing.Point(8, 200);
        this.separatorLineVerification.Margin = new System.Windows.Forms.Padding(0);
        this.separatorLineVerification.Name = "separatorLineVerification";
        this.separatorLineVerification.Size = new System.Drawing.Size(748, 1);
        this.separatorLineVerification.TabIndex = 446;
        // 
        // lblActionsPrinter
        // 
        this.lblActionsPrinter.AutoSize = true;
        this.lblActionsPrinter.BackColor = System.Drawing.Color.Transparent;
        this.lblActionsPrinter.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
        this.lblActionsPrinter.Location = new System.Drawing.Point(5, 165);
        this.lblActionsPrinter.Name = "lblActionsPrinter";
        this.lblActionsPrinter.Size = new System.Drawing.Size(52, 16);
        this.lblActionsPrinter.TabIndex = 441;
        this.lblActionsPrinter.Text = "Printer : ";
        // 
        // comboBoxPrinter
        // 
        this.comboBoxPrinter.BackColor = System.Drawing.Color.White;
        this.comboBoxPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxPrinter.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBoxPrinter.FormattingEnabled = true;
        this.comboBoxPrinter.ImeMode = System.Windows.Forms.ImeMode.Off;
        this.comboBoxPrinter.Location = new System.Drawing.Point(138, 162);
        this.comboBoxPrinter.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.comboBoxPrinter.Name = "comboBoxPrinter";
        this.comboBoxPrinter.Size = new System.Drawing.Size(245, 25);
        this.comboBoxPrinter.TabIndex = 438;
        this.comboBoxPrinter.Tag = "2";
        // 
        // checkBoxDocPrint
        // 
        this.checkBoxDocPrint.AutoSize = true;
        this.checkBoxDocPrint.BackColor = System.Drawing.Color.Transparent;
        this.checkBoxDocPrint.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
        this.checkBoxDocPrint.Location = new System.Drawing.Point(138, 129);
        this.checkBoxDocPrint.Name = "checkBoxDocPrint";
        this.checkBoxDocPrint.Size = new System.Drawing.Size(113, 20);
        this.checkBoxDocPrint.TabIndex = 437;
        this.checkBoxDocPrint.Text = "Print document";
        this.checkBoxDocPrint.UseVisualStyleBackColor = false;
        this.checkBoxDocPrint.Click += new System.EventHandler(this.checkBoxDocPrint_Click);
        // 
        // checkBoxDocOpen
        // 
        this.checkBoxDocOpen.AutoSize = true;
        this.checkBoxDocOpen.BackColor = System.Drawing.Color.Transparent;
        this.checkBoxDocOpen.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
        this.checkBoxDocOpen.Location = new System.Drawing.Point(138, 103);
        this.checkBoxDocOpen.Name = "checkBoxDocOpen";
        this.checkBoxDocOpen.Size = new System.Drawing.Size(122, 20);
        this.checkBoxDocOpen.TabIndex = 436;
        this.checkBoxDocOpen.Text = "Open document";
        this.checkBoxDocOpen.UseVisualStyleBackColor = false;
        this.checkBoxDocOpen.Click += new System.EventHandler(this.checkBoxDocOpen_Click);
        // 
        // lblActionsAfterReport
        // 
        this.lblActionsAfterReport.AutoSize = true;
        this.lblActionsAfterReport.BackColor = System.Drawing.Color.Transparent;
        this.lblActionsAfterReport.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
        this.lblActionsAfterReport.Location = new System.Drawing.Point(5, 103);
        this.lblActionsAfterReport.Name = "lblActionsAfterReport";
        this.lblActionsAfterReport.Size = new System.Drawing.Size(127, 16);
        this.lblActionsAfterReport.TabIndex = 440;
        this.lblActionsAfterReport.Text = "After report creation:";
        // 
        // tbReportDir
        // 
        this.tbReportDir.BackColor = System.Drawing.Color.White;
        this.tbReportDir.Font = new System.Drawing.Font("Century Gothic", 9F);
        this.tbReportDir.Location = new System.Drawing.Point(138, 69);
        this.tbReportDir.Name = "tbReportDir";
        this.tbReportDir.Size = new System.Drawing.Size(245, 22);
        this.tbReportDir.TabIndex = 434;
        // 
        // lblActionsSaveReport
        // 
        this.lblActionsSaveReport.AutoSize = true;
        this.lblActionsSaveReport.BackColor = System.Drawing.Color.Transparent;
        this.lblActionsSaveReport.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
        this.lblActionsSaveReport.Location = new System.Drawing.Point(5, 72);
        this.lblActionsSaveReport.Name = "lblActionsSaveReport";
        this.lblActionsSaveReport.Size = new System.Drawing.Size(86, 16);
        this.lblActionsSaveReport.TabIndex = 439;
        this.lblActionsSaveReport.Text = "Save Report : ";
        // 
        // btnReportPathBrowse
        // 
        this.btnReportPathBrowse.AutoSize = true;
        this.btnReportPathBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
        this.btnReportPathBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnReportPathBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnReportPathBrowse.ForeColor = System.Drawing.Color.White;
        this.btnReportPathBrowse.Location = new System.Drawing.Point(386, 67);
        this.btnReportPathBrowse.Margin = new System.Windows.Forms.Padding(0);
        this.btnReportPathBrowse.Name = "btnReportPathBrowse";
        this.btnReportPathBrowse.Size = new System.Drawing.Size(32, 25);
        this.btnReportPathBrowse.TabIndex = 435;
        this.btnReportPathBrowse.Text = "...";
        this.btnReportPathBrowse.UseVisualStyleBackColor = false;
        this.btnReportPathBrowse.Click += new System.EventHandler(this.btnReportPathBrowse_Click);
        // 
        // lblMicroCalibDueDate
        // 
        this.lblMicroCalibDueDate.AutoSize = true;
        this.lblMicroCalibDueDate.BackColor = System.Drawing.Color.Transparent;
        this.lblMicroCalibDueDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMicroCalibDueDate.Location = new System.Drawing.Point(434, 165);
        this.lblMicroCalibDueDate.Name = "lblMicroCalibDueDate";
        this.lblMicroCalibDueDate.Size = new System.Drawing.Size(177, 16);
        this.lblMicroCalibDueDate.TabIndex = 433;
        this.lblMicroCalibDueDate.Text = "Microphone calib. due date: ";
        // 
        // lblMicroCalibOnDate
        // 
        this.lblMicroCalibOnDate.AutoSize = true;
        this.lblMicroCalibOnDate.BackColor = System.Drawing.Color.Transparent;
        this.lblMicroCalibOnDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMicroCalibOnDate.Location = new System.Drawing.Point(435, 103);
        this.lblMicroCalibOnDate.Name = "lblMicroCalibOnDate";
        this.lblMicroCalibOnDate.Size = new System.Drawing.Size(163, 16);
        this.lblMicroCalibOnDate.TabIndex = 431;
        this.lblMicroCalibOnDate.Text = "Multimeter calib due date: ";
        // 
        // lblReport
        // 
        this.lblReport.AutoSize = true;
        this.lblReport.BackColor = System.Drawing.Color.Transparent;
        this.lblReport.Font = new System.Drawing.Font("Century Gothic", 11F, System.Drawing.FontStyle.Bold);
        this.lblReport.Location = new System.Drawing.Point(5, 36);
        this.lblReport.Name = "lblReport";
        this.lblReport.Size = new System.Drawing.Size(113, 18);
        this.lblReport.TabIndex = 429;
        this.lblReport.Text = "Report options";
        // 
        // lblQCDeviceInfo
        // 
        this.lblQCDeviceInfo.AutoSize = true;
        this.lblQCDeviceInfo.BackColor = System.Drawing.Color.Transparent;
        this.lblQCDeviceInfo.Font = new System.Drawing.Font("Century Gothic", 11F, System.Drawing.FontStyle.Bold);
        this.lblQCDeviceInfo.Location = new System.Drawing.Point(434, 36);
        this.lblQCDeviceInfo.Name = "lblQCDeviceInfo";
        this.lblQCDeviceInfo.Size = new System.Drawing.Size(120, 18);
        this.lblQCDeviceInfo.TabIndex = 420;
        this.lblQCDeviceInfo.Text = "QC device Info";
        // 
        // lblMicroEqNo
        // 
        this.lblMicroEqNo.AutoSize = true;
        this.lblMicroEqNo.BackColor = System.Drawing.Color.Transparent;
        this.lblMicroEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMicroEqNo.Location = new System.Drawing.Point(435, 133);
        this.lblMicroEqNo.Name = "lblMicroEqNo";
        this.lblMicroEqNo.Size = new System.Drawing.Size(85, 16);
        this.lblMicroEqNo.TabIndex = 170;
        this.lblMicroEqNo.Text = "Microphone: ";
        // 
        // lblMultimeterEqNo
        // 
        this.lblMultimeterEqNo.AutoSize = true;
        this.lblMultimeterEqNo.BackColor = System.Drawing.Color.Transparent;
        this.lblMultimeterEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMultimeterEqNo.Location = new System.Drawing.Point(434, 72);
        this.lblMultimeterEqNo.Name = "lblMultimeterEqNo";
        this.lblMultimeterEqNo.Size = new System.Drawing.Size(74, 16);
        this.lblMultimeterEqNo.TabIndex = 168;
        this.lblMultimeterEqNo.Text = "Multimeter: ";
        // 
        // gbVerification
        // 
        this.gbVerification.Anchor = System.Windows.Forms.AnchorStyles.None;
        appearance5.BorderColor = System.Drawing.Color.Red;
        appearance5.BorderColor2 = System.Drawing.Color.Red;
        appearance5.BorderColor3DBase = System.Drawing.Color.Red;
        this.gbVerification.Appearance = appearance5;
        this.gbVerification.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
        appearance6.BackColor = System.Drawing.SystemColors.Control;
        appearance6.BorderColor = System.Drawing.Color.Silver;
        this.gbVerification.ContentAreaAppearance = appearance6;
        this.gbVerification.ContentPadding.Bottom = 3;
        this.gbVerification.ContentPadding.Left = 3;
        this.gbVerification.ContentPadding.Right = 3;
        this.gbVerification.ContentPadding.Top = 3;
        this.gbVerification.Controls.Add(this.lblHetResFeqNotNecess);
        this.gbVerification.Controls.Add(this.panel1);
        this.gbVerification.Controls.Add(this.btnGenerateReport);
        this.gbVerification.Controls.Add(this.tableVerificationValues);
        this.gbVerification.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.gbVerification.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeftCorner;
        this.gbVerification.Location = new System.Drawing.Point(215, FACTORY_VALUE1);
        this.gbVerification.Margin = new System.Windows.Forms.Padding(4);
        this.gbVerification.Name = "gbVerification";
        this.gbVerification.Size = new System.Drawing.Size(765, 225);
        this.gbVerification.TabIndex = 7;
        this.gbVerification.Text = "Verification";
        // 
        // lblHetResFeqNotNecess
        // 
        this.lblHetResFeqNotNecess.AutoSize = true;
        this.lblHetResFeqNotNecess.BackColor = System.Drawing.Color.Transparent;
        this.lblHetResFeqNotNecess.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblHetResFeqNotNecess.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblHetResFeqNotNecess.Location = new System.Drawing.Point(5, 195);
        this.lblHetResFeqNotNecess.Name = "lblHetResFeqNotNecess";
        this.lblHetResFeqNotNecess.Size = new System.Drawing.Size(546, 16);
        this.lblHetResFeqNotNecess.TabIndex = 448;
        this.lblHetResFeqNotNecess.Text = "The measurement of heterodyne resonance frequency is not necessary for the curren" +
    "t sensor.";
        this.lblHetResFeqNotNecess.Visible = false;
        // 
        // panel1
        // 
        this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel1.Location = new System.Drawing.Point(8, 181);
        this.panel1.Margin = new System.Windows.Forms.Padding(0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(748, 1);
        this.panel1.TabIndex = 200;
        // 
        // btnGenerateReport
        // 
        this.btnGenerateReport.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.btnGenerateReport.AutoSize = true;
        this.btnGenerateReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
        this.btnGenerateReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnGenerateReport.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnGenerateReport.ForeColor = System.Drawing.Color.White;
        this.btnGenerateReport.Location = new System.Drawing.Point(604, 190);
        this.btnGenerateReport.Margin = new System.Windows.Forms.Padding(0);
        this.btnGenerateReport.Name = "btnGenerateReport";
        this.btnGenerateReport.Size = new System.Drawing.Size(150, 30);
        this.btnGenerateReport.TabIndex = 199;
        this.btnGenerateReport.Text = "Generate report";
        this.btnGenerateReport.UseVisualStyleBackColor = false;
        this.btnGenerateReport.Click += new System.EventHandler(this.btnGenerateReport_Click);
        // 
        // tableVerificationValues
        // 
        this.tableVerificationValues.BackColor = System.Drawing.Color.Transparent;
        this.tableVerificationValues.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
        this.tableVerificationValues.ColumnCount = 4;
        this.tableVerificationValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.90821F));
        this.tableVerificationValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.10524F));
        this.tableVerificationValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.99328F));
        this.tableVerificationValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.99328F));
        this.tableVerificationValues.Controls.Add(this.numUpDownHeterodResFrequ, 1, 4);
        this.tableVerificationValues.Controls.Add(this.numUpDownMeasSignal, 1, 3);
        this.tableVerificationValues.Controls.Add(this.lblSignalType, 0, 0);
        this.tableVerificationValues.Controls.Add(this.lblBackgroundNoise, 0, 2);
        this.tableVerificationValues.Controls.Add(this.lblHeterodynedRes, 0, 4);
        this.tableVerificationValues.Controls.Add(this.lblReadingValues, 1, 0);
        this.tableVerificationValues.Controls.Add(this.lblLimitValues, 2, 0);
        this.tableVerificationValues.Controls.Add(this.lblMinValues, 2, 1);
        this.tableVerificationValues.Controls.Add(this.lblMaxValues, 3, 1);
        this.tableVerificationValues.Controls.Add(this.lblBackNoiseMinValues, 2, 2);
        this.tableVerificationValues.Controls.Add(this.lblBackNoiseMaxValues, 3, 2);
        this.tableVerificationValues.Controls.Add(this.lblMeasSignalMinValues, 2, 3);
        this.tableVerificationValues.Controls.Add(this.lblMeasSignalMaxValues, 3, 3);
        this.tableVerificationValues.Controls.Add(this.lblHeterResMinValues, 2, 4);
        this.tableVerificationValues.Controls.Add(this.lblHeterResMaxValues, 3, 4);
        this.tableVerificationValues.Controls.Add(this.lblMeasuredSignal, 0, 3);
        this.tableVerificationValues.Controls.Add(this.numUpDownBackgroundNoise, 1, 2);
        this.tableVerificationValues.Location = new System.Drawing.Point(8, 32);
        this.tableVerificationValues.Name = "tableVerificationValues";
        this.tableVerificationValues.RowCount = 5;
        this.tableVerificationValues.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableVerificationValues.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableVerificationValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
        this.tableVerificationValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
        this.tableVerificationValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
        this.tableVerificationValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableVerificationValues.Size = new System.Drawing.Size(746, 129);
        this.tableVerificationValues.TabIndex = 0;
        // 
        // numUpDownHeterodResFrequ
        // 
        this.numUpDownHeterodResFrequ.DecimalPlaces = 2;
        this.numUpDownHeterodResFrequ.Font = new System.Drawing.Font("Century Gothic", 9F);
        this.numUpDownHeterodResFrequ.Location = new System.Drawing.Point(426, 102);
        this.numUpDownHeterodResFrequ.Maximum = new decimal(new int[] {
        99999999,
        0,
        0,
        0});
        this.numUpDownHeterodResFrequ.Name = "numUpDownHeterodResFrequ";
        this.numUpDownHeterodResFrequ.Size = new System.Drawing.Size(113, 22);
        this.numUpDownHeterodResFrequ.TabIndex = 19;
        this.numUpDownHeterodResFrequ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // numUpDownMeasSignal
        // 
        this.numUpDownMeasSignal.DecimalPlaces = 2;
        this.numUpDownMeasSignal.Font = new System.Drawing.Font("Century Gothic", 9F);
        this.numUpDownMeasSignal.Location = new System.Drawing.Point(426, 74);
        this.numUpDownMeasSignal.Maximum = new decimal(new int[] {
        99999999,
        0,
        0,
        0});
        this.numUpDownMeasSignal.Name = "numUpDownMeasSignal";
        this.numUpDownMeasSignal.Size = new System.Drawing.Size(113, 22);
        this.numUpDownMeasSignal.TabIndex = 18;
        this.numUpDownMeasSignal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // lblSignalType
        // 
        this.lblSignalType.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblSignalType.BackColor = System.Drawing.SystemColors.Control;
        this.lblSignalType.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblSignalType.Location = new System.Drawing.Point(1, 11);
        this.lblSignalType.Margin = new System.Windows.Forms.Padding(0);
        this.lblSignalType.Name = "lblSignalType";
        this.tableVerificationValues.SetRowSpan(this.lblSignalType, 2);
        this.lblSignalType.Size = new System.Drawing.Size(421, 20);
        this.lblSignalType.TabIndex = 0;
        this.lblSignalType.Text = "Signal type";
        this.lblSignalType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // lblBackgroundNoise
        // 
        this.lblBackgroundNoise.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblBackgroundNoise.AutoSize = true;
        this.lblBackgroundNoise.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblBackgroundNoise.Location = new System.Drawing.Point(140, 48);
        this.lblBackgroundNoise.Margin = new System.Windows.Forms.Padding(5);
        this.lblBackgroundNoise.Name = "lblBackgroundNoise";
        this.lblBackgroundNoise.Size = new System.Drawing.Size(143, 16);
        this.lblBackgroundNoise.TabIndex = 1;
        this.lblBackgroundNoise.Text = "Background noise [mV]";
        this.lblBackgroundNoise.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // lblHeterodynedRes
        // 
        this.lblHeterodynedRes.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblHeterodynedRes.AutoSize = true;
        this.lblHeterodynedRes.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblHeterodynedRes.Location = new System.Drawing.Point(99, 105);
        this.lblHeterodynedRes.Margin = new System.Windows.Forms.Padding(5);
        this.lblHeterodynedRes.Name = "lblHeterodynedRes";
        this.lblHeterodynedRes.Size = new System.Drawing.Size(225, 16);
        this.lblHeterodynedRes.TabIndex = 3;
        this.lblHeterodynedRes.Text = "Heterodyned resonant frequency [Hz]";
        this.lblHeterodynedRes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // lblReadingValues
        // 
        this.lblReadingValues.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblReadingValues.BackColor = System.Drawing.SystemColors.Control;
        this.lblReadingValues.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblReadingValues.Location = new System.Drawing.Point(423, 11);
        this.lblReadingValues.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
        this.lblReadingValues.Name = "lblReadingValues";
        this.tableVerificationValues.SetRowSpan(this.lblReadingValues, 2);
        this.lblReadingValues.Size = new System.Drawing.Size(126, 20);
        this.lblReadingValues.TabIndex = 4;
        this.lblReadingValues.Text = "Reading values";
        this.lblReadingValues.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // lblLimitValues
        // 
        this.lblLimitValues.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblLimitValues.BackColor = System.Drawing.SystemColors.Control;
        this.tableVerificationValues.SetColumnSpan(this.lblLimitValues, 2);
        this.lblLimitValues.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblLimitValues.Location = new System.Drawing.Point(601, 1);
        this.lblLimitValues.Name = "lblLimitValues";
        this.lblLimitValues.Size = new System.Drawing.Size(92, 24);
        this.lblLimitValues.TabIndex = 8;
        this.lblLimitValues.Text = "Limit values";
        this.lblLimitValues.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // lblMinValues
        // 
        this.lblMinValues.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblMinValues.AutoSize = true;
        this.lblMinValues.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMinValues.Location = new System.Drawing.Point(580, 26);
        this.lblMinValues.Name = "lblMinValues";
        this.lblMinValues.Size = new System.Drawing.Size(35, 16);
        this.lblMinValues.TabIndex = 9;
        this.lblMinValues.Text = "Min.";
        // 
        // lblMaxValues
        // 
        this.lblMaxValues.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblMaxValues.AutoSize = true;
        this.lblMaxValues.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMaxValues.Location = new System.Drawing.Point(676, 26);
        this.lblMaxValues.Name = "lblMaxValues";
        this.lblMaxValues.Size = new System.Drawing.Size(39, 16);
        this.lblMaxValues.TabIndex = 10;
        this.lblMaxValues.Text = "Max.";
        // 
        // lblBackNoiseMinValues
        // 
        this.lblBackNoiseMinValues.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblBackNoiseMinValues.AutoSize = true;
        this.lblBackNoiseMinValues.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblBackNoiseMinValues.Location = new System.Drawing.Point(579, 48);
        this.lblBackNoiseMinValues.Name = "lblBackNoiseMinValues";
        this.lblBackNoiseMinValues.Size = new System.Drawing.Size(37, 17);
        this.lblBackNoiseMinValues.TabIndex = 11;
        this.lblBackNoiseMinValues.Text = "N / A";
        // 
        // lblBackNoiseMaxValues
        // 
        this.lblBackNoiseMaxValues.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblBackNoiseMaxValues.AutoSize = true;
        this.lblBackNoiseMaxValues.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblBackNoiseMaxValues.Location = new System.Drawing.Point(685, 48);
        this.lblBackNoiseMaxValues.Name = "lblBackNoiseMaxValues";
        this.lblBackNoiseMaxValues.Size = new System.Drawing.Size(22, 17);
        this.lblBackNoiseMaxValues.TabIndex = 12;
        this.lblBackNoiseMaxValues.Text = "10";
        // 
        // lblMeasSignalMinValues
        // 
        this.lblMeasSignalMinValues.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblMeasSignalMinValues.AutoSize = true;
        this.lblMeasSignalMinValues.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMeasSignalMinValues.Location = new System.Drawing.Point(587, 76);
        this.lblMeasSignalMinValues.Name = "lblMeasSignalMinValues";
        this.lblMeasSignalMinValues.Size = new System.Drawing.Size(22, 17);
        this.lblMeasSignalMinValues.TabIndex = 13;
        this.lblMeasSignalMinValues.Text = "70";
        // 
        // lblMeasSignalMaxValues
        // 
        this.lblMeasSignalMaxValues.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblMeasSignalMaxValues.AutoSize = true;
        this.lblMeasSignalMaxValues.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMeasSignalMaxValues.Location = new System.Drawing.Point(681, 76);
        this.lblMeasSignalMaxValues.Name = "lblMeasSignalMaxValues";
        this.lblMeasSignalMaxValues.Size = new System.Drawing.Size(29, 17);
        this.lblMeasSignalMaxValues.TabIndex = 14;
        this.lblMeasSignalMaxValues.Text = "140";
        // 
        // lblHeterResMinValues
        // 
        this.lblHeterResMinValues.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblHeterResMinValues.AutoSize = true;
        this.lblHeterResMinValues.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblHeterResMinValues.Location = new System.Drawing.Point(583, 105);
        this.lblHeterResMinValues.Name = "lblHeterResMinValues";
        this.lblHeterResMinValues.Size = new System.Drawing.Size(29, 17);
        this.lblHeterResMinValues.TabIndex = 15;
        this.lblHeterResMinValues.Text = "500";
        // 
        // lblHeterResMaxValues
        // 
        this.lblHeterResMaxValues.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblHeterResMaxValues.AutoSize = true;
        this.lblHeterResMaxValues.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblHeterResMaxValues.Location = new System.Drawing.Point(678, 105);
        this.lblHeterResMaxValues.Name = "lblHeterResMaxValues";
        this.lblHeterResMaxValues.Size = new System.Drawing.Size(36, 17);
        this.lblHeterResMaxValues.TabIndex = 16;
        this.lblHeterResMaxValues.Text = "3500";
        // 
        // lblMeasuredSignal
        // 
        this.lblMeasuredSignal.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblMeasuredSignal.AutoSize = true;
        this.lblMeasuredSignal.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMeasuredSignal.Location = new System.Drawing.Point(145, 76);
        this.lblMeasuredSignal.Margin = new System.Windows.Forms.Padding(5);
        this.lblMeasuredSignal.Name = "lblMeasuredSignal";
        this.lblMeasuredSignal.Size = new System.Drawing.Size(133, 16);
        this.lblMeasuredSignal.TabIndex = 2;
        this.lblMeasuredSignal.Text = "Measured signal [mV]";
        this.lblMeasuredSignal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // numUpDownBackgroundNoise
        // 
        this.numUpDownBackgroundNoise.DecimalPlaces = 2;
        this.numUpDownBackgroundNoise.Font = new System.Drawing.Font("Century Gothic", 9F);
        this.numUpDownBackgroundNoise.Location = new System.Drawing.Point(426, 46);
        this.numUpDownBackgroundNoise.Maximum = new decimal(new int[] {
        99999999,
        0,
        0,
        0});
        this.numUpDownBackgroundNoise.Name = "numUpDownBackgroundNoise";
        this.numUpDownBackgroundNoise.Size = new System.Drawing.Size(113, 22);
        this.numUpDownBackgroundNoise.TabIndex = 17;
        this.numUpDownBackgroundNoise.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // ultraTabPageCalibration
        // 
        this.ultraTabPageCalibration.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraTabPageCalibration.Name = "ultraTabPageCalibration";
        this.ultraTabPageCalibration.Size = new System.Drawing.Size(1212, 488);
        // 
        // ultraTabPageControl5
        // 
        this.ultraTabPageControl5.Controls.Add(this.richTextBoxLog);
        this.ultraTabPageControl5.Font = new System.Drawing.Font("Century Gothic", 11.25F);
        this.ultraTabPageControl5.Location = new System.Drawing.Point(1, 27);
        this.ultraTabPageControl5.Name = "ultraTabPageControl5";
        this.ultraTabPageControl5.Padding = new System.Windows.Forms.Padding(5);
        this.ultraTabPageControl5.Size = new System.Drawing.Size(1212, 162);
        // 
        // richTextBoxLog
        // 
        this.richTextBoxLog.BackColor = System.Drawing.Color.White;
        this.richTextBoxLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.richTextBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
        this.richTextBoxLog.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.richTextBoxLog.Location = new System.Drawing.Point(5, 5);
        this.richTextBoxLog.Margin = new System.Windows.Forms.Padding(5);
        this.richTextBoxLog.Name = "richTextBoxLog";
        this.richTextBoxLog.ReadOnly = true;
        this.richTextBoxLog.Size = new System.Drawing.Size(1202, 152);
        this.richTextBoxLog.TabIndex = 0;
        this.richTextBoxLog.TabStop = false;
        this.richTextBoxLog.Text = "\n";
        // 
        // ultraTabPageControl2
        // 
        this.ultraTabPageControl2.Controls.Add(this.splitContainer1);
        this.ultraTabPageControl2.Controls.Add(this.ultraPanelTop);
        this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 0);
        this.ultraTabPageControl2.Margin = new System.Windows.Forms.Padding(0);
        this.ultraTabPageControl2.Name = "ultraTabPageControl2";
        this.ultraTabPageControl2.Size = new System.Drawing.Size(1216, 775);
        // 
        // splitContainer1
        // 
        this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
        this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer1.Location = new System.Drawing.Point(0, 53);
        this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
        this.splitContainer1.Name = "splitContainer1";
        this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // splitContainer1.Panel1
        // 
        this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
        this.splitContainer1.Panel1.Controls.Add(this.ultraTabControlCenter);
        this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
        this.splitContainer1.Panel1MinSize = 100;
        // 
        // splitContainer1.Panel2
        // 
        this.splitContainer1.Panel2.Controls.Add(this.ultraTabControl2);
        this.splitContainer1.Panel2MinSize = 100;
        this.splitContainer1.Size = new System.Drawing.Size(1216, 722);
        this.splitContainer1.SplitterDistance = 525;
        this.splitContainer1.SplitterWidth = 5;
        this.splitContainer1.TabIndex = 7;
        this.splitContainer1.TabStop = false;
        // 
        // ultraTabControlCenter
        // 
        this.ultraTabControlCenter.Controls.Add(this.ultraTabPageCONMONSenseInfo);
        this.ultraTabControlCenter.Controls.Add(this.ultraTabPageCalibration);
        this.ultraTabControlCenter.Controls.Add(this.ultraTabPageWelcome);
        this.ultraTabControlCenter.Controls.Add(this.ultraTabPageVerification);
        this.ultraTabControlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ultraTabControlCenter.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ultraTabControlCenter.Location = new System.Drawing.Point(0, 7);
        this.ultraTabControlCenter.Margin = new System.Windows.Forms.Padding(0);
        this.ultraTabControlCenter.Name = "ultraTabControlCenter";
        this.ultraTabControlCenter.SharedControlsPage = this.ultraTabSharedControlsPage5;
        this.ultraTabControlCenter.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
        this.ultraTabControlCenter.ShowTabListButton = Infragistics.Win.DefaultableBoolean.False;
        this.ultraTabControlCenter.Size = new System.Drawing.Size(1216, 518);
        this.ultraTabControlCenter.SpaceBeforeTabs = new Infragistics.Win.DefaultableInteger(0);
        this.ultraTabControlCenter.TabIndex = 4;
        ultraTab3.Key = "Welcome";
        ultraTab3.TabPage = this.ultraTabPageWelcome;
        ultraTab3.Text = "Welcome";
        ultraTab4.Key = "Sensor";
        ultraTab4.TabPage = this.ultraTabPageCONMONSenseInfo;
        ultraTab4.Text = "CONMONSense";
        ultraTab5.Key = "Verification";
        ultraTab5.TabPage = this.ultraTabPageVerification;
        ultraTab5.Text = "Verification";
        ultraTab5.Visible = false;
        ultraTab6.Key = "Calibration";
        ultraTab6.TabPage = this.ultraTabPageCalibration;
        ultraTab6.Text = "Calibration";
        ultraTab6.Visible = false;
        this.ultraTabControlCenter.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
        ultraTab3,
        ultraTab4,
        ultraTab5,
        ultraTab6});
        // 
        // ultraTabSharedControlsPage5
        // 
        this.ultraTabSharedControlsPage5.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraTabSharedControlsPage5.Name = "ultraTabSharedControlsPage5";
        this.ultraTabSharedControlsPage5.Size = new System.Drawing.Size(1212, 488);
        // 
        // ultraTabControl2
        // 
        this.ultraTabControl2.Controls.Add(this.ultraTabPageControl5);
        this.ultraTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ultraTabControl2.Font = new System.Drawing.Font("Century Gothic", 11.25F);
        this.ultraTabControl2.Location = new System.Drawing.Point(0, 0);
        this.ultraTabControl2.Name = "ultraTabControl2";
        this.ultraTabControl2.SharedControlsPage = this.ultraTabSharedControlsPage4;
        this.ultraTabControl2.Size = new System.Drawing.Size(1216, 192);
        this.ultraTabControl2.TabIndex = 0;
        ultraTab1.Key = "Log";
        ultraTab1.TabPage = this.ultraTabPageControl5;
        ultraTab1.Text = "Log";
        this.ultraTabControl2.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
        ultraTab1});
        // 
        // ultraTabSharedControlsPage4
        // 
        this.ultraTabSharedControlsPage4.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraTabSharedControlsPage4.Name = "ultraTabSharedControlsPage4";
        this.ultraTabSharedControlsPage4.Size = new System.Drawing.Size(1212, 162);
        // 
        // ultraPanelTop
        // 
        appearance50.BackColor = System.Drawing.Color.White;
        appearance50.BorderColor = System.Drawing.Color.Gainsboro;
        this.ultraPanelTop.Appearance = appearance50;
        this.ultraPanelTop.AutoScroll = true;
        this.ultraPanelTop.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        // 
        // ultraPanelTop.ClientArea
        // 
        this.ultraPanelTop.ClientArea.Controls.Add(this.flowLayoutPanel1);
        this.ultraPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.ultraPanelTop.Location = new System.Drawing.Point(0, 0);
        this.ultraPanelTop.Name = "ultraPanelTop";
        this.ultraPanelTop.Size = new System.Drawing.Size(1216, 53);
        this.ultraPanelTop.TabIndex = 0;
        // 
        // flowLayoutPanel1
        // 
        this.flowLayoutPanel1.AutoScroll = true;
        this.flowLayoutPanel1.AutoSize = true;
        this.flowLayoutPanel1.Controls.Add(this.labelSensorComPort);
        this.flowLayoutPanel1.Controls.Add(this.cbPortCom);
        this.flowLayoutPanel1.Controls.Add(this.buttonConnect);
        this.flowLayoutPanel1.Controls.Add(this.buttonDisconnect);
        this.flowLayoutPanel1.Controls.Add(this.buttonScan);
        this.flowLayoutPanel1.Controls.Add(this.labelSensorConnectedStatus);
        this.flowLayoutPanel1.Controls.Add(this.pbSensorConnectedStatus);
        this.flowLayoutPanel1.Controls.Add(this.labelTopPcbNo);
        this.flowLayoutPanel1.Controls.Add(this.tbTopPcbNo);
        this.flowLayoutPanel1.Controls.Add(this.labelTopSensorEqNo);
        this.flowLayoutPanel1.Controls.Add(this.tbTopEqNo);
        this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
        this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
        this.flowLayoutPanel1.Size = new System.Drawing.Size(1214, 51);
        this.flowLayoutPanel1.TabIndex = 224;
        this.flowLayoutPanel1.WrapContents = false;
        // 
        // labelSensorComPort
        // 
        this.labelSensorComPort.AutoSize = true;
        this.labelSensorComPort.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelSensorComPort.Location = new System.Drawing.Point(10, 16);
        this.labelSensorComPort.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
        this.labelSensorComPort.Name = "labelSensorComPort";
        this.labelSensorComPort.Size = new System.Drawing.Size(83, 17);
        this.labelSensorComPort.TabIndex = 214;
        this.labelSensorComPort.Text = "Sensor port:";
        // 
        // cbPortCom
        // 
        this.cbPortCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbPortCom.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cbPortCom.FormattingEnabled = true;
        this.cbPortCom.ImeMode = System.Windows.Forms.ImeMode.Off;
        this.cbPortCom.Location = new System.Drawing.Point(96, 13);
        this.cbPortCom.Name = "cbPortCom";
        this.cbPortCom.Size = new System.Drawing.Size(81, 25);
        this.cbPortCom.TabIndex = 0;
        this.cbPortCom.SelectionChangeCommitted += new System.EventHandler(this.cbPortCom_SelectionChangeCommitted);
        // 
        // buttonConnect
        // 
        this.buttonConnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
        this.buttonConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.buttonConnect.Font = new System.Drawing.Font("Century Gothic", 9.75F);
        this.buttonConnect.ForeColor = System.Drawing.Color.White;
        this.buttonConnect.Location = new System.Drawing.Point(180, 12);
        this.buttonConnect.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
        this.buttonConnect.Name = "buttonConnect";
        this.buttonConnect.Size = new System.Drawing.Size(78, 26);
        this.buttonConnect.TabIndex = 1;
        this.buttonConnect.Text = "Connect";
        this.buttonConnect.UseVisualStyleBackColor = false;
        this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
        // 
        // buttonDisconnect
        // 
        this.buttonDisconnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
        this.buttonDisconnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.buttonDisconnect.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonDisconnect.ForeColor = System.Drawing.Color.White;
        this.buttonDisconnect.Location = new System.Drawing.Point(258, 12);
        this.buttonDisconnect.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
        this.buttonDisconnect.Name = "buttonDisconnect";
        this.buttonDisconnect.Size = new System.Drawing.Size(94, 26);
        this.buttonDisconnect.TabIndex = 2;
        this.buttonDisconnect.Text = "Disconnect";
        this.buttonDisconnect.UseVisualStyleBackColor = false;
        this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
        // 
        // buttonScan
        // 
        this.buttonScan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
        this.buttonScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.buttonScan.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonScan.ForeColor = System.Drawing.Color.White;
        this.buttonScan.Location = new System.Drawing.Point(357, 12);
        this.buttonScan.Margin = new System.Windows.Forms.Padding(5, 2, 0, 0);
        this.buttonScan.Name = "buttonScan";
        this.buttonScan.Size = new System.Drawing.Size(94, 26);
        this.buttonScan.TabIndex = 225;
        this.buttonScan.Text = "Scan";
        this.buttonScan.UseVisualStyleBackColor = false;
        this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
        // 
        // labelSensorConnectedStatus
        // 
        this.labelSensorConnectedStatus.AutoSize = true;
        this.labelSensorConnectedStatus.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelSensorConnectedStatus.Location = new System.Drawing.Point(471, 16);
        this.labelSensorConnectedStatus.Margin = new System.Windows.Forms.Padding(20, 6, 0, 0);
        this.labelSensorConnectedStatus.Name = "labelSensorConnectedStatus";
        this.labelSensorConnectedStatus.Size = new System.Drawing.Size(220, 17);
        this.labelSensorConnectedStatus.TabIndex = 217;
        this.labelSensorConnectedStatus.Text = "CONMONSense is not connected";
        // 
        // pbSensorConnectedStatus
        // 
        this.pbSensorConnectedStatus.Image = global::SensorReadout.Properties.Resources.status_unchecked;
        this.pbSensorConnectedStatus.Location = new System.Drawing.Point(692, 16);
        this.pbSensorConnectedStatus.Margin = new System.Windows.Forms.Padding(1, 6, 0, 0);
        this.pbSensorConnectedStatus.Name = "pbSensorConnectedStatus";
        this.pbSensorConnectedStatus.Size = new System.Drawing.Size(16, 16);
        this.pbSensorConnectedStatus.TabIndex = 218;
        this.pbSensorConnectedStatus.TabStop = false;
        // 
        // labelTopPcbNo
        // 
        this.labelTopPcbNo.AutoSize = true;
        this.labelTopPcbNo.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelTopPcbNo.Location = new System.Drawing.Point(728, 16);
        this.labelTopPcbNo.Margin = new System.Windows.Forms.Padding(20, 6, 0, 0);
        this.labelTopPcbNo.Name = "labelTopPcbNo";
        this.labelTopPcbNo.Size = new System.Drawing.Size(55, 17);
        this.labelTopPcbNo.TabIndex = 221;
        this.labelTopPcbNo.Text = "PCB n°:";
        // 
        // tbTopPcbNo
        // 
        this.tbTopPcbNo.BackColor = System.Drawing.Color.White;
        this.tbTopPcbNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbTopPcbNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbTopPcbNo.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbTopPcbNo.Location = new System.Drawing.Point(783, 16);
        this.tbTopPcbNo.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
        this.tbTopPcbNo.Name = "tbTopPcbNo";
        this.tbTopPcbNo.ReadOnly = true;
        this.tbTopPcbNo.Size = new System.Drawing.Size(75, 15);
        this.tbTopPcbNo.TabIndex = 223;
        this.tbTopPcbNo.TabStop = false;
        this.tbTopPcbNo.Text = "-";
        // 
        // labelTopSensorEqNo
        // 
        this.labelTopSensorEqNo.AutoSize = true;
        this.labelTopSensorEqNo.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelTopSensorEqNo.Location = new System.Drawing.Point(863, 16);
        this.labelTopSensorEqNo.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
        this.labelTopSensorEqNo.Name = "labelTopSensorEqNo";
        this.labelTopSensorEqNo.Size = new System.Drawing.Size(99, 17);
        this.labelTopSensorEqNo.TabIndex = 219;
        this.labelTopSensorEqNo.Text = "Equipment n°:";
        // 
        // tbTopEqNo
        // 
        this.tbTopEqNo.BackColor = System.Drawing.Color.White;
        this.tbTopEqNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbTopEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbTopEqNo.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbTopEqNo.Location = new System.Drawing.Point(962, 16);
        this.tbTopEqNo.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
        this.tbTopEqNo.Name = "tbTopEqNo";
        this.tbTopEqNo.ReadOnly = true;
        this.tbTopEqNo.Size = new System.Drawing.Size(75, 15);
        this.tbTopEqNo.TabIndex = 224;
        this.tbTopEqNo.TabStop = false;
        this.tbTopEqNo.Text = "-";
        // 
        // ultraTabControl
        // 
        this.ultraTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
        this.ultraTabControl.Controls.Add(this.ultraTabPageControl2);
        this.ultraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ultraTabControl.Location = new System.Drawing.Point(0, 0);
        this.ultraTabControl.Margin = new System.Windows.Forms.Padding(0);
        this.ultraTabControl.Name = "ultraTabControl";
        this.ultraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
        this.ultraTabControl.Size = new System.Drawing.Size(1216, 775);
        this.ultraTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Trapezoid;
        this.ultraTabControl.TabIndex = 0;
        ultraTab2.Key = "Registration";
        ultraTab2.TabPage = this.ultraTabPageControl2;
        ultraTab2.Text = "Registration";
        this.ultraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
        ultraTab2});
        // 
        // ultraTabSharedControlsPage1
        // 
        this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(0);
        this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
        this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1216, 775);
        // 
        // shapeContainer1
        // 
        this.shapeContainer1.AllowDrop = true;
        this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
        this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
        this.shapeContainer1.Name = "shapeContainer1";
        this.shapeContainer1.Size = new System.Drawing.Size(150, 150);
        this.shapeContainer1.TabIndex = 0;
        this.shapeContainer1.TabStop = false;
        // 
        // ultraTabPageControl6
        // 
        this.ultraTabPageControl6.Location = new System.Drawing.Point(1, 27);
        this.ultraTabPageControl6.Name = "ultraTabPageControl6";
        this.ultraTabPageControl6.Size = new System.Drawing.Size(1212, 458);
        // 
        // ultraTabPageControl7
        // 
        this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraTabPageControl7.Name = "ultraTabPageControl7";
        this.ultraTabPageControl7.Size = new System.Drawing.Size(1212, 458);
        // 
        // ultraTabPageControl8
        // 
        this.ultraTabPageControl8.Location = new System.Drawing.Point(1, 27);
        this.ultraTabPageControl8.Name = "ultraTabPageControl8";
        this.ultraTabPageControl8.Size = new System.Drawing.Size(1212, 208);
        // 
        // CONMONSenseForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.ClientSize = new System.Drawing.Size(1216, 775);
        this.Controls.Add(this.ultraTabControl);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "CONMONSenseForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "CONMONSense";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CONMONSenseForm_FormClosed);
        this.Shown += new System.EventHandler(this.CONMONSenseForm_Shown);
        this.ultraTabPageWelcome.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.connectionPictureBox)).EndInit();
        this.ultraTabPageCONMONSenseInfo.ResumeLayout(false);
        this.tableLayoutPanelCONMONSenseInfo.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxExtranetSensorInfo)).EndInit();
        this.ultraGroupBoxExtranetSensorInfo.ResumeLayout(false);
        this.ultraGroupBoxExtranetSensorInfo.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxSensorInfo)).EndInit();
        this.ultraGroupBoxSensorInfo.ResumeLayout(false);
        this.ultraGroupBoxSensorInfo.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxAssignedTo)).EndInit();
        this.ultraGroupBoxAssignedTo.ResumeLayout(false);
        this.ultraGroupBoxAssignedTo.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxStatus)).EndInit();
        this.ultraGroupBoxStatus.ResumeLayout(false);
        this.ultraGroupBoxStatus.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picBoxSensorVerifStatusValue)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picBoxSensorLTWStatusValue)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picBoxSensorCalibStatusValue)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picBoxSensorRegisteredStatusValue)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picBoxPcbRegisteredStausValue)).EndInit();
        this.ultraTabPageVerification.ResumeLayout(false);
        this.tableVerification.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions)).EndInit();
        this.gbReportOptions.ResumeLayout(false);
        this.gbReportOptions.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gbVerification)).EndInit();
        this.gbVerification.ResumeLayout(false);
        this.gbVerification.PerformLayout();
        this.tableVerificationValues.ResumeLayout(false);
        this.tableVerificationValues.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numUpDownHeterodResFrequ)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numUpDownMeasSignal)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numUpDownBackgroundNoise)).EndInit();
        this.ultraTabPageControl5.ResumeLayout(false);
        this.ultraTabPageControl2.ResumeLayout(false);
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
        this.splitContainer1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCenter)).EndInit();
        this.ultraTabControlCenter.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl2)).EndInit();
        this.ultraTabControl2.ResumeLayout(false);
        this.ultraPanelTop.ClientArea.ResumeLayout(false);
        this.ultraPanelTop.ClientArea.PerformLayout();
        this.ultraPanelTop.ResumeLayout(false);
        this.flowLayoutPanel1.ResumeLayout(false);
        this.flowLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbSensorConnectedStatus)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
        this.ultraTabControl.ResumeLayout(false);
        this.ResumeLayout(false);

    }
  }
}
