namespace MimeLia
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinTabControl;
    using Newtonsoft.Json.Linq;
    using Infragistics.Shared;

    public partial class MimeLiaForm : Form
    {
        /// <summary>
        /// Method: Initialize components
        /// </summary>
        private void InitializeComponentPart2()
        {
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            this.gbInitCompanyInfo.Controls.Add(this.txtLblAssignedToTitle);
            this.gbInitCompanyInfo.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.gbInitCompanyInfo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.gbInitCompanyInfo.Location = new System.Drawing.Point(83, 660);
            this.gbInitCompanyInfo.Name = "gbInitCompanyInfo";
            this.gbInitCompanyInfo.Size = new System.Drawing.Size(1175, 147);
            this.gbInitCompanyInfo.TabIndex = 3;
            this.gbInitCompanyInfo.Text = "Assigned to";
            this.txtLblCompanyAdminEmail.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyAdminEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyAdminEmail.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLblCompanyAdminEmail.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.txtLblCompanyAdminEmail.Location = new System.Drawing.Point(119, 59);
            this.txtLblCompanyAdminEmail.Multiline = true;
            this.txtLblCompanyAdminEmail.Name = "txtLblCompanyAdminEmail";
            this.txtLblCompanyAdminEmail.ReadOnly = true;
            this.txtLblCompanyAdminEmail.Size = new System.Drawing.Size(421, 40);
            this.txtLblCompanyAdminEmail.TabIndex = 150;
            this.txtLblCompanyAdminEmail.TabStop = false;
            this.txtLblCompanyAdminEmail.Text = "-";
            this.txtLblCompanyAdminEmail.WordWrap = false;
            this.txtLblContactEmail.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblContactEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblContactEmail.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLblContactEmail.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.txtLblContactEmail.Location = new System.Drawing.Point(119, 102);
            this.txtLblContactEmail.Multiline = true;
            this.txtLblContactEmail.Name = "txtLblContactEmail";
            this.txtLblContactEmail.ReadOnly = true;
            this.txtLblContactEmail.Size = new System.Drawing.Size(421, 40);
            this.txtLblContactEmail.TabIndex = 149;
            this.txtLblContactEmail.TabStop = false;
            this.txtLblContactEmail.Text = "-";
            this.txtLblContactEmail.WordWrap = false;
            this.icoLnkExtranetCompanies.AutoSize = true;
            this.icoLnkExtranetCompanies.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.icoLnkExtranetCompanies.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
            this.icoLnkExtranetCompanies.Location = new System.Drawing.Point(97, 4);
            this.icoLnkExtranetCompanies.Name = "icoLnkExtranetCompanies";
            this.icoLnkExtranetCompanies.Size = new System.Drawing.Size(14, 15);
            this.icoLnkExtranetCompanies.TabIndex = 145;
            this.icoLnkExtranetCompanies.Text = "»";
            this.btnRefreshAssignementInfo.FlatAppearance.BorderSize = 0;
            this.btnRefreshAssignementInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshAssignementInfo.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshAssignementInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnRefreshAssignementInfo.Image = global::MimeLia.Properties.Resources.refresh;
            this.btnRefreshAssignementInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshAssignementInfo.Location = new System.Drawing.Point(950, 2);
            this.btnRefreshAssignementInfo.Name = "btnRefreshAssignementInfo";
            this.btnRefreshAssignementInfo.Size = new System.Drawing.Size(232, 22);
            this.btnRefreshAssignementInfo.TabIndex = 1;
            this.btnRefreshAssignementInfo.Text = "Reload assignment info from Extranet";
            this.btnRefreshAssignementInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefreshAssignementInfo.UseVisualStyleBackColor = false;
            this.btnRefreshAssignementInfo.Click += new System.EventHandler(this.ReloadData_Click);
            this.lnkExtranetCompanies.AutoSize = true;
            this.lnkExtranetCompanies.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkExtranetCompanies.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
            this.lnkExtranetCompanies.Location = new System.Drawing.Point(109, 6);
            this.lnkExtranetCompanies.Name = "lnkExtranetCompanies";
            this.lnkExtranetCompanies.Size = new System.Drawing.Size(53, 16);
            this.lnkExtranetCompanies.TabIndex = 0;
            this.lnkExtranetCompanies.TabStop = true;
            this.lnkExtranetCompanies.Text = "extranet";
            this.lnkExtranetCompanies.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkExtranetCompanies.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(100)))), ((int)(((byte)(166)))));
            this.lnkExtranetCompanies.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtranetCompanies_LinkClicked);
            this.lblContactEmail.AutoSize = true;
            this.lblContactEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblContactEmail.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactEmail.ForeColor = System.Drawing.Color.Black;
            this.lblContactEmail.Location = new System.Drawing.Point(14, 102);
            this.lblContactEmail.Name = "lblContactEmail";
            this.lblContactEmail.Size = new System.Drawing.Size(92, 16);
            this.lblContactEmail.TabIndex = 143;
            this.lblContactEmail.Text = "Contact email:";
            this.txtLblCompanyCountry.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyCountry.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyCountry.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyCountry.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyCountry.Location = new System.Drawing.Point(603, 59);
            this.txtLblCompanyCountry.Name = "txtLblCompanyCountry";
            this.txtLblCompanyCountry.ReadOnly = true;
            this.txtLblCompanyCountry.Size = new System.Drawing.Size(213, 15);
            this.txtLblCompanyCountry.TabIndex = 141;
            this.txtLblCompanyCountry.TabStop = false;
            this.txtLblCompanyCountry.Text = "-";
            this.txtLblCompanyRegion.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyRegion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyRegion.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyRegion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyRegion.Location = new System.Drawing.Point(885, 59);
            this.txtLblCompanyRegion.Name = "txtLblCompanyRegion";
            this.txtLblCompanyRegion.ReadOnly = true;
            this.txtLblCompanyRegion.Size = new System.Drawing.Size(146, 15);
            this.txtLblCompanyRegion.TabIndex = 140;
            this.txtLblCompanyRegion.TabStop = false;
            this.txtLblCompanyRegion.Text = "-";
            this.lblCompanyCountry.AutoSize = true;
            this.lblCompanyCountry.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyCountry.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyCountry.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyCountry.Location = new System.Drawing.Point(543, 59);
            this.lblCompanyCountry.Name = "lblCompanyCountry";
            this.lblCompanyCountry.Size = new System.Drawing.Size(55, 16);
            this.lblCompanyCountry.TabIndex = 139;
            this.lblCompanyCountry.Text = "Country:";
            this.lblCompanyRegion.AutoSize = true;
            this.lblCompanyRegion.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyRegion.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyRegion.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyRegion.Location = new System.Drawing.Point(827, 59);
            this.lblCompanyRegion.Name = "lblCompanyRegion";
            this.lblCompanyRegion.Size = new System.Drawing.Size(51, 16);
            this.lblCompanyRegion.TabIndex = 138;
            this.lblCompanyRegion.Text = "Region:";
            this.txtLblCompanyCity.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyCity.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyCity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyCity.Location = new System.Drawing.Point(682, 81);
            this.txtLblCompanyCity.Name = "txtLblCompanyCity";
            this.txtLblCompanyCity.ReadOnly = true;
            this.txtLblCompanyCity.Size = new System.Drawing.Size(340, 15);
            this.txtLblCompanyCity.TabIndex = 137;
            this.txtLblCompanyCity.TabStop = false;
            this.txtLblCompanyCity.Text = "-";
            this.txtLblCompanyZip.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyZip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyZip.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyZip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyZip.Location = new System.Drawing.Point(604, 81);
            this.txtLblCompanyZip.Name = "txtLblCompanyZip";
            this.txtLblCompanyZip.ReadOnly = true;
            this.txtLblCompanyZip.Size = new System.Drawing.Size(72, 15);
            this.txtLblCompanyZip.TabIndex = 135;
            this.txtLblCompanyZip.TabStop = false;
            this.txtLblCompanyZip.Text = "-";
            this.lblCompanyCity.AutoSize = true;
            this.lblCompanyCity.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyCity.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyCity.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyCity.Location = new System.Drawing.Point(543, 81);
            this.lblCompanyCity.Name = "lblCompanyCity";
            this.lblCompanyCity.Size = new System.Drawing.Size(32, 16);
            this.lblCompanyCity.TabIndex = 136;
            this.lblCompanyCity.Text = "City:";
            this.lblCompanyEmail.AutoSize = true;
            this.lblCompanyEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyEmail.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyEmail.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyEmail.Location = new System.Drawing.Point(14, 59);
            this.lblCompanyEmail.Name = "lblCompanyEmail";
            this.lblCompanyEmail.Size = new System.Drawing.Size(104, 16);
            this.lblCompanyEmail.TabIndex = 134;
            this.lblCompanyEmail.Text = "Company email:";
            this.txtLblCompanyAddressLine2.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyAddressLine2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyAddressLine2.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyAddressLine2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyAddressLine2.Location = new System.Drawing.Point(604, 122);
            this.txtLblCompanyAddressLine2.Multiline = true;
            this.txtLblCompanyAddressLine2.Name = "txtLblCompanyAddressLine2";
            this.txtLblCompanyAddressLine2.ReadOnly = true;
            this.txtLblCompanyAddressLine2.Size = new System.Drawing.Size(400, 15);
            this.txtLblCompanyAddressLine2.TabIndex = 132;
            this.txtLblCompanyAddressLine2.TabStop = false;
            this.txtLblCompanyAddressLine2.Text = "-";
            this.txtLblCompanyAddressLine1.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblCompanyAddressLine1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblCompanyAddressLine1.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblCompanyAddressLine1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblCompanyAddressLine1.Location = new System.Drawing.Point(604, 102);
            this.txtLblCompanyAddressLine1.Multiline = true;
            this.txtLblCompanyAddressLine1.Name = "txtLblCompanyAddressLine1";
            this.txtLblCompanyAddressLine1.ReadOnly = true;
            this.txtLblCompanyAddressLine1.Size = new System.Drawing.Size(400, 15);
            this.txtLblCompanyAddressLine1.TabIndex = 130;
            this.txtLblCompanyAddressLine1.TabStop = false;
            this.txtLblCompanyAddressLine1.Text = "-";
            this.lblCompanyAdress.AutoSize = true;
            this.lblCompanyAdress.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyAdress.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyAdress.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyAdress.Location = new System.Drawing.Point(543, 102);
            this.lblCompanyAdress.Name = "lblCompanyAdress";
            this.lblCompanyAdress.Size = new System.Drawing.Size(57, 16);
            this.lblCompanyAdress.TabIndex = 131;
            this.lblCompanyAdress.Text = "Address:";
            this.txtLblAssignedToTitle.BackColor = System.Drawing.SystemColors.Control;
            this.txtLblAssignedToTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblAssignedToTitle.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblAssignedToTitle.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtLblAssignedToTitle.Location = new System.Drawing.Point(17, 38);
            this.txtLblAssignedToTitle.Name = "txtLblAssignedToTitle";
            this.txtLblAssignedToTitle.ReadOnly = true;
            this.txtLblAssignedToTitle.Size = new System.Drawing.Size(455, 15);
            this.txtLblAssignedToTitle.TabIndex = 128;
            this.txtLblAssignedToTitle.TabStop = false;
            this.txtLblAssignedToTitle.Text = "-";
            // 
            // gbInitExtranetInfo
            // 
            this.gbInitExtranetInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.gbInitExtranetInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.ThemedClientArea;
            appearance31.BackColor = System.Drawing.SystemColors.Control;
            appearance31.BorderColor = System.Drawing.Color.Silver;
            this.gbInitExtranetInfo.ContentAreaAppearance = appearance31;
            this.gbInitExtranetInfo.ContentPadding.Bottom = 3;
            this.gbInitExtranetInfo.ContentPadding.Left = 3;
            this.gbInitExtranetInfo.ContentPadding.Right = 3;
            this.gbInitExtranetInfo.ContentPadding.Top = 3;
            this.gbInitExtranetInfo.Controls.Add(cbExtraTankTestMode);
            this.gbInitExtranetInfo.Controls.Add(lblExtraDeviceMode);
            this.gbInitExtranetInfo.Controls.Add(lblExtranetDb340);
            this.gbInitExtranetInfo.Controls.Add(lblExtranetDbSensor);
            this.gbInitExtranetInfo.Controls.Add(lblExtranetDbConfig);
            this.gbInitExtranetInfo.Controls.Add(tbExtraDbSensor);
            this.gbInitExtranetInfo.Controls.Add(tbExtraDbConfig);
            this.gbInitExtranetInfo.Controls.Add(tbExtraDb340);
            this.gbInitExtranetInfo.Controls.Add(tbExtraFRAMVersion);
            this.gbInitExtranetInfo.Controls.Add(tbExtraServer);
            this.gbInitExtranetInfo.Controls.Add(tbExtraScreenRemote);
            this.gbInitExtranetInfo.Controls.Add(tbExtraBluetooth);
            this.gbInitExtranetInfo.Controls.Add(tbExtraBatteryMonitor);
            this.gbInitExtranetInfo.Controls.Add(label13);
            this.gbInitExtranetInfo.Controls.Add(label18);
            this.gbInitExtranetInfo.Controls.Add(label20);
            this.gbInitExtranetInfo.Controls.Add(label22);
            this.gbInitExtranetInfo.Controls.Add(label23);
            this.gbInitExtranetInfo.Controls.Add(label39);
            this.gbInitExtranetInfo.Controls.Add(tbExtraLib);
            this.gbInitExtranetInfo.Controls.Add(label7);
            this.gbInitExtranetInfo.Controls.Add(tbExtraUboot);
            this.gbInitExtranetInfo.Controls.Add(label3);
            this.gbInitExtranetInfo.Controls.Add(tbExtraUpdPack);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraFirmware);
            this.gbInitExtranetInfo.Controls.Add(this.label1);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraFPGA);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraKernel);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraDeviceFPGA);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraDeviceFirmware);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraDeviceKernel);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraInfoIssue);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraSerialId);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraInfoSerialID);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraPcbComment);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraInfoBatchNo);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraInfoBatchMonth);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraPcbNo);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraInfoBatchYear);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraBatchMonth);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraBatchNo);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraBatchYear);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraIssue);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraDeviceComment);
            this.gbInitExtranetInfo.Controls.Add(this.cbExtraDemo);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraCompanyID);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraGARRALIAOrder);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraDemo);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraCusPO);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraEqNo);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraDevType);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraCalidEndDt);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraInfoPcbNo);
            this.gbInitExtranetInfo.Controls.Add(this.btnRefreshDeviceInfo);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraDeviceComment);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraCalibrated);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraDeviceType);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraGARRALIAOrder);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraPoNo);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraCompanyID);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraEqNo);
            this.gbInitExtranetInfo.Controls.Add(this.icoLnkExtranetDevice);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraInfoPcbComment);
            this.gbInitExtranetInfo.Controls.Add(this.lnkExtranetDevice);
            this.gbInitExtranetInfo.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.gbInitExtranetInfo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.gbInitExtranetInfo.Location = new System.Drawing.Point(83, 280);
            this.gbInitExtranetInfo.Name = "gbInitExtranetInfo";
            this.gbInitExtranetInfo.Size = new System.Drawing.Size(1175, 212);
            this.gbInitExtranetInfo.TabIndex = 1;
            this.gbInitExtranetInfo.Text = "Extranet device info";
            // 
            // cbExtraTankTestMode
            // 
            this.cbExtraTankTestMode.AutoSize = true;
            this.cbExtraTankTestMode.BackColor = System.Drawing.Color.Transparent;
            this.cbExtraTankTestMode.Enabled = false;
            this.cbExtraTankTestMode.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.cbExtraTankTestMode.Location = new System.Drawing.Point(525, 171);
            this.cbExtraTankTestMode.Name = "cbExtraTankTestMode";
            this.cbExtraTankTestMode.Size = new System.Drawing.Size(76, 20);
            this.cbExtraTankTestMode.TabIndex = 10068;
            this.cbExtraTankTestMode.Text = "TankTest";
            this.cbExtraTankTestMode.UseVisualStyleBackColor = false;
            // 
            // lblExtraDeviceMode
            // 
            this.lblExtraDeviceMode.AutoSize = true;
            this.lblExtraDeviceMode.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraDeviceMode.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraDeviceMode.Location = new System.Drawing.Point(402, 171);
            this.lblExtraDeviceMode.Name = "lblExtraDeviceMode";
            this.lblExtraDeviceMode.Size = new System.Drawing.Size(95, 16);
            this.lblExtraDeviceMode.TabIndex = 10067;
            this.lblExtraDeviceMode.Text = "GARRALIA340 Mode : ";
            // 
            // lblExtranetDb340
            // 
            this.lblExtranetDb340.AutoSize = true;
            this.lblExtranetDb340.BackColor = System.Drawing.Color.Transparent;
            this.lblExtranetDb340.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtranetDb340.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblExtranetDb340.Location = new System.Drawing.Point(1063, 190);
            this.lblExtranetDb340.Name = "lblExtranetDb340";
            this.lblExtranetDb340.Size = new System.Drawing.Size(22, 13);
            this.lblExtranetDb340.TabIndex = 10066;
            this.lblExtranetDb340.Text = "340";
            // 
            // lblExtranetDbSensor
            // 
            this.lblExtranetDbSensor.AutoSize = true;
            this.lblExtranetDbSensor.BackColor = System.Drawing.Color.Transparent;
            this.lblExtranetDbSensor.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtranetDbSensor.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblExtranetDbSensor.Location = new System.Drawing.Point(1091, 190);
            this.lblExtranetDbSensor.Name = "lblExtranetDbSensor";
            this.lblExtranetDbSensor.Size = new System.Drawing.Size(35, 13);
            this.lblExtranetDbSensor.TabIndex = 10065;
            this.lblExtranetDbSensor.Text = "Sensor";
            // 
            // lblExtranetDbConfig
            // 
            this.lblExtranetDbConfig.AutoSize = true;
            this.lblExtranetDbConfig.BackColor = System.Drawing.Color.Transparent;
            this.lblExtranetDbConfig.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtranetDbConfig.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblExtranetDbConfig.Location = new System.Drawing.Point(1124, 190);
            this.lblExtranetDbConfig.Name = "lblExtranetDbConfig";
            this.lblExtranetDbConfig.Size = new System.Drawing.Size(36, 13);
            this.lblExtranetDbConfig.TabIndex = 10064;
            this.lblExtranetDbConfig.Text = "Config";
            // 
            // tbExtraDbSensor
            // 
            this.tbExtraDbSensor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraDbSensor.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraDbSensor.Location = new System.Drawing.Point(1102, 172);
            this.tbExtraDbSensor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraDbSensor.Name = "tbExtraDbSensor";
            this.tbExtraDbSensor.ReadOnly = true;
            this.tbExtraDbSensor.Size = new System.Drawing.Size(30, 15);
            this.tbExtraDbSensor.TabIndex = 10063;
            this.tbExtraDbSensor.TabStop = false;
            this.tbExtraDbSensor.Text = "-";
            // 
            // tbExtraDbConfig
            // 
            this.tbExtraDbConfig.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraDbConfig.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraDbConfig.Location = new System.Drawing.Point(1135, 172);
            this.tbExtraDbConfig.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraDbConfig.Name = "tbExtraDbConfig";
            this.tbExtraDbConfig.ReadOnly = true;
            this.tbExtraDbConfig.Size = new System.Drawing.Size(30, 15);
            this.tbExtraDbConfig.TabIndex = 10062;
            this.tbExtraDbConfig.TabStop = false;
            this.tbExtraDbConfig.Text = "-";
            // 
            // tbExtraDb340
            // 
            this.tbExtraDb340.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraDb340.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraDb340.Location = new System.Drawing.Point(1067, 172);
            this.tbExtraDb340.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraDb340.Name = "tbExtraDb340";
            this.tbExtraDb340.ReadOnly = true;
            this.tbExtraDb340.Size = new System.Drawing.Size(30, 15);
            this.tbExtraDb340.TabIndex = 10061;
            this.tbExtraDb340.TabStop = false;
            this.tbExtraDb340.Text = "-";
            // 
            // tbExtraFRAMVersion
            // 
            this.tbExtraFRAMVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraFRAMVersion.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraFRAMVersion.Location = new System.Drawing.Point(1102, 146);
            this.tbExtraFRAMVersion.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraFRAMVersion.Name = "tbExtraFRAMVersion";
            this.tbExtraFRAMVersion.ReadOnly = true;
            this.tbExtraFRAMVersion.Size = new System.Drawing.Size(59, 15);
            this.tbExtraFRAMVersion.TabIndex = 10060;
            this.tbExtraFRAMVersion.TabStop = false;
            this.tbExtraFRAMVersion.Text = "-";
            // 
            // tbExtraServer
            // 
            this.tbExtraServer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraServer.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraServer.Location = new System.Drawing.Point(1102, 42);
            this.tbExtraServer.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraServer.Name = "tbExtraServer";
            this.tbExtraServer.ReadOnly = true;
            this.tbExtraServer.Size = new System.Drawing.Size(59, 15);
            this.tbExtraServer.TabIndex = 10059;
            this.tbExtraServer.TabStop = false;
            this.tbExtraServer.Text = "-";
            // 
            // tbExtraScreenRemote
            // 
            this.tbExtraScreenRemote.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraScreenRemote.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraScreenRemote.Location = new System.Drawing.Point(1102, 68);
            this.tbExtraScreenRemote.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraScreenRemote.Name = "tbExtraScreenRemote";
            this.tbExtraScreenRemote.ReadOnly = true;
            this.tbExtraScreenRemote.Size = new System.Drawing.Size(59, 15);
            this.tbExtraScreenRemote.TabIndex = 10058;
            this.tbExtraScreenRemote.TabStop = false;
            this.tbExtraScreenRemote.Text = "-";
            // 
            // tbExtraBluetooth
            // 
            this.tbExtraBluetooth.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraBluetooth.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraBluetooth.Location = new System.Drawing.Point(1102, 120);
            this.tbExtraBluetooth.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraBluetooth.Name = "tbExtraBluetooth";
            this.tbExtraBluetooth.ReadOnly = true;
            this.tbExtraBluetooth.Size = new System.Drawing.Size(59, 15);
            this.tbExtraBluetooth.TabIndex = 10056;
            this.tbExtraBluetooth.TabStop = false;
            this.tbExtraBluetooth.Text = "-";
            // 
            // tbExtraBatteryMonitor
            // 
            this.tbExtraBatteryMonitor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraBatteryMonitor.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraBatteryMonitor.Location = new System.Drawing.Point(1102, 94);
            this.tbExtraBatteryMonitor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraBatteryMonitor.Name = "tbExtraBatteryMonitor";
            this.tbExtraBatteryMonitor.ReadOnly = true;
            this.tbExtraBatteryMonitor.Size = new System.Drawing.Size(59, 15);
            this.tbExtraBatteryMonitor.TabIndex = 10057;
            this.tbExtraBatteryMonitor.TabStop = false;
            this.tbExtraBatteryMonitor.Text = "-";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(1018, 172);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(28, 16);
            this.label13.TabIndex = 10055;
            this.label13.Text = "DB: ";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(1018, 146);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(43, 16);
            this.label18.TabIndex = 10054;
            this.label18.Text = "FRAM:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(1018, 94);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(78, 16);
            this.label20.TabIndex = 10053;
            this.label20.Text = "Bat. Monitor:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(1018, 68);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(75, 16);
            this.label22.TabIndex = 10052;
            this.label22.Text = "Sc. Remote:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(1018, 42);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 16);
            this.label23.TabIndex = 10051;
            this.label23.Text = "Server : ";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(1018, 120);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(28, 16);
            this.label39.TabIndex = 10050;
            this.label39.Text = "BLE:";
            // 
            // tbExtraLib
            // 
            this.tbExtraLib.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraLib.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraLib.Location = new System.Drawing.Point(946, 172);
            this.tbExtraLib.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraLib.Name = "tbExtraLib";
            this.tbExtraLib.ReadOnly = true;
            this.tbExtraLib.Size = new System.Drawing.Size(59, 15);
            this.tbExtraLib.TabIndex = 10049;
            this.tbExtraLib.TabStop = false;
            this.tbExtraLib.Text = "-";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(867, 172);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 16);
            this.label7.TabIndex = 10048;
            this.label7.Text = "Lib:";
            // 
            // tbExtraUboot
            // 
            this.tbExtraUboot.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraUboot.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraUboot.Location = new System.Drawing.Point(946, 146);
            this.tbExtraUboot.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraUboot.Name = "tbExtraUboot";
            this.tbExtraUboot.ReadOnly = true;
            this.tbExtraUboot.Size = new System.Drawing.Size(59, 15);
            this.tbExtraUboot.TabIndex = 10047;
            this.tbExtraUboot.TabStop = false;
            this.tbExtraUboot.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(867, 146);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 16);
            this.label3.TabIndex = 10046;
            this.label3.Text = "Uboot:";
            // 
            // tbExtraUpdPack
            // 
            this.tbExtraUpdPack.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraUpdPack.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraUpdPack.Location = new System.Drawing.Point(946, 42);
            this.tbExtraUpdPack.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraUpdPack.Name = "tbExtraUpdPack";
            this.tbExtraUpdPack.ReadOnly = true;
            this.tbExtraUpdPack.Size = new System.Drawing.Size(59, 15);
            this.tbExtraUpdPack.TabIndex = 10045;
            this.tbExtraUpdPack.TabStop = false;
            this.tbExtraUpdPack.Text = "-";
            // 
            // tbExtraFirmware
            // 
            this.tbExtraFirmware.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraFirmware.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraFirmware.Location = new System.Drawing.Point(946, 68);
            this.tbExtraFirmware.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraFirmware.Name = "tbExtraFirmware";
            this.tbExtraFirmware.ReadOnly = true;
            this.tbExtraFirmware.Size = new System.Drawing.Size(59, 15);
            this.tbExtraFirmware.TabIndex = 10021;
            this.tbExtraFirmware.TabStop = false;
            this.tbExtraFirmware.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(867, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 16);
            this.label1.TabIndex = 10044;
            this.label1.Text = "Upd. Pack.: ";
            // 
            // tbExtraFPGA
            // 
            this.tbExtraFPGA.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraFPGA.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraFPGA.Location = new System.Drawing.Point(946, 120);
            this.tbExtraFPGA.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraFPGA.Name = "tbExtraFPGA";
            this.tbExtraFPGA.ReadOnly = true;
            this.tbExtraFPGA.Size = new System.Drawing.Size(59, 15);
            this.tbExtraFPGA.TabIndex = 10018;
            this.tbExtraFPGA.TabStop = false;
            this.tbExtraFPGA.Text = "-";
            // 
            // tbExtraKernel
            // 
            this.tbExtraKernel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraKernel.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraKernel.Location = new System.Drawing.Point(946, 94);
            this.tbExtraKernel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tbExtraKernel.Name = "tbExtraKernel";
            this.tbExtraKernel.ReadOnly = true;
            this.tbExtraKernel.Size = new System.Drawing.Size(59, 15);
            this.tbExtraKernel.TabIndex = 10019;
            this.tbExtraKernel.TabStop = false;
            this.tbExtraKernel.Text = "-";
            // 
            // lblExtraDeviceFPGA
            // 
            this.lblExtraDeviceFPGA.AutoSize = true;
            this.lblExtraDeviceFPGA.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraDeviceFPGA.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraDeviceFPGA.Location = new System.Drawing.Point(867, 120);
            this.lblExtraDeviceFPGA.Name = "lblExtraDeviceFPGA";
            this.lblExtraDeviceFPGA.Size = new System.Drawing.Size(42, 16);
            this.lblExtraDeviceFPGA.TabIndex = 10017;
            this.lblExtraDeviceFPGA.Text = "FPGA:";
            // 
            // lblExtraDeviceFirmware
            // 
            this.lblExtraDeviceFirmware.AutoSize = true;
            this.lblExtraDeviceFirmware.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraDeviceFirmware.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraDeviceFirmware.Location = new System.Drawing.Point(867, 68);
            this.lblExtraDeviceFirmware.Name = "lblExtraDeviceFirmware";
            this.lblExtraDeviceFirmware.Size = new System.Drawing.Size(64, 16);
            this.lblExtraDeviceFirmware.TabIndex = 10022;
            this.lblExtraDeviceFirmware.Text = "Firmware:";
            // 
            // lblExtraDeviceKernel
            // 
            this.lblExtraDeviceKernel.AutoSize = true;
            this.lblExtraDeviceKernel.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraDeviceKernel.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraDeviceKernel.Location = new System.Drawing.Point(867, 94);
            this.lblExtraDeviceKernel.Name = "lblExtraDeviceKernel";
            this.lblExtraDeviceKernel.Size = new System.Drawing.Size(47, 16);
            this.lblExtraDeviceKernel.TabIndex = 10020;
            this.lblExtraDeviceKernel.Text = "Kernel:";
            // 
            // lblExtraInfoIssue
            // 
            this.lblExtraInfoIssue.AutoSize = true;
            this.lblExtraInfoIssue.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraInfoIssue.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraInfoIssue.Location = new System.Drawing.Point(14, 94);
            this.lblExtraInfoIssue.Name = "lblExtraInfoIssue";
            this.lblExtraInfoIssue.Size = new System.Drawing.Size(64, 16);
            this.lblExtraInfoIssue.TabIndex = 219;
            this.lblExtraInfoIssue.Text = "PCB issue:";
            // 
            // tbExtraSerialId
            // 
            this.tbExtraSerialId.BackColor = System.Drawing.SystemColors.Control;
            this.tbExtraSerialId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraSerialId.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraSerialId.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExtraSerialId.Location = new System.Drawing.Point(102, 42);
            this.tbExtraSerialId.Name = "tbExtraSerialId";
            this.tbExtraSerialId.ReadOnly = true;
            this.tbExtraSerialId.Size = new System.Drawing.Size(246, 15);
            this.tbExtraSerialId.TabIndex = 207;
            this.tbExtraSerialId.TabStop = false;
            this.tbExtraSerialId.Text = "-";
            // 
            // lblExtraInfoSerialID
            // 
            this.lblExtraInfoSerialID.AutoSize = true;
            this.lblExtraInfoSerialID.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraInfoSerialID.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraInfoSerialID.Location = new System.Drawing.Point(14, 42);
            this.lblExtraInfoSerialID.Name = "lblExtraInfoSerialID";
            this.lblExtraInfoSerialID.Size = new System.Drawing.Size(83, 16);
            this.lblExtraInfoSerialID.TabIndex = 218;
            this.lblExtraInfoSerialID.Text = "PCB Serial ID:";
            // 
            // tbExtraPcbComment
            // 
            this.tbExtraPcbComment.BackColor = System.Drawing.SystemColors.Control;
            this.tbExtraPcbComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraPcbComment.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExtraPcbComment.Location = new System.Drawing.Point(167, 113);
            this.tbExtraPcbComment.Multiline = true;
            this.tbExtraPcbComment.Name = "tbExtraPcbComment";
            this.tbExtraPcbComment.ReadOnly = true;
            this.tbExtraPcbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbExtraPcbComment.Size = new System.Drawing.Size(194, 79);
            this.tbExtraPcbComment.TabIndex = 214;
            this.tbExtraPcbComment.TabStop = false;
            // 
            // lblExtraInfoBatchNo
            // 
            this.lblExtraInfoBatchNo.AutoSize = true;
            this.lblExtraInfoBatchNo.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraInfoBatchNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraInfoBatchNo.Location = new System.Drawing.Point(14, 120);
            this.lblExtraInfoBatchNo.Name = "lblExtraInfoBatchNo";
            this.lblExtraInfoBatchNo.Size = new System.Drawing.Size(61, 16);
            this.lblExtraInfoBatchNo.TabIndex = 221;
            this.lblExtraInfoBatchNo.Text = "Batch no:";
            // 
            // lblExtraInfoBatchMonth
            // 
            this.lblExtraInfoBatchMonth.AutoSize = true;
            this.lblExtraInfoBatchMonth.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraInfoBatchMonth.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraInfoBatchMonth.Location = new System.Drawing.Point(14, 146);
            this.lblExtraInfoBatchMonth.Name = "lblExtraInfoBatchMonth";
            this.lblExtraInfoBatchMonth.Size = new System.Drawing.Size(82, 16);
            this.lblExtraInfoBatchMonth.TabIndex = 222;
            this.lblExtraInfoBatchMonth.Text = "Batch month:";
            // 
            // tbExtraPcbNo
            // 
            this.tbExtraPcbNo.BackColor = System.Drawing.SystemColors.Control;
            this.tbExtraPcbNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraPcbNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraPcbNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExtraPcbNo.Location = new System.Drawing.Point(102, 68);
            this.tbExtraPcbNo.Name = "tbExtraPcbNo";
            this.tbExtraPcbNo.ReadOnly = true;
            this.tbExtraPcbNo.Size = new System.Drawing.Size(138, 15);
            this.tbExtraPcbNo.TabIndex = 212;
            this.tbExtraPcbNo.TabStop = false;
            this.tbExtraPcbNo.Text = "-";
            // 
            // lblExtraInfoBatchYear
            // 
            this.lblExtraInfoBatchYear.AutoSize = true;
            this.lblExtraInfoBatchYear.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraInfoBatchYear.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraInfoBatchYear.Location = new System.Drawing.Point(14, 172);
            this.lblExtraInfoBatchYear.Name = "lblExtraInfoBatchYear";
            this.lblExtraInfoBatchYear.Size = new System.Drawing.Size(73, 16);
            this.lblExtraInfoBatchYear.TabIndex = 223;
            this.lblExtraInfoBatchYear.Text = "Batch year:";
            // 
            // tbExtraBatchMonth
            // 
            this.tbExtraBatchMonth.BackColor = System.Drawing.SystemColors.Control;
            this.tbExtraBatchMonth.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraBatchMonth.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraBatchMonth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExtraBatchMonth.Location = new System.Drawing.Point(102, 146);
            this.tbExtraBatchMonth.Name = "tbExtraBatchMonth";
            this.tbExtraBatchMonth.ReadOnly = true;
            this.tbExtraBatchMonth.Size = new System.Drawing.Size(33, 15);
            this.tbExtraBatchMonth.TabIndex = 210;
            this.tbExtraBatchMonth.TabStop = false;
            this.tbExtraBatchMonth.Text = "-";
            // 
            // tbExtraBatchNo
            // 
            this.tbExtraBatchNo.BackColor = System.Drawing.SystemColors.Control;
            this.tbExtraBatchNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraBatchNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraBatchNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExtraBatchNo.Location = new System.Drawing.Point(102, 120);
            this.tbExtraBatchNo.Name = "tbExtraBatchNo";
            this.tbExtraBatchNo.ReadOnly = true;
            this.tbExtraBatchNo.Size = new System.Drawing.Size(33, 15);
            this.tbExtraBatchNo.TabIndex = 209;
            this.tbExtraBatchNo.TabStop = false;
            this.tbExtraBatchNo.Text = "-";
            // 
            // tbExtraBatchYear
            // 
            this.tbExtraBatchYear.BackColor = System.Drawing.SystemColors.Control;
            this.tbExtraBatchYear.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraBatchYear.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraBatchYear.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExtraBatchYear.Location = new System.Drawing.Point(102, 172);
            this.tbExtraBatchYear.Name = "tbExtraBatchYear";
            this.tbExtraBatchYear.ReadOnly = true;
            this.tbExtraBatchYear.Size = new System.Drawing.Size(33, 15);
            this.tbExtraBatchYear.TabIndex = 211;
            this.tbExtraBatchYear.TabStop = false;
            this.tbExtraBatchYear.Text = "-";
            // 
            // tbExtraIssue
            // 
            this.tbExtraIssue.BackColor = System.Drawing.SystemColors.Control;
            this.tbExtraIssue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraIssue.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraIssue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExtraIssue.Location = new System.Drawing.Point(102, 94);
            this.tbExtraIssue.Name = "tbExtraIssue";
            this.tbExtraIssue.ReadOnly = true;
            this.tbExtraIssue.Size = new System.Drawing.Size(33, 15);
            this.tbExtraIssue.TabIndex = 208;
            this.tbExtraIssue.TabStop = false;
            this.tbExtraIssue.Text = "-";
            // 
            // lblExtraDeviceComment
            // 
            this.lblExtraDeviceComment.AutoSize = true;
            this.lblExtraDeviceComment.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraDeviceComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraDeviceComment.Location = new System.Drawing.Point(676, 94);
            this.lblExtraDeviceComment.Name = "lblExtraDeviceComment";
            this.lblExtraDeviceComment.Size = new System.Drawing.Size(111, 16);
            this.lblExtraDeviceComment.TabIndex = 224;
            this.lblExtraDeviceComment.Text = "Device comment:";
            // 
            // cbExtraDemo
            // 
            this.cbExtraDemo.BackColor = System.Drawing.SystemColors.Control;
            this.cbExtraDemo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbExtraDemo.Enabled = false;
            this.cbExtraDemo.Location = new System.Drawing.Point(763, 66);
            this.cbExtraDemo.Name = "cbExtraDemo";
            this.cbExtraDemo.Size = new System.Drawing.Size(18, 18);
            this.cbExtraDemo.TabIndex = 9999;
            this.cbExtraDemo.UseVisualStyleBackColor = false;
            // 
            // lblExtraCompanyID
            // 
            this.lblExtraCompanyID.AutoSize = true;
            this.lblExtraCompanyID.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraCompanyID.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraCompanyID.Location = new System.Drawing.Point(402, 94);
            this.lblExtraCompanyID.Name = "lblExtraCompanyID";
            this.lblExtraCompanyID.Size = new System.Drawing.Size(121, 16);
            this.lblExtraCompanyID.TabIndex = 218;
            this.lblExtraCompanyID.Text = "Assign to company:";
            // 
            // lblExtraGARRALIAOrder
            // 
            this.lblExtraGARRALIAOrder.AutoSize = true;
            this.lblExtraGARRALIAOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraGARRALIAOrder.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraGARRALIAOrder.Location = new System.Drawing.Point(402, 146);
            this.lblExtraGARRALIAOrder.Name = "lblExtraGARRALIAOrder";
            this.lblExtraGARRALIAOrder.Size = new System.Drawing.Size(80, 16);
            this.lblExtraGARRALIAOrder.TabIndex = 222;
            this.lblExtraGARRALIAOrder.Text = "GARRALIA order n°:";
            // 
            // lblExtraDemo
            // 
            this.lblExtraDemo.AutoSize = true;
            this.lblExtraDemo.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraDemo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraDemo.Location = new System.Drawing.Point(676, 68);
            this.lblExtraDemo.Name = "lblExtraDemo";
            this.lblExtraDemo.Size = new System.Drawing.Size(45, 16);
            this.lblExtraDemo.TabIndex = 190;
            this.lblExtraDemo.Text = "Demo:";
            // 
            // lblExtraCusPO
            // 
            this.lblExtraCusPO.AutoSize = true;
            this.lblExtraCusPO.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraCusPO.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraCusPO.Location = new System.Drawing.Point(402, 120);
            this.lblExtraCusPO.Name = "lblExtraCusPO";
            this.lblExtraCusPO.Size = new System.Drawing.Size(117, 16);
            this.lblExtraCusPO.TabIndex = 217;
            this.lblExtraCusPO.Text = "Dealer/Cust. PO n°:";
            // 
            // lblExtraEqNo
            // 
            this.lblExtraEqNo.AutoSize = true;
            this.lblExtraEqNo.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraEqNo.Location = new System.Drawing.Point(402, 42);
            this.lblExtraEqNo.Name = "lblExtraEqNo";
            this.lblExtraEqNo.Size = new System.Drawing.Size(86, 16);
            this.lblExtraEqNo.TabIndex = 219;
            this.lblExtraEqNo.Text = "Equipment n°:";
            // 
            // lblExtraDevType
            // 
            this.lblExtraDevType.AutoSize = true;
            this.lblExtraDevType.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraDevType.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraDevType.Location = new System.Drawing.Point(402, 68);
            this.lblExtraDevType.Name = "lblExtraDevType";
            this.lblExtraDevType.Size = new System.Drawing.Size(81, 16);
            this.lblExtraDevType.TabIndex = 221;
            this.lblExtraDevType.Text = "Device type:";
            // 
            // lblExtraCalidEndDt
            // 
            this.lblExtraCalidEndDt.AutoSize = true;
            this.lblExtraCalidEndDt.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraCalidEndDt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraCalidEndDt.Location = new System.Drawing.Point(676, 42);
            this.lblExtraCalidEndDt.Name = "lblExtraCalidEndDt";
            this.lblExtraCalidEndDt.Size = new System.Drawing.Size(72, 16);
            this.lblExtraCalidEndDt.TabIndex = 220;
            this.lblExtraCalidEndDt.Text = "Calibrated:";
            // 
            // lblExtraInfoPcbNo
            // 
            this.lblExtraInfoPcbNo.AutoSize = true;
            this.lblExtraInfoPcbNo.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraInfoPcbNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraInfoPcbNo.Location = new System.Drawing.Point(14, 68);
            this.lblExtraInfoPcbNo.Name = "lblExtraInfoPcbNo";
            this.lblExtraInfoPcbNo.Size = new System.Drawing.Size(48, 16);
            this.lblExtraInfoPcbNo.TabIndex = 172;
            this.lblExtraInfoPcbNo.Text = "PCB n°:";
            // 
            // btnRefreshDeviceInfo
            // 
            this.btnRefreshDeviceInfo.AutoEllipsis = true;
            this.btnRefreshDeviceInfo.FlatAppearance.BorderSize = 0;
            this.btnRefreshDeviceInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshDeviceInfo.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshDeviceInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnRefreshDeviceInfo.Image = global::MimeLia.Properties.Resources.refresh;
            this.btnRefreshDeviceInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshDeviceInfo.Location = new System.Drawing.Point(969, 3);
            this.btnRefreshDeviceInfo.Name = "btnRefreshDeviceInfo";
            this.btnRefreshDeviceInfo.Size = new System.Drawing.Size(213, 22);
            this.btnRefreshDeviceInfo.TabIndex = 2;
            this.btnRefreshDeviceInfo.Text = "Reload device info from Extranet";
            this.btnRefreshDeviceInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefreshDeviceInfo.UseVisualStyleBackColor = false;
            this.btnRefreshDeviceInfo.Click += new System.EventHandler(this.ReloadData_Click);
            // 
            // tbExtraDeviceComment
            // 
            this.tbExtraDeviceComment.BackColor = System.Drawing.SystemColors.Control;
            this.tbExtraDeviceComment.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraDeviceComment.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExtraDeviceComment.Location = new System.Drawing.Point(679, 113);
            this.tbExtraDeviceComment.Multiline = true;
            this.tbExtraDeviceComment.Name = "tbExtraDeviceComment";
            this.tbExtraDeviceComment.ReadOnly = true;
            this.tbExtraDeviceComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbExtraDeviceComment.Size = new System.Drawing.Size(175, 79);
            this.tbExtraDeviceComment.TabIndex = 206;
            this.tbExtraDeviceComment.TabStop = false;
            // 
            // tbExtraCalibrated
            // 
            this.tbExtraCalibrated.BackColor = System.Drawing.SystemColors.Control;
            this.tbExtraCalibrated.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExtraCalibrated.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExtraCalibrated.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExtraCalibrated.Location = new System.Drawing.Point(763, 42);
            this.tbExtraCalibrated.Name = "tbExtraCalibrated";
            this.tbExtraCalibrated.ReadOnly = true;
            this.tbExtraCalibrated.Size = new System.Drawing.Size(85, 15);
        }
    }
}
