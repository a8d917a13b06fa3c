using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;

namespace NorroVex
{
    partial class RapsodyBoxCalibrationForm
    {
        private System.ComponentModel.IContainer components = null;

        // Top panel: connection of the box.
        private Panel panelPortCom;
        private Button btnConnection;
        private Label labelRapsodyConnected;
        private PictureBox pbTopPanelRapsodyStatus;
        private Label lblPcbNoTopPanel;
        private TextBox txtLblPcbNo;
        private Label lblTopPanelEquipNo;
        private TextBox txtLblEquipmentNo;
        private PictureBox picComPCRapsody;
        private PictureBox picComPCWWW;
        private LinkLabel lnkExtranet;

        private SplitContainer splitContainer1;
        private RichTextBox richTextBoxLog;
        private UltraTabControl ultraTabControlCenter;
        private UltraTabPageControl ultraTabPageConnection;
        private UltraTabPageControl ultraTabPageEquipmentInfo;
        private UltraTabPageControl ultraTabPageControlActions;

        // Connection tab.
        private PictureBox pbRAPConnectedToPCConnectionInfo;
        private TextBox tbRAPConnectedToPCConnectionInfo;
        private PictureBox pbRapsodyConnectionInfo;
        private TextBox tbRapsodyConnectionInfo;
        private ComboBox comboBoxPrinterConnection;

        // Equipment tab: the box (left), the Extranet (right).
        private TableLayoutPanel tableLayoutEquipInfo;
        private GroupBox gbInitInfo;
        private Label lSerialID;
        private Label lIssue;
        private Label lFirmware;
        private Label lDeviceTypeValue;
        private GroupBox gbInitPcbInfo;
        private MaskedTextBox tbPCB;
        private Button buttonPcbNoMinus;
        private Button buttonPcbNoPlus;
        private Button buttonPcbNoFactory;
        private TextBox tbBatchNo;
        private TextBox tbBatchMonth;
        private TextBox tbBatchYear;
        private TextBox textBoxPcbComment;
        private Label labelInfoValuesPCB;
        private Label lblSavePcbInformation;
        private Label lineSavePcb;
        private Button btnWritePcbInfo;
        private Button buttonSavePcb;
        private GroupBox gbInitDeviceInfo;
        private MaskedTextBox tbEQ;
        private Button buttonEquipmentNoMinus;
        private Button buttonEquipmentNoPlus;
        private Button buttonEqNoFactory;
        private MaskedTextBox tbAssignedCompanyID;
        private TextBox tbDealerPoNo;
        private MaskedTextBox tbGARRALIAOrderNo;
        private CheckBox cbDemo;
        private TextBox textBoxDeviceComment;
        private Label labelInfoValuesDevice;
        private Label lineSaveDevice;
        private Button btnWriteDeviceInfo;
        private Button buttonSaveDevice;

        private Panel panelExtranetInfo;
        private TextBox txtLblPcbSerialID;
        private TextBox txtLblExtraPcbNo;
        private TextBox txtLblExtraPcbIssue;
        private TextBox txtLblExtraBatchNo;
        private TextBox txtLblExtraBatchMonth;
        private TextBox txtLblExtraBatchYear;
        private TextBox txtLblExtraPcbComment;
        private TextBox txtLblExtraEqNo;
        private TextBox txtLblExtraDeviceType;
        private TextBox txtLblExtraCompanyID;
        private TextBox txtLblExtraCusPO;
        private TextBox txtLblExtraGARRALIAOrder;
        private TextBox txtLblExtraDeviceComment;
        private CheckBox cbExtraDemo;
        private PictureBox picBoxPcbRegisteredStatusValue;
        private PictureBox picBoxDeviceRegisteredStatusValue;
        private PictureBox picBoxDeviceCalibratedStatusValue;
        private PictureBox picBoxLifetimeWarrantyStatusValue;
        private TextBox txtLblAssignedToTitle;
        private TextBox txtLblCompanyAddressLine1;
        private TextBox txtLblCompanyAddressLine2;
        private TextBox txtLblCompanyZip;
        private TextBox txtLblCompanyCity;
        private TextBox txtLblCompanyCountry;
        private Label lblCompanyRegion;
        private TextBox txtLblCompanyRegion;
        private TextBox txtLblCompanyAdminEmail;
        private Label lblContactEmail;
        private TextBox txtLblContactEmail;
        private Button btnRefreshExtranetDeviceInfo;
        private PictureBox icoLnkExtranetDevices;
        private LinkLabel lnkExtranetDevices;
        private Button btnRefreshAssignementInfo;
        private PictureBox icoLnkExtranetCompanies;
        private LinkLabel lnkExtranetCompanies;

        // Actions tab: update and compensation, report.
        private TableLayoutPanel tableLayoutPanelActions;
        private GroupBox gbDealerActions;
        private NumericUpDown numericUpDown1;
        private CheckBox cbForceCompensation;
        private CheckBox cbUpdate;
        private CheckBox cbForceUpdate;
        private Button bStart;
        private GroupBox gbReport;
        private TextBox txtReportDir;
        private Button btnReportPathBrowse;
        private ComboBox comboBoxPrinter;
        private CheckBox checkBoxDocOpen;
        private CheckBox checkBoxDocPrint;
        private TextBox textBoxOrderDealerPo;
        private FolderBrowserDialog folderBrowserDialog;

        /// <summary>A caption label at a place of a container.</summary>
        private static Label AddLabel(Control parent, string text, int x, int y)
        {
            Label l = new Label { Text = text, Location = new Point(x, y + 3), AutoSize = true };
            parent.Controls.Add(l);
            return l;
        }

        /// <summary>A control at a place of a container, with its name and size.</summary>
        private static T Add<T>(Control parent, T c, string name, int x, int y, int width, int height = 0) where T : Control
        {
            c.Name = name;
            c.Location = new Point(x, y);
            c.Size = new Size(width, height > 0 ? height : c.Height);
            parent.Controls.Add(c);
            return c;
        }

        /// <summary>A read-only borderless text box used as a value label.</summary>
        private static TextBox ValueBox(Control parent, string name, int x, int y, int width = 170)
        {
            return Add(parent, new TextBox { ReadOnly = true, BorderStyle = BorderStyle.None, BackColor = SystemColors.Control, TabStop = false }, name, x, y + 3, width, 20);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            // Top panel.
            this.panelPortCom = new Panel { Name = "panelPortCom", Dock = DockStyle.Top, Height = 44 };
            this.btnConnection = Add(panelPortCom, new Button { Text = "Connect" }, "btnConnection", 8, 8, 100, 28);
            this.pbTopPanelRapsodyStatus = Add(panelPortCom, new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage }, "pbTopPanelRapsodyStatus", 116, 8, 28, 28);
            this.labelRapsodyConnected = Add(panelPortCom, new Label { Text = "RAPsodyBox is not connected", TextAlign = ContentAlignment.MiddleLeft }, "labelRapsodyConnected", 148, 8, 190, 28);
            this.lblPcbNoTopPanel = AddLabel(panelPortCom, "PCB No:", 345, 14);
            this.txtLblPcbNo = ValueBox(panelPortCom, "txtLblPcbNo", 400, 11, 70);
            this.lblTopPanelEquipNo = AddLabel(panelPortCom, "Equipment No:", 480, 14);
            this.txtLblEquipmentNo = ValueBox(panelPortCom, "txtLblEquipmentNo", 570, 11, 90);
            AddLabel(panelPortCom, "Box:", 670, 14);
            this.picComPCRapsody = Add(panelPortCom, new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage }, "picComPCRapsody", 700, 8, 28, 28);
            AddLabel(panelPortCom, "Internet:", 735, 14);
            this.picComPCWWW = Add(panelPortCom, new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage }, "picComPCWWW", 790, 8, 28, 28);
            this.lnkExtranet = Add(panelPortCom, new LinkLabel { Text = "Extranet" }, "lnkExtranet", 830, 14, 80, 20);

            // Tabs.
            this.ultraTabControlCenter = new UltraTabControl { Name = "ultraTabControlCenter", Dock = DockStyle.Fill };
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCenter)).BeginInit();
            this.ultraTabPageConnection = new UltraTabPageControl { Name = "ultraTabPageConnection", AutoScroll = true };
            this.ultraTabPageEquipmentInfo = new UltraTabPageControl { Name = "ultraTabPageEquipmentInfo", AutoScroll = true };
            this.ultraTabPageControlActions = new UltraTabPageControl { Name = "ultraTabPageControlActions", AutoScroll = true };
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageConnection);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageEquipmentInfo);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageControlActions);
            this.ultraTabControlCenter.Tabs.Add(new UltraTab("connection", "Connection") { TabPage = this.ultraTabPageConnection });
            this.ultraTabControlCenter.Tabs.Add(new UltraTab("equipment", "Equipment info") { TabPage = this.ultraTabPageEquipmentInfo });
            this.ultraTabControlCenter.Tabs.Add(new UltraTab("actions", "Actions") { TabPage = this.ultraTabPageControlActions });

            // Connection tab.
            Control page = this.ultraTabPageConnection;
            this.pbRAPConnectedToPCConnectionInfo = Add(page, new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage }, "pbRAPConnectedToPCConnectionInfo", 20, 20, 28, 28);
            this.tbRAPConnectedToPCConnectionInfo = ValueBox(page, "tbRAPConnectedToPCConnectionInfo", 56, 22, 400);
            this.pbRapsodyConnectionInfo = Add(page, new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage }, "pbRapsodyConnectionInfo", 20, 56, 28, 28);
            this.tbRapsodyConnectionInfo = ValueBox(page, "tbRapsodyConnectionInfo", 56, 58, 400);
            AddLabel(page, "Printer:", 20, 100);
            this.comboBoxPrinterConnection = Add(page, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "comboBoxPrinterConnection", 90, 100, 250);

            // Equipment tab.
            this.tableLayoutEquipInfo = new TableLayoutPanel { Name = "tableLayoutEquipInfo", Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            this.tableLayoutEquipInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutEquipInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutEquipInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ultraTabPageEquipmentInfo.Controls.Add(this.tableLayoutEquipInfo);

            this.gbInitInfo = new GroupBox { Name = "gbInitInfo", Text = "RAPsodyBox", Dock = DockStyle.Fill };
            this.tableLayoutEquipInfo.Controls.Add(this.gbInitInfo, 0, 0);
            AddLabel(gbInitInfo, "Serial ID:", 10, 20);
            this.lSerialID = Add(gbInitInfo, new Label(), "lSerialID", 80, 23, 150, 18);
            AddLabel(gbInitInfo, "Issue:", 240, 20);
            this.lIssue = Add(gbInitInfo, new Label(), "lIssue", 290, 23, 60, 18);
            AddLabel(gbInitInfo, "Firmware:", 10, 42);
            this.lFirmware = Add(gbInitInfo, new Label(), "lFirmware", 80, 45, 150, 18);
            AddLabel(gbInitInfo, "Type:", 240, 42);
            this.lDeviceTypeValue = Add(gbInitInfo, new Label(), "lDeviceTypeValue", 290, 45, 150, 18);

            this.gbInitPcbInfo = Add(gbInitInfo, new GroupBox { Text = "PCB" }, "gbInitPcbInfo", 6, 68, 450, 190);
            Control pcb = this.gbInitPcbInfo;
            AddLabel(pcb, "PCB No:", 10, 20);
            this.tbPCB = Add(pcb, new MaskedTextBox { Mask = "99999" }, "tbPCB", 100, 20, 80);
            this.buttonPcbNoMinus = Add(pcb, new Button { Text = "-" }, "buttonPcbNoMinus", 185, 19, 26, 24);
            this.buttonPcbNoPlus = Add(pcb, new Button { Text = "+" }, "buttonPcbNoPlus", 213, 19, 26, 24);
            this.buttonPcbNoFactory = Add(pcb, new Button { Text = "Factory" }, "buttonPcbNoFactory", 242, 19, 64, 24);
            AddLabel(pcb, "Batch No:", 10, 48);
            this.tbBatchNo = Add(pcb, new TextBox(), "tbBatchNo", 100, 48, 50);
            AddLabel(pcb, "Month:", 160, 48);
            this.tbBatchMonth = Add(pcb, new TextBox(), "tbBatchMonth", 210, 48, 40);
            AddLabel(pcb, "Year:", 260, 48);
            this.tbBatchYear = Add(pcb, new TextBox(), "tbBatchYear", 300, 48, 40);
            AddLabel(pcb, "Comment:", 10, 76);
            this.textBoxPcbComment = Add(pcb, new TextBox(), "textBoxPcbComment", 100, 76, 330);
            this.labelInfoValuesPCB = Add(pcb, new Label { Text = "New PCB: enter its values, then save it.", ForeColor = Color.DarkOrange, Visible = false }, "labelInfoValuesPCB", 10, 106, 420, 18);
            this.lblSavePcbInformation = Add(pcb, new Label { Text = "Register the PCB on the Extranet and write it in the box:" }, "lblSavePcbInformation", 10, 128, 420, 18);
            this.lineSavePcb = Add(pcb, new Label { BorderStyle = BorderStyle.Fixed3D }, "lineSavePcb", 10, 148, 420, 2);
            this.btnWritePcbInfo = Add(pcb, new Button { Text = "Write in box" }, "btnWritePcbInfo", 100, 155, 140, 28);
            this.buttonSavePcb = Add(pcb, new Button { Text = "Save PCB" }, "buttonSavePcb", 250, 155, 140, 28);

            this.gbInitDeviceInfo = Add(gbInitInfo, new GroupBox { Text = "Device" }, "gbInitDeviceInfo", 6, 262, 450, 250);
            Control dev = this.gbInitDeviceInfo;
            AddLabel(dev, "Equipment No:", 10, 20);
            this.tbEQ = Add(dev, new MaskedTextBox { Mask = "000000000" }, "tbEQ", 100, 20, 90);
            this.buttonEquipmentNoMinus = Add(dev, new Button { Text = "-" }, "buttonEquipmentNoMinus", 195, 19, 26, 24);
            this.buttonEquipmentNoPlus = Add(dev, new Button { Text = "+" }, "buttonEquipmentNoPlus", 223, 19, 26, 24);
            this.buttonEqNoFactory = Add(dev, new Button { Text = "Factory" }, "buttonEqNoFactory", 252, 19, 64, 24);
            AddLabel(dev, "Company ID:", 10, 48);
            this.tbAssignedCompanyID = Add(dev, new MaskedTextBox { Mask = "99999" }, "tbAssignedCompanyID", 100, 48, 70);
            AddLabel(dev, "Dealer PO:", 180, 48);
            this.tbDealerPoNo = Add(dev, new TextBox(), "tbDealerPoNo", 250, 48, 120);
            AddLabel(dev, "Order No:", 10, 76);
            this.tbGARRALIAOrderNo = Add(dev, new MaskedTextBox { Mask = "9999999" }, "tbGARRALIAOrderNo", 100, 76, 70);
            this.cbDemo = Add(dev, new CheckBox { Text = "Demo" }, "cbDemo", 250, 76, 80);
            AddLabel(dev, "Comment:", 10, 104);
            this.textBoxDeviceComment = Add(dev, new TextBox(), "textBoxDeviceComment", 100, 104, 330);
            this.labelInfoValuesDevice = Add(dev, new Label { Text = "New device: enter its values, then save it.", ForeColor = Color.DarkOrange, Visible = false }, "labelInfoValuesDevice", 10, 134, 420, 18);
            this.lineSaveDevice = Add(dev, new Label { BorderStyle = BorderStyle.Fixed3D }, "lineSaveDevice", 10, 158, 420, 2);
            this.btnWriteDeviceInfo = Add(dev, new Button { Text = "Write in box" }, "btnWriteDeviceInfo", 100, 166, 140, 28);
            this.buttonSaveDevice = Add(dev, new Button { Text = "Save device" }, "buttonSaveDevice", 250, 166, 140, 28);

            this.panelExtranetInfo = new Panel { Name = "panelExtranetInfo", Dock = DockStyle.Fill, AutoScroll = true };
            this.tableLayoutEquipInfo.Controls.Add(this.panelExtranetInfo, 1, 0);
            Control ext = this.panelExtranetInfo;
            AddLabel(ext, "On the Extranet", 10, 4).Font = new Font(Font, FontStyle.Bold);
            AddLabel(ext, "PCB serial ID:", 10, 26); this.txtLblPcbSerialID = ValueBox(ext, "txtLblPcbSerialID", 120, 26);
            AddLabel(ext, "PCB No / issue:", 10, 46); this.txtLblExtraPcbNo = ValueBox(ext, "txtLblExtraPcbNo", 120, 46, 60); this.txtLblExtraPcbIssue = ValueBox(ext, "txtLblExtraPcbIssue", 190, 46, 40);
            AddLabel(ext, "Batch (no m y):", 10, 66); this.txtLblExtraBatchNo = ValueBox(ext, "txtLblExtraBatchNo", 120, 66, 40); this.txtLblExtraBatchMonth = ValueBox(ext, "txtLblExtraBatchMonth", 165, 66, 30); this.txtLblExtraBatchYear = ValueBox(ext, "txtLblExtraBatchYear", 200, 66, 40);
            AddLabel(ext, "PCB comment:", 10, 86); this.txtLblExtraPcbComment = ValueBox(ext, "txtLblExtraPcbComment", 120, 86, 250);
            AddLabel(ext, "Equipment No:", 10, 112); this.txtLblExtraEqNo = ValueBox(ext, "txtLblExtraEqNo", 120, 112, 90);
            AddLabel(ext, "Type:", 220, 112); this.txtLblExtraDeviceType = ValueBox(ext, "txtLblExtraDeviceType", 260, 112, 120);
            AddLabel(ext, "Company ID:", 10, 132); this.txtLblExtraCompanyID = ValueBox(ext, "txtLblExtraCompanyID", 120, 132, 60);
            AddLabel(ext, "Customer PO:", 190, 132); this.txtLblExtraCusPO = ValueBox(ext, "txtLblExtraCusPO", 280, 132, 100);
            AddLabel(ext, "Order No:", 10, 152); this.txtLblExtraGARRALIAOrder = ValueBox(ext, "txtLblExtraGARRALIAOrder", 120, 152, 60);
            this.cbExtraDemo = Add(ext, new CheckBox { Text = "Demo", Enabled = false }, "cbExtraDemo", 190, 152, 80);
            AddLabel(ext, "Comment:", 10, 172); this.txtLblExtraDeviceComment = ValueBox(ext, "txtLblExtraDeviceComment", 120, 172, 250);
            AddLabel(ext, "PCB registered", 10, 198); this.picBoxPcbRegisteredStatusValue = Add(ext, new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage }, "picBoxPcbRegisteredStatusValue", 120, 196, 26, 26);
            AddLabel(ext, "Device registered", 160, 198); this.picBoxDeviceRegisteredStatusValue = Add(ext, new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage }, "picBoxDeviceRegisteredStatusValue", 280, 196, 26, 26);
            AddLabel(ext, "Calibrated", 10, 226); this.picBoxDeviceCalibratedStatusValue = Add(ext, new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage }, "picBoxDeviceCalibratedStatusValue", 120, 224, 26, 26);
            AddLabel(ext, "Lifetime warranty", 160, 226); this.picBoxLifetimeWarrantyStatusValue = Add(ext, new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage }, "picBoxLifetimeWarrantyStatusValue", 280, 224, 26, 26);
            this.btnRefreshExtranetDeviceInfo = Add(ext, new Button { Text = "Refresh" }, "btnRefreshExtranetDeviceInfo", 10, 256, 80, 26);
            this.icoLnkExtranetDevices = Add(ext, new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage }, "icoLnkExtranetDevices", 100, 258, 22, 22);
            this.lnkExtranetDevices = Add(ext, new LinkLabel { Text = "Device on the Extranet" }, "lnkExtranetDevices", 126, 262, 160, 20);
            AddLabel(ext, "Assigned to", 10, 290).Font = new Font(Font, FontStyle.Bold);
            this.txtLblAssignedToTitle = ValueBox(ext, "txtLblAssignedToTitle", 10, 308, 380);
            this.txtLblCompanyAddressLine1 = ValueBox(ext, "txtLblCompanyAddressLine1", 10, 326, 380);
            this.txtLblCompanyAddressLine2 = ValueBox(ext, "txtLblCompanyAddressLine2", 10, 344, 380);
            this.txtLblCompanyZip = ValueBox(ext, "txtLblCompanyZip", 10, 362, 70);
            this.txtLblCompanyCity = ValueBox(ext, "txtLblCompanyCity", 85, 362, 200);
            this.txtLblCompanyCountry = ValueBox(ext, "txtLblCompanyCountry", 10, 380, 200);
            this.lblCompanyRegion = AddLabel(ext, "Region:", 10, 398); this.txtLblCompanyRegion = ValueBox(ext, "txtLblCompanyRegion", 120, 398, 200);
            AddLabel(ext, "Portal e-mail:", 10, 418); this.txtLblCompanyAdminEmail = ValueBox(ext, "txtLblCompanyAdminEmail", 120, 418, 270);
            this.lblContactEmail = AddLabel(ext, "Contact e-mail:", 10, 438); this.txtLblContactEmail = ValueBox(ext, "txtLblContactEmail", 120, 438, 270);
            this.btnRefreshAssignementInfo = Add(ext, new Button { Text = "Refresh" }, "btnRefreshAssignementInfo", 10, 464, 80, 26);
            this.icoLnkExtranetCompanies = Add(ext, new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage }, "icoLnkExtranetCompanies", 100, 466, 22, 22);
            this.lnkExtranetCompanies = Add(ext, new LinkLabel { Text = "Company on the Extranet" }, "lnkExtranetCompanies", 126, 470, 170, 20);

            // Actions tab.
            this.tableLayoutPanelActions = new TableLayoutPanel { Name = "tableLayoutPanelActions", Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            this.tableLayoutPanelActions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelActions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.ultraTabPageControlActions.Controls.Add(this.tableLayoutPanelActions);
            this.gbDealerActions = new GroupBox { Name = "gbDealerActions", Text = "Compensation and firmware update", Dock = DockStyle.Fill };
            this.tableLayoutPanelActions.Controls.Add(this.gbDealerActions, 0, 0);
            AddLabel(gbDealerActions, "Compensation:", 10, 26);
            this.numericUpDown1 = Add(gbDealerActions, new NumericUpDown { DecimalPlaces = 2, Minimum = -100, Maximum = 100, Increment = 0.01M }, "numericUpDown1", 110, 26, 90);
            this.cbForceCompensation = Add(gbDealerActions, new CheckBox { Text = "Write the compensation" }, "cbForceCompensation", 210, 26, 200);
            this.cbUpdate = Add(gbDealerActions, new CheckBox { Text = "Update firmware" }, "cbUpdate", 10, 60, 180);
            this.cbForceUpdate = Add(gbDealerActions, new CheckBox { Text = "Force update" }, "cbForceUpdate", 210, 60, 180);
            this.bStart = Add(gbDealerActions, new Button { Text = "Start" }, "bStart", 10, 96, 120, 30);
            this.gbReport = new GroupBox { Name = "gbReport", Text = "Report", Dock = DockStyle.Fill };
            this.tableLayoutPanelActions.Controls.Add(this.gbReport, 1, 0);
            AddLabel(gbReport, "Folder:", 10, 26);
            this.txtReportDir = Add(gbReport, new TextBox(), "txtReportDir", 80, 26, 230);
            this.btnReportPathBrowse = Add(gbReport, new Button { Text = "..." }, "btnReportPathBrowse", 315, 25, 30, 24);
            AddLabel(gbReport, "Printer:", 10, 56);
            this.comboBoxPrinter = Add(gbReport, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "comboBoxPrinter", 80, 56, 265);
            this.checkBoxDocOpen = Add(gbReport, new CheckBox { Text = "Open the report" }, "checkBoxDocOpen", 10, 86, 160);
            this.checkBoxDocPrint = Add(gbReport, new CheckBox { Text = "Print the report" }, "checkBoxDocPrint", 180, 86, 160);
            AddLabel(gbReport, "Key PO:", 10, 116);
            this.textBoxOrderDealerPo = Add(gbReport, new TextBox(), "textBoxOrderDealerPo", 80, 116, 150);
            this.folderBrowserDialog = new FolderBrowserDialog();

            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCenter)).EndInit();

            // Tabs above, log below.
            this.richTextBoxLog = new RichTextBox { Name = "richTextBoxLog", Dock = DockStyle.Fill, ReadOnly = true, BackColor = Color.White };
            this.splitContainer1 = new SplitContainer { Name = "splitContainer1", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            this.splitContainer1.Panel1.Controls.Add(this.ultraTabControlCenter);
            this.splitContainer1.Panel2.Controls.Add(this.richTextBoxLog);

            // Events.
            this.btnConnection.Click += new System.EventHandler(this.btnConnection_Click);
            this.btnConnection.TextChanged += new System.EventHandler(this.btnConnection_TextChanged);
            this.lnkExtranet.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkExtranet_LinkClicked);
            this.lnkExtranetDevices.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkExtranetDevices_LinkClicked);
            this.lnkExtranetCompanies.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkExtranetCompanies_LinkClicked);
            this.buttonPcbNoMinus.Click += new System.EventHandler(this.buttonPcbNoMinus_Click);
            this.buttonPcbNoPlus.Click += new System.EventHandler(this.buttonPcbNoPlus_Click);
            this.buttonPcbNoFactory.Click += new System.EventHandler(this.buttonPcbNoFactory_Click);
            this.btnWritePcbInfo.Click += new System.EventHandler(this.btnWritePcbInfo_Click);
            this.buttonSavePcb.Click += new System.EventHandler(this.buttonSavePcb_Click);
            this.tbEQ.TextChanged += new System.EventHandler(this.tbEQ_textChanged);
            this.buttonEquipmentNoMinus.Click += new System.EventHandler(this.buttonEquipmentNoMinus_Click);
            this.buttonEquipmentNoPlus.Click += new System.EventHandler(this.buttonEquipmentNoPlus_Click);
            this.buttonEqNoFactory.Click += new System.EventHandler(this.buttonEqNoFactory_Click);
            this.btnWriteDeviceInfo.Click += new System.EventHandler(this.btnWriteDeviceInfo_Click);
            this.buttonSaveDevice.Click += new System.EventHandler(this.buttonSaveDevice_Click);
            this.btnRefreshExtranetDeviceInfo.Click += new System.EventHandler(this.btnRefreshInfo_Click);
            this.btnRefreshAssignementInfo.Click += new System.EventHandler(this.btnRefreshInfo_Click);
            this.numericUpDown1.KeyUp += new KeyEventHandler(this.numericUpDown1_KeyUp);
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            this.cbUpdate.CheckedChanged += new System.EventHandler(this.cbUpdate_CheckedChanged);
            this.cbForceUpdate.CheckedChanged += new System.EventHandler(this.cbForceUpdate_CheckedChanged);
            this.bStart.Click += new System.EventHandler(this.bStart_Click);
            this.btnReportPathBrowse.Click += new System.EventHandler(this.btnReportPathBrowse_Click);
            this.comboBoxPrinter.SelectedValueChanged += new System.EventHandler(this.comboBoxPrinter_SelectedValueChanged);
            this.comboBoxPrinterConnection.SelectedIndexChanged += new System.EventHandler(this.cbPrinterConnection_SelectedIndexChanged);

            // Form.
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(960, 740);
            this.MinimumSize = new Size(900, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelPortCom);
            this.Name = "RapsodyBoxCalibrationForm";
            this.Text = "RAPsodyBox calibration";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.RapsodyBoxCalibrationForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
