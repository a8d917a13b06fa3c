/*
 * Sets layout, fonts, colors and click handlers for the device info fields, the status icons, and
 * the calibration tab's report, test and verification groups.
 */
namespace MimeLia
{
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinTabControl;
    using MimeLia.Properties;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class MimeLiaForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The calibration table is created with Visible set to false, so its groups stay hidden
        /// until other code shows it.
        /// </summary>
        private void InitializeComponentPart4()
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            this.labelInfoValuesDevice.AutoSize = true;
            this.labelInfoValuesDevice.BackColor = System.Drawing.Color.Transparent;
            this.labelInfoValuesDevice.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfoValuesDevice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(119)))), ((int)(((byte)(37)))));
            this.labelInfoValuesDevice.Location = new System.Drawing.Point(7, 236);
            this.labelInfoValuesDevice.Name = "labelInfoValuesDevice";
            this.labelInfoValuesDevice.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.labelInfoValuesDevice.Size = new System.Drawing.Size(295, 16);
            this.labelInfoValuesDevice.TabIndex = 213;
            this.labelInfoValuesDevice.Text = "Values used during the last registration to Extranet";
            this.lineSaveDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lineSaveDevice.Location = new System.Drawing.Point(17, 224);
            this.lineSaveDevice.Margin = new System.Windows.Forms.Padding(0);
            this.lineSaveDevice.Name = "lineSaveDevice";
            this.lineSaveDevice.Size = new System.Drawing.Size(752, 1);
            this.lineSaveDevice.TabIndex = 212;
            this.tbDeviceComment.AcceptsReturn = true;
            this.tbDeviceComment.BackColor = System.Drawing.Color.White;
            this.tbDeviceComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDeviceComment.Location = new System.Drawing.Point(291, 142);
            this.tbDeviceComment.Margin = new System.Windows.Forms.Padding(0);
            this.tbDeviceComment.Multiline = true;
            this.tbDeviceComment.Name = "tbDeviceComment";
            this.tbDeviceComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDeviceComment.Size = new System.Drawing.Size(175, 53);
            this.tbDeviceComment.TabIndex = 7;
            this.writeDeviceBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.writeDeviceBtn.AutoSize = true;
            this.writeDeviceBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.writeDeviceBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.writeDeviceBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.writeDeviceBtn.ForeColor = System.Drawing.Color.White;
            this.writeDeviceBtn.Location = new System.Drawing.Point(650, 229);
            this.writeDeviceBtn.Margin = new System.Windows.Forms.Padding(0);
            this.writeDeviceBtn.Name = "writeDeviceBtn";
            this.writeDeviceBtn.Size = new System.Drawing.Size(58, 30);
            this.writeDeviceBtn.TabIndex = 8;
            this.writeDeviceBtn.Text = "Write";
            this.writeDeviceBtn.UseVisualStyleBackColor = false;
            this.writeDeviceBtn.Click += new System.EventHandler(this.WriteDeviceBtn_Click);
            this.tbDeviceCalibrated.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDeviceCalibrated.Location = new System.Drawing.Point(375, 39);
            this.tbDeviceCalibrated.Margin = new System.Windows.Forms.Padding(2);
            this.tbDeviceCalibrated.Name = "tbDeviceCalibrated";
            this.tbDeviceCalibrated.ReadOnly = true;
            this.tbDeviceCalibrated.Size = new System.Drawing.Size(89, 22);
            this.tbDeviceCalibrated.TabIndex = 8;
            this.tbDeviceCalibrated.TabStop = false;
            this.lblDevInfoCompanyID.AutoSize = true;
            this.lblDevInfoCompanyID.BackColor = System.Drawing.Color.Transparent;
            this.lblDevInfoCompanyID.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevInfoCompanyID.Location = new System.Drawing.Point(14, 123);
            this.lblDevInfoCompanyID.Name = "lblDevInfoCompanyID";
            this.lblDevInfoCompanyID.Size = new System.Drawing.Size(121, 16);
            this.lblDevInfoCompanyID.TabIndex = 17;
            this.lblDevInfoCompanyID.Text = "Assign to company:";
            this.tbDeviceType.BackColor = System.Drawing.SystemColors.Control;
            this.tbDeviceType.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDeviceType.Location = new System.Drawing.Point(138, 93);
            this.tbDeviceType.Margin = new System.Windows.Forms.Padding(2);
            this.tbDeviceType.Name = "tbDeviceType";
            this.tbDeviceType.ReadOnly = true;
            this.tbDeviceType.Size = new System.Drawing.Size(76, 22);
            this.tbDeviceType.TabIndex = 3;
            this.tbDeviceType.TabStop = false;
            this.lblDevInfoGarraliaOrder.AutoSize = true;
            this.lblDevInfoGarraliaOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblDevInfoGarraliaOrder.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevInfoGarraliaOrder.Location = new System.Drawing.Point(14, 177);
            this.lblDevInfoGarraliaOrder.Name = "lblDevInfoGarraliaOrder";
            this.lblDevInfoGarraliaOrder.Size = new System.Drawing.Size(80, 16);
            this.lblDevInfoGarraliaOrder.TabIndex = 173;
            this.lblDevInfoGarraliaOrder.Text = "GARRALIA order n°:";
            this.lblFromExtranetGARRALIAOrder.AutoSize = true;
            this.lblFromExtranetGARRALIAOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblFromExtranetGARRALIAOrder.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromExtranetGARRALIAOrder.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblFromExtranetGARRALIAOrder.Location = new System.Drawing.Point(215, 180);
            this.lblFromExtranetGARRALIAOrder.Name = "lblFromExtranetGARRALIAOrder";
            this.lblFromExtranetGARRALIAOrder.Size = new System.Drawing.Size(69, 13);
            this.lblFromExtranetGARRALIAOrder.TabIndex = 206;
            this.lblFromExtranetGARRALIAOrder.Text = "From Extranet";
            this.lblDevInfoCusPO.AutoSize = true;
            this.lblDevInfoCusPO.BackColor = System.Drawing.Color.Transparent;
            this.lblDevInfoCusPO.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevInfoCusPO.Location = new System.Drawing.Point(14, 150);
            this.lblDevInfoCusPO.Name = "lblDevInfoCusPO";
            this.lblDevInfoCusPO.Size = new System.Drawing.Size(117, 16);
            this.lblDevInfoCusPO.TabIndex = 16;
            this.lblDevInfoCusPO.Text = "Dealer/Cust. PO n°:";
            this.lblFromExtranetPoNo.AutoSize = true;
            this.lblFromExtranetPoNo.BackColor = System.Drawing.Color.Transparent;
            this.lblFromExtranetPoNo.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromExtranetPoNo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblFromExtranetPoNo.Location = new System.Drawing.Point(215, 153);
            this.lblFromExtranetPoNo.Name = "lblFromExtranetPoNo";
            this.lblFromExtranetPoNo.Size = new System.Drawing.Size(69, 13);
            this.lblFromExtranetPoNo.TabIndex = 205;
            this.lblFromExtranetPoNo.Text = "From Extranet";
            this.lblDevInfoEqNo.AutoSize = true;
            this.lblDevInfoEqNo.BackColor = System.Drawing.Color.Transparent;
            this.lblDevInfoEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevInfoEqNo.Location = new System.Drawing.Point(14, 42);
            this.lblDevInfoEqNo.Name = "lblDevInfoEqNo";
            this.lblDevInfoEqNo.Size = new System.Drawing.Size(86, 16);
            this.lblDevInfoEqNo.TabIndex = 25;
            this.lblDevInfoEqNo.Text = "Equipment n°:";
            this.tbGARRALIAOrderNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGARRALIAOrderNo.Location = new System.Drawing.Point(138, 174);
            this.tbGARRALIAOrderNo.Mask = "00000000";
            this.tbGARRALIAOrderNo.Name = "tbGARRALIAOrderNo";
            this.tbGARRALIAOrderNo.Size = new System.Drawing.Size(76, 22);
            this.tbGARRALIAOrderNo.TabIndex = 5;
            this.tbAssignedCompany.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAssignedCompany.Location = new System.Drawing.Point(138, 120);
            this.tbAssignedCompany.Mask = "000000";
            this.tbAssignedCompany.Name = "tbAssignedCompany";
            this.tbAssignedCompany.Size = new System.Drawing.Size(76, 22);
            this.tbAssignedCompany.TabIndex = 3;
            this.lblFromExtranetCompanyId.AutoSize = true;
            this.lblFromExtranetCompanyId.BackColor = System.Drawing.Color.Transparent;
            this.lblFromExtranetCompanyId.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromExtranetCompanyId.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblFromExtranetCompanyId.Location = new System.Drawing.Point(215, 126);
            this.lblFromExtranetCompanyId.Name = "lblFromExtranetCompanyId";
            this.lblFromExtranetCompanyId.Size = new System.Drawing.Size(69, 13);
            this.lblFromExtranetCompanyId.TabIndex = 175;
            this.lblFromExtranetCompanyId.Text = "From Extranet";
            this.tbPoNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPoNo.Location = new System.Drawing.Point(138, 147);
            this.tbPoNo.Margin = new System.Windows.Forms.Padding(2);
            this.tbPoNo.Name = "tbPoNo";
            this.tbPoNo.Size = new System.Drawing.Size(76, 22);
            this.tbPoNo.TabIndex = 4;
            this.lblDevInfoCalibEndDt.AutoSize = true;
            this.lblDevInfoCalibEndDt.BackColor = System.Drawing.Color.Transparent;
            this.lblDevInfoCalibEndDt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevInfoCalibEndDt.Location = new System.Drawing.Point(288, 42);
            this.lblDevInfoCalibEndDt.Name = "lblDevInfoCalibEndDt";
            this.lblDevInfoCalibEndDt.Size = new System.Drawing.Size(72, 16);
            this.lblDevInfoCalibEndDt.TabIndex = 167;
            this.lblDevInfoCalibEndDt.Text = "Calibrated:";
            this.lblDevInfoDevType.AutoSize = true;
            this.lblDevInfoDevType.BackColor = System.Drawing.Color.Transparent;
            this.lblDevInfoDevType.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevInfoDevType.Location = new System.Drawing.Point(14, 96);
            this.lblDevInfoDevType.Name = "lblDevInfoDevType";
            this.lblDevInfoDevType.Size = new System.Drawing.Size(81, 16);
            this.lblDevInfoDevType.TabIndex = 168;
            this.lblDevInfoDevType.Text = "Device type:";
            this.tbEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEqNo.Location = new System.Drawing.Point(138, 39);
            this.tbEqNo.Mask = "000000000";
            this.tbEqNo.Name = "tbEqNo";
            this.tbEqNo.Size = new System.Drawing.Size(76, 22);
            this.tbEqNo.TabIndex = 0;
            this.tbEqNo.TextChanged += new System.EventHandler(this.txtEquipNo_TextChanged);
            // 
            // gbInitStatusInfo
            // 
            this.gbInitStatusInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gbInitStatusInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor = System.Drawing.Color.Silver;
            this.gbInitStatusInfo.ContentAreaAppearance = appearance2;
            this.gbInitStatusInfo.ContentPadding.Bottom = 3;
            this.gbInitStatusInfo.ContentPadding.Left = 3;
            this.gbInitStatusInfo.ContentPadding.Right = 3;
            this.gbInitStatusInfo.ContentPadding.Top = 3;
            this.gbInitStatusInfo.Controls.Add(this.picBoxSinuTestCalibratedStatusValue);
            this.gbInitStatusInfo.Controls.Add(this.label6);
            this.gbInitStatusInfo.Controls.Add(this.picBoxLifetimeWarrantyStatusValue);
            this.gbInitStatusInfo.Controls.Add(this.picBoxDeviceCalibratedStatusValue);
            this.gbInitStatusInfo.Controls.Add(this.labelLifetimeWarantyStaus);
            this.gbInitStatusInfo.Controls.Add(this.picBoxDeviceRegisteredStausValue);
            this.gbInitStatusInfo.Controls.Add(this.picBoxPcbRegisteredStausValue);
            this.gbInitStatusInfo.Controls.Add(this.labelDeviceRegisteredStau);
            this.gbInitStatusInfo.Controls.Add(this.labelPcbRegisteredStaus);
            this.gbInitStatusInfo.Controls.Add(this.labelDeviceCalibratedStaus);
            this.gbInitStatusInfo.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.gbInitStatusInfo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BeforeContainerTopLeft;
            this.gbInitStatusInfo.Location = new System.Drawing.Point(83, 576);
            this.gbInitStatusInfo.Name = "gbInitStatusInfo";
            this.gbInitStatusInfo.Size = new System.Drawing.Size(1175, 78);
            this.gbInitStatusInfo.TabIndex = 2;
            this.gbInitStatusInfo.Text = "Status";
            // 
            // picBoxSinuTestCalibratedStatusValue
            // 
            this.picBoxSinuTestCalibratedStatusValue.BackColor = System.Drawing.Color.Transparent;
            this.picBoxSinuTestCalibratedStatusValue.Image = global::MimeLia.Properties.Resources.status_unchecked;
            this.picBoxSinuTestCalibratedStatusValue.Location = new System.Drawing.Point(1144, 44);
            this.picBoxSinuTestCalibratedStatusValue.Name = "picBoxSinuTestCalibratedStatusValue";
            this.picBoxSinuTestCalibratedStatusValue.Size = new System.Drawing.Size(16, 16);
            this.picBoxSinuTestCalibratedStatusValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxSinuTestCalibratedStatusValue.TabIndex = 151;
            this.picBoxSinuTestCalibratedStatusValue.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(1024, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 16);
            this.label6.TabIndex = 150;
            this.label6.Text = "Sinutest calibrated";
            // 
            // picBoxLifetimeWarrantyStatusValue
            // 
            this.picBoxLifetimeWarrantyStatusValue.BackColor = System.Drawing.Color.Transparent;
            this.picBoxLifetimeWarrantyStatusValue.Image = global::MimeLia.Properties.Resources.status_unchecked;
            this.picBoxLifetimeWarrantyStatusValue.Location = new System.Drawing.Point(636, 44);
            this.picBoxLifetimeWarrantyStatusValue.Name = "picBoxLifetimeWarrantyStatusValue";
            this.picBoxLifetimeWarrantyStatusValue.Size = new System.Drawing.Size(16, 16);
            this.picBoxLifetimeWarrantyStatusValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxLifetimeWarrantyStatusValue.TabIndex = 149;
            this.picBoxLifetimeWarrantyStatusValue.TabStop = false;
            // 
            // picBoxDeviceCalibratedStatusValue
            // 
            this.picBoxDeviceCalibratedStatusValue.BackColor = System.Drawing.Color.Transparent;
            this.picBoxDeviceCalibratedStatusValue.Image = global::MimeLia.Properties.Resources.status_unchecked;
            this.picBoxDeviceCalibratedStatusValue.Location = new System.Drawing.Point(889, 44);
            this.picBoxDeviceCalibratedStatusValue.Name = "picBoxDeviceCalibratedStatusValue";
            this.picBoxDeviceCalibratedStatusValue.Size = new System.Drawing.Size(16, 16);
            this.picBoxDeviceCalibratedStatusValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxDeviceCalibratedStatusValue.TabIndex = 147;
            this.picBoxDeviceCalibratedStatusValue.TabStop = false;
            // 
            // labelLifetimeWarantyStaus
            // 
            this.labelLifetimeWarantyStaus.AutoSize = true;
            this.labelLifetimeWarantyStaus.BackColor = System.Drawing.Color.Transparent;
            this.labelLifetimeWarantyStaus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLifetimeWarantyStaus.ForeColor = System.Drawing.Color.Black;
            this.labelLifetimeWarantyStaus.Location = new System.Drawing.Point(481, 44);
            this.labelLifetimeWarantyStaus.Name = "labelLifetimeWarantyStaus";
            this.labelLifetimeWarantyStaus.Size = new System.Drawing.Size(148, 16);
            this.labelLifetimeWarantyStaus.TabIndex = 148;
            this.labelLifetimeWarantyStaus.Text = "Device lifetime warranty";
            // 
            // picBoxDeviceRegisteredStausValue
            // 
            this.picBoxDeviceRegisteredStausValue.BackColor = System.Drawing.Color.Transparent;
            this.picBoxDeviceRegisteredStausValue.Image = global::MimeLia.Properties.Resources.status_unchecked;
            this.picBoxDeviceRegisteredStausValue.Location = new System.Drawing.Point(356, 44);
            this.picBoxDeviceRegisteredStausValue.Name = "picBoxDeviceRegisteredStausValue";
            this.picBoxDeviceRegisteredStausValue.Size = new System.Drawing.Size(16, 16);
            this.picBoxDeviceRegisteredStausValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxDeviceRegisteredStausValue.TabIndex = 146;
            this.picBoxDeviceRegisteredStausValue.TabStop = false;
            // 
            // picBoxPcbRegisteredStausValue
            // 
            this.picBoxPcbRegisteredStausValue.BackColor = System.Drawing.Color.Transparent;
            this.picBoxPcbRegisteredStausValue.Image = global::MimeLia.Properties.Resources.status_unchecked;
            this.picBoxPcbRegisteredStausValue.Location = new System.Drawing.Point(113, 44);
            this.picBoxPcbRegisteredStausValue.Name = "picBoxPcbRegisteredStausValue";
            this.picBoxPcbRegisteredStausValue.Size = new System.Drawing.Size(16, 16);
            this.picBoxPcbRegisteredStausValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxPcbRegisteredStausValue.TabIndex = 145;
            this.picBoxPcbRegisteredStausValue.TabStop = false;
            // 
            // labelDeviceRegisteredStau
            // 
            this.labelDeviceRegisteredStau.AutoSize = true;
            this.labelDeviceRegisteredStau.BackColor = System.Drawing.Color.Transparent;
            this.labelDeviceRegisteredStau.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceRegisteredStau.ForeColor = System.Drawing.Color.Black;
            this.labelDeviceRegisteredStau.Location = new System.Drawing.Point(238, 44);
            this.labelDeviceRegisteredStau.Name = "labelDeviceRegisteredStau";
            this.labelDeviceRegisteredStau.Size = new System.Drawing.Size(111, 16);
            this.labelDeviceRegisteredStau.TabIndex = 142;
            this.labelDeviceRegisteredStau.Text = "Device registered";
            // 
            // labelPcbRegisteredStaus
            // 
            this.labelPcbRegisteredStaus.AutoSize = true;
            this.labelPcbRegisteredStaus.BackColor = System.Drawing.Color.Transparent;
            this.labelPcbRegisteredStaus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPcbRegisteredStaus.ForeColor = System.Drawing.Color.Black;
            this.labelPcbRegisteredStaus.Location = new System.Drawing.Point(14, 44);
            this.labelPcbRegisteredStaus.Name = "labelPcbRegisteredStaus";
            this.labelPcbRegisteredStaus.Size = new System.Drawing.Size(92, 16);
            this.labelPcbRegisteredStaus.TabIndex = 140;
            this.labelPcbRegisteredStaus.Text = "PCB registered";
            // 
            // labelDeviceCalibratedStaus
            // 
            this.labelDeviceCalibratedStaus.AutoSize = true;
            this.labelDeviceCalibratedStaus.BackColor = System.Drawing.Color.Transparent;
            this.labelDeviceCalibratedStaus.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceCalibratedStaus.ForeColor = System.Drawing.Color.Black;
            this.labelDeviceCalibratedStaus.Location = new System.Drawing.Point(769, 44);
            this.labelDeviceCalibratedStaus.Name = "labelDeviceCalibratedStaus";
            this.labelDeviceCalibratedStaus.Size = new System.Drawing.Size(113, 16);
            this.labelDeviceCalibratedStaus.TabIndex = 144;
            this.labelDeviceCalibratedStaus.Text = "Device calibrated";
            // 
            // ultraTabPageCalibration
            // 
            this.ultraTabPageCalibration.Controls.Add(this.tableLayoutPanelCalibration);
            this.ultraTabPageCalibration.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageCalibration.Name = "ultraTabPageCalibration";
            this.ultraTabPageCalibration.Size = new System.Drawing.Size(1358, 533);
            // 
            // tableLayoutPanelCalibration
            // 
            this.tableLayoutPanelCalibration.AutoScroll = true;
            this.tableLayoutPanelCalibration.AutoScrollMinSize = new System.Drawing.Size(974, 50);
            this.tableLayoutPanelCalibration.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelCalibration.ColumnCount = 1;
            this.tableLayoutPanelCalibration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCalibration.Controls.Add(this.gbFunctionnalTest, 0, 1);
            this.tableLayoutPanelCalibration.Controls.Add(this.gbDealerActions, 0, 0);
            this.tableLayoutPanelCalibration.Controls.Add(this.gbVerification, 0, 2);
            this.tableLayoutPanelCalibration.Controls.Add(this.gbCalibration, 0, 3);
            this.tableLayoutPanelCalibration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCalibration.Font = new System.Drawing.Font("Century Gothic", 11.25F);
            this.tableLayoutPanelCalibration.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelCalibration.Name = "tableLayoutPanelCalibration";
            this.tableLayoutPanelCalibration.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanelCalibration.RowCount = 5;
            this.tableLayoutPanelCalibration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCalibration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCalibration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCalibration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCalibration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCalibration.Size = new System.Drawing.Size(1358, 533);
            this.tableLayoutPanelCalibration.TabIndex = 4;
            this.tableLayoutPanelCalibration.Visible = false;
            // 
            // gbFunctionnalTest
            // 
            this.gbFunctionnalTest.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance6.BorderColor = System.Drawing.Color.Silver;
            this.gbFunctionnalTest.Appearance = appearance6;
            this.gbFunctionnalTest.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BorderColor = System.Drawing.Color.Silver;
            this.gbFunctionnalTest.ContentAreaAppearance = appearance7;
            this.gbFunctionnalTest.Controls.Add(this.functionnalTestBtn);
            this.gbFunctionnalTest.Controls.Add(this.panel2);
            this.gbFunctionnalTest.Controls.Add(this.tableLayoutPanel2);
            this.gbFunctionnalTest.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.gbFunctionnalTest.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BeforeContainerTopLeft;
            this.gbFunctionnalTest.Location = new System.Drawing.Point(209, 218);
            this.gbFunctionnalTest.Name = "gbFunctionnalTest";
            this.gbFunctionnalTest.Size = new System.Drawing.Size(923, 231);
            this.gbFunctionnalTest.TabIndex = 3;
            this.gbFunctionnalTest.Text = "Functionnal test";
            // 
            // functionnalTestBtn
            // 
            this.functionnalTestBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.functionnalTestBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.functionnalTestBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.functionnalTestBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.functionnalTestBtn.ForeColor = System.Drawing.Color.White;
            this.functionnalTestBtn.Location = new System.Drawing.Point(686, 186);
            this.functionnalTestBtn.Margin = new System.Windows.Forms.Padding(1);
            this.functionnalTestBtn.Name = "functionnalTestBtn";
            this.functionnalTestBtn.Size = new System.Drawing.Size(218, 33);
            this.functionnalTestBtn.TabIndex = 433;
            this.functionnalTestBtn.Text = "Start Functionnal Test";
            this.functionnalTestBtn.UseCompatibleTextRendering = true;
            this.functionnalTestBtn.UseVisualStyleBackColor = false;
            this.functionnalTestBtn.Click += new System.EventHandler(this.FunctionnalTestBtn_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(16, 176);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(887, 1);
            this.panel2.TabIndex = 432;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.87035F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.12965F));
            this.tableLayoutPanel2.Controls.Add(this.LemoBlackPowerSupplyLbl, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.RPMLbl, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.LemoRedPowerSupplyLbl, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label43, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.AcceleroPowerSupplyLbl, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.TemperatureLbl, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.label42, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.label44, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.label47, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label51, 0, 2);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(16, 43);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(887, 118);
            this.tableLayoutPanel2.TabIndex = 271;
            // 
            // LemoBlackPowerSupplyLbl
            // 
            this.LemoBlackPowerSupplyLbl.AutoSize = true;
            this.LemoBlackPowerSupplyLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LemoBlackPowerSupplyLbl.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.LemoBlackPowerSupplyLbl.Location = new System.Drawing.Point(401, 4);
            this.LemoBlackPowerSupplyLbl.Margin = new System.Windows.Forms.Padding(3);
            this.LemoBlackPowerSupplyLbl.Name = "LemoBlackPowerSupplyLbl";
            this.LemoBlackPowerSupplyLbl.Size = new System.Drawing.Size(482, 16);
            this.LemoBlackPowerSupplyLbl.TabIndex = 238;
            this.LemoBlackPowerSupplyLbl.Text = "-";
            // 
            // RPMLbl
            // 
            this.RPMLbl.AutoSize = true;
            this.RPMLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RPMLbl.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.RPMLbl.Location = new System.Drawing.Point(401, 96);
            this.RPMLbl.Margin = new System.Windows.Forms.Padding(3);
            this.RPMLbl.Name = "RPMLbl";
            this.RPMLbl.Size = new System.Drawing.Size(482, 18);
            this.RPMLbl.TabIndex = 243;
            this.RPMLbl.Text = "-";
            // 
            // LemoRedPowerSupplyLbl
            // 
            this.LemoRedPowerSupplyLbl.AutoSize = true;
            this.LemoRedPowerSupplyLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LemoRedPowerSupplyLbl.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.LemoRedPowerSupplyLbl.Location = new System.Drawing.Point(401, 27);
            this.LemoRedPowerSupplyLbl.Margin = new System.Windows.Forms.Padding(3);
            this.LemoRedPowerSupplyLbl.Name = "LemoRedPowerSupplyLbl";
            this.LemoRedPowerSupplyLbl.Size = new System.Drawing.Size(482, 16);
            this.LemoRedPowerSupplyLbl.TabIndex = 240;
            this.LemoRedPowerSupplyLbl.Text = "-";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label43.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(4, 4);
            this.label43.Margin = new System.Windows.Forms.Padding(3);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(390, 16);
            this.label43.TabIndex = 237;
            this.label43.Text = "Lemo black power supply:";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AcceleroPowerSupplyLbl
            // 
            this.AcceleroPowerSupplyLbl.AutoSize = true;
            this.AcceleroPowerSupplyLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AcceleroPowerSupplyLbl.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.AcceleroPowerSupplyLbl.Location = new System.Drawing.Point(401, 50);
            this.AcceleroPowerSupplyLbl.Margin = new System.Windows.Forms.Padding(3);
            this.AcceleroPowerSupplyLbl.Name = "AcceleroPowerSupplyLbl";
            this.AcceleroPowerSupplyLbl.Size = new System.Drawing.Size(482, 16);
            this.AcceleroPowerSupplyLbl.TabIndex = 251;
            this.AcceleroPowerSupplyLbl.Text = "-";
            // 
            // TemperatureLbl
            // 
            this.TemperatureLbl.AutoSize = true;
            this.TemperatureLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TemperatureLbl.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.TemperatureLbl.Location = new System.Drawing.Point(401, 73);
            this.TemperatureLbl.Margin = new System.Windows.Forms.Padding(3);
            this.TemperatureLbl.Name = "TemperatureLbl";
            this.TemperatureLbl.Size = new System.Drawing.Size(482, 16);
            this.TemperatureLbl.TabIndex = 242;
            this.TemperatureLbl.Text = "-";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label42.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(4, 73);
            this.label42.Margin = new System.Windows.Forms.Padding(3);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(390, 16);
            this.label42.TabIndex = 241;
            this.label42.Text = "Temperature:";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label44.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(4, 96);
            this.label44.Margin = new System.Windows.Forms.Padding(3);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(390, 18);
            this.label44.TabIndex = 244;
            this.label44.Text = "RPM:";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label47.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(4, 27);
            this.label47.Margin = new System.Windows.Forms.Padding(3);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(390, 16);
            this.label47.TabIndex = 239;
            this.label47.Text = "Lemo red power supply:";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label51.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.Location = new System.Drawing.Point(4, 50);
            this.label51.Margin = new System.Windows.Forms.Padding(3);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(390, 16);
            this.label51.TabIndex = 250;
            this.label51.Text = "Accelero power supply:";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbDealerActions
            // 
            this.gbDealerActions.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance16.BorderColor = System.Drawing.Color.Red;
            appearance16.BorderColor2 = System.Drawing.Color.Red;
            appearance16.BorderColor3DBase = System.Drawing.Color.Red;
            this.gbDealerActions.Appearance = appearance16;
            this.gbDealerActions.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            appearance17.BorderColor = System.Drawing.Color.Silver;
            gbDealerActions.ContentAreaAppearance = appearance17;
            this.gbDealerActions.Controls.Add(this.lblReport);
            this.gbDealerActions.Controls.Add(this.lblActionsPrinter);
            this.gbDealerActions.Controls.Add(this.comboBoxPrinter);
            this.gbDealerActions.Controls.Add(this.checkBoxDocPrint);
            this.gbDealerActions.Controls.Add(this.checkBoxDocOpen);
            this.gbDealerActions.Controls.Add(this.lblActionsAfterReport);
            this.gbDealerActions.Controls.Add(this.txtReportDir);
            this.gbDealerActions.Controls.Add(this.lblActionsSaveReport);
            this.gbDealerActions.Controls.Add(this.btnReportPathBrowse);
            this.gbDealerActions.Controls.Add(this.label2);
            this.gbDealerActions.Controls.Add(this.textBoxOrderDealerPo);
            this.gbDealerActions.Controls.Add(this.textBoxOrderComment);
            this.gbDealerActions.Controls.Add(this.lblActionsComments);
            this.gbDealerActions.Controls.Add(this.lblActionsPoNo);
            this.gbDealerActions.Font = new System.Drawing.Font("Century Gothic", 12F);
            appearance18.BackColor = System.Drawing.Color.White;
            appearance18.BackColor2 = System.Drawing.Color.White;
            gbDealerActions.HeaderAppearance = appearance18;
            this.gbDealerActions.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BeforeContainerTopLeft;
            this.gbDealerActions.Location = new System.Drawing.Point(212, 14);
            this.gbDealerActions.Margin = new System.Windows.Forms.Padding(4);
            this.gbDealerActions.Name = "gbDealerActions";
            this.gbDealerActions.Size = new System.Drawing.Size(916, 197);
            this.gbDealerActions.TabIndex = 2;
            this.gbDealerActions.Text = "Report";
            // 
            // lblReport
            // 
            this.lblReport.AutoSize = true;
            this.lblReport.BackColor = System.Drawing.Color.Transparent;
            this.lblReport.Font = new System.Drawing.Font("Century Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblReport.Location = new System.Drawing.Point(10, 39);
            this.lblReport.Name = "lblReport";
            this.lblReport.Size = new System.Drawing.Size(113, 18);
            this.lblReport.TabIndex = 428;
            this.lblReport.Text = "Report options";
            // 
            // lblActionsPrinter
            // 
            this.lblActionsPrinter.AutoSize = true;
            this.lblActionsPrinter.BackColor = System.Drawing.Color.Transparent;
            this.lblActionsPrinter.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.lblActionsPrinter.Location = new System.Drawing.Point(10, 154);
            this.lblActionsPrinter.Name = "lblActionsPrinter";
            this.lblActionsPrinter.Size = new System.Drawing.Size(52, 16);
            this.lblActionsPrinter.TabIndex = 427;
            this.lblActionsPrinter.Text = "Printer : ";
            // 
            // comboBoxPrinter
            // 
            this.comboBoxPrinter.BackColor = System.Drawing.Color.White;
            this.comboBoxPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrinter.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPrinter.FormattingEnabled = true;
            this.comboBoxPrinter.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.comboBoxPrinter.Location = new System.Drawing.Point(143, 151);
            this.comboBoxPrinter.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.comboBoxPrinter.Name = "comboBoxPrinter";
            this.comboBoxPrinter.Size = new System.Drawing.Size(245, 25);
            this.comboBoxPrinter.TabIndex = 4;
            this.comboBoxPrinter.Tag = "2";
            this.comboBoxPrinter.SelectionChangeCommitted += new System.EventHandler(this.comboBoxPrinter_SelectionChangeCommitted);
            // 
            // checkBoxDocPrint
            // 
            this.checkBoxDocPrint.AutoSize = true;
            this.checkBoxDocPrint.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDocPrint.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxDocPrint.Location = new System.Drawing.Point(143, 125);
            this.checkBoxDocPrint.Name = "checkBoxDocPrint";
            this.checkBoxDocPrint.Size = new System.Drawing.Size(113, 20);
            this.checkBoxDocPrint.TabIndex = 3;
            this.checkBoxDocPrint.Text = "Print document";
            this.checkBoxDocPrint.UseVisualStyleBackColor = false;
            // 
            // checkBoxDocOpen
            // 
            this.checkBoxDocOpen.AutoSize = true;
            this.checkBoxDocOpen.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDocOpen.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxDocOpen.Location = new System.Drawing.Point(143, 99);
            this.checkBoxDocOpen.Name = "checkBoxDocOpen";
            this.checkBoxDocOpen.Size = new System.Drawing.Size(122, 20);
            this.checkBoxDocOpen.TabIndex = 2;
            this.checkBoxDocOpen.Text = "Open document";
            this.checkBoxDocOpen.UseVisualStyleBackColor = false;
            // 
            // lblActionsAfterReport
            // 
            this.lblActionsAfterReport.AutoSize = true;
            this.lblActionsAfterReport.BackColor = System.Drawing.Color.Transparent;
            this.lblActionsAfterReport.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.lblActionsAfterReport.Location = new System.Drawing.Point(10, 99);
            this.lblActionsAfterReport.Name = "lblActionsAfterReport";
            this.lblActionsAfterReport.Size = new System.Drawing.Size(127, 16);
            this.lblActionsAfterReport.TabIndex = 425;
            this.lblActionsAfterReport.Text = "After report creation:";
            // 
            // txtReportDir
            // 
            this.txtReportDir.BackColor = System.Drawing.Color.White;
            this.txtReportDir.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.txtReportDir.Location = new System.Drawing.Point(143, 67);
            this.txtReportDir.Name = "txtReportDir";
            this.txtReportDir.Size = new System.Drawing.Size(245, 22);
            this.txtReportDir.TabIndex = 0;
            // 
            // lblActionsSaveReport
            // 
            this.lblActionsSaveReport.AutoSize = true;
            this.lblActionsSaveReport.BackColor = System.Drawing.Color.Transparent;
            this.lblActionsSaveReport.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.lblActionsSaveReport.Location = new System.Drawing.Point(10, 70);
            this.lblActionsSaveReport.Name = "lblActionsSaveReport";
            this.lblActionsSaveReport.Size = new System.Drawing.Size(86, 16);
            this.lblActionsSaveReport.TabIndex = 421;
            this.lblActionsSaveReport.Text = "Save Report : ";
            // 
            // btnReportPathBrowse
            // 
            this.btnReportPathBrowse.AutoSize = true;
            this.btnReportPathBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnReportPathBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReportPathBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReportPathBrowse.ForeColor = System.Drawing.Color.White;
            this.btnReportPathBrowse.Location = new System.Drawing.Point(391, 65);
            this.btnReportPathBrowse.Margin = new System.Windows.Forms.Padding(0);
            this.btnReportPathBrowse.Name = "btnReportPathBrowse";
            this.btnReportPathBrowse.Size = new System.Drawing.Size(32, 25);
            this.btnReportPathBrowse.TabIndex = 1;
            this.btnReportPathBrowse.Text = "...";
            this.btnReportPathBrowse.UseVisualStyleBackColor = false;
            this.btnReportPathBrowse.Click += new System.EventHandler(this.SelectReportFolderBtn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Century Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(495, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 18);
            this.label2.TabIndex = 419;
            this.label2.Text = "Order Info";
            // 
            // textBoxOrderDealerPo
            // 
            this.textBoxOrderDealerPo.BackColor = System.Drawing.Color.White;
            this.textBoxOrderDealerPo.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.textBoxOrderDealerPo.Location = new System.Drawing.Point(577, 68);
            this.textBoxOrderDealerPo.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxOrderDealerPo.Name = "textBoxOrderDealerPo";
            this.textBoxOrderDealerPo.Size = new System.Drawing.Size(323, 22);
            this.textBoxOrderDealerPo.TabIndex = 5;
            // 
            // textBoxOrderComment
            // 
            this.textBoxOrderComment.AcceptsReturn = true;
            this.textBoxOrderComment.BackColor = System.Drawing.Color.White;
            this.textBoxOrderComment.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.textBoxOrderComment.Location = new System.Drawing.Point(576, 104);
            this.textBoxOrderComment.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxOrderComment.Multiline = true;
            this.textBoxOrderComment.Name = "textBoxOrderComment";
            this.textBoxOrderComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxOrderComment.Size = new System.Drawing.Size(324, 72);
            this.textBoxOrderComment.TabIndex = 6;
            // 
            // lblActionsComments
            // 
            this.lblActionsComments.AutoSize = true;
            this.lblActionsComments.BackColor = System.Drawing.Color.Transparent;
            this.lblActionsComments.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.lblActionsComments.Location = new System.Drawing.Point(497, 100);
            this.lblActionsComments.Name = "lblActionsComments";
            this.lblActionsComments.Size = new System.Drawing.Size(75, 16);
            this.lblActionsComments.TabIndex = 418;
            this.lblActionsComments.Text = "Comments: ";
            // 
            // lblActionsPoNo
            // 
            this.lblActionsPoNo.AutoSize = true;
            this.lblActionsPoNo.BackColor = System.Drawing.Color.Transparent;
            this.lblActionsPoNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.lblActionsPoNo.Location = new System.Drawing.Point(497, 70);
            this.lblActionsPoNo.Name = "lblActionsPoNo";
            this.lblActionsPoNo.Size = new System.Drawing.Size(45, 16);
            this.lblActionsPoNo.TabIndex = 417;
            this.lblActionsPoNo.Text = "PO n°: ";
            // 
            // gbVerification
            // 
            this.gbVerification.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance42.BorderColor = System.Drawing.Color.Red;
            appearance42.BorderColor2 = System.Drawing.Color.Red;
            appearance42.BorderColor3DBase = System.Drawing.Color.Red;
            this.gbVerification.Appearance = appearance42;
            this.gbVerification.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            appearance43.BackColor = System.Drawing.SystemColors.Control;
            appearance43.BorderColor = System.Drawing.Color.Silver;
            gbVerification.ContentAreaAppearance = appearance43;
            this.gbVerification.Controls.Add(this.tableLayoutPnlVerification);
            this.gbVerification.Controls.Add(this.verificationBtn);
            this.gbVerification.Controls.Add(this.panel4);
            this.gbVerification.Font = new System.Drawing.Font("Century Gothic", 12F);
            appearance44.BackColor = System.Drawing.Color.White;
            appearance44.BackColor2 = System.Drawing.Color.White;
            gbVerification.HeaderAppearance = appearance44;
            this.gbVerification.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BeforeContainerTopLeft;
            this.gbVerification.Location = new System.Drawing.Point(212, 456);
            this.gbVerification.Margin = new System.Windows.Forms.Padding(4);
            this.gbVerification.Name = "gbVerification";
            this.gbVerification.Size = new System.Drawing.Size(916, 293);
            this.gbVerification.TabIndex = 2;
            this.gbVerification.Text = "Verification";
            // 
            // tableLayoutPnlVerification
            // 
            this.tableLayoutPnlVerification.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPnlVerification.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPnlVerification.ColumnCount = 6;
            this.tableLayoutPnlVerification.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.268704F));
            this.tableLayoutPnlVerification.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.6448F));
            this.tableLayoutPnlVerification.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.59461F));
            this.tableLayoutPnlVerification.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.21831F));
            this.tableLayoutPnlVerification.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.33273F));
            this.tableLayoutPnlVerification.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.94085F));
            this.tableLayoutPnlVerification.Controls.Add(this.label54, 5, 0);
            this.tableLayoutPnlVerification.Controls.Add(this.label59, 4, 0);
            this.tableLayoutPnlVerification.Controls.Add(this.label55, 3, 0);
            this.tableLayoutPnlVerification.Controls.Add(this.label58, 2, 0);
            this.tableLayoutPnlVerification.Controls.Add(this.label56, 1, 0);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio0CompTxt, 5, 7);
            this.tableLayoutPnlVerification.Controls.Add(this.label37, 1, 7);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio0ValueTxt, 4, 7);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio10CompTxt, 5, 6);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS0CompTxt, 3, 7);
            this.tableLayoutPnlVerification.Controls.Add(this.label57, 0, 0);
            this.tableLayoutPnlVerification.Controls.Add(this.label35, 1, 6);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS0ValueTxt, 2, 7);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio20CompTxt, 5, 5);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio10ValueTxt, 4, 6);
            this.tableLayoutPnlVerification.Controls.Add(this.label4, 1, 5);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio30CompTxt, 5, 4);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS10CompTxt, 3, 6);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio20ValueTxt, 4, 5);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS10ValueTxt, 2, 6);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio40CompTxt, 5, 3);
            this.tableLayoutPnlVerification.Controls.Add(this.label5, 1, 4);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio50CompTxt, 5, 2);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS20CompTxt, 3, 5);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS20Valuetxt, 2, 5);
            this.tableLayoutPnlVerification.Controls.Add(this.label12, 1, 3);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio60CompTxt, 5, 1);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio40ValueTxt, 4, 3);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS30CompTxt, 3, 4);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS30ValueTxt, 2, 4);
            this.tableLayoutPnlVerification.Controls.Add(this.label36, 1, 2);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio50ValueTxt, 4, 2);
            this.tableLayoutPnlVerification.Controls.Add(this.label60, 1, 1);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS40CompTxt, 3, 3);
            this.tableLayoutPnlVerification.Controls.Add(this.Before60dBLbl, 0, 1);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio60ValueTxt, 4, 1);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS50ValueTxt, 2, 2);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS40ValueTxt, 2, 3);
            this.tableLayoutPnlVerification.Controls.Add(this.Before50dBLbl, 0, 2);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS60ValueTxt, 2, 1);
            this.tableLayoutPnlVerification.Controls.Add(this.Before40dBLbl, 0, 3);
            this.tableLayoutPnlVerification.Controls.Add(this.Before30dBLbl, 0, 4);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS50CompTxt, 3, 2);
            this.tableLayoutPnlVerification.Controls.Add(this.Before20dBLbl, 0, 5);
            this.tableLayoutPnlVerification.Controls.Add(this.Before10dBLbl, 0, 6);
            this.tableLayoutPnlVerification.Controls.Add(this.Before0dBLbl, 0, 7);
            this.tableLayoutPnlVerification.Controls.Add(this.bUS60CompTxt, 3, 1);
            this.tableLayoutPnlVerification.Controls.Add(this.bAudio30ValueTxt, 4, 4);
            this.tableLayoutPnlVerification.Location = new System.Drawing.Point(13, 44);
            this.tableLayoutPnlVerification.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPnlVerification.Name = "tableLayoutPnlVerification";
            this.tableLayoutPnlVerification.RowCount = 8;
            this.tableLayoutPnlVerification.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPnlVerification.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPnlVerification.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPnlVerification.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPnlVerification.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPnlVerification.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPnlVerification.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPnlVerification.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPnlVerification.Size = new System.Drawing.Size(887, 177);
            this.tableLayoutPnlVerification.TabIndex = 433;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label54.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.Location = new System.Drawing.Point(709, 2);
            this.label54.Margin = new System.Windows.Forms.Padding(1);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(176, 32);
            this.label54.TabIndex = 62;
            this.label54.Text = "Previous Comp. Red/Audio\r\ndbµV";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label59.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.Location = new System.Drawing.Point(547, 2);
            this.label59.Margin = new System.Windows.Forms.Padding(1);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(159, 32);
            this.label59.TabIndex = 59;
            this.label59.Text = "Measure Red/Audio\r\ndbµV";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label55.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.Location = new System.Drawing.Point(386, 2);
            this.label55.Margin = new System.Windows.Forms.Padding(1);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(158, 32);
            this.label55.TabIndex = 61;
            this.label55.Text = "Previous Comp. Black/US\r\ndbµV";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label58.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.Location = new System.Drawing.Point(204, 2);
            this.label58.Margin = new System.Windows.Forms.Padding(1);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(179, 32);
            this.label58.TabIndex = 58;
            this.label58.Text = "Measure Black/US\r\ndbµV";
            this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
        }
    }
}
