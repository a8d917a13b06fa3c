/*
 * Sets layout, fonts, images and event handlers for the transmitter-info fields, status icons, and
 * the calibration tab's report and calibration group boxes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Microsoft.VisualBasic.PowerPacks;
using SDT.SharedClasses;

namespace SensorReadout
{
    public partial class TSonic1CalibrationForm : Form
    {
        /// <summary>
        /// Only assigns properties to existing control fields, so those controls must already be
        /// constructed before this runs.
        /// </summary>
        private void InitializeComponentPart3()
        {
            Infragistics.Win.Appearance instance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance instance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance instance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance instance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance instance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance instance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance instance7 = new Infragistics.Win.Appearance();
            // 'gbInitTransmitter'
            gbInitTransmitter.Font = new Font("Century Gothic", 12f);
            gbInitTransmitter.HeaderPosition = GroupBoxHeaderPosition.TopOutsideBorder;
            gbInitTransmitter.Location = new Point(529, 0);
            gbInitTransmitter.Name = "gbInitTransmitter";
            gbInitTransmitter.Size = new Size(522, 253);
            gbInitTransmitter.TabIndex = 3;
            gbInitTransmitter.Text = "Transmitter Info";
            // 'writeEqInfoBtn'
            writeEqInfoBtn.Anchor = AnchorStyles.None;
            writeEqInfoBtn.BackColor = Color.FromArgb(0, 99, 176);
            writeEqInfoBtn.FlatStyle = FlatStyle.Flat;
            writeEqInfoBtn.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            writeEqInfoBtn.ForeColor = Color.White;
            writeEqInfoBtn.Location = new Point(385, 216);
            writeEqInfoBtn.Margin = new Padding(0);
            writeEqInfoBtn.Name = "writeEqInfoBtn";
            writeEqInfoBtn.Size = new Size(58, 30);
            writeEqInfoBtn.TabIndex = 100001;
            writeEqInfoBtn.Text = "Write";
            writeEqInfoBtn.UseVisualStyleBackColor = false;
            writeEqInfoBtn.Visible = false;
            writeEqInfoBtn.Click += writeEqInfoBtn_Click;
            // 'txtMacAdress'
            txtMacAdress.BackColor = SystemColors.Control;
            txtMacAdress.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtMacAdress.ForeColor = SystemColors.ControlText;
            txtMacAdress.Location = new Point(135, 66);
            txtMacAdress.Name = "txtMacAdress";
            txtMacAdress.ReadOnly = true;
            txtMacAdress.Size = new Size(159, 22);
            txtMacAdress.TabIndex = 10001;
            txtMacAdress.TabStop = false;
            // 'txtCalibMonths'
            txtCalibMonths.AutoCompleteCustomSource.AddRange(new[]
            {
                "12",
                "15"
            });
            txtCalibMonths.CausesValidation = false;
            txtCalibMonths.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtCalibMonths.FormatString = "N0";
            txtCalibMonths.ImeMode = ImeMode.Off;
            txtCalibMonths.Items.AddRange(new object[]
            {
                "12",
                "15"
            });
            txtCalibMonths.Location = new Point(412, 94);
            txtCalibMonths.MaxDropDownItems = 2;
            txtCalibMonths.MaxLength = 2;
            txtCalibMonths.Name = "txtCalibMonths";
            txtCalibMonths.Size = new Size(39, 24);
            txtCalibMonths.TabIndex = 10;
            txtCalibMonths.TextChanged += txtCalibMonths_TextChanged;
            // 'lblMonths'
            lblMonths.AutoSize = true;
            lblMonths.BackColor = SystemColors.Control;
            lblMonths.Font = new Font("Century Gothic", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMonths.ForeColor = SystemColors.ControlDarkDark;
            lblMonths.Location = new Point(454, 98);
            lblMonths.Name = "lblMonths";
            lblMonths.Size = new Size(47, 16);
            lblMonths.TabIndex = 224;
            lblMonths.Text = "months";
            // 'lblDevInfoCalibMonth'
            lblDevInfoCalibMonth.AutoSize = true;
            lblDevInfoCalibMonth.BackColor = SystemColors.Control;
            lblDevInfoCalibMonth.Font = new Font("Century Gothic", 9f, FontStyle.Bold);
            lblDevInfoCalibMonth.Location = new Point(324, 96);
            lblDevInfoCalibMonth.Name = "lblDevInfoCalibMonth";
            lblDevInfoCalibMonth.Size = new Size(80, 16);
            lblDevInfoCalibMonth.TabIndex = 222;
            lblDevInfoCalibMonth.Text = "Calib. valid.:";
            // 'cbDemo'
            cbDemo.BackColor = SystemColors.Control;
            cbDemo.CheckAlign = ContentAlignment.MiddleCenter;
            cbDemo.Location = new Point(412, 126);
            cbDemo.Name = "cbDemo";
            cbDemo.Size = new Size(18, 18);
            cbDemo.TabIndex = 7;
            cbDemo.UseVisualStyleBackColor = false;
            // 'lblDevInfoDemo'
            lblDevInfoDemo.AutoSize = true;
            lblDevInfoDemo.BackColor = Color.Transparent;
            lblDevInfoDemo.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDevInfoDemo.Location = new Point(324, 123);
            lblDevInfoDemo.Name = "lblDevInfoDemo";
            lblDevInfoDemo.Size = new Size(46, 16);
            lblDevInfoDemo.TabIndex = 221;
            lblDevInfoDemo.Text = "Demo:";
            // 'label3'
            label3.AutoSize = true;
            label3.BackColor = Color.Transparent;
            label3.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label3.Location = new Point(14, 69);
            label3.Name = "label3";
            label3.Size = new Size(81, 16);
            label3.TabIndex = 10000;
            label3.Text = "MAC adress:";
            // 'buttonEquipmentNoMinus'
            buttonEquipmentNoMinus.AutoSize = true;
            buttonEquipmentNoMinus.BackColor = Color.DarkGray;
            buttonEquipmentNoMinus.FlatStyle = FlatStyle.Flat;
            buttonEquipmentNoMinus.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            buttonEquipmentNoMinus.ForeColor = Color.White;
            buttonEquipmentNoMinus.Location = new Point(269, 37);
            buttonEquipmentNoMinus.Margin = new Padding(0);
            buttonEquipmentNoMinus.Name = "buttonEquipmentNoMinus";
            buttonEquipmentNoMinus.Size = new Size(25, 25);
            buttonEquipmentNoMinus.TabIndex = 2;
            buttonEquipmentNoMinus.Text = "-";
            buttonEquipmentNoMinus.UseVisualStyleBackColor = false;
            buttonEquipmentNoMinus.Click += buttonEquipmentNoMinus_Click;
            // 'buttonEquipmentNoPlus'
            buttonEquipmentNoPlus.AutoSize = true;
            buttonEquipmentNoPlus.BackColor = Color.DarkGray;
            buttonEquipmentNoPlus.FlatStyle = FlatStyle.Flat;
            buttonEquipmentNoPlus.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            buttonEquipmentNoPlus.ForeColor = Color.White;
            buttonEquipmentNoPlus.Location = new Point(243, 37);
            buttonEquipmentNoPlus.Margin = new Padding(0);
            buttonEquipmentNoPlus.Name = "buttonEquipmentNoPlus";
            buttonEquipmentNoPlus.Size = new Size(26, 25);
            buttonEquipmentNoPlus.TabIndex = 1;
            buttonEquipmentNoPlus.Text = "+";
            buttonEquipmentNoPlus.UseVisualStyleBackColor = false;
            buttonEquipmentNoPlus.Click += buttonEquipmentNoPlus_Click;
            // 'lblFromExtranetDeviceComment'
            lblFromExtranetDeviceComment.AutoSize = true;
            lblFromExtranetDeviceComment.BackColor = Color.Transparent;
            lblFromExtranetDeviceComment.Font = new Font("Century Gothic", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFromExtranetDeviceComment.ForeColor = SystemColors.ControlDarkDark;
            lblFromExtranetDeviceComment.Location = new Point(445, 153);
            lblFromExtranetDeviceComment.Name = "lblFromExtranetDeviceComment";
            lblFromExtranetDeviceComment.Size = new Size(69, 13);
            lblFromExtranetDeviceComment.TabIndex = 208;
            lblFromExtranetDeviceComment.Text = "From Extranet";
            // 'txtFirmware'
            txtFirmware.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtFirmware.Location = new Point(412, 66);
            txtFirmware.Margin = new Padding(2);
            txtFirmware.Name = "txtFirmware";
            txtFirmware.ReadOnly = true;
            txtFirmware.Size = new Size(99, 22);
            txtFirmware.TabIndex = 9;
            txtFirmware.TabStop = false;
            // 'lblFromExtranetCbDemo'
            lblFromExtranetCbDemo.AutoSize = true;
            lblFromExtranetCbDemo.BackColor = Color.Transparent;
            lblFromExtranetCbDemo.Font = new Font("Century Gothic", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFromExtranetCbDemo.ForeColor = SystemColors.ControlDarkDark;
            lblFromExtranetCbDemo.Location = new Point(445, 126);
            lblFromExtranetCbDemo.Name = "lblFromExtranetCbDemo";
            lblFromExtranetCbDemo.Size = new Size(69, 13);
            lblFromExtranetCbDemo.TabIndex = 207;
            lblFromExtranetCbDemo.Text = "From Extranet";
            // 'lblDevInfoFirmware'
            lblDevInfoFirmware.AutoSize = true;
            lblDevInfoFirmware.BackColor = Color.Transparent;
            lblDevInfoFirmware.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDevInfoFirmware.Location = new Point(324, 69);
            lblDevInfoFirmware.Name = "lblDevInfoFirmware";
            lblDevInfoFirmware.Size = new Size(65, 16);
            lblDevInfoFirmware.TabIndex = 211;
            lblDevInfoFirmware.Text = "Firmware:";
            // 'labelInfoValuesDevice'
            labelInfoValuesDevice.AutoSize = true;
            labelInfoValuesDevice.BackColor = Color.Transparent;
            labelInfoValuesDevice.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelInfoValuesDevice.ForeColor = Color.FromArgb(229, 119, 37);
            labelInfoValuesDevice.Location = new Point(13, 221);
            labelInfoValuesDevice.Name = "labelInfoValuesDevice";
            labelInfoValuesDevice.Padding = new Padding(5, 0, 0, 0);
            labelInfoValuesDevice.Size = new Size(296, 16);
            labelInfoValuesDevice.TabIndex = 213;
            labelInfoValuesDevice.Text = "Values used during the last registration to Extranet";
            // 'lineSaveDevice'
            lineSaveDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lineSaveDevice.Location = new Point(16, 209);
            lineSaveDevice.Margin = new Padding(0);
            lineSaveDevice.Name = "lineSaveDevice";
            lineSaveDevice.Size = new Size(494, 1);
            lineSaveDevice.TabIndex = 212;
            // 'SaveDeviceBtn'
            SaveDeviceBtn.Anchor = AnchorStyles.None;
            SaveDeviceBtn.AutoSize = true;
            SaveDeviceBtn.BackColor = Color.FromArgb(0, 99, 176);
            SaveDeviceBtn.FlatStyle = FlatStyle.Flat;
            SaveDeviceBtn.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            SaveDeviceBtn.ForeColor = Color.White;
            SaveDeviceBtn.Location = new Point(453, 216);
            SaveDeviceBtn.Margin = new Padding(0);
            SaveDeviceBtn.Name = "SaveDeviceBtn";
            SaveDeviceBtn.Size = new Size(58, 30);
            SaveDeviceBtn.TabIndex = 12;
            SaveDeviceBtn.Text = "Save";
            SaveDeviceBtn.UseVisualStyleBackColor = false;
            SaveDeviceBtn.Click += SaveDeviceBtn_Click;
            // 'txtDeviceComment'
            txtDeviceComment.AcceptsReturn = true;
            txtDeviceComment.BackColor = Color.White;
            txtDeviceComment.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDeviceComment.Location = new Point(327, 169);
            txtDeviceComment.Margin = new Padding(0);
            txtDeviceComment.Multiline = true;
            txtDeviceComment.Name = "txtDeviceComment";
            txtDeviceComment.ScrollBars = ScrollBars.Vertical;
            txtDeviceComment.Size = new Size(184, 27);
            txtDeviceComment.TabIndex = 11;
            // 'txtCalibrated'
            txtCalibrated.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtCalibrated.Location = new Point(412, 38);
            txtCalibrated.Margin = new Padding(2);
            txtCalibrated.Name = "txtCalibrated";
            txtCalibrated.ReadOnly = true;
            txtCalibrated.Size = new Size(99, 22);
            txtCalibrated.TabIndex = 8;
            txtCalibrated.TabStop = false;
            // 'lblDevInfoCompanyID'
            lblDevInfoCompanyID.AutoSize = true;
            lblDevInfoCompanyID.BackColor = Color.Transparent;
            lblDevInfoCompanyID.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDevInfoCompanyID.Location = new Point(13, 123);
            lblDevInfoCompanyID.Name = "lblDevInfoCompanyID";
            lblDevInfoCompanyID.Size = new Size(122, 16);
            lblDevInfoCompanyID.TabIndex = 17;
            lblDevInfoCompanyID.Text = "Assign to company:";
            // 'lblDevInfoComment'
            lblDevInfoComment.AutoSize = true;
            lblDevInfoComment.BackColor = Color.Transparent;
            lblDevInfoComment.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDevInfoComment.Location = new Point(324, 150);
            lblDevInfoComment.Name = "lblDevInfoComment";
            lblDevInfoComment.Size = new Size(112, 16);
            lblDevInfoComment.TabIndex = 192;
            lblDevInfoComment.Text = "Device comment:";
            // 'txtDeviceType'
            txtDeviceType.BackColor = SystemColors.Control;
            txtDeviceType.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDeviceType.Location = new Point(135, 93);
            txtDeviceType.Margin = new Padding(2);
            txtDeviceType.Name = "txtDeviceType";
            txtDeviceType.ReadOnly = true;
            txtDeviceType.Size = new Size(159, 22);
            txtDeviceType.TabIndex = 3;
            txtDeviceType.TabStop = false;
            // 'lblDevInfoSdtOrder'
            lblDevInfoSdtOrder.AutoSize = true;
            lblDevInfoSdtOrder.BackColor = Color.Transparent;
            lblDevInfoSdtOrder.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDevInfoSdtOrder.Location = new Point(13, 177);
            lblDevInfoSdtOrder.Name = "lblDevInfoSdtOrder";
            lblDevInfoSdtOrder.Size = new Size(81, 16);
            lblDevInfoSdtOrder.TabIndex = 173;
            lblDevInfoSdtOrder.Text = "SDT order n°:";
            // 'lblFromExtranetSDTOrder'
            lblFromExtranetSDTOrder.AutoSize = true;
            lblFromExtranetSDTOrder.BackColor = Color.Transparent;
            lblFromExtranetSDTOrder.Font = new Font("Century Gothic", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFromExtranetSDTOrder.ForeColor = SystemColors.ControlDarkDark;
            lblFromExtranetSDTOrder.Location = new Point(241, 178);
            lblFromExtranetSDTOrder.Name = "lblFromExtranetSDTOrder";
            lblFromExtranetSDTOrder.Size = new Size(69, 13);
            lblFromExtranetSDTOrder.TabIndex = 206;
            lblFromExtranetSDTOrder.Text = "From Extranet";
            // 'lblDevInfoCusPO'
            lblDevInfoCusPO.AutoSize = true;
            lblDevInfoCusPO.BackColor = Color.Transparent;
            lblDevInfoCusPO.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDevInfoCusPO.Location = new Point(13, 150);
            lblDevInfoCusPO.Name = "lblDevInfoCusPO";
            lblDevInfoCusPO.Size = new Size(118, 16);
            lblDevInfoCusPO.TabIndex = 16;
            lblDevInfoCusPO.Text = "Dealer/Cust. PO n°:";
            // 'lblFromExtranetPoNo'
            lblFromExtranetPoNo.AutoSize = true;
            lblFromExtranetPoNo.BackColor = Color.Transparent;
            lblFromExtranetPoNo.Font = new Font("Century Gothic", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFromExtranetPoNo.ForeColor = SystemColors.ControlDarkDark;
            lblFromExtranetPoNo.Location = new Point(241, 150);
            lblFromExtranetPoNo.Name = "lblFromExtranetPoNo";
            lblFromExtranetPoNo.Size = new Size(69, 13);
            lblFromExtranetPoNo.TabIndex = 205;
            lblFromExtranetPoNo.Text = "From Extranet";
            // 'lblDevInfoEqNo'
            lblDevInfoEqNo.AutoSize = true;
            lblDevInfoEqNo.BackColor = Color.Transparent;
            lblDevInfoEqNo.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDevInfoEqNo.Location = new Point(14, 42);
            lblDevInfoEqNo.Name = "lblDevInfoEqNo";
            lblDevInfoEqNo.Size = new Size(87, 16);
            lblDevInfoEqNo.TabIndex = 25;
            lblDevInfoEqNo.Text = "Equipment n°:";
            // 'txtSDTOrderNo'
            txtSDTOrderNo.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtSDTOrderNo.Location = new Point(135, 174);
            txtSDTOrderNo.Mask = "00000000";
            txtSDTOrderNo.Name = "txtSDTOrderNo";
            txtSDTOrderNo.Size = new Size(105, 22);
            txtSDTOrderNo.TabIndex = 6;
            // 'txtAssignedCompanyID'
            txtAssignedCompanyID.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAssignedCompanyID.Location = new Point(135, 120);
            txtAssignedCompanyID.Mask = "000000";
            txtAssignedCompanyID.Name = "txtAssignedCompanyID";
            txtAssignedCompanyID.Size = new Size(105, 22);
            txtAssignedCompanyID.TabIndex = 4;
            // 'lblFromExtranetCompanyId'
            lblFromExtranetCompanyId.AutoSize = true;
            lblFromExtranetCompanyId.BackColor = Color.Transparent;
            lblFromExtranetCompanyId.Font = new Font("Century Gothic", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFromExtranetCompanyId.ForeColor = SystemColors.ControlDarkDark;
            lblFromExtranetCompanyId.Location = new Point(241, 122);
            lblFromExtranetCompanyId.Name = "lblFromExtranetCompanyId";
            lblFromExtranetCompanyId.Size = new Size(69, 13);
            lblFromExtranetCompanyId.TabIndex = 175;
            lblFromExtranetCompanyId.Text = "From Extranet";
            // 'txtPoNo'
            txtPoNo.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtPoNo.Location = new Point(135, 147);
            txtPoNo.Margin = new Padding(2);
            txtPoNo.Name = "txtPoNo";
            txtPoNo.Size = new Size(105, 22);
            txtPoNo.TabIndex = 5;
            // 'lblDevInfoCalibEndDt'
            lblDevInfoCalibEndDt.AutoSize = true;
            lblDevInfoCalibEndDt.BackColor = Color.Transparent;
            lblDevInfoCalibEndDt.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDevInfoCalibEndDt.Location = new Point(324, 42);
            lblDevInfoCalibEndDt.Name = "lblDevInfoCalibEndDt";
            lblDevInfoCalibEndDt.Size = new Size(73, 16);
            lblDevInfoCalibEndDt.TabIndex = 167;
            lblDevInfoCalibEndDt.Text = "Calibrated:";
            // 'lblDevInfoDevType'
            lblDevInfoDevType.AutoSize = true;
            lblDevInfoDevType.BackColor = Color.Transparent;
            lblDevInfoDevType.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDevInfoDevType.Location = new Point(14, 96);
            lblDevInfoDevType.Name = "lblDevInfoDevType";
            lblDevInfoDevType.Size = new Size(82, 16);
            lblDevInfoDevType.TabIndex = 168;
            lblDevInfoDevType.Text = "Device type:";
            // 'txtEqNbr'
            txtEqNbr.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtEqNbr.Location = new Point(135, 39);
            txtEqNbr.Mask = "000000000";
            txtEqNbr.Name = "txtEqNbr";
            txtEqNbr.Size = new Size(105, 22);
            txtEqNbr.TabIndex = 0;
            txtEqNbr.TextChanged += txtEquipNo_TextChanged;
            // 'gbInitStatusInfo'
            gbInitStatusInfo.Anchor = AnchorStyles.None;
            gbInitStatusInfo.BorderStyle = GroupBoxBorderStyle.RectangleInsetSoft;
            instance.BackColor = SystemColors.Control;
            instance.BorderColor = Color.Silver;
            gbInitStatusInfo.ContentAreaAppearance = instance;
            gbInitStatusInfo.ContentPadding.Bottom = 3;
            gbInitStatusInfo.ContentPadding.Left = 3;
            gbInitStatusInfo.ContentPadding.Right = 3;
            gbInitStatusInfo.ContentPadding.Top = 3;
            gbInitStatusInfo.Controls.Add(picBoxTProbeCalibratedStatusValue);
            gbInitStatusInfo.Controls.Add(label8);
            gbInitStatusInfo.Controls.Add(picBoxSDT270CalibratedStatusValue);
            gbInitStatusInfo.Controls.Add(label6);
            gbInitStatusInfo.Controls.Add(picBoxLifetimeWarrantyStatusValue);
            gbInitStatusInfo.Controls.Add(picBoxTransmitterCalibratedStatusValue);
            gbInitStatusInfo.Controls.Add(labelLifetimeWarantyStaus);
            gbInitStatusInfo.Controls.Add(picBoxTransmitterRegisteredStausValue);
            gbInitStatusInfo.Controls.Add(picBoxPcbRegisteredStausValue);
            gbInitStatusInfo.Controls.Add(labelDeviceRegisteredStau);
            gbInitStatusInfo.Controls.Add(labelPcbRegisteredStaus);
            gbInitStatusInfo.Controls.Add(labelDeviceCalibratedStaus);
            gbInitStatusInfo.Font = new Font("Century Gothic", 12f);
            gbInitStatusInfo.HeaderPosition = GroupBoxHeaderPosition.TopOutsideBorder;
            gbInitStatusInfo.Location = new Point(188, 475);
            gbInitStatusInfo.Name = "gbInitStatusInfo";
            gbInitStatusInfo.Size = new Size(1051, 78);
            gbInitStatusInfo.TabIndex = 2;
            gbInitStatusInfo.Text = "Status";
            // 'picBoxTProbeCalibratedStatusValue'
            picBoxTProbeCalibratedStatusValue.BackColor = Color.Transparent;
            picBoxTProbeCalibratedStatusValue.Image = Properties.Resources.status_question;
            picBoxTProbeCalibratedStatusValue.Location = new Point(1021, 44);
            picBoxTProbeCalibratedStatusValue.Name = "picBoxTProbeCalibratedStatusValue";
            picBoxTProbeCalibratedStatusValue.Size = new Size(16, 16);
            picBoxTProbeCalibratedStatusValue.SizeMode = PictureBoxSizeMode.Zoom;
            picBoxTProbeCalibratedStatusValue.TabIndex = 153;
            picBoxTProbeCalibratedStatusValue.TabStop = false;
            // 'label8'
            label8.AutoSize = true;
            label8.BackColor = Color.Transparent;
            label8.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label8.ForeColor = Color.Black;
            label8.Location = new Point(897, 44);
            label8.Name = "label8";
            label8.Size = new Size(118, 16);
            label8.TabIndex = 152;
            label8.Text = "T-Probe calibrated";
            // 'picBoxSDT270CalibratedStatusValue'
            picBoxSDT270CalibratedStatusValue.BackColor = Color.Transparent;
            picBoxSDT270CalibratedStatusValue.Image = Properties.Resources.status_question;
            picBoxSDT270CalibratedStatusValue.Location = new Point(850, 44);
            picBoxSDT270CalibratedStatusValue.Name = "picBoxSDT270CalibratedStatusValue";
            picBoxSDT270CalibratedStatusValue.Size = new Size(16, 16);
            picBoxSDT270CalibratedStatusValue.SizeMode = PictureBoxSizeMode.Zoom;
            picBoxSDT270CalibratedStatusValue.TabIndex = 151;
            picBoxSDT270CalibratedStatusValue.TabStop = false;
            // 'label6'
            label6.AutoSize = true;
            label6.BackColor = Color.Transparent;
            label6.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label6.ForeColor = Color.Black;
            label6.Location = new Point(731, 44);
            label6.Name = "label6";
            label6.Size = new Size(113, 16);
            label6.TabIndex = 150;
            label6.Text = "SDT270 calibrated";
            // 'picBoxLifetimeWarrantyStatusValue'
            picBoxLifetimeWarrantyStatusValue.BackColor = Color.Transparent;
            picBoxLifetimeWarrantyStatusValue.Image = Properties.Resources.status_unchecked;
            picBoxLifetimeWarrantyStatusValue.Location = new Point(501, 44);
            picBoxLifetimeWarrantyStatusValue.Name = "picBoxLifetimeWarrantyStatusValue";
            picBoxLifetimeWarrantyStatusValue.Size = new Size(16, 16);
            picBoxLifetimeWarrantyStatusValue.SizeMode = PictureBoxSizeMode.Zoom;
            picBoxLifetimeWarrantyStatusValue.TabIndex = 149;
            picBoxLifetimeWarrantyStatusValue.TabStop = false;
            // 'picBoxTransmitterCalibratedStatusValue'
            picBoxTransmitterCalibratedStatusValue.BackColor = Color.Transparent;
            picBoxTransmitterCalibratedStatusValue.Image = Properties.Resources.status_unchecked;
            picBoxTransmitterCalibratedStatusValue.Location = new Point(686, 44);
            picBoxTransmitterCalibratedStatusValue.Name = "picBoxTransmitterCalibratedStatusValue";
            picBoxTransmitterCalibratedStatusValue.Size = new Size(16, 16);
            picBoxTransmitterCalibratedStatusValue.SizeMode = PictureBoxSizeMode.Zoom;
            picBoxTransmitterCalibratedStatusValue.TabIndex = 147;
            picBoxTransmitterCalibratedStatusValue.TabStop = false;
            // 'labelLifetimeWarantyStaus'
            labelLifetimeWarantyStaus.AutoSize = true;
            labelLifetimeWarantyStaus.BackColor = Color.Transparent;
            labelLifetimeWarantyStaus.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelLifetimeWarantyStaus.ForeColor = Color.Black;
            labelLifetimeWarantyStaus.Location = new Point(326, 44);
            labelLifetimeWarantyStaus.Name = "labelLifetimeWarantyStaus";
            labelLifetimeWarantyStaus.Size = new Size(169, 16);
            labelLifetimeWarantyStaus.TabIndex = 148;
            labelLifetimeWarantyStaus.Text = "Transmitter lifetime warranty";
            // 'picBoxTransmitterRegisteredStausValue'
            picBoxTransmitterRegisteredStausValue.BackColor = Color.Transparent;
            picBoxTransmitterRegisteredStausValue.Image = Properties.Resources.status_unchecked;
            picBoxTransmitterRegisteredStausValue.Location = new Point(289, 44);
            picBoxTransmitterRegisteredStausValue.Name = "picBoxTransmitterRegisteredStausValue";
            picBoxTransmitterRegisteredStausValue.Size = new Size(16, 16);
            picBoxTransmitterRegisteredStausValue.SizeMode = PictureBoxSizeMode.Zoom;
            picBoxTransmitterRegisteredStausValue.TabIndex = 146;
            picBoxTransmitterRegisteredStausValue.TabStop = false;
            // 'picBoxPcbRegisteredStausValue'
            picBoxPcbRegisteredStausValue.BackColor = Color.Transparent;
            picBoxPcbRegisteredStausValue.Image = Properties.Resources.status_unchecked;
            picBoxPcbRegisteredStausValue.Location = new Point(114, 44);
            picBoxPcbRegisteredStausValue.Name = "picBoxPcbRegisteredStausValue";
            picBoxPcbRegisteredStausValue.Size = new Size(16, 16);
            picBoxPcbRegisteredStausValue.SizeMode = PictureBoxSizeMode.Zoom;
            picBoxPcbRegisteredStausValue.TabIndex = 145;
            picBoxPcbRegisteredStausValue.TabStop = false;
            // 'labelDeviceRegisteredStau'
            labelDeviceRegisteredStau.AutoSize = true;
            labelDeviceRegisteredStau.BackColor = Color.Transparent;
            labelDeviceRegisteredStau.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelDeviceRegisteredStau.ForeColor = Color.Black;
            labelDeviceRegisteredStau.Location = new Point(151, 44);
            labelDeviceRegisteredStau.Name = "labelDeviceRegisteredStau";
            labelDeviceRegisteredStau.Size = new Size(132, 16);
            labelDeviceRegisteredStau.TabIndex = 142;
            labelDeviceRegisteredStau.Text = "Transmitter registered";
            // 'labelPcbRegisteredStaus'
            labelPcbRegisteredStaus.AutoSize = true;
            labelPcbRegisteredStaus.BackColor = Color.Transparent;
            labelPcbRegisteredStaus.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelPcbRegisteredStaus.ForeColor = Color.Black;
            labelPcbRegisteredStaus.Location = new Point(15, 44);
            labelPcbRegisteredStaus.Name = "labelPcbRegisteredStaus";
            labelPcbRegisteredStaus.Size = new Size(93, 16);
            labelPcbRegisteredStaus.TabIndex = 140;
            labelPcbRegisteredStaus.Text = "PCB registered";
            // 'labelDeviceCalibratedStaus'
            labelDeviceCalibratedStaus.AutoSize = true;
            labelDeviceCalibratedStaus.BackColor = Color.Transparent;
            labelDeviceCalibratedStaus.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelDeviceCalibratedStaus.ForeColor = Color.Black;
            labelDeviceCalibratedStaus.Location = new Point(546, 44);
            labelDeviceCalibratedStaus.Name = "labelDeviceCalibratedStaus";
            labelDeviceCalibratedStaus.Size = new Size(134, 16);
            labelDeviceCalibratedStaus.TabIndex = 144;
            labelDeviceCalibratedStaus.Text = "Transmitter calibrated";
            // 'ultraTabPageCalibration'
            ultraTabPageCalibration.Controls.Add(tableLayoutPanelCalibration);
            ultraTabPageCalibration.Location = new Point(1, 27);
            ultraTabPageCalibration.Name = "ultraTabPageCalibration";
            ultraTabPageCalibration.Size = new Size(1445, 609);
            // 'tableLayoutPanelCalibration'
            tableLayoutPanelCalibration.AutoScroll = true;
            tableLayoutPanelCalibration.AutoScrollMinSize = new Size(974, 50);
            tableLayoutPanelCalibration.BackColor = Color.White;
            tableLayoutPanelCalibration.ColumnCount = 1;
            tableLayoutPanelCalibration.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelCalibration.Controls.Add(gbDealerActions, 0, 0);
            tableLayoutPanelCalibration.Controls.Add(gbCalibration, 0, 1);
            tableLayoutPanelCalibration.Controls.Add(gbTestExtra, 0, 2);
            tableLayoutPanelCalibration.Dock = DockStyle.Fill;
            tableLayoutPanelCalibration.Font = new Font("Century Gothic", 11.25f);
            tableLayoutPanelCalibration.Location = new Point(0, 0);
            tableLayoutPanelCalibration.Name = "tableLayoutPanelCalibration";
            tableLayoutPanelCalibration.Padding = new Padding(10);
            tableLayoutPanelCalibration.RowCount = 4;
            tableLayoutPanelCalibration.RowStyles.Add(new RowStyle());
            tableLayoutPanelCalibration.RowStyles.Add(new RowStyle());
            tableLayoutPanelCalibration.RowStyles.Add(new RowStyle());
            tableLayoutPanelCalibration.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanelCalibration.Size = new Size(1445, 609);
            tableLayoutPanelCalibration.TabIndex = 3;
            tableLayoutPanelCalibration.Visible = false;
            // 'gbDealerActions'
            gbDealerActions.Anchor = AnchorStyles.None;
            instance2.BorderColor = Color.Red;
            instance2.BorderColor2 = Color.Red;
            instance2.BorderColor3DBase = Color.Red;
            gbDealerActions.Appearance = instance2;
            gbDealerActions.BorderStyle = GroupBoxBorderStyle.RectangleInsetSoft;
            instance3.BackColor = SystemColors.Control;
            instance3.BorderColor = Color.Silver;
            gbDealerActions.ContentAreaAppearance = instance3;
            gbDealerActions.Controls.Add(lblActionsNotCalibrated);
            gbDealerActions.Controls.Add(lblReport);
            gbDealerActions.Controls.Add(lblActionsPrinter);
            gbDealerActions.Controls.Add(comboBoxPrinter);
            gbDealerActions.Controls.Add(checkBoxDocPrint);
            gbDealerActions.Controls.Add(checkBoxDocOpen);
            gbDealerActions.Controls.Add(lblActionsAfterReport);
            gbDealerActions.Controls.Add(txtReportDir);
            gbDealerActions.Controls.Add(lblActionsSaveReport);
            gbDealerActions.Controls.Add(btnReportPathBrowse);
            gbDealerActions.Controls.Add(label1);
            gbDealerActions.Controls.Add(textBoxOrderDealerPo);
            gbDealerActions.Controls.Add(textBoxOrderComment);
            gbDealerActions.Controls.Add(lblActionsComments);
            gbDealerActions.Controls.Add(lblActionsPoNo);
            gbDealerActions.Font = new Font("Century Gothic", 12f);
            instance4.BackColor = Color.White;
            instance4.BackColor2 = Color.White;
            gbDealerActions.HeaderAppearance = instance4;
            gbDealerActions.HeaderPosition = GroupBoxHeaderPosition.TopOutsideBorder;
            gbDealerActions.Location = new Point(330, 14);
            gbDealerActions.Margin = new Padding(4);
            gbDealerActions.Name = "gbDealerActions";
            gbDealerActions.Size = new Size(784, 192);
            gbDealerActions.TabIndex = 0;
            gbDealerActions.Text = "Report";
            // 'lblActionsNotCalibrated'
            lblActionsNotCalibrated.AutoSize = true;
            lblActionsNotCalibrated.BackColor = Color.White;
            lblActionsNotCalibrated.Font = new Font("Century Gothic", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblActionsNotCalibrated.Location = new Point(9, -1);
            lblActionsNotCalibrated.Name = "lblActionsNotCalibrated";
            lblActionsNotCalibrated.Size = new Size(355, 23);
            lblActionsNotCalibrated.TabIndex = 431;
            lblActionsNotCalibrated.Text = "SDT270 or/and T-Probe not calibrated";
            // 'lblReport'
            lblReport.AutoSize = true;
            lblReport.BackColor = Color.Transparent;
            lblReport.Font = new Font("Century Gothic", 11f, FontStyle.Bold);
            lblReport.Location = new Point(10, 39);
            lblReport.Name = "lblReport";
            lblReport.Size = new Size(113, 18);
            lblReport.TabIndex = 428;
            lblReport.Text = "Report options";
            // 'lblActionsPrinter'
            lblActionsPrinter.AutoSize = true;
            lblActionsPrinter.BackColor = Color.Transparent;
            lblActionsPrinter.Font = new Font("Century Gothic", 9f, FontStyle.Bold);
            lblActionsPrinter.Location = new Point(10, 154);
            lblActionsPrinter.Name = "lblActionsPrinter";
            lblActionsPrinter.Size = new Size(53, 16);
            lblActionsPrinter.TabIndex = 427;
            lblActionsPrinter.Text = "Printer : ";
            // 'comboBoxPrinter'
            comboBoxPrinter.BackColor = Color.White;
            comboBoxPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPrinter.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboBoxPrinter.FormattingEnabled = true;
            comboBoxPrinter.ImeMode = ImeMode.Off;
            comboBoxPrinter.Location = new Point(143, 151);
            comboBoxPrinter.Margin = new Padding(0, 5, 0, 0);
            comboBoxPrinter.Name = "comboBoxPrinter";
            comboBoxPrinter.Size = new Size(245, 25);
            comboBoxPrinter.TabIndex = 4;
            comboBoxPrinter.Tag = "2";
            comboBoxPrinter.SelectionChangeCommitted += comboBoxPrinter_SelectionChangeCommitted;
            // 'checkBoxDocPrint'
            checkBoxDocPrint.AutoSize = true;
            checkBoxDocPrint.BackColor = Color.Transparent;
            checkBoxDocPrint.Font = new Font("Century Gothic", 9f, FontStyle.Bold);
            checkBoxDocPrint.Location = new Point(143, 125);
            checkBoxDocPrint.Name = "checkBoxDocPrint";
            checkBoxDocPrint.Size = new Size(114, 20);
            checkBoxDocPrint.TabIndex = 3;
            checkBoxDocPrint.Text = "Print document";
            checkBoxDocPrint.UseVisualStyleBackColor = false;
            checkBoxDocPrint.Click += checkBoxDocPrint_Click;
            // 'checkBoxDocOpen'
            checkBoxDocOpen.AutoSize = true;
            checkBoxDocOpen.BackColor = Color.Transparent;
            checkBoxDocOpen.Font = new Font("Century Gothic", 9f, FontStyle.Bold);
            checkBoxDocOpen.Location = new Point(143, 99);
            checkBoxDocOpen.Name = "checkBoxDocOpen";
            checkBoxDocOpen.Size = new Size(123, 20);
            checkBoxDocOpen.TabIndex = 2;
            checkBoxDocOpen.Text = "Open document";
            checkBoxDocOpen.UseVisualStyleBackColor = false;
            checkBoxDocOpen.Click += checkBoxDocOpen_Click;
            // 'lblActionsAfterReport'
            lblActionsAfterReport.AutoSize = true;
            lblActionsAfterReport.BackColor = Color.Transparent;
            lblActionsAfterReport.Font = new Font("Century Gothic", 9f, FontStyle.Bold);
            lblActionsAfterReport.Location = new Point(10, 99);
            lblActionsAfterReport.Name = "lblActionsAfterReport";
            lblActionsAfterReport.Size = new Size(128, 16);
            lblActionsAfterReport.TabIndex = 425;
            lblActionsAfterReport.Text = "After report creation:";
            // 'txtReportDir'
            txtReportDir.BackColor = Color.White;
            txtReportDir.Font = new Font("Century Gothic", 9f);
            txtReportDir.Location = new Point(143, 67);
            txtReportDir.Name = "txtReportDir";
            txtReportDir.Size = new Size(245, 22);
            txtReportDir.TabIndex = 0;
            // 'lblActionsSaveReport'
            lblActionsSaveReport.AutoSize = true;
            lblActionsSaveReport.BackColor = Color.Transparent;
            lblActionsSaveReport.Font = new Font("Century Gothic", 9f, FontStyle.Bold);
            lblActionsSaveReport.Location = new Point(10, 70);
            lblActionsSaveReport.Name = "lblActionsSaveReport";
            lblActionsSaveReport.Size = new Size(87, 16);
            lblActionsSaveReport.TabIndex = 421;
            lblActionsSaveReport.Text = "Save Report : ";
            // 'btnReportPathBrowse'
            btnReportPathBrowse.AutoSize = true;
            btnReportPathBrowse.BackColor = Color.FromArgb(0, 99, 176);
            btnReportPathBrowse.FlatStyle = FlatStyle.Flat;
            btnReportPathBrowse.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnReportPathBrowse.ForeColor = Color.White;
            btnReportPathBrowse.Location = new Point(391, 65);
            btnReportPathBrowse.Margin = new Padding(0);
            btnReportPathBrowse.Name = "btnReportPathBrowse";
            btnReportPathBrowse.Size = new Size(32, 25);
            btnReportPathBrowse.TabIndex = 1;
            btnReportPathBrowse.Text = "...";
            btnReportPathBrowse.UseVisualStyleBackColor = false;
            btnReportPathBrowse.Click += SelectReportFolderBtn_Click;
            // 'label1'
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("Century Gothic", 11f, FontStyle.Bold);
            label1.Location = new Point(442, 39);
            label1.Name = "label1";
            label1.Size = new Size(82, 18);
            label1.TabIndex = 419;
            label1.Text = "Order Info";
            // 'textBoxOrderDealerPo'
            textBoxOrderDealerPo.BackColor = Color.White;
            textBoxOrderDealerPo.Font = new Font("Century Gothic", 9f);
            textBoxOrderDealerPo.Location = new Point(527, 68);
            textBoxOrderDealerPo.Margin = new Padding(2);
            textBoxOrderDealerPo.Name = "textBoxOrderDealerPo";
            textBoxOrderDealerPo.Size = new Size(243, 22);
            textBoxOrderDealerPo.TabIndex = 5;
            // 'textBoxOrderComment'
            textBoxOrderComment.AcceptsReturn = true;
            textBoxOrderComment.BackColor = Color.White;
            textBoxOrderComment.Font = new Font("Century Gothic", 9f);
            textBoxOrderComment.Location = new Point(526, 104);
            textBoxOrderComment.Margin = new Padding(0);
            textBoxOrderComment.Multiline = true;
            textBoxOrderComment.Name = "textBoxOrderComment";
            textBoxOrderComment.ScrollBars = ScrollBars.Vertical;
            textBoxOrderComment.Size = new Size(244, 72);
            textBoxOrderComment.TabIndex = 6;
            // 'lblActionsComments'
            lblActionsComments.AutoSize = true;
            lblActionsComments.BackColor = Color.Transparent;
            lblActionsComments.Font = new Font("Century Gothic", 9f, FontStyle.Bold);
            lblActionsComments.Location = new Point(444, 100);
            lblActionsComments.Name = "lblActionsComments";
            lblActionsComments.Size = new Size(76, 16);
            lblActionsComments.TabIndex = 418;
            lblActionsComments.Text = "Comments: ";
            // 'lblActionsPoNo'
            lblActionsPoNo.AutoSize = true;
            lblActionsPoNo.BackColor = Color.Transparent;
            lblActionsPoNo.Font = new Font("Century Gothic", 9f, FontStyle.Bold);
            lblActionsPoNo.Location = new Point(444, 70);
            lblActionsPoNo.Name = "lblActionsPoNo";
            lblActionsPoNo.Size = new Size(46, 16);
            lblActionsPoNo.TabIndex = 417;
            lblActionsPoNo.Text = "PO n°: ";
            // 'gbCalibration'
            gbCalibration.Anchor = AnchorStyles.None;
            instance5.BorderColor = Color.Red;
            instance5.BorderColor2 = Color.Red;
            instance5.BorderColor3DBase = Color.Red;
            gbCalibration.Appearance = instance5;
            gbCalibration.BorderStyle = GroupBoxBorderStyle.RectangleInsetSoft;
            instance6.BackColor = SystemColors.Control;
            instance6.BorderColor = Color.Silver;
            gbCalibration.ContentAreaAppearance = instance6;
            gbCalibration.Controls.Add(label11);
            gbCalibration.Controls.Add(RMSTb);
            gbCalibration.Controls.Add(button1);
            gbCalibration.Controls.Add(picBoxTSonicTest);
            gbCalibration.Controls.Add(TestBtnLbl);
            gbCalibration.Controls.Add(TestButtonCounterLbl);
            gbCalibration.Controls.Add(TestLedcheckBox);
            gbCalibration.Controls.Add(StartAllLevelBtn);
            gbCalibration.Controls.Add(TestBtnBtn);
            gbCalibration.Controls.Add(TestLedBtn);
            gbCalibration.Controls.Add(StartHighLevelBtn);
            gbCalibration.Controls.Add(StartLowLevelBtn);
            gbCalibration.Controls.Add(label4);
            gbCalibration.Controls.Add(HighValueAfterTextBox);
            gbCalibration.Controls.Add(LowValueAfterTextBox);
            gbCalibration.Controls.Add(HighValueBeforeTextBox);
            gbCalibration.Controls.Add(LowValueBeforeTextBox);
            gbCalibration.Controls.Add(HighLevelTextBox);
            gbCalibration.Controls.Add(LowLevelTextBox);
            gbCalibration.Controls.Add(label5);
            gbCalibration.Controls.Add(label15);
            gbCalibration.Controls.Add(label12);
            gbCalibration.Controls.Add(StartBtn);
            gbCalibration.Font = new Font("Century Gothic", 12f);
            instance7.BackColor = Color.White;
            instance7.BackColor2 = Color.White;
            gbCalibration.HeaderAppearance = instance7;
            gbCalibration.HeaderPosition = GroupBoxHeaderPosition.TopOutsideBorder;
            gbCalibration.Location = new Point(330, 214);
            gbCalibration.Margin = new Padding(4);
            gbCalibration.Name = "gbCalibration";
            gbCalibration.Size = new Size(784, 228);
            gbCalibration.TabIndex = 1;
            gbCalibration.Text = "Transmitter Calibration";
            // 'label11'
            label11.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label11.AutoSize = true;
            label11.BackColor = Color.Transparent;
            label11.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label11.Location = new Point(611, 167);
            label11.Margin = new Padding(5);
            label11.Name = "label11";
            label11.Size = new Size(38, 16);
            label11.TabIndex = 453;
            label11.Text = "dBµV";
            // 'RMSTb'
            RMSTb.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            RMSTb.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            RMSTb.Location = new Point(551, 164);
            RMSTb.Margin = new Padding(5);
            RMSTb.Name = "RMSTb";
            RMSTb.ReadOnly = true;
            RMSTb.Size = new Size(50, 22);
            RMSTb.TabIndex = 452;
            RMSTb.TabStop = false;
            RMSTb.Text = "0";
            RMSTb.TextAlign = HorizontalAlignment.Center;
            // 'button1'
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.BackColor = Color.Transparent;
            button1.Enabled = false;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            button1.ForeColor = SystemColors.ControlText;
            button1.Location = new Point(463, 160);
            button1.Name = "button1";
            button1.Size = new Size(90, 31);
            button1.TabIndex = 451;
            button1.TabStop = false;
            button1.Tag = "0";
            button1.Text = "SDT270 RMS";
            button1.UseVisualStyleBackColor = false;
            // 'picBoxTSonicTest'
            picBoxTSonicTest.BackColor = SystemColors.Control;
            picBoxTSonicTest.Image = Properties.Resources.TSonic1LedTest;
            picBoxTSonicTest.Location = new Point(341, 44);
            picBoxTSonicTest.Name = "picBoxTSonicTest";
            picBoxTSonicTest.Size = new Size(82, 165);
            picBoxTSonicTest.SizeMode = PictureBoxSizeMode.StretchImage;
            picBoxTSonicTest.TabIndex = 449;
            picBoxTSonicTest.TabStop = false;
            picBoxTSonicTest.Visible = false;
            picBoxTSonicTest.Paint += pictureBox_Paint;
            // 'TestBtnLbl'
            TestBtnLbl.AutoSize = true;
            TestBtnLbl.BackColor = SystemColors.Control;
            TestBtnLbl.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TestBtnLbl.ForeColor = SystemColors.ControlText;
            TestBtnLbl.Location = new Point(165, 135);
            TestBtnLbl.Name = "TestBtnLbl";
            TestBtnLbl.Size = new Size(0, 15);
            TestBtnLbl.TabIndex = 448;
            // 'TestButtonCounterLbl'
            TestButtonCounterLbl.AutoSize = true;
            TestButtonCounterLbl.BackColor = Color.Transparent;
            TestButtonCounterLbl.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TestButtonCounterLbl.Location = new Point(282, 135);
            TestButtonCounterLbl.Name = "TestButtonCounterLbl";
            TestButtonCounterLbl.Size = new Size(19, 15);
            TestButtonCounterLbl.TabIndex = 447;
            TestButtonCounterLbl.Text = "---";
            // 'TestLedcheckBox'
            TestLedcheckBox.AutoSize = true;
            TestLedcheckBox.BackColor = Color.Transparent;
            TestLedcheckBox.Font = new Font("Century Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TestLedcheckBox.Location = new Point(156, 91);
            TestLedcheckBox.Margin = new Padding(5);
            TestLedcheckBox.Name = "TestLedcheckBox";
            TestLedcheckBox.Size = new Size(129, 21);
            TestLedcheckBox.TabIndex = 2;
            TestLedcheckBox.Text = "Validate LED test";
            TestLedcheckBox.UseVisualStyleBackColor = false;
            // 'StartAllLevelBtn'
            StartAllLevelBtn.BackColor = Color.White;
            StartAllLevelBtn.Enabled = false;
            StartAllLevelBtn.FlatAppearance.BorderColor = SystemColors.ControlDarkDark;
            StartAllLevelBtn.FlatStyle = FlatStyle.Flat;
            StartAllLevelBtn.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            StartAllLevelBtn.ForeColor = Color.Black;
            StartAllLevelBtn.Location = new Point(13, 169);
            StartAllLevelBtn.Margin = new Padding(5);
            StartAllLevelBtn.Name = "StartAllLevelBtn";
            StartAllLevelBtn.Size = new Size(133, 35);
            StartAllLevelBtn.TabIndex = 4;
            StartAllLevelBtn.Tag = "0";
            StartAllLevelBtn.Text = "Calibrate Levels";
            StartAllLevelBtn.UseVisualStyleBackColor = false;
            StartAllLevelBtn.Click += StartAllLevelBtn_Click;
            // 'TestBtnBtn'
            TestBtnBtn.BackColor = Color.White;
            TestBtnBtn.Enabled = false;
            TestBtnBtn.FlatAppearance.BorderColor = SystemColors.ControlDarkDark;
            TestBtnBtn.FlatStyle = FlatStyle.Flat;
        }
    }
}
