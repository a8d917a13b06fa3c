/*
 * Sets layout, fonts, click handlers and nesting for the form's PCB, device-info, status and
 * report controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace MisaRel.Forms
{
  public partial class ObmeRexForm : Form
  {
    private void InitializeComponentPart3()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ObmeRexForm));
      btnPcbNoMinus.TabIndex          = 2;
      btnPcbNoMinus.Text              = "-";
      btnPcbNoMinus.UseVisualStyleBackColor = false;
      btnPcbNoMinus.Visible           = false;
      btnPcbNoMinus.Click            += btnPcbNoMinus_Click;
      // 
      // btnPcbNoPlus
      // 
      btnPcbNoPlus.AutoSize           = true;
      btnPcbNoPlus.BackColor          = Color.DarkGray;
      btnPcbNoPlus.FlatStyle          = FlatStyle.Flat;
      btnPcbNoPlus.Font               = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      btnPcbNoPlus.ForeColor          = Color.White;
      btnPcbNoPlus.Location           = new Point(205, 65);
      btnPcbNoPlus.Margin             = new Padding(0);
      btnPcbNoPlus.Name               = "btnPcbNoPlus";
      btnPcbNoPlus.Size               = new Size(26, 25);
      btnPcbNoPlus.TabIndex           = 1;
      btnPcbNoPlus.Text               = "+";
      btnPcbNoPlus.UseVisualStyleBackColor = false;
      btnPcbNoPlus.Visible            = false;
      btnPcbNoPlus.Click             += btnPcbNoPlus_Click;
      // 
      // labelInfoValuesPCB
      // 
      labelInfoValuesPCB.AutoSize     = true;
      labelInfoValuesPCB.BackColor    = Color.Transparent;
      labelInfoValuesPCB.Font         = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      labelInfoValuesPCB.ForeColor    = Color.FromArgb(229, 119, 37);
      labelInfoValuesPCB.Location     = new Point(12, 234);
      labelInfoValuesPCB.Name         = "labelInfoValuesPCB";
      labelInfoValuesPCB.Size         = new Size(291, 16);
      labelInfoValuesPCB.TabIndex     = 213;
      labelInfoValuesPCB.Text         = "Values used during the last registration to Extranet";
      labelInfoValuesPCB.Visible      = false;
      // 
      // SavePCBBtn
      // 
      SavePCBBtn.Anchor               = AnchorStyles.None;
      SavePCBBtn.BackColor            = Color.FromArgb(0, 99, 176);
      SavePCBBtn.FlatStyle            = FlatStyle.Flat;
      SavePCBBtn.Font                 = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      SavePCBBtn.ForeColor            = Color.White;
      SavePCBBtn.Location             = new Point(433, 227);
      SavePCBBtn.Margin               = new Padding(0);
      SavePCBBtn.Name                 = "SavePCBBtn";
      SavePCBBtn.Size                 = new Size(58, 30);
      SavePCBBtn.TabIndex             = 7;
      SavePCBBtn.Text                 = "Save";
      SavePCBBtn.UseVisualStyleBackColor = false;
      SavePCBBtn.Visible              = false;
      SavePCBBtn.Click               += SavePCBBtn_Click;
      //
      // lblSavePcbInformation
      //
      lblSavePcbInformation.Anchor    = AnchorStyles.Top | AnchorStyles.Right;
      lblSavePcbInformation.AutoSize  = true;
      lblSavePcbInformation.Font      = new Font("Century Gothic", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblSavePcbInformation.ForeColor = Color.Orange;
      lblSavePcbInformation.Location  = new Point(220, -3);
      lblSavePcbInformation.Name      = "lblSavePcbInformation";
      lblSavePcbInformation.Size      = new Size(290, 30);
      lblSavePcbInformation.TabIndex = 210;
      lblSavePcbInformation.Text      = "For security reasons, the UPDATE of PCB informations \r\n are not applied in the Extranet but just in the device";
      lblSavePcbInformation.Visible   = false;
      // 
      // lblFromExtranetPcbComment
      // 
      lblFromExtranetPcbComment.AutoSize = true;
      lblFromExtranetPcbComment.BackColor = Color.Transparent;
      lblFromExtranetPcbComment.Font = new Font("Century Gothic", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      lblFromExtranetPcbComment.ForeColor = SystemColors.ControlDarkDark;
      lblFromExtranetPcbComment.Location = new Point(259, 99);
      lblFromExtranetPcbComment.Name = "lblFromExtranetPcbComment";
      lblFromExtranetPcbComment.Size = new Size(69, 13);
      lblFromExtranetPcbComment.TabIndex = 209;
      lblFromExtranetPcbComment.Text = "From Extranet";
      // 
      // tbBatchNo
      // 
      tbBatchNo.BackColor             = SystemColors.Control;
      tbBatchNo.Font                  = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      tbBatchNo.Location              = new Point(102, 120);
      tbBatchNo.Margin                = new Padding(2);
      tbBatchNo.Name                  = "tbBatchNo";
      tbBatchNo.ReadOnly              = true;
      tbBatchNo.Size                  = new Size(33, 22);
      tbBatchNo.TabIndex              = 3;

      tbSerialId.Font                   = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      tbSerialId.Location               = new Point(102, 39);
      tbSerialId.Margin                 = new Padding(2);
      tbSerialId.Name                   = "tbSerialId";
      tbSerialId.ReadOnly               = true;
      tbSerialId.Size                   = new Size(100, 22);
      tbSerialId.TabIndex               = 99999;
      tbSerialId.TabStop                = false;
      //
      // tbBatchMonth
      //
      tbBatchMonth.BackColor             = SystemColors.Control;
      tbBatchMonth.Font                  = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      tbBatchMonth.Location              = new Point(102, 147);
      tbBatchMonth.Mask                  = "00";
      tbBatchMonth.Name                  = "tbBatchMonth";
      tbBatchMonth.ReadOnly              = true;
      tbBatchMonth.Size                  = new Size(33, 22);
      tbBatchMonth.TabIndex              = 4;
      // 
      // tbPcbIssue
      // 
      tbPcbIssue.Font                    = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      tbPcbIssue.Location                = new Point(102, 93);
      tbPcbIssue.Margin                  = new Padding(2);
      tbPcbIssue.Name                    = "tbPcbIssue";
      tbPcbIssue.ReadOnly                = true;
      tbPcbIssue.Size                    = new Size(33, 22);
      tbPcbIssue.TabIndex                = 3;
      tbPcbIssue.TabStop                 = false;
      //
      // tbBatchYear
      //
      tbBatchYear.BackColor              = SystemColors.Control;
      tbBatchYear.Font                   = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      tbBatchYear.Location               = new Point(102, 174);
      tbBatchYear.Mask                   = "00";
      tbBatchYear.Name                   = "tbBatchYear";
      tbBatchYear.ReadOnly               = true;
      tbBatchYear.Size                   = new Size(33, 22);
      tbBatchYear.TabIndex               = 5;
      // 
      // tbPcbComment
      // 
      tbPcbComment.AcceptsReturn      = true;
      tbPcbComment.BackColor          = SystemColors.Control;
      tbPcbComment.Font               = new Font("Century Gothic", 9F);
      tbPcbComment.Location           = new Point(167, 116);
      tbPcbComment.Margin             = new Padding(0);
      tbPcbComment.Multiline          = true;
      tbPcbComment.Name               = "tbPcbComment";
      tbPcbComment.ReadOnly           = true;
      tbPcbComment.ScrollBars         = ScrollBars.Vertical;
      tbPcbComment.Size               = new Size(324, 79);
      tbPcbComment.TabIndex           = 6;
      // 
      // gbInitDevice
      // 
      gbInitDevice.BorderStyle        = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
      gbInitDevice.ContentAreaAppearance.BackColor            = SystemColors.Control;
      gbInitDevice.ContentAreaAppearance.BorderColor          = Color.Silver;
      gbInitDevice.ContentPadding.Bottom                      = 3;
      gbInitDevice.ContentPadding.Left                        = 3;
      gbInitDevice.ContentPadding.Right                       = 3;
      gbInitDevice.ContentPadding.Top                         = 3;
      gbInitDevice.Controls.Add(btnInitSaveAndCalib);
      gbInitDevice.Controls.Add(btnInitSaveDevice);
      gbInitDevice.Controls.Add(tbFirmware);
      gbInitDevice.Controls.Add(tbFPGA);
      gbInitDevice.Controls.Add(tbKernel);
      gbInitDevice.Controls.Add(lblDevInfoFPGA);
      gbInitDevice.Controls.Add(tbUboot);
      gbInitDevice.Controls.Add(lblDevInfoFirmware);
      gbInitDevice.Controls.Add(label11);
      gbInitDevice.Controls.Add(lblDevInfoKernel);
      gbInitDevice.Controls.Add(lblDevInfoUboot);
      gbInitDevice.Controls.Add(tbCalibMonths);
      gbInitDevice.Controls.Add(lblMonths);
      gbInitDevice.Controls.Add(lblDevInfoCalibMonth);
      gbInitDevice.Controls.Add(cbDemo);
      gbInitDevice.Controls.Add(lblDevInfoDemo);
      gbInitDevice.Controls.Add(btnEquipmentNoMinus);
      gbInitDevice.Controls.Add(btnEquipmentNoPlus);
      gbInitDevice.Controls.Add(lblFromExtranetDeviceComment);
      gbInitDevice.Controls.Add(lblFromExtranetCbDemo);
      gbInitDevice.Controls.Add(labelInfoValuesDevice);
      gbInitDevice.Controls.Add(lineSaveDevice);
      gbInitDevice.Controls.Add(tbDeviceComment);
      gbInitDevice.Controls.Add(btnIdForm);
      gbInitDevice.Controls.Add(tbDeviceCalibrated);
      gbInitDevice.Controls.Add(lblDevInfoCompanyID);
      gbInitDevice.Controls.Add(tbDeviceType);
      gbInitDevice.Controls.Add(lblDevInfoGarraliaOrder);
      gbInitDevice.Controls.Add(lblFromExtranetGARRALIAOrder);
      gbInitDevice.Controls.Add(lblDevInfoCusPO);
      gbInitDevice.Controls.Add(lblFromExtranetPoNo);
      gbInitDevice.Controls.Add(lblDevInfoEqNo);
      gbInitDevice.Controls.Add(tbGARRALIAOrderNo);
      gbInitDevice.Controls.Add(tbAssignedCompanyID);
      gbInitDevice.Controls.Add(lblFromExtranetCompanyId);
      gbInitDevice.Controls.Add(tbPOno);
      gbInitDevice.Controls.Add(lblDevInfoCalibEndDt);
      gbInitDevice.Controls.Add(lblDevInfoDevType);
      gbInitDevice.Controls.Add(tbEqNr);
      gbInitDevice.Dock               = DockStyle.Right;
      gbInitDevice.Font               = new Font("Century Gothic", 12F);
      gbInitDevice.HeaderPosition     = Infragistics.Win.Misc.GroupBoxHeaderPosition.BorderTop;
      gbInitDevice.Location           = new Point(513, 0);
      gbInitDevice.Name = "gbInitDevice";
      gbInitDevice.Size               = new Size(662, 266);
      gbInitDevice.TabIndex           = 3;
      gbInitDevice.Text               = "Device Info";

      btnInitSaveAndCalib.Anchor = AnchorStyles.None;
      btnInitSaveAndCalib.AutoSize = true;
      btnInitSaveAndCalib.BackColor = Color.FromArgb(0, 99, 176);
      btnInitSaveAndCalib.FlatStyle = FlatStyle.Flat;
      btnInitSaveAndCalib.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      btnInitSaveAndCalib.ForeColor = Color.White;
      btnInitSaveAndCalib.Location = new Point(519, 227);
      btnInitSaveAndCalib.Margin = new Padding(0);
      btnInitSaveAndCalib.Name = "btnInitSaveAndCalib";
      btnInitSaveAndCalib.Size = new Size(125, 30);
      btnInitSaveAndCalib.UseVisualStyleBackColor = false;
      btnInitSaveAndCalib.TabIndex = 10024;
      btnInitSaveAndCalib.Text = "Init. Save + Calib.";
      btnInitSaveAndCalib.Click += btnInitCalibration_Click;

      btnInitSaveDevice.Anchor = AnchorStyles.None;
      btnInitSaveDevice.AutoSize = true;
      btnInitSaveDevice.BackColor = Color.FromArgb(0, 99, 176);
      btnInitSaveDevice.FlatStyle = FlatStyle.Flat;
      btnInitSaveDevice.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      btnInitSaveDevice.ForeColor = Color.White;
      btnInitSaveDevice.Location = new Point(441, 227);
      btnInitSaveDevice.Margin = new Padding(0);
      btnInitSaveDevice.Name = "btnInitSaveDevice";
      btnInitSaveDevice.Size = new Size(75, 30);
      btnInitSaveDevice.UseVisualStyleBackColor = false;
      btnInitSaveDevice.TabIndex = 10021;
      btnInitSaveDevice.Text = "Init. Save";
      btnInitSaveDevice.Click += btnInitSaveDevice_Click;
      // 
      // tbFirmware
      // 
      tbFirmware.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbFirmware.Location = new Point(559, 39);
      tbFirmware.Margin = new Padding(2);
      tbFirmware.Name = "tbFirmware";
      tbFirmware.ReadOnly = true;
      tbFirmware.Size = new Size(85, 22);
      tbFirmware.TabIndex = 10015;
      tbFirmware.TabStop = false;
      // 
      // tbFPGA
      // 
      tbFPGA.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbFPGA.Location = new Point(559, 91);
      tbFPGA.Margin = new Padding(2);
      tbFPGA.Name = "tbFPGA";
      tbFPGA.ReadOnly = true;
      tbFPGA.Size = new Size(85, 22);
      tbFPGA.TabIndex = 10012;
      tbFPGA.TabStop = false;
      // 
      // tbKernel
      // 
      tbKernel.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbKernel.Location = new Point(559, 65);
      tbKernel.Margin = new Padding(2);
      tbKernel.Name = "tbKernel";
      tbKernel.ReadOnly = true;
      tbKernel.Size = new Size(85, 22);
      tbKernel.TabIndex = 10013;
      tbKernel.TabStop = false;
      // 
      // lblDevInfoFPGA
      // 
      lblDevInfoFPGA.AutoSize = true;
      lblDevInfoFPGA.BackColor = Color.Transparent;
      lblDevInfoFPGA.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblDevInfoFPGA.Location = new Point(479, 94);
      lblDevInfoFPGA.Name = "lblDevInfoFPGA";
      lblDevInfoFPGA.Size = new Size(43, 16);
      lblDevInfoFPGA.TabIndex = 10011;
      lblDevInfoFPGA.Text = "FPGA:";
      // 
      // tbUboot
      // 
      tbUboot.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbUboot.Location = new Point(559, 117);
      tbUboot.Margin = new Padding(2);
      tbUboot.Name = "tbUboot";
      tbUboot.ReadOnly = true;
      tbUboot.Size = new Size(85, 22);
      tbUboot.TabIndex = 10009;
      tbUboot.TabStop = false;
      // 
      // lblDevInfoFirmware
      // 
      lblDevInfoFirmware.AutoSize = true;
      lblDevInfoFirmware.BackColor = Color.Transparent;
      lblDevInfoFirmware.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblDevInfoFirmware.Location = new Point(479, 42);
      lblDevInfoFirmware.Name = "lblDevInfoFirmware";
      lblDevInfoFirmware.Size = new Size(65, 16);
      lblDevInfoFirmware.TabIndex = 10016;
      lblDevInfoFirmware.Text = "Firmware:";
      // 
      // label11
      // 
      label11.AutoSize = true;
      label11.BackColor = Color.Transparent;
      label11.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      label11.Location = new Point(288, 96);
      label11.Name = "label11";
      label11.Size = new Size(112, 16);
      label11.TabIndex = 10002;
      label11.Text = "Device comment:";
      // 
      // lblDevInfoKernel
      // 
      lblDevInfoKernel.AutoSize = true;
      lblDevInfoKernel.BackColor = Color.Transparent;
      lblDevInfoKernel.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblDevInfoKernel.Location = new Point(479, 68);
      lblDevInfoKernel.Name = "lblDevInfoKernel";
      lblDevInfoKernel.Size = new Size(48, 16);
      lblDevInfoKernel.TabIndex = 10014;
      lblDevInfoKernel.Text = "Kernel:";
      // 
      // lblDevInfoUboot
      // 
      lblDevInfoUboot.AutoSize = true;
      lblDevInfoUboot.BackColor = Color.Transparent;
      lblDevInfoUboot.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblDevInfoUboot.Location = new Point(479, 120);
      lblDevInfoUboot.Name = "lblDevInfoUboot";
      lblDevInfoUboot.Size = new Size(46, 16);
      lblDevInfoUboot.TabIndex = 10010;
      lblDevInfoUboot.Text = "Uboot:";
      //
      // tbCalibMonths
      //
      tbCalibMonths.AutoCompleteCustomSource.AddRange(new String[]{
                                                        "12",
                                                        "15"});
      tbCalibMonths.Font             = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));
      tbCalibMonths.FormatString     = "N0";
      tbCalibMonths.ImeMode          = ImeMode.Off;
      tbCalibMonths.Items.AddRange(new Object[]{
                                     "12",
                                     "15"});
      tbCalibMonths.Location         = new Point(375, 66);
      tbCalibMonths.MaxDropDownItems = 2;
      tbCalibMonths.MaxLength        = 2;
      tbCalibMonths.Name             = "tbCalibMonths";
      tbCalibMonths.Size             = new Size(39, 24);
      tbCalibMonths.TabIndex         = 6;
      // 
      // lblMonths
      // 
      lblMonths.AutoSize = true;
      lblMonths.BackColor = Color.Transparent;
      lblMonths.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      lblMonths.ForeColor = SystemColors.ControlDarkDark;
      lblMonths.Location = new Point(417, 70);
      lblMonths.Name = "lblMonths";
      lblMonths.Size = new Size(47, 16);
      lblMonths.TabIndex = 224;
      lblMonths.Text = "months";
      // 
      // lblDevInfoCalibMonth
      // 
      lblDevInfoCalibMonth.AutoSize = true;
      lblDevInfoCalibMonth.BackColor = Color.Transparent;
      lblDevInfoCalibMonth.Font = new Font("Century Gothic", 9F, FontStyle.Bold);
      lblDevInfoCalibMonth.Location = new Point(288, 69);
      lblDevInfoCalibMonth.Name = "lblDevInfoCalibMonth";
      lblDevInfoCalibMonth.Size = new Size(80, 16);
      lblDevInfoCalibMonth.TabIndex = 222;
      lblDevInfoCalibMonth.Text = "Calib. valid.:";
      // 
      // cbDemo
      // 
      cbDemo.BackColor = SystemColors.Control;
      cbDemo.CheckAlign = ContentAlignment.MiddleCenter;
      cbDemo.Location = new Point(136, 177);
      cbDemo.Name = "cbDemo";
      cbDemo.Size = new Size(18, 18);
      cbDemo.TabIndex = 7;
      cbDemo.UseVisualStyleBackColor = false;
      // 
      // lblDevInfoDemo
      // 
      lblDevInfoDemo.AutoSize = true;
      lblDevInfoDemo.BackColor = Color.Transparent;
      lblDevInfoDemo.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblDevInfoDemo.Location = new Point(14, 177);
      lblDevInfoDemo.Name = "lblDevInfoDemo";
      lblDevInfoDemo.Size = new Size(46, 16);
      lblDevInfoDemo.TabIndex = 221;
      lblDevInfoDemo.Text = "Demo:";
      // 
      // btnEquipmentNoMinus
      // 
      btnEquipmentNoMinus.AutoSize = true;
      btnEquipmentNoMinus.BackColor = Color.DarkGray;
      btnEquipmentNoMinus.FlatStyle = FlatStyle.Flat;
      btnEquipmentNoMinus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      btnEquipmentNoMinus.ForeColor = Color.White;
      btnEquipmentNoMinus.Location = new Point(242, 37);
      btnEquipmentNoMinus.Margin = new Padding(0);
      btnEquipmentNoMinus.Name = "btnEquipmentNoMinus";
      btnEquipmentNoMinus.Size = new Size(25, 25);
      btnEquipmentNoMinus.TabIndex = 2;
      btnEquipmentNoMinus.Text = "-";
      btnEquipmentNoMinus.UseVisualStyleBackColor = false;
      btnEquipmentNoMinus.Click += btnEquipmentNoMinus_Click;
      // 
      // btnEquipmentNoPlus
      // 
      btnEquipmentNoPlus.AutoSize = true;
      btnEquipmentNoPlus.BackColor = Color.DarkGray;
      btnEquipmentNoPlus.FlatStyle = FlatStyle.Flat;
      btnEquipmentNoPlus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      btnEquipmentNoPlus.ForeColor = Color.White;
      btnEquipmentNoPlus.Location = new Point(216, 37);
      btnEquipmentNoPlus.Margin = new Padding(0);
      btnEquipmentNoPlus.Name = "btnEquipmentNoPlus";
      btnEquipmentNoPlus.Size = new Size(26, 25);
      btnEquipmentNoPlus.TabIndex = 1;
      btnEquipmentNoPlus.Text = "+";
      btnEquipmentNoPlus.UseVisualStyleBackColor = false;
      btnEquipmentNoPlus.Click += btnEquipmentNoPlus_Click;
      // 
      // lblFromExtranetDeviceComment
      // 
      lblFromExtranetDeviceComment.AutoSize = true;
      lblFromExtranetDeviceComment.BackColor = Color.Transparent;
      lblFromExtranetDeviceComment.Font = new Font("Century Gothic", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      lblFromExtranetDeviceComment.ForeColor = SystemColors.ControlDarkDark;
      lblFromExtranetDeviceComment.Location = new Point(397, 99);
      lblFromExtranetDeviceComment.Name = "lblFromExtranetDeviceComment";
      lblFromExtranetDeviceComment.Size = new Size(69, 13);
      lblFromExtranetDeviceComment.TabIndex = 208;
      lblFromExtranetDeviceComment.Text = "From Extranet";
      // 
      // lblFromExtranetCbDemo
      // 
      lblFromExtranetCbDemo.AutoSize = true;
      lblFromExtranetCbDemo.BackColor = Color.Transparent;
      lblFromExtranetCbDemo.Font = new Font("Century Gothic", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      lblFromExtranetCbDemo.ForeColor = SystemColors.ControlDarkDark;
      lblFromExtranetCbDemo.Location = new Point(215, 179);
      lblFromExtranetCbDemo.Name = "lblFromExtranetCbDemo";
      lblFromExtranetCbDemo.Size = new Size(69, 13);
      lblFromExtranetCbDemo.TabIndex = 207;
      lblFromExtranetCbDemo.Text = "From Extranet";
      // 
      // labelInfoValuesDevice
      // 
      labelInfoValuesDevice.AutoSize      = true;
      labelInfoValuesDevice.BackColor     = Color.Transparent;
      labelInfoValuesDevice.Font          = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      labelInfoValuesDevice.ForeColor     = Color.FromArgb(229, 119, 37);
      labelInfoValuesDevice.Location      = new Point(16, 234);
      labelInfoValuesDevice.Name          = "labelInfoValuesDevice";
      labelInfoValuesDevice.Padding       = new Padding(5, 0, 0, 0);
      labelInfoValuesDevice.Size          = new Size(296, 16);
      labelInfoValuesDevice.TabIndex      = 213;
      labelInfoValuesDevice.Text          = "Values used during the last registration to Extranet";
      labelInfoValuesDevice.Visible       = false;
      // 
      // lineSaveDevice
      // 
      lineSaveDevice.BorderStyle          = BorderStyle.FixedSingle;
      lineSaveDevice.Location             = new Point(19, 219);
      lineSaveDevice.Margin               = new Padding(0);
      lineSaveDevice.Name                 = "lineSaveDevice";
      lineSaveDevice.Size                 = new Size(625, 1);
      lineSaveDevice.TabIndex             = 212;
      // 
      // tbDeviceComment
      // 
      tbDeviceComment.AcceptsReturn       = true;
      tbDeviceComment.BackColor           = Color.White;
      tbDeviceComment.Font                = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbDeviceComment.Location            = new Point(291, 119);
      tbDeviceComment.Margin              = new Padding(0);
      tbDeviceComment.Multiline           = true;
      tbDeviceComment.Name                = "tbDeviceComment";
      tbDeviceComment.ScrollBars          = ScrollBars.Vertical;
      tbDeviceComment.Size                = new Size(173, 77);
      tbDeviceComment.TabIndex            = 7;
      // 
      // btnIdForm
      // 
      btnIdForm.Anchor                    = AnchorStyles.None;
      btnIdForm.AutoSize                  = true;
      btnIdForm.BackColor                 = Color.FromArgb(0, 99, 176);
      btnIdForm.FlatStyle                 = FlatStyle.Flat;
      btnIdForm.Font                      = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      btnIdForm.ForeColor                 = Color.White;
      btnIdForm.Location                  = new Point(374, 227);
      btnIdForm.Margin                    = new Padding(0);
      btnIdForm.Name                      = "btnIdForm";
      btnIdForm.Size                      = new Size(64, 30);
      btnIdForm.TabIndex                  = 8;
      btnIdForm.Text                      = "ID Form";
      btnIdForm.UseVisualStyleBackColor   = false;
      btnIdForm.Click                    += btnIdForm_Click;
      // 
      // tbDeviceCalibrated
      // 
      tbDeviceCalibrated.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbDeviceCalibrated.Location = new Point(375, 39);
      tbDeviceCalibrated.Margin = new Padding(2);
      tbDeviceCalibrated.Name = "tbDeviceCalibrated";
      tbDeviceCalibrated.ReadOnly = true;
      tbDeviceCalibrated.Size = new Size(89, 22);
      tbDeviceCalibrated.TabIndex = 8;
      tbDeviceCalibrated.TabStop = false;
      // 
      // lblDevInfoCompanyID
      // 
      lblDevInfoCompanyID.AutoSize = true;
      lblDevInfoCompanyID.BackColor = Color.Transparent;
      lblDevInfoCompanyID.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblDevInfoCompanyID.Location = new Point(14, 95);
      lblDevInfoCompanyID.Name = "lblDevInfoCompanyID";
      lblDevInfoCompanyID.Size = new Size(122, 16);
      lblDevInfoCompanyID.TabIndex = 17;
      lblDevInfoCompanyID.Text = "Assign to company:";
      // 
      // tbDeviceType
      // 
      tbDeviceType.BackColor = SystemColors.Control;
      tbDeviceType.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbDeviceType.Location = new Point(138, 65);
      tbDeviceType.Margin = new Padding(2);
      tbDeviceType.Name = "tbDeviceType";
      tbDeviceType.ReadOnly = true;
      tbDeviceType.Size = new Size(76, 22);
      tbDeviceType.TabIndex = 3;
      tbDeviceType.TabStop = false;
      // 
      // lblDevInfoGarraliaOrder
      // 
      lblDevInfoGarraliaOrder.AutoSize = true;
      lblDevInfoGarraliaOrder.BackColor = Color.Transparent;
      lblDevInfoGarraliaOrder.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblDevInfoGarraliaOrder.Location = new Point(14, 149);
      lblDevInfoGarraliaOrder.Name = "lblDevInfoGarraliaOrder";
      lblDevInfoGarraliaOrder.Size = new Size(81, 16);
      lblDevInfoGarraliaOrder.TabIndex = 173;
      lblDevInfoGarraliaOrder.Text = "GARRALIA order n°:";
      // 
      // lblFromExtranetGARRALIAOrder
      // 
      lblFromExtranetGARRALIAOrder.AutoSize = true;
      lblFromExtranetGARRALIAOrder.BackColor = Color.Transparent;
      lblFromExtranetGARRALIAOrder.Font = new Font("Century Gothic", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      lblFromExtranetGARRALIAOrder.ForeColor = SystemColors.ControlDarkDark;
      lblFromExtranetGARRALIAOrder.Location = new Point(215, 152);
      lblFromExtranetGARRALIAOrder.Name = "lblFromExtranetGARRALIAOrder";
      lblFromExtranetGARRALIAOrder.Size = new Size(69, 13);
      lblFromExtranetGARRALIAOrder.TabIndex = 206;
      lblFromExtranetGARRALIAOrder.Text = "From Extranet";
      // 
      // lblDevInfoCusPO
      // 
      lblDevInfoCusPO.AutoSize = true;
      lblDevInfoCusPO.BackColor = Color.Transparent;
      lblDevInfoCusPO.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblDevInfoCusPO.Location = new Point(14, 122);
      lblDevInfoCusPO.Name = "lblDevInfoCusPO";
      lblDevInfoCusPO.Size = new Size(118, 16);
      lblDevInfoCusPO.TabIndex = 16;
      lblDevInfoCusPO.Text = "Dealer/Cust. PO n°:";
      // 
      // lblFromExtranetPoNo
      // 
      lblFromExtranetPoNo.AutoSize = true;
      lblFromExtranetPoNo.BackColor = Color.Transparent;
      lblFromExtranetPoNo.Font = new Font("Century Gothic", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      lblFromExtranetPoNo.ForeColor = SystemColors.ControlDarkDark;
      lblFromExtranetPoNo.Location = new Point(215, 125);
      lblFromExtranetPoNo.Name = "lblFromExtranetPoNo";
      lblFromExtranetPoNo.Size = new Size(69, 13);
      lblFromExtranetPoNo.TabIndex = 205;
      lblFromExtranetPoNo.Text = "From Extranet";
      // 
      // lblDevInfoEqNo
      // 
      lblDevInfoEqNo.AutoSize = true;
      lblDevInfoEqNo.BackColor = Color.Transparent;
      lblDevInfoEqNo.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblDevInfoEqNo.Location = new Point(14, 42);
      lblDevInfoEqNo.Name = "lblDevInfoEqNo";
      lblDevInfoEqNo.Size = new Size(87, 16);
      lblDevInfoEqNo.TabIndex = 25;
      lblDevInfoEqNo.Text = "Equipment n°:";
      // 
      // tbGARRALIAOrderNo
      // 
      tbGARRALIAOrderNo.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbGARRALIAOrderNo.Location = new Point(138, 146);
      tbGARRALIAOrderNo.Mask = "00000000";
      tbGARRALIAOrderNo.Name = "tbGARRALIAOrderNo";
      tbGARRALIAOrderNo.Size = new Size(76, 22);
      tbGARRALIAOrderNo.TabIndex = 5;
      // 
      // tbAssignedCompanyID
      // 
      tbAssignedCompanyID.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbAssignedCompanyID.Location = new Point(138, 92);
      tbAssignedCompanyID.Mask = "000000";
      tbAssignedCompanyID.Name = "tbAssignedCompanyID";
      tbAssignedCompanyID.Size = new Size(76, 22);
      tbAssignedCompanyID.TabIndex = 3;
      // 
      // lblFromExtranetCompanyId
      // 
      lblFromExtranetCompanyId.AutoSize = true;
      lblFromExtranetCompanyId.BackColor = Color.Transparent;
      lblFromExtranetCompanyId.Font = new Font("Century Gothic", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      lblFromExtranetCompanyId.ForeColor = SystemColors.ControlDarkDark;
      lblFromExtranetCompanyId.Location = new Point(215, 98);
      lblFromExtranetCompanyId.Name = "lblFromExtranetCompanyId";
      lblFromExtranetCompanyId.Size = new Size(69, 13);
      lblFromExtranetCompanyId.TabIndex = 175;
      lblFromExtranetCompanyId.Text = "From Extranet";
      // 
      // tbPOno
      // 
      tbPOno.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbPOno.Location = new Point(138, 119);
      tbPOno.Margin = new Padding(2);
      tbPOno.Name = "tbPOno";
      tbPOno.Size = new Size(76, 22);
      tbPOno.TabIndex = 4;
      // 
      // lblDevInfoCalibEndDt
      // 
      lblDevInfoCalibEndDt.AutoSize = true;
      lblDevInfoCalibEndDt.BackColor = Color.Transparent;
      lblDevInfoCalibEndDt.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblDevInfoCalibEndDt.Location = new Point(288, 42);
      lblDevInfoCalibEndDt.Name = "lblDevInfoCalibEndDt";
      lblDevInfoCalibEndDt.Size = new Size(73, 16);
      lblDevInfoCalibEndDt.TabIndex = 167;
      lblDevInfoCalibEndDt.Text = "Calibrated:";
      // 
      // lblDevInfoDevType
      // 
      lblDevInfoDevType.AutoSize = true;
      lblDevInfoDevType.BackColor = Color.Transparent;
      lblDevInfoDevType.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      lblDevInfoDevType.Location = new Point(14, 68);
      lblDevInfoDevType.Name = "lblDevInfoDevType";
      lblDevInfoDevType.Size = new Size(82, 16);
      lblDevInfoDevType.TabIndex = 168;
      lblDevInfoDevType.Text = "Device type:";
      // 
      // tbEqNr
      // 
      tbEqNr.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbEqNr.Location = new Point(138, 39);
      tbEqNr.Mask = "000000000";
      tbEqNr.Name = "tbEqNr";
      tbEqNr.Size = new Size(76, 22);
      tbEqNr.TabIndex = 0;
      tbEqNr.TextChanged += tbEqNr_TextChanged;
      // 
      // gbInitStatusInfo
      // 
      gbInitStatusInfo.Anchor                               = AnchorStyles.None;
      gbInitStatusInfo.BorderStyle                          = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
      gbInitStatusInfo.ContentAreaAppearance.BackColor = SystemColors.Control;
      gbInitStatusInfo.ContentAreaAppearance.BorderColor = Color.Silver;
      gbInitStatusInfo.ContentPadding.Bottom = 3;
      gbInitStatusInfo.ContentPadding.Left = 3;
      gbInitStatusInfo.ContentPadding.Right = 3;
      gbInitStatusInfo.ContentPadding.Top = 3;
      gbInitStatusInfo.Controls.Add(picBoxSinuTestCalibratedStatusValue);
      gbInitStatusInfo.Controls.Add(label6);
      gbInitStatusInfo.Controls.Add(picBoxLifetimeWarrantyStatusValue);
      gbInitStatusInfo.Controls.Add(picBoxDeviceCalibratedStatusValue);
      gbInitStatusInfo.Controls.Add(labelLifetimeWarantyStaus);
      gbInitStatusInfo.Controls.Add(picBoxDeviceRegisteredStausValue);
      gbInitStatusInfo.Controls.Add(picBoxPcbRegisteredStausValue);
      gbInitStatusInfo.Controls.Add(labelDeviceRegisteredStau);
      gbInitStatusInfo.Controls.Add(labelPcbRegisteredStaus);
      gbInitStatusInfo.Controls.Add(labelDeviceCalibratedStaus);
      gbInitStatusInfo.Font = new Font("Century Gothic", 12F);
      gbInitStatusInfo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BorderTop;
      gbInitStatusInfo.Location = new Point(83, 575);
      gbInitStatusInfo.Name = "gbInitStatusInfo";
      gbInitStatusInfo.Size = new Size(1175, 78);
      gbInitStatusInfo.TabIndex = 2;
      gbInitStatusInfo.Text = "Status";
      // 
      // picBoxSinuTestCalibratedStatusValue
      // 
      picBoxSinuTestCalibratedStatusValue.BackColor = Color.Transparent;
      picBoxSinuTestCalibratedStatusValue.Image = (Image)resources.GetObject("picBoxSinuTestCalibratedStatusValue.Image");
      picBoxSinuTestCalibratedStatusValue.Location = new Point(1144, 44);
      picBoxSinuTestCalibratedStatusValue.Name = "picBoxSinuTestCalibratedStatusValue";
      picBoxSinuTestCalibratedStatusValue.Size = new Size(16, 16);
      picBoxSinuTestCalibratedStatusValue.SizeMode = PictureBoxSizeMode.Zoom;
      picBoxSinuTestCalibratedStatusValue.TabIndex = 151;
      picBoxSinuTestCalibratedStatusValue.TabStop = false;
      // 
      // label6
      // 
      label6.AutoSize = true;
      label6.BackColor = Color.Transparent;
      label6.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      label6.ForeColor = Color.Black;
      label6.Location = new Point(1024, 44);
      label6.Name = "label6";
      label6.Size = new Size(114, 16);
      label6.TabIndex = 150;
      label6.Text = "Sinutest calibrated";
      // 
      // picBoxLifetimeWarrantyStatusValue
      // 
      picBoxLifetimeWarrantyStatusValue.BackColor = Color.Transparent;
      picBoxLifetimeWarrantyStatusValue.Image = (Image)resources.GetObject("picBoxLifetimeWarrantyStatusValue.Image");
      picBoxLifetimeWarrantyStatusValue.Location = new Point(636, 44);
      picBoxLifetimeWarrantyStatusValue.Name = "picBoxLifetimeWarrantyStatusValue";
      picBoxLifetimeWarrantyStatusValue.Size = new Size(16, 16);
      picBoxLifetimeWarrantyStatusValue.SizeMode = PictureBoxSizeMode.Zoom;
      picBoxLifetimeWarrantyStatusValue.TabIndex = 149;
      picBoxLifetimeWarrantyStatusValue.TabStop = false;
      // 
      // picBoxDeviceCalibratedStatusValue
      // 
      picBoxDeviceCalibratedStatusValue.BackColor = Color.Transparent;
      picBoxDeviceCalibratedStatusValue.Image = (Image)resources.GetObject("picBoxDeviceCalibratedStatusValue.Image");
      picBoxDeviceCalibratedStatusValue.Location = new Point(889, 44);
      picBoxDeviceCalibratedStatusValue.Name = "picBoxDeviceCalibratedStatusValue";
      picBoxDeviceCalibratedStatusValue.Size = new Size(16, 16);
      picBoxDeviceCalibratedStatusValue.SizeMode = PictureBoxSizeMode.Zoom;
      picBoxDeviceCalibratedStatusValue.TabIndex = 147;
      picBoxDeviceCalibratedStatusValue.TabStop = false;
      // 
      // labelLifetimeWarantyStaus
      // 
      labelLifetimeWarantyStaus.AutoSize = true;
      labelLifetimeWarantyStaus.BackColor = Color.Transparent;
      labelLifetimeWarantyStaus.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      labelLifetimeWarantyStaus.ForeColor = Color.Black;
      labelLifetimeWarantyStaus.Location = new Point(481, 44);
      labelLifetimeWarantyStaus.Name = "labelLifetimeWarantyStaus";
      labelLifetimeWarantyStaus.Size = new Size(149, 16);
      labelLifetimeWarantyStaus.TabIndex = 148;
      labelLifetimeWarantyStaus.Text = "Device lifetime warranty";
      // 
      // picBoxDeviceRegisteredStausValue
      // 
      picBoxDeviceRegisteredStausValue.BackColor = Color.Transparent;
      picBoxDeviceRegisteredStausValue.Image = (Image)resources.GetObject("picBoxDeviceRegisteredStausValue.Image");
      picBoxDeviceRegisteredStausValue.Location = new Point(356, 44);
      picBoxDeviceRegisteredStausValue.Name = "picBoxDeviceRegisteredStausValue";
      picBoxDeviceRegisteredStausValue.Size = new Size(16, 16);
      picBoxDeviceRegisteredStausValue.SizeMode = PictureBoxSizeMode.Zoom;
      picBoxDeviceRegisteredStausValue.TabIndex = 146;
      picBoxDeviceRegisteredStausValue.TabStop = false;
      // 
      // picBoxPcbRegisteredStausValue
      // 
      picBoxPcbRegisteredStausValue.BackColor = Color.Transparent;
      picBoxPcbRegisteredStausValue.Image = (Image)resources.GetObject("picBoxPcbRegisteredStausValue.Image");
      picBoxPcbRegisteredStausValue.Location = new Point(113, 44);
      picBoxPcbRegisteredStausValue.Name = "picBoxPcbRegisteredStausValue";
      picBoxPcbRegisteredStausValue.Size = new Size(16, 16);
      picBoxPcbRegisteredStausValue.SizeMode = PictureBoxSizeMode.Zoom;
      picBoxPcbRegisteredStausValue.TabIndex = 145;
      picBoxPcbRegisteredStausValue.TabStop = false;
      // 
      // labelDeviceRegisteredStau
      // 
      labelDeviceRegisteredStau.AutoSize = true;
      labelDeviceRegisteredStau.BackColor = Color.Transparent;
      labelDeviceRegisteredStau.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      labelDeviceRegisteredStau.ForeColor = Color.Black;
      labelDeviceRegisteredStau.Location = new Point(238, 44);
      labelDeviceRegisteredStau.Name = "labelDeviceRegisteredStau";
      labelDeviceRegisteredStau.Size = new Size(112, 16);
      labelDeviceRegisteredStau.TabIndex = 142;
      labelDeviceRegisteredStau.Text = "Device registered";
      // 
      // labelPcbRegisteredStaus
      // 
      labelPcbRegisteredStaus.AutoSize = true;
      labelPcbRegisteredStaus.BackColor = Color.Transparent;
      labelPcbRegisteredStaus.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      labelPcbRegisteredStaus.ForeColor = Color.Black;
      labelPcbRegisteredStaus.Location = new Point(14, 44);
      labelPcbRegisteredStaus.Name = "labelPcbRegisteredStaus";
      labelPcbRegisteredStaus.Size = new Size(93, 16);
      labelPcbRegisteredStaus.TabIndex = 140;
      labelPcbRegisteredStaus.Text = "PCB registered";
      // 
      // labelDeviceCalibratedStaus
      // 
      labelDeviceCalibratedStaus.AutoSize = true;
      labelDeviceCalibratedStaus.BackColor = Color.Transparent;
      labelDeviceCalibratedStaus.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      labelDeviceCalibratedStaus.ForeColor = Color.Black;
      labelDeviceCalibratedStaus.Location = new Point(769, 44);
      labelDeviceCalibratedStaus.Name = "labelDeviceCalibratedStaus";
      labelDeviceCalibratedStaus.Size = new Size(114, 16);
      labelDeviceCalibratedStaus.TabIndex = 144;
      labelDeviceCalibratedStaus.Text = "Device calibrated";
      // 
      // ultraTabPageControlCalibration
      // 
      this.ultraTabPageControlCalibration.Controls.Add(this.tableLayoutPanelCalibration);
      this.ultraTabPageControlCalibration.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabPageControlCalibration.Name = "ultraTabPageControlCalibration";
      this.ultraTabPageControlCalibration.Size = new System.Drawing.Size(1358, 533);
      // 
      // tableLayoutPanelCalibration
      // 
      tableLayoutPanelCalibration.AutoScroll = true;
      tableLayoutPanelCalibration.AutoScrollMinSize = new Size(974, 50);
      tableLayoutPanelCalibration.BackColor = Color.White;
      tableLayoutPanelCalibration.ColumnCount = 1;
      tableLayoutPanelCalibration.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanelCalibration.Controls.Add(this.gbOrderInfo, 0, 0);
      tableLayoutPanelCalibration.Controls.Add(this.gbCalibration, 0, 1);
      tableLayoutPanelCalibration.Dock = DockStyle.Fill;
      tableLayoutPanelCalibration.Font = new Font("Century Gothic", 11.25F);
      tableLayoutPanelCalibration.Location = new Point(0, 0);
      tableLayoutPanelCalibration.Name = "tableLayoutPanelCalibration";
      tableLayoutPanelCalibration.Padding = new Padding(10);
      tableLayoutPanelCalibration.RowCount = 3;
      tableLayoutPanelCalibration.RowStyles.Add(new RowStyle());
      tableLayoutPanelCalibration.RowStyles.Add(new RowStyle());
      tableLayoutPanelCalibration.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      tableLayoutPanelCalibration.Size = new Size(1358, 533);
      tableLayoutPanelCalibration.TabIndex = 8;
      tableLayoutPanelCalibration.Visible = false;
      //
      // gbOrderInfo
      //
      gbOrderInfo.Anchor = AnchorStyles.None;
      gbOrderInfo.Appearance.BorderColor3DBase = Color.Red;
      gbOrderInfo.Appearance.BorderColor2 = Color.Red;
      gbOrderInfo.Appearance.BorderColor = Color.Red;
      gbOrderInfo.BorderStyle         = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
      gbOrderInfo.ContentAreaAppearance.BackColor = SystemColors.Control;
      gbOrderInfo.ContentAreaAppearance.BorderColor = Color.Silver;
      gbOrderInfo.Controls.Add(this.label2);
      gbOrderInfo.Controls.Add(this.btnCalibration);
      gbOrderInfo.Controls.Add(this.panel2);
      gbOrderInfo.Controls.Add(this.btnVerifFuncTest);
      gbOrderInfo.Controls.Add(this.btnFunctionalTest);
      gbOrderInfo.Controls.Add(this.chkDocPrintCalib);
      gbOrderInfo.Controls.Add(this.lblReport);
      gbOrderInfo.Controls.Add(this.lblActionsPrinter);
      gbOrderInfo.Controls.Add(this.comboBoxPrinter);
      gbOrderInfo.Controls.Add(this.chkDocPrintFuncTest);
      gbOrderInfo.Controls.Add(this.chkDocOpen);
      gbOrderInfo.Controls.Add(this.lblActionsAfterReport);
      gbOrderInfo.Controls.Add(this.txtReportDir);
      gbOrderInfo.Controls.Add(this.lblActionsSaveReport);
      gbOrderInfo.Controls.Add(this.btnReportPathBrowse);
      gbOrderInfo.Controls.Add(this.label18);
      gbOrderInfo.Controls.Add(this.txtDeviceKeyPO);
      gbOrderInfo.Controls.Add(this.txtOrderComment);
      gbOrderInfo.Controls.Add(this.lblActionsComments);
      gbOrderInfo.Controls.Add(this.lblActionsPoNo);
      gbOrderInfo.Font = new Font("Century Gothic", 12F);
      gbOrderInfo.HeaderAppearance.BackColor2 = Color.White;
      gbOrderInfo.HeaderAppearance.BackColor = Color.White;
      gbOrderInfo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BorderTop;
      gbOrderInfo.Location            = new Point(212, 14);
      gbOrderInfo.Margin              = new Padding(4);
      gbOrderInfo.Name = "gbOrderInfo";
      gbOrderInfo.Size = new Size(916, 286);
      gbOrderInfo.TabIndex = 37;
      gbOrderInfo.Text = "Report";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.BackColor = Color.Transparent;
      this.label2.Font = new Font("Century Gothic", 9F, FontStyle.Bold);
      this.label2.Location = new Point(140, 123);
      this.label2.Name = "label2";
      this.label2.Size = new Size(41, 16);
      this.label2.TabIndex = 432;
      this.label2.Text = "Print : ";
      // 
      // btnCalibration
      // 
      btnCalibration.Anchor = AnchorStyles.None;
      btnCalibration.BackColor = Color.FromArgb(0, 99, 176);
      btnCalibration.FlatStyle = FlatStyle.Flat;
      btnCalibration.Font      = new Font("Century Gothic", 9F);
      btnCalibration.ForeColor = Color.White;
      btnCalibration.Location = new Point(748, 235);
      btnCalibration.Name = "btnCalibration";
      btnCalibration.Size = new Size(150, 44);
      btnCalibration.TabIndex = 143;
      btnCalibration.Text = "Calibrate + FuncTest\r\n(price: calib. key)";
      btnCalibration.TextAlign = ContentAlignment.TopCenter;
      btnCalibration.UseVisualStyleBackColor = false;
      btnCalibration.Click += new System.EventHandler(this.btnInitCalibration_Click);
      // 
      // panel2
      // 
      this.panel2.BorderStyle = BorderStyle.FixedSingle;
      this.panel2.Location = new Point(13, 227);
      this.panel2.Margin = new Padding(0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new Size(885, 1);
      this.panel2.TabIndex = 431;
      // 
      // btnVerifFuncTest
      // 
      btnVerifFuncTest.Anchor = AnchorStyles.None;
      btnVerifFuncTest.BackColor = Color.FromArgb(0, 99, 176);
      btnVerifFuncTest.FlatStyle = FlatStyle.Flat;
      btnVerifFuncTest.Font      = new Font("Century Gothic", 9F);
      btnVerifFuncTest.ForeColor = Color.White;
      btnVerifFuncTest.Location = new Point(367, 235);
      btnVerifFuncTest.Name = "btnVerifFuncTest";
      btnVerifFuncTest.Size = new Size(135, 44);
      btnVerifFuncTest.TabIndex = 147;
      btnVerifFuncTest.Text = "Verify + FuncTest\r\n(free of charge)";
      btnVerifFuncTest.UseVisualStyleBackColor = false;
      btnVerifFuncTest.Click += new System.EventHandler(this.btnVerifFuncTest_Click);
      // 
      // btnFunctionalTest
      // 
      btnFunctionalTest.Anchor = AnchorStyles.None;
      btnFunctionalTest.BackColor = Color.FromArgb(0, 99, 176);
      btnFunctionalTest.FlatStyle = FlatStyle.Flat;
      btnFunctionalTest.Font      = new Font("Century Gothic", 9F);
      btnFunctionalTest.ForeColor = Color.White;
      btnFunctionalTest.Location = new Point(555, 235);
      btnFunctionalTest.Name = "btnFunctionalTest";
      btnFunctionalTest.Size = new Size(150, 44);
      btnFunctionalTest.TabIndex = 142;
      btnFunctionalTest.Text = "Functional test\r\n(free of charge)";
      btnFunctionalTest.TextAlign = ContentAlignment.TopCenter;
      btnFunctionalTest.UseVisualStyleBackColor = false;
      btnFunctionalTest.Click += new System.EventHandler(this.btnFunctionalTest_Click);
      //
      // chkDocPrintCalib
      //
      chkDocPrintCalib.AutoSize         = true;
      chkDocPrintCalib.BackColor        = Color.Transparent;
      chkDocPrintCalib.Font             = new Font("Century Gothic", 9F, FontStyle.Bold);
      chkDocPrintCalib.Location         = new Point(187, 151);
      chkDocPrintCalib.Name             = "chkDocPrintCalib";
      chkDocPrintCalib.Size             = new Size(91, 20);
      chkDocPrintCalib.TabIndex         = 429;
      chkDocPrintCalib.Text             = "Calibration";
      chkDocPrintCalib.UseVisualStyleBackColor = false;
      // 
      // lblReport
      // 
      lblReport.AutoSize              = true;
      lblReport.BackColor             = Color.Transparent;
      lblReport.Font                  = new Font("Century Gothic", 11F, FontStyle.Bold);
      lblReport.Location              = new Point(10, 39);
      lblReport.Name                  = "lblReport";
      lblReport.Size                  = new Size(113, 18);
      lblReport.TabIndex              = 428;
      lblReport.Text                  = "Report options";
      // 
      // lblActionsPrinter
      // 
      lblActionsPrinter.AutoSize      = true;
      lblActionsPrinter.BackColor     = Color.Transparent;
      lblActionsPrinter.Font          = new Font("Century Gothic", 9F, FontStyle.Bold);
      lblActionsPrinter.Location      = new Point(10, 182);
      lblActionsPrinter.Name          = "lblActionsPrinter";
      lblActionsPrinter.Size          = new Size(53, 16);
      lblActionsPrinter.TabIndex      = 427;
    }
  }
}
