using Infragistics.Win.UltraWinTabControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using WebServiceInterface.ExtranetService;

namespace SonaVuManagement
{
    public partial class SonaVuManagementForm : Form
    {
        /// <summary>
        /// Designer-built layout; the Equipment Info table starts hidden, and its group boxes take
        /// table rows out of add order (row 0 device info, row 1 extranet).
        /// </summary>
        private void InitializeComponent()
        {
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SonaVuManagementForm));
			this.ultraTabPageControlConnection = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.tbReadingReportInfo = new System.Windows.Forms.TextBox();
			this.tbReadingInfo = new System.Windows.Forms.TextBox();
			this.pbReadingReportInfo = new System.Windows.Forms.PictureBox();
			this.pbReadingInfo = new System.Windows.Forms.PictureBox();
			this.pbConnectionInfo = new System.Windows.Forms.PictureBox();
			this.tbConnectionInfo = new System.Windows.Forms.TextBox();
			this.picComDevicePC = new System.Windows.Forms.PictureBox();
			this.picComPCWWW = new System.Windows.Forms.PictureBox();
			this.pictureBoxTestConnection = new System.Windows.Forms.PictureBox();
			this.ultraTabPageControlEquipment = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.tableLayoutEquipmentInfo = new System.Windows.Forms.TableLayoutPanel();
			this.ultraGroupBoxExtranetDeviceInfo = new Infragistics.Win.Misc.UltraGroupBox();
			this.tbExtranetFirmware = new System.Windows.Forms.TextBox();
			this.labelExtranetFirmware = new System.Windows.Forms.Label();
			this.tbExtranetPcbComment = new System.Windows.Forms.TextBox();
			this.labelExtranetPcbComment = new System.Windows.Forms.Label();
			this.tbExtranetPcbNo = new System.Windows.Forms.TextBox();
			this.tbExtranetBatchYear = new System.Windows.Forms.TextBox();
			this.tbExtranetBatchMonth = new System.Windows.Forms.TextBox();
			this.tbExtranetBatchNo = new System.Windows.Forms.TextBox();
			this.tbExtranetIssue = new System.Windows.Forms.TextBox();
			this.tbExtranetPcbSerialId = new System.Windows.Forms.TextBox();
			this.tbExtranetDeviceComment = new System.Windows.Forms.TextBox();
			this.labelExtranetDeviceComment = new System.Windows.Forms.Label();
			this.tbExtranetDeviceCalibDate = new System.Windows.Forms.TextBox();
			this.tbExtranetDeviceType = new System.Windows.Forms.TextBox();
			this.tbExtranetGARRALIAOrderNo = new System.Windows.Forms.TextBox();
			this.tbExtranetDealerPoNo = new System.Windows.Forms.TextBox();
			this.tbExtranetAssignedCompanyID = new System.Windows.Forms.TextBox();
			this.tbExtranetEqNo = new System.Windows.Forms.TextBox();
			this.cbExtranetDemo = new System.Windows.Forms.CheckBox();
			this.labelExtranetDemo = new System.Windows.Forms.Label();
			this.labelExtranetBatchYear = new System.Windows.Forms.Label();
			this.labelExtranetBatchMonth = new System.Windows.Forms.Label();
			this.labelExtranetAssignInfo = new System.Windows.Forms.Label();
			this.labelExtranetIssue = new System.Windows.Forms.Label();
			this.labelExtranetBatchNo = new System.Windows.Forms.Label();
			this.labelExtranetDeviceType = new System.Windows.Forms.Label();
			this.labelExtranetPcbNo = new System.Windows.Forms.Label();
			this.labelExtranetAssignedCompany = new System.Windows.Forms.Label();
			this.labelExtranetPcbSerialId = new System.Windows.Forms.Label();
			this.labelExtranetCalibDate = new System.Windows.Forms.Label();
			this.labelExtranetEqNo = new System.Windows.Forms.Label();
			this.labelExtranetDealerPo = new System.Windows.Forms.Label();
			this.labelExtranetGARRALIAOrder = new System.Windows.Forms.Label();
			this.btnRefreshDeviceInfo = new System.Windows.Forms.Button();
			this.icoLnkExtranetDevice = new System.Windows.Forms.Label();
			this.lnkExtranetDevice = new System.Windows.Forms.LinkLabel();
			this.ultraGroupBoxDeviceInfo = new Infragistics.Win.Misc.UltraGroupBox();
			this.tbIssue = new System.Windows.Forms.TextBox();
			this.dtbDeviceCalibDate = new System.Windows.Forms.DateTimePicker();
			this.btnViewReport = new System.Windows.Forms.Button();
			this.tbFirmware = new System.Windows.Forms.TextBox();
			this.labelFirmware = new System.Windows.Forms.Label();
			this.labelPcbCommentInfo = new System.Windows.Forms.Label();
			this.labelDeviceCommentInfo = new System.Windows.Forms.Label();
			this.labelDemoInfo = new System.Windows.Forms.Label();
			this.labelGARRALIAPoInfo = new System.Windows.Forms.Label();
			this.labelDealerPoNoInfo = new System.Windows.Forms.Label();
			this.tbPcbNo = new System.Windows.Forms.TextBox();
			this.tbPcbSerialId = new System.Windows.Forms.TextBox();
			this.tbDeviceType = new System.Windows.Forms.TextBox();
			this.tbPcbComment = new System.Windows.Forms.TextBox();
			this.labelPcbComment = new System.Windows.Forms.Label();
			this.tbDeviceComment = new System.Windows.Forms.TextBox();
			this.labelDeviceComment = new System.Windows.Forms.Label();
			this.cbDemo = new System.Windows.Forms.CheckBox();
			this.labelDemo = new System.Windows.Forms.Label();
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
			this.labelDeviceType = new System.Windows.Forms.Label();
			this.labelPcbNo = new System.Windows.Forms.Label();
			this.labelAssignedCompany = new System.Windows.Forms.Label();
			this.labelPcbSerialId = new System.Windows.Forms.Label();
			this.labelCalibDate = new System.Windows.Forms.Label();
			this.labelEqNo = new System.Windows.Forms.Label();
			this.labelDealerPo = new System.Windows.Forms.Label();
			this.labelGARRALIAOrder = new System.Windows.Forms.Label();
			this.labelPcbInfo = new System.Windows.Forms.Label();
			this.labelDeviceInfoText = new System.Windows.Forms.Label();
			this.panelLineDeviceInfo = new System.Windows.Forms.Panel();
			this.btnSaveDeviceInfo = new System.Windows.Forms.Button();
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
			this.picBoxDeviceLTWStatusValue = new System.Windows.Forms.PictureBox();
			this.labelDeviceLTWStatus = new System.Windows.Forms.Label();
			this.picBoxDeviceCalibStatusValue = new System.Windows.Forms.PictureBox();
			this.labelDeviceCalibratedStatus = new System.Windows.Forms.Label();
			this.picBoxDeviceRegisteredStatusValue = new System.Windows.Forms.PictureBox();
			this.labelDeviceRegisteredStaus = new System.Windows.Forms.Label();
			this.picBoxPcbRegisteredStausValue = new System.Windows.Forms.PictureBox();
			this.labelPcbRegisteredStaus = new System.Windows.Forms.Label();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.rtboxLog = new System.Windows.Forms.RichTextBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.ultraTabControlCenter = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabControlLog = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraPanelTop = new Infragistics.Win.Misc.UltraPanel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.lblIPAddress = new System.Windows.Forms.Label();
			this.tbIPAddress = new System.Windows.Forms.TextBox();
			this.lblTopPanelEquipNo = new System.Windows.Forms.Label();
			this.mtbTopPanelEquNo = new System.Windows.Forms.MaskedTextBox();
			this.btnConnect = new System.Windows.Forms.Button();
			this.btnDisconnect = new System.Windows.Forms.Button();
			this.labelDeviceConnectedStatus = new System.Windows.Forms.Label();
			this.pbDeviceConnectedStatus = new System.Windows.Forms.PictureBox();
			this.ultraTabPageControlConnection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbReadingReportInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbReadingInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbConnectionInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picComDevicePC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picComPCWWW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTestConnection)).BeginInit();
			this.ultraTabPageControlEquipment.SuspendLayout();
			this.tableLayoutEquipmentInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxExtranetDeviceInfo)).BeginInit();
			this.ultraGroupBoxExtranetDeviceInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxDeviceInfo)).BeginInit();
			this.ultraGroupBoxDeviceInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxAssignedTo)).BeginInit();
			this.ultraGroupBoxAssignedTo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxStatus)).BeginInit();
			this.ultraGroupBoxStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceLTWStatusValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceCalibStatusValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceRegisteredStatusValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxPcbRegisteredStausValue)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCenter)).BeginInit();
			this.ultraTabControlCenter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControlLog)).BeginInit();
			this.ultraTabControlLog.SuspendLayout();
			this.ultraPanelTop.ClientArea.SuspendLayout();
			this.ultraPanelTop.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbDeviceConnectedStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControlConnection
			// 
			this.ultraTabPageControlConnection.AutoScroll = true;
			this.ultraTabPageControlConnection.AutoScrollMinSize = new System.Drawing.Size(700, 465);
			this.ultraTabPageControlConnection.Controls.Add(this.tbReadingReportInfo);
			this.ultraTabPageControlConnection.Controls.Add(this.tbReadingInfo);
			this.ultraTabPageControlConnection.Controls.Add(this.pbReadingReportInfo);
			this.ultraTabPageControlConnection.Controls.Add(this.pbReadingInfo);
			this.ultraTabPageControlConnection.Controls.Add(this.pbConnectionInfo);
			this.ultraTabPageControlConnection.Controls.Add(this.tbConnectionInfo);
			this.ultraTabPageControlConnection.Controls.Add(this.picComDevicePC);
			this.ultraTabPageControlConnection.Controls.Add(this.picComPCWWW);
			this.ultraTabPageControlConnection.Controls.Add(this.pictureBoxTestConnection);
			this.ultraTabPageControlConnection.Font = new System.Drawing.Font("Century Gothic", 11.25F);
			this.ultraTabPageControlConnection.Location = new System.Drawing.Point(1, 27);
			this.ultraTabPageControlConnection.Name = "ultraTabPageControlConnection";
			this.ultraTabPageControlConnection.Size = new System.Drawing.Size(1212, 479);
			// 
			// tbReadingReportInfo
			// 
			this.tbReadingReportInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.tbReadingReportInfo.BackColor = System.Drawing.SystemColors.Window;
			this.tbReadingReportInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbReadingReportInfo.Location = new System.Drawing.Point(498, 370);
			this.tbReadingReportInfo.Name = "tbReadingReportInfo";
			this.tbReadingReportInfo.ReadOnly = true;
			this.tbReadingReportInfo.Size = new System.Drawing.Size(259, 19);
			this.tbReadingReportInfo.TabIndex = 233;
			this.tbReadingReportInfo.TabStop = false;
			this.tbReadingReportInfo.Text = "Download calibration report";
			// 
			// tbReadingInfo
			// 
			this.tbReadingInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.tbReadingInfo.BackColor = System.Drawing.SystemColors.Window;
			this.tbReadingInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbReadingInfo.Location = new System.Drawing.Point(498, 339);
			this.tbReadingInfo.Name = "tbReadingInfo";
			this.tbReadingInfo.ReadOnly = true;
			this.tbReadingInfo.Size = new System.Drawing.Size(259, 19);
			this.tbReadingInfo.TabIndex = 231;
			this.tbReadingInfo.TabStop = false;
			this.tbReadingInfo.Text = "Reading info from the API";
			// 
			// pbReadingReportInfo
			// 
			this.pbReadingReportInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pbReadingReportInfo.BackColor = System.Drawing.Color.Transparent;
			this.pbReadingReportInfo.Image = global::SonaVuManagement.Properties.Resources.status_question;
			this.pbReadingReportInfo.Location = new System.Drawing.Point(476, 373);
			this.pbReadingReportInfo.Name = "pbReadingReportInfo";
			this.pbReadingReportInfo.Size = new System.Drawing.Size(16, 16);
			this.pbReadingReportInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbReadingReportInfo.TabIndex = 230;
			this.pbReadingReportInfo.TabStop = false;
			// 
			// pbReadingInfo
			// 
			this.pbReadingInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pbReadingInfo.BackColor = System.Drawing.Color.Transparent;
			this.pbReadingInfo.Image = global::SonaVuManagement.Properties.Resources.status_question;
			this.pbReadingInfo.Location = new System.Drawing.Point(476, 342);
			this.pbReadingInfo.Name = "pbReadingInfo";
			this.pbReadingInfo.Size = new System.Drawing.Size(16, 16);
			this.pbReadingInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbReadingInfo.TabIndex = 228;
			this.pbReadingInfo.TabStop = false;
			// 
			// pbConnectionInfo
			// 
			this.pbConnectionInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pbConnectionInfo.BackColor = System.Drawing.Color.Transparent;
			this.pbConnectionInfo.Image = global::SonaVuManagement.Properties.Resources.status_question;
			this.pbConnectionInfo.Location = new System.Drawing.Point(476, 310);
			this.pbConnectionInfo.Name = "pbConnectionInfo";
			this.pbConnectionInfo.Size = new System.Drawing.Size(16, 16);
			this.pbConnectionInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbConnectionInfo.TabIndex = 227;
			this.pbConnectionInfo.TabStop = false;
			// 
			// tbConnectionInfo
			// 
			this.tbConnectionInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.tbConnectionInfo.BackColor = System.Drawing.SystemColors.Window;
			this.tbConnectionInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbConnectionInfo.Location = new System.Drawing.Point(497, 307);
			this.tbConnectionInfo.Name = "tbConnectionInfo";
			this.tbConnectionInfo.ReadOnly = true;
			this.tbConnectionInfo.Size = new System.Drawing.Size(259, 19);
			this.tbConnectionInfo.TabIndex = 226;
			this.tbConnectionInfo.TabStop = false;
			this.tbConnectionInfo.Text = "Connection to the SonaVu";
			// 
			// picComDevicePC
			// 
			this.picComDevicePC.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.picComDevicePC.BackColor = System.Drawing.Color.Transparent;
			this.picComDevicePC.Image = global::SonaVuManagement.Properties.Resources.error;
			this.picComDevicePC.Location = new System.Drawing.Point(690, 223);
			this.picComDevicePC.Name = "picComDevicePC";
			this.picComDevicePC.Size = new System.Drawing.Size(32, 32);
			this.picComDevicePC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picComDevicePC.TabIndex = 214;
			this.picComDevicePC.TabStop = false;
			// 
			// picComPCWWW
			// 
			this.picComPCWWW.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.picComPCWWW.BackColor = System.Drawing.Color.Transparent;
			this.picComPCWWW.Image = global::SonaVuManagement.Properties.Resources.error;
			this.picComPCWWW.Location = new System.Drawing.Point(454, 223);
			this.picComPCWWW.Name = "picComPCWWW";
			this.picComPCWWW.Size = new System.Drawing.Size(32, 32);
			this.picComPCWWW.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picComPCWWW.TabIndex = 213;
			this.picComPCWWW.TabStop = false;
			// 
			// pictureBoxTestConnection
			// 
			this.pictureBoxTestConnection.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxTestConnection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxTestConnection.Image = global::SonaVuManagement.Properties.Resources.SonaVuConnectionTest;
			this.pictureBoxTestConnection.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxTestConnection.MinimumSize = new System.Drawing.Size(300, 300);
			this.pictureBoxTestConnection.Name = "pictureBoxTestConnection";
			this.pictureBoxTestConnection.Size = new System.Drawing.Size(1212, 479);
			this.pictureBoxTestConnection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxTestConnection.TabIndex = 0;
			this.pictureBoxTestConnection.TabStop = false;
			// 
			// ultraTabPageControlEquipment
			// 
			this.ultraTabPageControlEquipment.Controls.Add(this.tableLayoutEquipmentInfo);
			this.ultraTabPageControlEquipment.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControlEquipment.Name = "ultraTabPageControlEquipment";
			this.ultraTabPageControlEquipment.Size = new System.Drawing.Size(1212, 479);
			// 
			// tableLayoutEquipmentInfo
			// 
			this.tableLayoutEquipmentInfo.AutoScroll = true;
			this.tableLayoutEquipmentInfo.BackColor = System.Drawing.Color.White;
			this.tableLayoutEquipmentInfo.ColumnCount = 1;
			this.tableLayoutEquipmentInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutEquipmentInfo.Controls.Add(this.ultraGroupBoxExtranetDeviceInfo, 0, 1);
			this.tableLayoutEquipmentInfo.Controls.Add(this.ultraGroupBoxDeviceInfo, 0, 0);
			this.tableLayoutEquipmentInfo.Controls.Add(this.ultraGroupBoxAssignedTo, 0, 3);
			this.tableLayoutEquipmentInfo.Controls.Add(this.ultraGroupBoxStatus, 0, 2);
			this.tableLayoutEquipmentInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutEquipmentInfo.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutEquipmentInfo.Name = "tableLayoutEquipmentInfo";
			this.tableLayoutEquipmentInfo.Padding = new System.Windows.Forms.Padding(4);
			this.tableLayoutEquipmentInfo.RowCount = 5;
			this.tableLayoutEquipmentInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutEquipmentInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutEquipmentInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutEquipmentInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutEquipmentInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutEquipmentInfo.Size = new System.Drawing.Size(1212, 479);
			this.tableLayoutEquipmentInfo.TabIndex = 1;
			this.tableLayoutEquipmentInfo.Visible = false;
			// 
			// ultraGroupBoxExtranetDeviceInfo
			// 
			this.ultraGroupBoxExtranetDeviceInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.ultraGroupBoxExtranetDeviceInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDouble;
			appearance20.BackColor = System.Drawing.SystemColors.Control;
			appearance20.BorderColor = System.Drawing.Color.Silver;
			this.ultraGroupBoxExtranetDeviceInfo.ContentAreaAppearance = appearance20;
			this.ultraGroupBoxExtranetDeviceInfo.ContentPadding.Bottom = 3;
			this.ultraGroupBoxExtranetDeviceInfo.ContentPadding.Left = 3;
			this.ultraGroupBoxExtranetDeviceInfo.ContentPadding.Right = 3;
			this.ultraGroupBoxExtranetDeviceInfo.ContentPadding.Top = 3;
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetFirmware);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetFirmware);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetPcbComment);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetPcbComment);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetPcbNo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetBatchYear);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetBatchMonth);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetBatchNo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetIssue);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetPcbSerialId);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetDeviceComment);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetDeviceComment);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetDeviceCalibDate);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetDeviceType);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetGARRALIAOrderNo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetDealerPoNo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetAssignedCompanyID);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.tbExtranetEqNo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.cbExtranetDemo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetDemo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetBatchYear);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetBatchMonth);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetAssignInfo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetIssue);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetBatchNo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetDeviceType);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetPcbNo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetAssignedCompany);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetPcbSerialId);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetCalibDate);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetEqNo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetDealerPo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.labelExtranetGARRALIAOrder);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.btnRefreshDeviceInfo);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.icoLnkExtranetDevice);
			this.ultraGroupBoxExtranetDeviceInfo.Controls.Add(this.lnkExtranetDevice);
			this.ultraGroupBoxExtranetDeviceInfo.Font = new System.Drawing.Font("Century Gothic", 11.25F);
			this.ultraGroupBoxExtranetDeviceInfo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
			this.ultraGroupBoxExtranetDeviceInfo.Location = new System.Drawing.Point(147, 238);
			this.ultraGroupBoxExtranetDeviceInfo.Margin = new System.Windows.Forms.Padding(4);
			this.ultraGroupBoxExtranetDeviceInfo.Name = "ultraGroupBoxExtranetDeviceInfo";
			this.ultraGroupBoxExtranetDeviceInfo.Size = new System.Drawing.Size(900, 170);
			this.ultraGroupBoxExtranetDeviceInfo.TabIndex = 8;
			this.ultraGroupBoxExtranetDeviceInfo.Text = "Extranet device info";
			// 
			// tbExtranetFirmware
			// 
			this.tbExtranetFirmware.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetFirmware.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetFirmware.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetFirmware.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetFirmware.Location = new System.Drawing.Point(494, 41);
			this.tbExtranetFirmware.Name = "tbExtranetFirmware";
			this.tbExtranetFirmware.ReadOnly = true;
			this.tbExtranetFirmware.Size = new System.Drawing.Size(57, 15);
			this.tbExtranetFirmware.TabIndex = 249;
			this.tbExtranetFirmware.TabStop = false;
			this.tbExtranetFirmware.Text = "-";
			// 
			// labelExtranetFirmware
			// 
			this.labelExtranetFirmware.AutoSize = true;
			this.labelExtranetFirmware.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetFirmware.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetFirmware.Location = new System.Drawing.Point(466, 40);
			this.labelExtranetFirmware.Name = "labelExtranetFirmware";
			this.labelExtranetFirmware.Size = new System.Drawing.Size(28, 16);
			this.labelExtranetFirmware.TabIndex = 248;
			this.labelExtranetFirmware.Text = "FW:";
			// 
			// tbExtranetPcbComment
			// 
			this.tbExtranetPcbComment.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetPcbComment.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetPcbComment.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetPcbComment.Location = new System.Drawing.Point(692, 82);
			this.tbExtranetPcbComment.Multiline = true;
			this.tbExtranetPcbComment.Name = "tbExtranetPcbComment";
			this.tbExtranetPcbComment.ReadOnly = true;
			this.tbExtranetPcbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbExtranetPcbComment.Size = new System.Drawing.Size(187, 71);
			this.tbExtranetPcbComment.TabIndex = 247;
			this.tbExtranetPcbComment.TabStop = false;
			// 
			// labelExtranetPcbComment
			// 
			this.labelExtranetPcbComment.AutoSize = true;
			this.labelExtranetPcbComment.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetPcbComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetPcbComment.Location = new System.Drawing.Point(689, 63);
			this.labelExtranetPcbComment.Name = "labelExtranetPcbComment";
			this.labelExtranetPcbComment.Size = new System.Drawing.Size(93, 16);
			this.labelExtranetPcbComment.TabIndex = 246;
			this.labelExtranetPcbComment.Text = "PCB comment:";
			// 
			// tbExtranetPcbNo
			// 
			this.tbExtranetPcbNo.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetPcbNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetPcbNo.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetPcbNo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetPcbNo.Location = new System.Drawing.Point(799, 39);
			this.tbExtranetPcbNo.Name = "tbExtranetPcbNo";
			this.tbExtranetPcbNo.ReadOnly = true;
			this.tbExtranetPcbNo.Size = new System.Drawing.Size(80, 15);
			this.tbExtranetPcbNo.TabIndex = 245;
			this.tbExtranetPcbNo.TabStop = false;
			this.tbExtranetPcbNo.Text = "-";
			// 
			// tbExtranetBatchYear
			// 
			this.tbExtranetBatchYear.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetBatchYear.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetBatchYear.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetBatchYear.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetBatchYear.Location = new System.Drawing.Point(648, 134);
			this.tbExtranetBatchYear.Name = "tbExtranetBatchYear";
			this.tbExtranetBatchYear.ReadOnly = true;
			this.tbExtranetBatchYear.Size = new System.Drawing.Size(33, 15);
			this.tbExtranetBatchYear.TabIndex = 244;
			this.tbExtranetBatchYear.TabStop = false;
			this.tbExtranetBatchYear.Text = "-";
			// 
			// tbExtranetBatchMonth
			// 
			this.tbExtranetBatchMonth.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetBatchMonth.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetBatchMonth.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetBatchMonth.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetBatchMonth.Location = new System.Drawing.Point(648, 110);
			this.tbExtranetBatchMonth.Name = "tbExtranetBatchMonth";
			this.tbExtranetBatchMonth.ReadOnly = true;
			this.tbExtranetBatchMonth.Size = new System.Drawing.Size(33, 15);
			this.tbExtranetBatchMonth.TabIndex = 243;
			this.tbExtranetBatchMonth.TabStop = false;
			this.tbExtranetBatchMonth.Text = "-";
			// 
			// tbExtranetBatchNo
			// 
			this.tbExtranetBatchNo.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetBatchNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetBatchNo.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetBatchNo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetBatchNo.Location = new System.Drawing.Point(648, 86);
			this.tbExtranetBatchNo.Name = "tbExtranetBatchNo";
			this.tbExtranetBatchNo.ReadOnly = true;
			this.tbExtranetBatchNo.Size = new System.Drawing.Size(33, 15);
			this.tbExtranetBatchNo.TabIndex = 242;
			this.tbExtranetBatchNo.TabStop = false;
			this.tbExtranetBatchNo.Text = "-";
			// 
			// tbExtranetIssue
			// 
			this.tbExtranetIssue.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetIssue.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetIssue.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetIssue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetIssue.Location = new System.Drawing.Point(648, 65);
			this.tbExtranetIssue.Name = "tbExtranetIssue";
			this.tbExtranetIssue.ReadOnly = true;
			this.tbExtranetIssue.Size = new System.Drawing.Size(33, 15);
			this.tbExtranetIssue.TabIndex = 241;
			this.tbExtranetIssue.TabStop = false;
			this.tbExtranetIssue.Text = "-";
			// 
			// tbExtranetPcbSerialId
			// 
			this.tbExtranetPcbSerialId.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetPcbSerialId.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetPcbSerialId.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetPcbSerialId.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetPcbSerialId.Location = new System.Drawing.Point(648, 39);
			this.tbExtranetPcbSerialId.Name = "tbExtranetPcbSerialId";
			this.tbExtranetPcbSerialId.ReadOnly = true;
			this.tbExtranetPcbSerialId.Size = new System.Drawing.Size(80, 15);
			this.tbExtranetPcbSerialId.TabIndex = 240;
			this.tbExtranetPcbSerialId.TabStop = false;
			this.tbExtranetPcbSerialId.Text = "-";
			// 
			// tbExtranetDeviceComment
			// 
			this.tbExtranetDeviceComment.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetDeviceComment.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetDeviceComment.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetDeviceComment.Location = new System.Drawing.Point(301, 102);
			this.tbExtranetDeviceComment.Multiline = true;
			this.tbExtranetDeviceComment.Name = "tbExtranetDeviceComment";
			this.tbExtranetDeviceComment.ReadOnly = true;
			this.tbExtranetDeviceComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbExtranetDeviceComment.Size = new System.Drawing.Size(246, 48);
			this.tbExtranetDeviceComment.TabIndex = 239;
			this.tbExtranetDeviceComment.TabStop = false;
			// 
			// labelExtranetDeviceComment
			// 
			this.labelExtranetDeviceComment.AutoSize = true;
			this.labelExtranetDeviceComment.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetDeviceComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetDeviceComment.Location = new System.Drawing.Point(298, 83);
			this.labelExtranetDeviceComment.Name = "labelExtranetDeviceComment";
			this.labelExtranetDeviceComment.Size = new System.Drawing.Size(112, 16);
			this.labelExtranetDeviceComment.TabIndex = 238;
			this.labelExtranetDeviceComment.Text = "Device comment:";
			// 
			// tbExtranetDeviceCalibDate
			// 
			this.tbExtranetDeviceCalibDate.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetDeviceCalibDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetDeviceCalibDate.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetDeviceCalibDate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetDeviceCalibDate.Location = new System.Drawing.Point(379, 63);
			this.tbExtranetDeviceCalibDate.Name = "tbExtranetDeviceCalibDate";
			this.tbExtranetDeviceCalibDate.ReadOnly = true;
			this.tbExtranetDeviceCalibDate.Size = new System.Drawing.Size(85, 15);
			this.tbExtranetDeviceCalibDate.TabIndex = 237;
			this.tbExtranetDeviceCalibDate.TabStop = false;
			this.tbExtranetDeviceCalibDate.Text = "-";
			// 
			// tbExtranetDeviceType
			// 
			this.tbExtranetDeviceType.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetDeviceType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetDeviceType.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetDeviceType.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetDeviceType.Location = new System.Drawing.Point(379, 40);
			this.tbExtranetDeviceType.Name = "tbExtranetDeviceType";
			this.tbExtranetDeviceType.ReadOnly = true;
			this.tbExtranetDeviceType.Size = new System.Drawing.Size(85, 15);
			this.tbExtranetDeviceType.TabIndex = 236;
			this.tbExtranetDeviceType.TabStop = false;
			this.tbExtranetDeviceType.Text = "-";
			// 
			// tbExtranetGARRALIAOrderNo
			// 
			this.tbExtranetGARRALIAOrderNo.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetGARRALIAOrderNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetGARRALIAOrderNo.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetGARRALIAOrderNo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetGARRALIAOrderNo.Location = new System.Drawing.Point(137, 116);
			this.tbExtranetGARRALIAOrderNo.Name = "tbExtranetGARRALIAOrderNo";
			this.tbExtranetGARRALIAOrderNo.ReadOnly = true;
			this.tbExtranetGARRALIAOrderNo.Size = new System.Drawing.Size(80, 15);
			this.tbExtranetGARRALIAOrderNo.TabIndex = 235;
			this.tbExtranetGARRALIAOrderNo.TabStop = false;
			this.tbExtranetGARRALIAOrderNo.Text = "-";
			// 
			// tbExtranetDealerPoNo
			// 
			this.tbExtranetDealerPoNo.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetDealerPoNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetDealerPoNo.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetDealerPoNo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetDealerPoNo.Location = new System.Drawing.Point(137, 92);
			this.tbExtranetDealerPoNo.Name = "tbExtranetDealerPoNo";
			this.tbExtranetDealerPoNo.ReadOnly = true;
			this.tbExtranetDealerPoNo.Size = new System.Drawing.Size(80, 15);
			this.tbExtranetDealerPoNo.TabIndex = 234;
			this.tbExtranetDealerPoNo.TabStop = false;
			this.tbExtranetDealerPoNo.Text = "-";
			// 
			// tbExtranetAssignedCompanyID
			// 
			this.tbExtranetAssignedCompanyID.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetAssignedCompanyID.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetAssignedCompanyID.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetAssignedCompanyID.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetAssignedCompanyID.Location = new System.Drawing.Point(137, 66);
			this.tbExtranetAssignedCompanyID.Name = "tbExtranetAssignedCompanyID";
			this.tbExtranetAssignedCompanyID.ReadOnly = true;
			this.tbExtranetAssignedCompanyID.Size = new System.Drawing.Size(55, 15);
			this.tbExtranetAssignedCompanyID.TabIndex = 233;
			this.tbExtranetAssignedCompanyID.TabStop = false;
			this.tbExtranetAssignedCompanyID.Text = "-";
			// 
			// tbExtranetEqNo
			// 
			this.tbExtranetEqNo.BackColor = System.Drawing.SystemColors.Control;
			this.tbExtranetEqNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbExtranetEqNo.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbExtranetEqNo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbExtranetEqNo.Location = new System.Drawing.Point(137, 40);
			this.tbExtranetEqNo.Name = "tbExtranetEqNo";
			this.tbExtranetEqNo.ReadOnly = true;
			this.tbExtranetEqNo.Size = new System.Drawing.Size(80, 15);
			this.tbExtranetEqNo.TabIndex = 232;
			this.tbExtranetEqNo.TabStop = false;
			this.tbExtranetEqNo.Text = "-";
			// 
			// cbExtranetDemo
			// 
			this.cbExtranetDemo.Enabled = false;
			this.cbExtranetDemo.Location = new System.Drawing.Point(135, 139);
			this.cbExtranetDemo.Name = "cbExtranetDemo";
			this.cbExtranetDemo.Size = new System.Drawing.Size(14, 14);
			this.cbExtranetDemo.TabIndex = 231;
			this.cbExtranetDemo.TabStop = false;
			this.cbExtranetDemo.UseVisualStyleBackColor = true;
			// 
			// labelExtranetDemo
			// 
			this.labelExtranetDemo.AutoSize = true;
			this.labelExtranetDemo.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetDemo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetDemo.Location = new System.Drawing.Point(16, 137);
			this.labelExtranetDemo.Name = "labelExtranetDemo";
			this.labelExtranetDemo.Size = new System.Drawing.Size(46, 16);
			this.labelExtranetDemo.TabIndex = 230;
			this.labelExtranetDemo.Text = "Demo:";
			// 
			// labelExtranetBatchYear
			// 
			this.labelExtranetBatchYear.AutoSize = true;
			this.labelExtranetBatchYear.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetBatchYear.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetBatchYear.Location = new System.Drawing.Point(564, 134);
			this.labelExtranetBatchYear.Name = "labelExtranetBatchYear";
			this.labelExtranetBatchYear.Size = new System.Drawing.Size(74, 16);
			this.labelExtranetBatchYear.TabIndex = 229;
			this.labelExtranetBatchYear.Text = "Batch year:";
			// 
			// labelExtranetBatchMonth
			// 
			this.labelExtranetBatchMonth.AutoSize = true;
			this.labelExtranetBatchMonth.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetBatchMonth.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetBatchMonth.Location = new System.Drawing.Point(564, 109);
			this.labelExtranetBatchMonth.Name = "labelExtranetBatchMonth";
			this.labelExtranetBatchMonth.Size = new System.Drawing.Size(83, 16);
			this.labelExtranetBatchMonth.TabIndex = 228;
			this.labelExtranetBatchMonth.Text = "Batch month:";
			// 
			// labelExtranetAssignInfo
			// 
			this.labelExtranetAssignInfo.AutoSize = true;
			this.labelExtranetAssignInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetAssignInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic);
			this.labelExtranetAssignInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelExtranetAssignInfo.Location = new System.Drawing.Point(193, 68);
			this.labelExtranetAssignInfo.Name = "labelExtranetAssignInfo";
			this.labelExtranetAssignInfo.Size = new System.Drawing.Size(57, 12);
			this.labelExtranetAssignInfo.TabIndex = 227;
			this.labelExtranetAssignInfo.Text = "Extranet ID";
			// 
			// labelExtranetIssue
			// 
			this.labelExtranetIssue.AutoSize = true;
			this.labelExtranetIssue.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetIssue.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetIssue.Location = new System.Drawing.Point(565, 63);
			this.labelExtranetIssue.Name = "labelExtranetIssue";
			this.labelExtranetIssue.Size = new System.Drawing.Size(40, 16);
			this.labelExtranetIssue.TabIndex = 222;
			this.labelExtranetIssue.Text = "Issue:";
			// 
			// labelExtranetBatchNo
			// 
			this.labelExtranetBatchNo.AutoSize = true;
			this.labelExtranetBatchNo.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetBatchNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetBatchNo.Location = new System.Drawing.Point(564, 85);
			this.labelExtranetBatchNo.Name = "labelExtranetBatchNo";
			this.labelExtranetBatchNo.Size = new System.Drawing.Size(62, 16);
			this.labelExtranetBatchNo.TabIndex = 226;
			this.labelExtranetBatchNo.Text = "Batch no:";
			// 
			// labelExtranetDeviceType
			// 
			this.labelExtranetDeviceType.AutoSize = true;
			this.labelExtranetDeviceType.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetDeviceType.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetDeviceType.Location = new System.Drawing.Point(298, 39);
			this.labelExtranetDeviceType.Name = "labelExtranetDeviceType";
			this.labelExtranetDeviceType.Size = new System.Drawing.Size(82, 16);
			this.labelExtranetDeviceType.TabIndex = 220;
			this.labelExtranetDeviceType.Text = "Device type:";
			// 
			// labelExtranetPcbNo
			// 
			this.labelExtranetPcbNo.AutoSize = true;
			this.labelExtranetPcbNo.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetPcbNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetPcbNo.Location = new System.Drawing.Point(749, 39);
			this.labelExtranetPcbNo.Name = "labelExtranetPcbNo";
			this.labelExtranetPcbNo.Size = new System.Drawing.Size(49, 16);
			this.labelExtranetPcbNo.TabIndex = 224;
			this.labelExtranetPcbNo.Text = "PCB n°:";
			// 
			// labelExtranetAssignedCompany
			// 
			this.labelExtranetAssignedCompany.AutoSize = true;
			this.labelExtranetAssignedCompany.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetAssignedCompany.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetAssignedCompany.Location = new System.Drawing.Point(14, 65);
			this.labelExtranetAssignedCompany.Name = "labelExtranetAssignedCompany";
			this.labelExtranetAssignedCompany.Size = new System.Drawing.Size(122, 16);
			this.labelExtranetAssignedCompany.TabIndex = 221;
			this.labelExtranetAssignedCompany.Text = "Assign to company:";
			// 
			// labelExtranetPcbSerialId
			// 
			this.labelExtranetPcbSerialId.AutoSize = true;
			this.labelExtranetPcbSerialId.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetPcbSerialId.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetPcbSerialId.Location = new System.Drawing.Point(565, 39);
			this.labelExtranetPcbSerialId.Name = "labelExtranetPcbSerialId";
			this.labelExtranetPcbSerialId.Size = new System.Drawing.Size(84, 16);
			this.labelExtranetPcbSerialId.TabIndex = 219;
			this.labelExtranetPcbSerialId.Text = "PCB Serial ID:";
			// 
			// labelExtranetCalibDate
			// 
			this.labelExtranetCalibDate.AutoSize = true;
			this.labelExtranetCalibDate.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetCalibDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetCalibDate.Location = new System.Drawing.Point(298, 61);
			this.labelExtranetCalibDate.Name = "labelExtranetCalibDate";
			this.labelExtranetCalibDate.Size = new System.Drawing.Size(73, 16);
			this.labelExtranetCalibDate.TabIndex = 218;
			this.labelExtranetCalibDate.Text = "Calibrated:";
			// 
			// labelExtranetEqNo
			// 
			this.labelExtranetEqNo.AutoSize = true;
			this.labelExtranetEqNo.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetEqNo.Location = new System.Drawing.Point(13, 40);
			this.labelExtranetEqNo.Name = "labelExtranetEqNo";
			this.labelExtranetEqNo.Size = new System.Drawing.Size(87, 16);
			this.labelExtranetEqNo.TabIndex = 217;
			this.labelExtranetEqNo.Text = "Equipment n°:";
			// 
			// labelExtranetDealerPo
			// 
			this.labelExtranetDealerPo.AutoSize = true;
			this.labelExtranetDealerPo.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetDealerPo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetDealerPo.Location = new System.Drawing.Point(14, 90);
			this.labelExtranetDealerPo.Name = "labelExtranetDealerPo";
			this.labelExtranetDealerPo.Size = new System.Drawing.Size(118, 16);
			this.labelExtranetDealerPo.TabIndex = 223;
			this.labelExtranetDealerPo.Text = "Dealer/Cust. PO n°:";
			// 
			// labelExtranetGARRALIAOrder
			// 
			this.labelExtranetGARRALIAOrder.AutoSize = true;
			this.labelExtranetGARRALIAOrder.BackColor = System.Drawing.Color.Transparent;
			this.labelExtranetGARRALIAOrder.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelExtranetGARRALIAOrder.Location = new System.Drawing.Point(15, 114);
			this.labelExtranetGARRALIAOrder.Name = "labelExtranetGARRALIAOrder";
			this.labelExtranetGARRALIAOrder.Size = new System.Drawing.Size(81, 16);
			this.labelExtranetGARRALIAOrder.TabIndex = 225;
			this.labelExtranetGARRALIAOrder.Text = "GARRALIA order n°:";
			// 
			// btnRefreshDeviceInfo
			// 
			this.btnRefreshDeviceInfo.FlatAppearance.BorderSize = 0;
			this.btnRefreshDeviceInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRefreshDeviceInfo.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Underline);
			this.btnRefreshDeviceInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
			this.btnRefreshDeviceInfo.Image = global::SonaVuManagement.Properties.Resources.refresh;
			this.btnRefreshDeviceInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRefreshDeviceInfo.Location = new System.Drawing.Point(694, -2);
			this.btnRefreshDeviceInfo.Name = "btnRefreshDeviceInfo";
			this.btnRefreshDeviceInfo.Size = new System.Drawing.Size(213, 22);
			this.btnRefreshDeviceInfo.TabIndex = 17;
			this.btnRefreshDeviceInfo.Text = "Reload device info from Extranet";
			this.btnRefreshDeviceInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnRefreshDeviceInfo.UseVisualStyleBackColor = false;
			this.btnRefreshDeviceInfo.Click += new System.EventHandler(this.btnRefreshDeviceInfo_Click);
			// 
			// icoLnkExtranetDevice
			// 
			this.icoLnkExtranetDevice.AutoSize = true;
			this.icoLnkExtranetDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.icoLnkExtranetDevice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
			this.icoLnkExtranetDevice.Location = new System.Drawing.Point(157, 2);
			this.icoLnkExtranetDevice.Name = "icoLnkExtranetDevice";
			this.icoLnkExtranetDevice.Size = new System.Drawing.Size(14, 15);
			this.icoLnkExtranetDevice.TabIndex = 196;
			this.icoLnkExtranetDevice.Text = "»";
			// 
			// lnkExtranetDevice
			// 
			this.lnkExtranetDevice.AutoSize = true;
			this.lnkExtranetDevice.Font = new System.Drawing.Font("Century Gothic", 8.25F);
			this.lnkExtranetDevice.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
			this.lnkExtranetDevice.Location = new System.Drawing.Point(169, 4);
			this.lnkExtranetDevice.Name = "lnkExtranetDevice";
			this.lnkExtranetDevice.Size = new System.Drawing.Size(54, 16);
			this.lnkExtranetDevice.TabIndex = 16;
			this.lnkExtranetDevice.TabStop = true;
			this.lnkExtranetDevice.Text = "extranet";
			this.lnkExtranetDevice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnkExtranetDevice.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
			this.lnkExtranetDevice.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtranetDevice_LinkClicked);
			// 
			// ultraGroupBoxDeviceInfo
			// 
			this.ultraGroupBoxDeviceInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			appearance17.BorderColor = System.Drawing.Color.Red;
			appearance17.BorderColor2 = System.Drawing.Color.Red;
			appearance17.BorderColor3DBase = System.Drawing.Color.Red;
			this.ultraGroupBoxDeviceInfo.Appearance = appearance17;
			this.ultraGroupBoxDeviceInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDouble;
			appearance18.BackColor = System.Drawing.SystemColors.Control;
			appearance18.BorderColor = System.Drawing.Color.Silver;
			this.ultraGroupBoxDeviceInfo.ContentAreaAppearance = appearance18;
			this.ultraGroupBoxDeviceInfo.ContentPadding.Bottom = 3;
			this.ultraGroupBoxDeviceInfo.ContentPadding.Left = 3;
			this.ultraGroupBoxDeviceInfo.ContentPadding.Right = 3;
			this.ultraGroupBoxDeviceInfo.ContentPadding.Top = 3;
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbIssue);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.dtbDeviceCalibDate);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.btnViewReport);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbFirmware);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelFirmware);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelPcbCommentInfo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelDeviceCommentInfo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelDemoInfo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelGARRALIAPoInfo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelDealerPoNoInfo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbPcbNo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbPcbSerialId);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbDeviceType);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbPcbComment);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelPcbComment);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbDeviceComment);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelDeviceComment);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.cbDemo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelDemo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbBatchYear);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbEqNo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbBatchMonth);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelBatchYear);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelBatchMonth);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbBatchNo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbDealerPoNo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelAssignInfo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelIssue);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbAssignedCompanyID);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelBatchNo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.tbGARRALIAOrderNo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelDeviceType);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelPcbNo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelAssignedCompany);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelPcbSerialId);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelCalibDate);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelEqNo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelDealerPo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelGARRALIAOrder);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelPcbInfo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.labelDeviceInfoText);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.panelLineDeviceInfo);
			this.ultraGroupBoxDeviceInfo.Controls.Add(this.btnSaveDeviceInfo);
			this.ultraGroupBoxDeviceInfo.Font = new System.Drawing.Font("Century Gothic", 11.25F);
			this.ultraGroupBoxDeviceInfo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
			this.ultraGroupBoxDeviceInfo.Location = new System.Drawing.Point(147, 8);
			this.ultraGroupBoxDeviceInfo.Margin = new System.Windows.Forms.Padding(4);
			this.ultraGroupBoxDeviceInfo.Name = "ultraGroupBoxDeviceInfo";
			this.ultraGroupBoxDeviceInfo.Size = new System.Drawing.Size(900, 222);
			this.ultraGroupBoxDeviceInfo.TabIndex = 7;
			this.ultraGroupBoxDeviceInfo.Text = "Device info";
			// 
			// tbIssue
			// 
			this.tbIssue.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbIssue.Location = new System.Drawing.Point(648, 63);
			this.tbIssue.Margin = new System.Windows.Forms.Padding(2);
			this.tbIssue.Name = "tbIssue";
			this.tbIssue.ReadOnly = true;
			this.tbIssue.Size = new System.Drawing.Size(33, 22);
			this.tbIssue.TabIndex = 252;
			// 
			// dtbDeviceCalibDate
			// 
			this.dtbDeviceCalibDate.CalendarFont = new System.Drawing.Font("Century Gothic", 9F);
			this.dtbDeviceCalibDate.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.dtbDeviceCalibDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtbDeviceCalibDate.Location = new System.Drawing.Point(379, 66);
			this.dtbDeviceCalibDate.Name = "dtbDeviceCalibDate";
			this.dtbDeviceCalibDate.Size = new System.Drawing.Size(85, 22);
			this.dtbDeviceCalibDate.TabIndex = 7;
			// 
			// btnViewReport
			// 
			this.btnViewReport.BackColor = System.Drawing.SystemColors.Control;
			this.btnViewReport.FlatAppearance.BorderSize = 0;
			this.btnViewReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnViewReport.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Underline);
			this.btnViewReport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
			this.btnViewReport.Image = global::SonaVuManagement.Properties.Resources.view;
			this.btnViewReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnViewReport.Location = new System.Drawing.Point(465, 66);
			this.btnViewReport.Name = "btnViewReport";
			this.btnViewReport.Size = new System.Drawing.Size(94, 22);
			this.btnViewReport.TabIndex = 8;
			this.btnViewReport.Text = "View report";
			this.btnViewReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnViewReport.UseVisualStyleBackColor = false;
			this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
			// 
			// tbFirmware
			// 
			this.tbFirmware.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbFirmware.Location = new System.Drawing.Point(492, 36);
			this.tbFirmware.Margin = new System.Windows.Forms.Padding(2);
			this.tbFirmware.Name = "tbFirmware";
			this.tbFirmware.ReadOnly = true;
			this.tbFirmware.Size = new System.Drawing.Size(57, 22);
			this.tbFirmware.TabIndex = 251;
			this.tbFirmware.TabStop = false;
			// 
			// labelFirmware
			// 
			this.labelFirmware.AutoSize = true;
			this.labelFirmware.BackColor = System.Drawing.Color.Transparent;
			this.labelFirmware.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelFirmware.Location = new System.Drawing.Point(466, 39);
			this.labelFirmware.Name = "labelFirmware";
			this.labelFirmware.Size = new System.Drawing.Size(28, 16);
			this.labelFirmware.TabIndex = 250;
			this.labelFirmware.Text = "FW:";
			// 
			// labelPcbCommentInfo
			// 
			this.labelPcbCommentInfo.AutoSize = true;
			this.labelPcbCommentInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelPcbCommentInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F);
			this.labelPcbCommentInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelPcbCommentInfo.Location = new System.Drawing.Point(778, 73);
			this.labelPcbCommentInfo.Name = "labelPcbCommentInfo";
			this.labelPcbCommentInfo.Size = new System.Drawing.Size(69, 13);
			this.labelPcbCommentInfo.TabIndex = 249;
			this.labelPcbCommentInfo.Text = DEVICE_INFO_FROM_EXTRANET;
			// 
			// labelDeviceCommentInfo
			// 
			this.labelDeviceCommentInfo.AutoSize = true;
			this.labelDeviceCommentInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelDeviceCommentInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F);
			this.labelDeviceCommentInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelDeviceCommentInfo.Location = new System.Drawing.Point(411, 94);
			this.labelDeviceCommentInfo.Name = "labelDeviceCommentInfo";
			this.labelDeviceCommentInfo.Size = new System.Drawing.Size(69, 13);
			this.labelDeviceCommentInfo.TabIndex = 248;
			this.labelDeviceCommentInfo.Text = DEVICE_INFO_FROM_EXTRANET;
			// 
			// labelDemoInfo
			// 
			this.labelDemoInfo.AutoSize = true;
			this.labelDemoInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelDemoInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F);
			this.labelDemoInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelDemoInfo.Location = new System.Drawing.Point(221, 150);
			this.labelDemoInfo.Name = "labelDemoInfo";
			this.labelDemoInfo.Size = new System.Drawing.Size(69, 13);
			this.labelDemoInfo.TabIndex = 247;
			this.labelDemoInfo.Text = DEVICE_INFO_FROM_EXTRANET;
			// 
			// labelGARRALIAPoInfo
			// 
			this.labelGARRALIAPoInfo.AutoSize = true;
			this.labelGARRALIAPoInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelGARRALIAPoInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F);
			this.labelGARRALIAPoInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelGARRALIAPoInfo.Location = new System.Drawing.Point(221, 124);
			this.labelGARRALIAPoInfo.Name = "labelGARRALIAPoInfo";
			this.labelGARRALIAPoInfo.Size = new System.Drawing.Size(69, 13);
			this.labelGARRALIAPoInfo.TabIndex = 246;
			this.labelGARRALIAPoInfo.Text = DEVICE_INFO_FROM_EXTRANET;
			// 
			// labelDealerPoNoInfo
			// 
			this.labelDealerPoNoInfo.AutoSize = true;
			this.labelDealerPoNoInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelDealerPoNoInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F);
			this.labelDealerPoNoInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelDealerPoNoInfo.Location = new System.Drawing.Point(221, 96);
			this.labelDealerPoNoInfo.Name = "labelDealerPoNoInfo";
			this.labelDealerPoNoInfo.Size = new System.Drawing.Size(69, 13);
			this.labelDealerPoNoInfo.TabIndex = 245;
			this.labelDealerPoNoInfo.Text = DEVICE_INFO_FROM_EXTRANET;
			// 
			// tbPcbNo
			// 
			this.tbPcbNo.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbPcbNo.Location = new System.Drawing.Point(799, 36);
			this.tbPcbNo.Margin = new System.Windows.Forms.Padding(2);
			this.tbPcbNo.Name = "tbPcbNo";
			this.tbPcbNo.ReadOnly = true;
			this.tbPcbNo.Size = new System.Drawing.Size(80, 22);
			this.tbPcbNo.TabIndex = 244;
			this.tbPcbNo.TabStop = false;
			// 
			// tbPcbSerialId
			// 
			this.tbPcbSerialId.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbPcbSerialId.Location = new System.Drawing.Point(648, 35);
			this.tbPcbSerialId.Margin = new System.Windows.Forms.Padding(2);
			this.tbPcbSerialId.Name = "tbPcbSerialId";
			this.tbPcbSerialId.ReadOnly = true;
			this.tbPcbSerialId.Size = new System.Drawing.Size(80, 22);
			this.tbPcbSerialId.TabIndex = 243;
			this.tbPcbSerialId.TabStop = false;
			// 
			// tbDeviceType
			// 
			this.tbDeviceType.BackColor = System.Drawing.SystemColors.Control;
			this.tbDeviceType.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbDeviceType.Location = new System.Drawing.Point(379, 36);
			this.tbDeviceType.Margin = new System.Windows.Forms.Padding(2);
			this.tbDeviceType.Name = "tbDeviceType";
			this.tbDeviceType.ReadOnly = true;
			this.tbDeviceType.Size = new System.Drawing.Size(85, 22);
			this.tbDeviceType.TabIndex = 240;
			this.tbDeviceType.TabStop = false;
			this.tbDeviceType.Text = "SonaVu";
			// 
			// tbPcbComment
			// 
			this.tbPcbComment.AcceptsReturn = true;
			this.tbPcbComment.BackColor = System.Drawing.Color.White;
			this.tbPcbComment.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbPcbComment.Location = new System.Drawing.Point(694, 91);
			this.tbPcbComment.Margin = new System.Windows.Forms.Padding(0);
			this.tbPcbComment.Multiline = true;
			this.tbPcbComment.Name = "tbPcbComment";
			this.tbPcbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbPcbComment.Size = new System.Drawing.Size(185, 76);
			this.tbPcbComment.TabIndex = 14;
			// 
			// labelPcbComment
			// 
			this.labelPcbComment.AutoSize = true;
			this.labelPcbComment.BackColor = System.Drawing.Color.Transparent;
			this.labelPcbComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelPcbComment.Location = new System.Drawing.Point(690, 70);
			this.labelPcbComment.Name = "labelPcbComment";
			this.labelPcbComment.Size = new System.Drawing.Size(93, 16);
			this.labelPcbComment.TabIndex = 239;
			this.labelPcbComment.Text = "PCB comment:";
			// 
			// tbDeviceComment
			// 
			this.tbDeviceComment.AcceptsReturn = true;
			this.tbDeviceComment.BackColor = System.Drawing.Color.White;
			this.tbDeviceComment.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbDeviceComment.Location = new System.Drawing.Point(302, 109);
			this.tbDeviceComment.Margin = new System.Windows.Forms.Padding(0);
			this.tbDeviceComment.Multiline = true;
			this.tbDeviceComment.Name = "tbDeviceComment";
			this.tbDeviceComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbDeviceComment.Size = new System.Drawing.Size(246, 59);
			this.tbDeviceComment.TabIndex = 9;
			// 
			// labelDeviceComment
			// 
			this.labelDeviceComment.AutoSize = true;
			this.labelDeviceComment.BackColor = System.Drawing.Color.Transparent;
			this.labelDeviceComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelDeviceComment.Location = new System.Drawing.Point(299, 91);
			this.labelDeviceComment.Name = "labelDeviceComment";
			this.labelDeviceComment.Size = new System.Drawing.Size(112, 16);
			this.labelDeviceComment.TabIndex = 238;
			this.labelDeviceComment.Text = "Device comment:";
			// 
			// cbDemo
			// 
			this.cbDemo.BackColor = System.Drawing.SystemColors.Control;
			this.cbDemo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbDemo.Location = new System.Drawing.Point(137, 150);
			this.cbDemo.Name = "cbDemo";
			this.cbDemo.Size = new System.Drawing.Size(18, 18);
			this.cbDemo.TabIndex = 5;
			this.cbDemo.UseVisualStyleBackColor = false;
			// 
			// labelDemo
			// 
			this.labelDemo.AutoSize = true;
			this.labelDemo.BackColor = System.Drawing.Color.Transparent;
			this.labelDemo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelDemo.Location = new System.Drawing.Point(15, 148);
			this.labelDemo.Name = "labelDemo";
			this.labelDemo.Size = new System.Drawing.Size(46, 16);
			this.labelDemo.TabIndex = 237;
			this.labelDemo.Text = "Demo:";
			// 
			// tbBatchYear
			// 
			this.tbBatchYear.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbBatchYear.Location = new System.Drawing.Point(648, 145);
			this.tbBatchYear.Mask = "00";
			this.tbBatchYear.Name = "tbBatchYear";
			this.tbBatchYear.ReadOnly = true;
			this.tbBatchYear.Size = new System.Drawing.Size(33, 22);
			this.tbBatchYear.TabIndex = 13;
			// 
			// tbEqNo
			// 
			this.tbEqNo.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbEqNo.Location = new System.Drawing.Point(138, 35);
			this.tbEqNo.Mask = "0000000000";
			this.tbEqNo.Name = "tbEqNo";
			this.tbEqNo.ReadOnly = true;
			this.tbEqNo.Size = new System.Drawing.Size(80, 22);
			this.tbEqNo.TabIndex = 214;
			this.tbEqNo.TabStop = false;
			// 
			// tbBatchMonth
			// 
			this.tbBatchMonth.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbBatchMonth.Location = new System.Drawing.Point(648, 118);
			this.tbBatchMonth.Mask = "00";
			this.tbBatchMonth.Name = "tbBatchMonth";
			this.tbBatchMonth.ReadOnly = true;
			this.tbBatchMonth.Size = new System.Drawing.Size(33, 22);
			this.tbBatchMonth.TabIndex = 12;
			// 
			// labelBatchYear
			// 
			this.labelBatchYear.AutoSize = true;
			this.labelBatchYear.BackColor = System.Drawing.Color.Transparent;
			this.labelBatchYear.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelBatchYear.Location = new System.Drawing.Point(565, 148);
			this.labelBatchYear.Name = "labelBatchYear";
			this.labelBatchYear.Size = new System.Drawing.Size(74, 16);
			this.labelBatchYear.TabIndex = 236;
			this.labelBatchYear.Text = "Batch year:";
			// 
			// labelBatchMonth
			// 
			this.labelBatchMonth.AutoSize = true;
			this.labelBatchMonth.BackColor = System.Drawing.Color.Transparent;
			this.labelBatchMonth.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelBatchMonth.Location = new System.Drawing.Point(564, 122);
			this.labelBatchMonth.Name = "labelBatchMonth";
			this.labelBatchMonth.Size = new System.Drawing.Size(83, 16);
			this.labelBatchMonth.TabIndex = 234;
			this.labelBatchMonth.Text = "Batch month:";
			// 
			// tbBatchNo
			// 
			this.tbBatchNo.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbBatchNo.Location = new System.Drawing.Point(648, 91);
			this.tbBatchNo.Margin = new System.Windows.Forms.Padding(2);
			this.tbBatchNo.Name = "tbBatchNo";
			this.tbBatchNo.ReadOnly = true;
			this.tbBatchNo.Size = new System.Drawing.Size(33, 22);
			this.tbBatchNo.TabIndex = 11;
			// 
			// tbDealerPoNo
			// 
			this.tbDealerPoNo.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbDealerPoNo.Location = new System.Drawing.Point(138, 92);
			this.tbDealerPoNo.Margin = new System.Windows.Forms.Padding(2);
			this.tbDealerPoNo.Name = "tbDealerPoNo";
			this.tbDealerPoNo.Size = new System.Drawing.Size(80, 22);
			this.tbDealerPoNo.TabIndex = 3;
			// 
			// labelAssignInfo
			// 
			this.labelAssignInfo.AutoSize = true;
			this.labelAssignInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelAssignInfo.Font = new System.Drawing.Font("Century Gothic", 6.75F);
			this.labelAssignInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelAssignInfo.Location = new System.Drawing.Point(221, 69);
			this.labelAssignInfo.Name = "labelAssignInfo";
			this.labelAssignInfo.Size = new System.Drawing.Size(69, 13);
			this.labelAssignInfo.TabIndex = 235;
			this.labelAssignInfo.Text = DEVICE_INFO_FROM_EXTRANET;
			// 
			// labelIssue
			// 
			this.labelIssue.AutoSize = true;
			this.labelIssue.BackColor = System.Drawing.Color.Transparent;
			this.labelIssue.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelIssue.Location = new System.Drawing.Point(565, 67);
			this.labelIssue.Name = "labelIssue";
			this.labelIssue.Size = new System.Drawing.Size(65, 16);
			this.labelIssue.TabIndex = 230;
			this.labelIssue.Text = "PCB issue:";
			// 
			// tbAssignedCompanyID
			// 
			this.tbAssignedCompanyID.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbAssignedCompanyID.Location = new System.Drawing.Point(138, 64);
			this.tbAssignedCompanyID.Mask = "000000";
			this.tbAssignedCompanyID.Name = "tbAssignedCompanyID";
			this.tbAssignedCompanyID.Size = new System.Drawing.Size(80, 22);
			this.tbAssignedCompanyID.TabIndex = 2;
			// 
			// labelBatchNo
			// 
			this.labelBatchNo.AutoSize = true;
			this.labelBatchNo.BackColor = System.Drawing.Color.Transparent;
			this.labelBatchNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelBatchNo.Location = new System.Drawing.Point(564, 95);
			this.labelBatchNo.Name = "labelBatchNo";
			this.labelBatchNo.Size = new System.Drawing.Size(62, 16);
			this.labelBatchNo.TabIndex = 232;
			this.labelBatchNo.Text = "Batch no:";
			// 
			// tbGARRALIAOrderNo
			// 
			this.tbGARRALIAOrderNo.BackColor = System.Drawing.SystemColors.Window;
			this.tbGARRALIAOrderNo.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.tbGARRALIAOrderNo.Location = new System.Drawing.Point(138, 120);
			this.tbGARRALIAOrderNo.Mask = "00000000";
			this.tbGARRALIAOrderNo.Name = "tbGARRALIAOrderNo";
			this.tbGARRALIAOrderNo.Size = new System.Drawing.Size(80, 22);
			this.tbGARRALIAOrderNo.TabIndex = 4;
			// 
			// labelDeviceType
			// 
			this.labelDeviceType.AutoSize = true;
			this.labelDeviceType.BackColor = System.Drawing.Color.Transparent;
			this.labelDeviceType.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelDeviceType.Location = new System.Drawing.Point(299, 39);
			this.labelDeviceType.Name = "labelDeviceType";
			this.labelDeviceType.Size = new System.Drawing.Size(82, 16);
			this.labelDeviceType.TabIndex = 228;
			this.labelDeviceType.Text = "Device type:";
			// 
			// labelPcbNo
			// 
			this.labelPcbNo.AutoSize = true;
			this.labelPcbNo.BackColor = System.Drawing.Color.Transparent;
			this.labelPcbNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelPcbNo.Location = new System.Drawing.Point(749, 39);
			this.labelPcbNo.Name = "labelPcbNo";
			this.labelPcbNo.Size = new System.Drawing.Size(49, 16);
			this.labelPcbNo.TabIndex = 231;
			this.labelPcbNo.Text = "PCB n°:";
			// 
			// labelAssignedCompany
			// 
			this.labelAssignedCompany.AutoSize = true;
			this.labelAssignedCompany.BackColor = System.Drawing.Color.Transparent;
			this.labelAssignedCompany.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelAssignedCompany.Location = new System.Drawing.Point(15, 67);
			this.labelAssignedCompany.Name = "labelAssignedCompany";
			this.labelAssignedCompany.Size = new System.Drawing.Size(122, 16);
			this.labelAssignedCompany.TabIndex = 225;
			this.labelAssignedCompany.Text = "Assign to company:";
			// 
			// labelPcbSerialId
			// 
			this.labelPcbSerialId.AutoSize = true;
			this.labelPcbSerialId.BackColor = System.Drawing.Color.Transparent;
			this.labelPcbSerialId.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelPcbSerialId.Location = new System.Drawing.Point(564, 39);
			this.labelPcbSerialId.Name = "labelPcbSerialId";
			this.labelPcbSerialId.Size = new System.Drawing.Size(84, 16);
			this.labelPcbSerialId.TabIndex = 229;
			this.labelPcbSerialId.Text = "PCB Serial ID:";
			// 
			// labelCalibDate
			// 
			this.labelCalibDate.AutoSize = true;
			this.labelCalibDate.BackColor = System.Drawing.Color.Transparent;
			this.labelCalibDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelCalibDate.Location = new System.Drawing.Point(299, 68);
			this.labelCalibDate.Name = "labelCalibDate";
			this.labelCalibDate.Size = new System.Drawing.Size(73, 16);
			this.labelCalibDate.TabIndex = 227;
			this.labelCalibDate.Text = "Calibrated:";
			// 
			// labelEqNo
			// 
			this.labelEqNo.AutoSize = true;
			this.labelEqNo.BackColor = System.Drawing.Color.Transparent;
			this.labelEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelEqNo.Location = new System.Drawing.Point(15, 39);
			this.labelEqNo.Name = "labelEqNo";
			this.labelEqNo.Size = new System.Drawing.Size(87, 16);
			this.labelEqNo.TabIndex = 226;
			this.labelEqNo.Text = "Equipment n°:";
			// 
			// labelDealerPo
			// 
			this.labelDealerPo.AutoSize = true;
			this.labelDealerPo.BackColor = System.Drawing.Color.Transparent;
			this.labelDealerPo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelDealerPo.Location = new System.Drawing.Point(15, 95);
			this.labelDealerPo.Name = "labelDealerPo";
			this.labelDealerPo.Size = new System.Drawing.Size(118, 16);
			this.labelDealerPo.TabIndex = 224;
			this.labelDealerPo.Text = "Dealer/Cust. PO n°:";
			// 
			// labelGARRALIAOrder
			// 
			this.labelGARRALIAOrder.AutoSize = true;
			this.labelGARRALIAOrder.BackColor = System.Drawing.Color.Transparent;
			this.labelGARRALIAOrder.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelGARRALIAOrder.Location = new System.Drawing.Point(15, 122);
			this.labelGARRALIAOrder.Name = "labelGARRALIAOrder";
			this.labelGARRALIAOrder.Size = new System.Drawing.Size(81, 16);
			this.labelGARRALIAOrder.TabIndex = 233;
			this.labelGARRALIAOrder.Text = "GARRALIA order n°:";
			// 
			// labelPcbInfo
			// 
			this.labelPcbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelPcbInfo.AutoSize = true;
			this.labelPcbInfo.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelPcbInfo.ForeColor = System.Drawing.Color.Orange;
			this.labelPcbInfo.Location = new System.Drawing.Point(332, 5);
			this.labelPcbInfo.Name = "labelPcbInfo";
			this.labelPcbInfo.Size = new System.Drawing.Size(568, 15);
			this.labelPcbInfo.TabIndex = 210;
			this.labelPcbInfo.Text = "For security reasons, the UPDATE of PCB informations are not applied in the Extran" +
    "et but just in the device.";
			// 
			// labelDeviceInfoText
			// 
			this.labelDeviceInfoText.AutoSize = true;
			this.labelDeviceInfoText.BackColor = System.Drawing.Color.Transparent;
			this.labelDeviceInfoText.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelDeviceInfoText.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelDeviceInfoText.Location = new System.Drawing.Point(15, 192);
			this.labelDeviceInfoText.Name = "labelDeviceInfoText";
			this.labelDeviceInfoText.Size = new System.Drawing.Size(291, 16);
			this.labelDeviceInfoText.TabIndex = 199;
			this.labelDeviceInfoText.Text = "Values used during the last registration to Extranet";
			// 
			// panelLineDeviceInfo
			// 
			this.panelLineDeviceInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLineDeviceInfo.Location = new System.Drawing.Point(17, 177);
			this.panelLineDeviceInfo.Margin = new System.Windows.Forms.Padding(0);
			this.panelLineDeviceInfo.Name = "panelLineDeviceInfo";
			this.panelLineDeviceInfo.Size = new System.Drawing.Size(863, 1);
			this.panelLineDeviceInfo.TabIndex = 198;
			// 
			// btnSaveDeviceInfo
			// 
			this.btnSaveDeviceInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnSaveDeviceInfo.AutoSize = true;
			this.btnSaveDeviceInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
			this.btnSaveDeviceInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveDeviceInfo.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.btnSaveDeviceInfo.ForeColor = System.Drawing.Color.White;
			this.btnSaveDeviceInfo.Location = new System.Drawing.Point(821, 185);
			this.btnSaveDeviceInfo.Margin = new System.Windows.Forms.Padding(0);
			this.btnSaveDeviceInfo.Name = "btnSaveDeviceInfo";
			this.btnSaveDeviceInfo.Size = new System.Drawing.Size(58, 30);
			this.btnSaveDeviceInfo.TabIndex = 15;
			this.btnSaveDeviceInfo.Text = "Save";
			this.btnSaveDeviceInfo.UseVisualStyleBackColor = false;
			this.btnSaveDeviceInfo.Click += new System.EventHandler(this.btnSaveDeviceInfo_Click);
			// 
			// ultraGroupBoxAssignedTo
			// 
			this.ultraGroupBoxAssignedTo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.ultraGroupBoxAssignedTo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDouble;
			appearance35.BackColor = System.Drawing.SystemColors.Control;
			appearance35.BorderColor = System.Drawing.Color.Silver;
			this.ultraGroupBoxAssignedTo.ContentAreaAppearance = appearance35;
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
			this.ultraGroupBoxAssignedTo.Font = new System.Drawing.Font("Century Gothic", 11.25F);
			this.ultraGroupBoxAssignedTo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
			this.ultraGroupBoxAssignedTo.Location = new System.Drawing.Point(147, 502);
			this.ultraGroupBoxAssignedTo.Margin = new System.Windows.Forms.Padding(4);
			this.ultraGroupBoxAssignedTo.Name = "ultraGroupBoxAssignedTo";
			this.ultraGroupBoxAssignedTo.Size = new System.Drawing.Size(900, 147);
			this.ultraGroupBoxAssignedTo.TabIndex = 188;
			this.ultraGroupBoxAssignedTo.Text = "Assigned to";
			// 
			// icoLnkExtranetAssignedTo
			// 
			this.icoLnkExtranetAssignedTo.AutoSize = true;
			this.icoLnkExtranetAssignedTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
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
			this.btnRefreshAssignmentInfo.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Underline);
			this.btnRefreshAssignmentInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
			this.btnRefreshAssignmentInfo.Image = global::SonaVuManagement.Properties.Resources.refresh;
			this.btnRefreshAssignmentInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRefreshAssignmentInfo.Location = new System.Drawing.Point(675, -2);
			this.btnRefreshAssignmentInfo.Name = "btnRefreshAssignmentInfo";
			this.btnRefreshAssignmentInfo.Size = new System.Drawing.Size(231, 22);
			this.btnRefreshAssignmentInfo.TabIndex = 19;
			this.btnRefreshAssignmentInfo.Text = "Reload assignment info from Extranet";
			this.btnRefreshAssignmentInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnRefreshAssignmentInfo.UseVisualStyleBackColor = false;
			this.btnRefreshAssignmentInfo.Click += new System.EventHandler(this.btnRefreshAssignmentInfo_Click);
			// 
			// lnkExtranetCompanies
			// 
			this.lnkExtranetCompanies.AutoSize = true;
			this.lnkExtranetCompanies.Font = new System.Drawing.Font("Century Gothic", 8.25F);
			this.lnkExtranetCompanies.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
			this.lnkExtranetCompanies.Location = new System.Drawing.Point(107, 5);
			this.lnkExtranetCompanies.Name = "lnkExtranetCompanies";
			this.lnkExtranetCompanies.Size = new System.Drawing.Size(54, 16);
			this.lnkExtranetCompanies.TabIndex = 18;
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
			this.txtLblContactEmail.Font = new System.Drawing.Font("Century Gothic", 9F);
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
			this.labelContactEmail.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelContactEmail.ForeColor = System.Drawing.Color.Black;
			this.labelContactEmail.Location = new System.Drawing.Point(14, 99);
			this.labelContactEmail.Name = "labelContactEmail";
			this.labelContactEmail.Size = new System.Drawing.Size(93, 16);
			this.labelContactEmail.TabIndex = 143;
			this.labelContactEmail.Text = "Contact email:";
			// 
			// txtLblCompanyCountry
			// 
			this.txtLblCompanyCountry.BackColor = System.Drawing.SystemColors.Control;
			this.txtLblCompanyCountry.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLblCompanyCountry.Font = new System.Drawing.Font("Century Gothic", 9F);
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
			this.txtLblCompanyRegion.Font = new System.Drawing.Font("Century Gothic", 9F);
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
			this.labelCompanyCountry.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelCompanyCountry.ForeColor = System.Drawing.Color.Black;
			this.labelCompanyCountry.Location = new System.Drawing.Point(425, 58);
			this.labelCompanyCountry.Name = "labelCompanyCountry";
			this.labelCompanyCountry.Size = new System.Drawing.Size(56, 16);
			this.labelCompanyCountry.TabIndex = 139;
			this.labelCompanyCountry.Text = "Country:";
			// 
			// labelCompanyRegion
			// 
			this.labelCompanyRegion.AutoSize = true;
			this.labelCompanyRegion.BackColor = System.Drawing.Color.Transparent;
			this.labelCompanyRegion.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelCompanyRegion.ForeColor = System.Drawing.Color.Black;
			this.labelCompanyRegion.Location = new System.Drawing.Point(611, 57);
			this.labelCompanyRegion.Name = "labelCompanyRegion";
			this.labelCompanyRegion.Size = new System.Drawing.Size(52, 16);
			this.labelCompanyRegion.TabIndex = 138;
			this.labelCompanyRegion.Text = "Region:";
			// 
			// txtLblCompanyCity
			// 
			this.txtLblCompanyCity.BackColor = System.Drawing.SystemColors.Control;
			this.txtLblCompanyCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLblCompanyCity.Font = new System.Drawing.Font("Century Gothic", 9F);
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
			this.txtLblCompanyZip.Font = new System.Drawing.Font("Century Gothic", 9F);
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
			this.labelCompanyCity.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelCompanyCity.ForeColor = System.Drawing.Color.Black;
			this.labelCompanyCity.Location = new System.Drawing.Point(425, 79);
			this.labelCompanyCity.Name = "labelCompanyCity";
			this.labelCompanyCity.Size = new System.Drawing.Size(33, 16);
			this.labelCompanyCity.TabIndex = 136;
			this.labelCompanyCity.Text = "City:";
			// 
			// txtLblCompanyAdminEmail
			// 
			this.txtLblCompanyAdminEmail.BackColor = System.Drawing.SystemColors.Control;
			this.txtLblCompanyAdminEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLblCompanyAdminEmail.Font = new System.Drawing.Font("Century Gothic", 9F);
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
			this.labelCompanyEmail.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelCompanyEmail.ForeColor = System.Drawing.Color.Black;
			this.labelCompanyEmail.Location = new System.Drawing.Point(14, 58);
			this.labelCompanyEmail.Name = "labelCompanyEmail";
			this.labelCompanyEmail.Size = new System.Drawing.Size(105, 16);
			this.labelCompanyEmail.TabIndex = 134;
			this.labelCompanyEmail.Text = "Company email:";
			// 
			// txtLblCompanyAddressLine2
			// 
			this.txtLblCompanyAddressLine2.BackColor = System.Drawing.SystemColors.Control;
			this.txtLblCompanyAddressLine2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLblCompanyAddressLine2.Font = new System.Drawing.Font("Century Gothic", 9F);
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
			this.txtLblCompanyAddressLine1.Font = new System.Drawing.Font("Century Gothic", 9F);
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
			this.labelCompanyAddress.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelCompanyAddress.ForeColor = System.Drawing.Color.Black;
			this.labelCompanyAddress.Location = new System.Drawing.Point(425, 99);
			this.labelCompanyAddress.Name = "labelCompanyAddress";
			this.labelCompanyAddress.Size = new System.Drawing.Size(58, 16);
			this.labelCompanyAddress.TabIndex = 131;
			this.labelCompanyAddress.Text = "Address:";
			// 
			// txtLblAssignedToTitle
			// 
			this.txtLblAssignedToTitle.BackColor = System.Drawing.SystemColors.Control;
			this.txtLblAssignedToTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLblAssignedToTitle.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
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
			this.ultraGroupBoxStatus.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDouble;
			appearance29.BackColor = System.Drawing.SystemColors.Control;
			appearance29.BorderColor = System.Drawing.Color.Silver;
			this.ultraGroupBoxStatus.ContentAreaAppearance = appearance29;
			this.ultraGroupBoxStatus.ContentPadding.Bottom = 3;
			this.ultraGroupBoxStatus.ContentPadding.Left = 3;
			this.ultraGroupBoxStatus.ContentPadding.Right = 3;
			this.ultraGroupBoxStatus.ContentPadding.Top = 3;
			this.ultraGroupBoxStatus.Controls.Add(this.picBoxDeviceLTWStatusValue);
			this.ultraGroupBoxStatus.Controls.Add(this.labelDeviceLTWStatus);
			this.ultraGroupBoxStatus.Controls.Add(this.picBoxDeviceCalibStatusValue);
			this.ultraGroupBoxStatus.Controls.Add(this.labelDeviceCalibratedStatus);
			this.ultraGroupBoxStatus.Controls.Add(this.picBoxDeviceRegisteredStatusValue);
			this.ultraGroupBoxStatus.Controls.Add(this.labelDeviceRegisteredStaus);
			this.ultraGroupBoxStatus.Controls.Add(this.picBoxPcbRegisteredStausValue);
			this.ultraGroupBoxStatus.Controls.Add(this.labelPcbRegisteredStaus);
			this.ultraGroupBoxStatus.Font = new System.Drawing.Font("Century Gothic", 11.25F);
			this.ultraGroupBoxStatus.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
			this.ultraGroupBoxStatus.Location = new System.Drawing.Point(147, 416);
			this.ultraGroupBoxStatus.Margin = new System.Windows.Forms.Padding(4);
			this.ultraGroupBoxStatus.Name = "ultraGroupBoxStatus";
			this.ultraGroupBoxStatus.Size = new System.Drawing.Size(900, 78);
			this.ultraGroupBoxStatus.TabIndex = 189;
			this.ultraGroupBoxStatus.Text = "Status";
			// 
			// picBoxDeviceLTWStatusValue
			// 
			this.picBoxDeviceLTWStatusValue.BackColor = System.Drawing.Color.Transparent;
			this.picBoxDeviceLTWStatusValue.Image = global::SonaVuManagement.Properties.Resources.status_unchecked;
			this.picBoxDeviceLTWStatusValue.Location = new System.Drawing.Point(864, 45);
			this.picBoxDeviceLTWStatusValue.Name = "picBoxDeviceLTWStatusValue";
			this.picBoxDeviceLTWStatusValue.Size = new System.Drawing.Size(16, 16);
			this.picBoxDeviceLTWStatusValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picBoxDeviceLTWStatusValue.TabIndex = 147;
			this.picBoxDeviceLTWStatusValue.TabStop = false;
			// 
			// labelDeviceLTWStatus
			// 
			this.labelDeviceLTWStatus.AutoSize = true;
			this.labelDeviceLTWStatus.BackColor = System.Drawing.Color.Transparent;
			this.labelDeviceLTWStatus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelDeviceLTWStatus.ForeColor = System.Drawing.Color.Black;
			this.labelDeviceLTWStatus.Location = new System.Drawing.Point(753, 45);
			this.labelDeviceLTWStatus.Name = "labelDeviceLTWStatus";
			this.labelDeviceLTWStatus.Size = new System.Drawing.Size(106, 16);
			this.labelDeviceLTWStatus.TabIndex = 146;
			this.labelDeviceLTWStatus.Text = "Lifetime warranty";
			// 
			// picBoxDeviceCalibStatusValue
			// 
			this.picBoxDeviceCalibStatusValue.BackColor = System.Drawing.Color.Transparent;
			this.picBoxDeviceCalibStatusValue.Image = global::SonaVuManagement.Properties.Resources.status_unchecked;
			this.picBoxDeviceCalibStatusValue.Location = new System.Drawing.Point(621, 45);
			this.picBoxDeviceCalibStatusValue.Name = "picBoxDeviceCalibStatusValue";
			this.picBoxDeviceCalibStatusValue.Size = new System.Drawing.Size(16, 16);
			this.picBoxDeviceCalibStatusValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picBoxDeviceCalibStatusValue.TabIndex = 145;
			this.picBoxDeviceCalibStatusValue.TabStop = false;
			// 
			// labelDeviceCalibratedStatus
			// 
			this.labelDeviceCalibratedStatus.AutoSize = true;
			this.labelDeviceCalibratedStatus.BackColor = System.Drawing.Color.Transparent;
			this.labelDeviceCalibratedStatus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelDeviceCalibratedStatus.ForeColor = System.Drawing.Color.Black;
			this.labelDeviceCalibratedStatus.Location = new System.Drawing.Point(501, 45);
			this.labelDeviceCalibratedStatus.Name = "labelDeviceCalibratedStatus";
			this.labelDeviceCalibratedStatus.Size = new System.Drawing.Size(114, 16);
			this.labelDeviceCalibratedStatus.TabIndex = 144;
			this.labelDeviceCalibratedStatus.Text = "Device calibrated";
			// 
			// picBoxDeviceRegisteredStatusValue
			// 
			this.picBoxDeviceRegisteredStatusValue.BackColor = System.Drawing.Color.Transparent;
			this.picBoxDeviceRegisteredStatusValue.Image = global::SonaVuManagement.Properties.Resources.status_unchecked;
			this.picBoxDeviceRegisteredStatusValue.Location = new System.Drawing.Point(384, 45);
			this.picBoxDeviceRegisteredStatusValue.Name = "picBoxDeviceRegisteredStatusValue";
			this.picBoxDeviceRegisteredStatusValue.Size = new System.Drawing.Size(16, 16);
			this.picBoxDeviceRegisteredStatusValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picBoxDeviceRegisteredStatusValue.TabIndex = 143;
			this.picBoxDeviceRegisteredStatusValue.TabStop = false;
			// 
			// labelDeviceRegisteredStaus
			// 
			this.labelDeviceRegisteredStaus.AutoSize = true;
			this.labelDeviceRegisteredStaus.BackColor = System.Drawing.Color.Transparent;
			this.labelDeviceRegisteredStaus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelDeviceRegisteredStaus.ForeColor = System.Drawing.Color.Black;
			this.labelDeviceRegisteredStaus.Location = new System.Drawing.Point(266, 45);
			this.labelDeviceRegisteredStaus.Name = "labelDeviceRegisteredStaus";
			this.labelDeviceRegisteredStaus.Size = new System.Drawing.Size(112, 16);
			this.labelDeviceRegisteredStaus.TabIndex = 142;
			this.labelDeviceRegisteredStaus.Text = "Device registered";
			// 
			// picBoxPcbRegisteredStausValue
			// 
			this.picBoxPcbRegisteredStausValue.BackColor = System.Drawing.Color.Transparent;
			this.picBoxPcbRegisteredStausValue.Image = global::SonaVuManagement.Properties.Resources.status_unchecked;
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
			this.labelPcbRegisteredStaus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.labelPcbRegisteredStaus.ForeColor = System.Drawing.Color.Black;
			this.labelPcbRegisteredStaus.Location = new System.Drawing.Point(17, 45);
			this.labelPcbRegisteredStaus.Name = "labelPcbRegisteredStaus";
			this.labelPcbRegisteredStaus.Size = new System.Drawing.Size(93, 16);
			this.labelPcbRegisteredStaus.TabIndex = 140;
			this.labelPcbRegisteredStaus.Text = "PCB registered";
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.rtboxLog);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(1, 27);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Padding = new System.Windows.Forms.Padding(5);
			this.ultraTabPageControl2.Size = new System.Drawing.Size(1212, 167);
			// 
			// rtboxLog
			// 
			this.rtboxLog.BackColor = System.Drawing.Color.White;
			this.rtboxLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtboxLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtboxLog.Font = new System.Drawing.Font("Century Gothic", 9F);
			this.rtboxLog.Location = new System.Drawing.Point(5, 5);
			this.rtboxLog.Margin = new System.Windows.Forms.Padding(5);
			this.rtboxLog.Name = "rtboxLog";
			this.rtboxLog.Size = new System.Drawing.Size(1202, 157);
			this.rtboxLog.TabIndex = 0;
			this.rtboxLog.Text = "";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 57);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.ultraTabControlCenter);
			this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
			this.splitContainer1.Panel1MinSize = 100;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.ultraTabControlLog);
			this.splitContainer1.Panel2MinSize = 100;
			this.splitContainer1.Size = new System.Drawing.Size(1216, 718);
			this.splitContainer1.SplitterDistance = 516;
			this.splitContainer1.SplitterWidth = 5;
			this.splitContainer1.TabIndex = 0;
			// 
			// ultraTabControlCenter
			// 
			this.ultraTabControlCenter.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControlCenter.Controls.Add(this.ultraTabPageControlConnection);
			this.ultraTabControlCenter.Controls.Add(this.ultraTabPageControlEquipment);
			this.ultraTabControlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraTabControlCenter.Font = new System.Drawing.Font("Century Gothic", 11.25F);
			this.ultraTabControlCenter.Location = new System.Drawing.Point(0, 7);
			this.ultraTabControlCenter.Name = "ultraTabControlCenter";
			this.ultraTabControlCenter.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControlCenter.Size = new System.Drawing.Size(1216, 509);
			this.ultraTabControlCenter.TabIndex = 1;
			ultraTab1.TabPage = this.ultraTabPageControlConnection;
			ultraTab1.Text = "Connection";
			ultraTab2.TabPage = this.ultraTabPageControlEquipment;
			ultraTab2.Text = "Equipment Info";
			this.ultraTabControlCenter.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Font = new System.Drawing.Font("Century Gothic", 11.25F);
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1212, 479);
			// 
			// ultraTabControlLog
			// 
			this.ultraTabControlLog.Controls.Add(this.ultraTabSharedControlsPage2);
			this.ultraTabControlLog.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControlLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraTabControlLog.Font = new System.Drawing.Font("Century Gothic", 11.25F);
			this.ultraTabControlLog.Location = new System.Drawing.Point(0, 0);
			this.ultraTabControlLog.Name = "ultraTabControlLog";
			this.ultraTabControlLog.SharedControlsPage = this.ultraTabSharedControlsPage2;
			this.ultraTabControlLog.Size = new System.Drawing.Size(1216, 197);
			this.ultraTabControlLog.TabIndex = 0;
			ultraTab3.TabPage = this.ultraTabPageControl2;
			ultraTab3.Text = "Log";
			this.ultraTabControlLog.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3});
			// 
			// ultraTabSharedControlsPage2
			// 
			this.ultraTabSharedControlsPage2.Font = new System.Drawing.Font("Century Gothic", 11.25F);
			this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
			this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(1212, 167);
			// 
			// ultraPanelTop
			// 
			appearance51.BackColor = System.Drawing.Color.White;
			appearance51.BorderColor = System.Drawing.Color.Gainsboro;
			this.ultraPanelTop.Appearance = appearance51;
			this.ultraPanelTop.AutoScroll = true;
			this.ultraPanelTop.BorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;
			// 
			// ultraPanelTop.ClientArea
			// 
			this.ultraPanelTop.ClientArea.Controls.Add(this.flowLayoutPanel1);
			this.ultraPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.ultraPanelTop.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.ultraPanelTop.Location = new System.Drawing.Point(0, 0);
			this.ultraPanelTop.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
			this.ultraPanelTop.Name = "ultraPanelTop";
			this.ultraPanelTop.Size = new System.Drawing.Size(1216, 57);
			this.ultraPanelTop.TabIndex = 0;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Controls.Add(this.lblIPAddress);
			this.flowLayoutPanel1.Controls.Add(this.tbIPAddress);
			this.flowLayoutPanel1.Controls.Add(this.lblTopPanelEquipNo);
			this.flowLayoutPanel1.Controls.Add(this.mtbTopPanelEquNo);
			this.flowLayoutPanel1.Controls.Add(this.btnConnect);
			this.flowLayoutPanel1.Controls.Add(this.btnDisconnect);
			this.flowLayoutPanel1.Controls.Add(this.labelDeviceConnectedStatus);
			this.flowLayoutPanel1.Controls.Add(this.pbDeviceConnectedStatus);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
			this.flowLayoutPanel1.Size = new System.Drawing.Size(1214, 55);
			this.flowLayoutPanel1.TabIndex = 0;
			this.flowLayoutPanel1.WrapContents = false;
			// 
			// lblIPAddress
			// 
			this.lblIPAddress.AutoSize = true;
			this.lblIPAddress.Location = new System.Drawing.Point(10, 16);
			this.lblIPAddress.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.lblIPAddress.Name = "lblIPAddress";
			this.lblIPAddress.Size = new System.Drawing.Size(72, 17);
			this.lblIPAddress.TabIndex = 448;
			this.lblIPAddress.Text = "IP address";
			// 
			// tbIPAddress
			// 
			this.tbIPAddress.Location = new System.Drawing.Point(82, 13);
			this.tbIPAddress.Margin = new System.Windows.Forms.Padding(0, 3, 10, 3);
			this.tbIPAddress.Name = "tbIPAddress";
			this.tbIPAddress.ReadOnly = true;
			this.tbIPAddress.Size = new System.Drawing.Size(100, 23);
			this.tbIPAddress.TabIndex = 449;
			this.tbIPAddress.TabStop = false;
			this.tbIPAddress.Text = "192.168.100.80";
			// 
			// lblTopPanelEquipNo
			// 
			this.lblTopPanelEquipNo.AutoSize = true;
			this.lblTopPanelEquipNo.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.lblTopPanelEquipNo.ForeColor = System.Drawing.Color.Black;
			this.lblTopPanelEquipNo.Location = new System.Drawing.Point(192, 16);
			this.lblTopPanelEquipNo.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.lblTopPanelEquipNo.Name = "lblTopPanelEquipNo";
			this.lblTopPanelEquipNo.Size = new System.Drawing.Size(140, 17);
			this.lblTopPanelEquipNo.TabIndex = 451;
			this.lblTopPanelEquipNo.Text = "Serial number: SV20 -";
			// 
			// mtbTopPanelEquNo
			// 
			this.mtbTopPanelEquNo.Location = new System.Drawing.Point(332, 13);
			this.mtbTopPanelEquNo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.mtbTopPanelEquNo.Mask = "00000000";
			this.mtbTopPanelEquNo.Name = "mtbTopPanelEquNo";
			this.mtbTopPanelEquNo.Size = new System.Drawing.Size(66, 23);
			this.mtbTopPanelEquNo.TabIndex = 0;
			// 
			// btnConnect
			// 
			this.btnConnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
			this.btnConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConnect.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.btnConnect.ForeColor = System.Drawing.Color.White;
			this.btnConnect.Location = new System.Drawing.Point(408, 11);
			this.btnConnect.Margin = new System.Windows.Forms.Padding(10, 1, 10, 0);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(78, 26);
			this.btnConnect.TabIndex = 1;
			this.btnConnect.Text = "Connect";
			this.btnConnect.UseVisualStyleBackColor = false;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// btnDisconnect
			// 
			this.btnDisconnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
			this.btnDisconnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDisconnect.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.btnDisconnect.ForeColor = System.Drawing.Color.White;
			this.btnDisconnect.Location = new System.Drawing.Point(506, 11);
			this.btnDisconnect.Margin = new System.Windows.Forms.Padding(10, 1, 10, 0);
			this.btnDisconnect.Name = "btnDisconnect";
			this.btnDisconnect.Size = new System.Drawing.Size(94, 26);
			this.btnDisconnect.TabIndex = 455;
			this.btnDisconnect.Text = "Disconnect";
			this.btnDisconnect.UseVisualStyleBackColor = false;
			this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
			// 
			// labelDeviceConnectedStatus
			// 
			this.labelDeviceConnectedStatus.AutoSize = true;
			this.labelDeviceConnectedStatus.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.labelDeviceConnectedStatus.Location = new System.Drawing.Point(610, 16);
			this.labelDeviceConnectedStatus.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.labelDeviceConnectedStatus.Name = "labelDeviceConnectedStatus";
			this.labelDeviceConnectedStatus.Size = new System.Drawing.Size(170, 17);
			this.labelDeviceConnectedStatus.TabIndex = 453;
			this.labelDeviceConnectedStatus.Text = DEVICE_NOT_CONNECTED_TEXT;
			// 
			// pbDeviceConnectedStatus
			// 
			this.pbDeviceConnectedStatus.Image = global::SonaVuManagement.Properties.Resources.status_unchecked;
			this.pbDeviceConnectedStatus.Location = new System.Drawing.Point(781, 16);
			this.pbDeviceConnectedStatus.Margin = new System.Windows.Forms.Padding(1, 6, 15, 0);
			this.pbDeviceConnectedStatus.Name = "pbDeviceConnectedStatus";
			this.pbDeviceConnectedStatus.Size = new System.Drawing.Size(16, 16);
			this.pbDeviceConnectedStatus.TabIndex = 454;
			this.pbDeviceConnectedStatus.TabStop = false;
			// 
			// SonaVuManagementForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1216, 775);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.ultraPanelTop);
			this.Font = new System.Drawing.Font("Century Gothic", 8.25F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "SonaVuManagementForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SonaVu";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SonaVuManagementForm_FormClosed);
			this.Shown += new System.EventHandler(this.SonaVuManagementForm_Shown);
			this.ultraTabPageControlConnection.ResumeLayout(false);
			this.ultraTabPageControlConnection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbReadingReportInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbReadingInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbConnectionInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picComDevicePC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picComPCWWW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTestConnection)).EndInit();
			this.ultraTabPageControlEquipment.ResumeLayout(false);
			this.tableLayoutEquipmentInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxExtranetDeviceInfo)).EndInit();
			this.ultraGroupBoxExtranetDeviceInfo.ResumeLayout(false);
			this.ultraGroupBoxExtranetDeviceInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxDeviceInfo)).EndInit();
			this.ultraGroupBoxDeviceInfo.ResumeLayout(false);
			this.ultraGroupBoxDeviceInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxAssignedTo)).EndInit();
			this.ultraGroupBoxAssignedTo.ResumeLayout(false);
			this.ultraGroupBoxAssignedTo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxStatus)).EndInit();
			this.ultraGroupBoxStatus.ResumeLayout(false);
			this.ultraGroupBoxStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceLTWStatusValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceCalibStatusValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceRegisteredStatusValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxPcbRegisteredStausValue)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCenter)).EndInit();
			this.ultraTabControlCenter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControlLog)).EndInit();
			this.ultraTabControlLog.ResumeLayout(false);
			this.ultraPanelTop.ClientArea.ResumeLayout(false);
			this.ultraPanelTop.ClientArea.PerformLayout();
			this.ultraPanelTop.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbDeviceConnectedStatus)).EndInit();
			this.ResumeLayout(false);

        }
    }
}
