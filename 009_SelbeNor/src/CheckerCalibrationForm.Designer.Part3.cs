using System;
using System.Windows.Forms;

namespace SelbeNor
{
    partial class CheckerCalibrationForm
    {
        /// <summary>
        /// Places the groups of the Equipment Info tab, fills the Device group and builds the
        /// Calibration tab (report and order inputs, the calibration table), and joins the
        /// handlers of those controls.
        /// </summary>
        private void InitializeComponentPart3()
        {
            // 
            // gbInitStatusInfo
            // 
            this.gbInitStatusInfo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.gbInitStatusInfo.Location = new System.Drawing.Point(143, 463);
            this.gbInitStatusInfo.Name = "gbInitStatusInfo";
            this.gbInitStatusInfo.Size = new System.Drawing.Size(1051, 66);
            this.gbInitStatusInfo.TabIndex = 501;
            this.gbInitStatusInfo.Text = "Status";
            // 
            // gbInitExtranetInfo
            // 
            this.gbInitExtranetInfo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.gbInitExtranetInfo.Location = new System.Drawing.Point(143, 266);
            this.gbInitExtranetInfo.Name = "gbInitExtranetInfo";
            this.gbInitExtranetInfo.Size = new System.Drawing.Size(1051, 192);
            this.gbInitExtranetInfo.TabIndex = 502;
            this.gbInitExtranetInfo.Text = "Extranet";
            // 
            // gbInitPcbInfo
            // 
            this.gbInitPcbInfo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.gbInitPcbInfo.Location = new System.Drawing.Point(3, 3);
            this.gbInitPcbInfo.Name = "gbInitPcbInfo";
            this.gbInitPcbInfo.Size = new System.Drawing.Size(522, 248);
            this.gbInitPcbInfo.TabIndex = 503;
            this.gbInitPcbInfo.Text = "PCB";
            // 
            // gbInitDeviceInfo
            // 
            this.gbInitDeviceInfo.Controls.Add(this.lblDevInfoEqNo);
            this.gbInitDeviceInfo.Controls.Add(this.tbEQ);
            this.gbInitDeviceInfo.Controls.Add(this.buttonEquipmentNoPlus);
            this.gbInitDeviceInfo.Controls.Add(this.buttonEquipmentNoMinus);
            this.gbInitDeviceInfo.Controls.Add(this.lblDevInfoDevType);
            this.gbInitDeviceInfo.Controls.Add(this.tbDeviceTypeValue);
            this.gbInitDeviceInfo.Controls.Add(this.lblDevInfoFirmware);
            this.gbInitDeviceInfo.Controls.Add(this.tbFirmware);
            this.gbInitDeviceInfo.Controls.Add(this.lblDevInfoCalibEndDt);
            this.gbInitDeviceInfo.Controls.Add(this.tbDeviceCalibEndDt);
            this.gbInitDeviceInfo.Controls.Add(this.lblDevInfoCusPO);
            this.gbInitDeviceInfo.Controls.Add(this.tbCusPO);
            this.gbInitDeviceInfo.Controls.Add(this.lblFromExtranetPoNo);
            this.gbInitDeviceInfo.Controls.Add(this.lblDevInfoGarraliaOrder);
            this.gbInitDeviceInfo.Controls.Add(this.tbGARRALIAOrderNo);
            this.gbInitDeviceInfo.Controls.Add(this.lblFromExtranetGARRALIAOrder);
            this.gbInitDeviceInfo.Controls.Add(this.lblDevInfoCompanyID);
            this.gbInitDeviceInfo.Controls.Add(this.tbAssignedCompanyID);
            this.gbInitDeviceInfo.Controls.Add(this.lblFromExtranetCompanyId);
            this.gbInitDeviceInfo.Controls.Add(this.lblDevInfoCalibMonth);
            this.gbInitDeviceInfo.Controls.Add(this.tbCalibMonth);
            this.gbInitDeviceInfo.Controls.Add(this.lblMonths);
            this.gbInitDeviceInfo.Controls.Add(this.lblDevInfoDemo);
            this.gbInitDeviceInfo.Controls.Add(this.cbDemo);
            this.gbInitDeviceInfo.Controls.Add(this.lblFromExtranetCbDemo);
            this.gbInitDeviceInfo.Controls.Add(this.lblDevInfoComment);
            this.gbInitDeviceInfo.Controls.Add(this.lblFromExtranetDeviceComment);
            this.gbInitDeviceInfo.Controls.Add(this.tbDeviceComment);
            this.gbInitDeviceInfo.Controls.Add(this.lineSaveDevice);
            this.gbInitDeviceInfo.Controls.Add(this.labelInfoValuesDevice);
            this.gbInitDeviceInfo.Controls.Add(this.buttonSaveDevice);
            this.gbInitDeviceInfo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.gbInitDeviceInfo.Location = new System.Drawing.Point(527, 3);
            this.gbInitDeviceInfo.Name = "gbInitDeviceInfo";
            this.gbInitDeviceInfo.Size = new System.Drawing.Size(522, 248);
            this.gbInitDeviceInfo.TabIndex = 504;
            this.gbInitDeviceInfo.Text = "Device";
            // 
            // lblDevInfoEqNo
            // 
            this.lblDevInfoEqNo.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblDevInfoEqNo.Location = new System.Drawing.Point(14, 43);
            this.lblDevInfoEqNo.Name = "lblDevInfoEqNo";
            this.lblDevInfoEqNo.Size = new System.Drawing.Size(88, 16);
            this.lblDevInfoEqNo.TabIndex = 505;
            this.lblDevInfoEqNo.Text = "Equipment n°:";
            // 
            // tbEQ
            // 
            this.tbEQ.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tbEQ.Location = new System.Drawing.Point(102, 40);
            this.tbEQ.Name = "tbEQ";
            this.tbEQ.Size = new System.Drawing.Size(100, 22);
            this.tbEQ.TabIndex = 506;
            this.tbEQ.Mask = "000000000";
            // 
            // buttonEquipmentNoPlus
            // 
            this.buttonEquipmentNoPlus.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.buttonEquipmentNoPlus.Location = new System.Drawing.Point(205, 39);
            this.buttonEquipmentNoPlus.Name = "buttonEquipmentNoPlus";
            this.buttonEquipmentNoPlus.Size = new System.Drawing.Size(26, 25);
            this.buttonEquipmentNoPlus.TabIndex = 507;
            this.buttonEquipmentNoPlus.Text = "+";
            // 
            // buttonEquipmentNoMinus
            // 
            this.buttonEquipmentNoMinus.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.buttonEquipmentNoMinus.Location = new System.Drawing.Point(231, 39);
            this.buttonEquipmentNoMinus.Name = "buttonEquipmentNoMinus";
            this.buttonEquipmentNoMinus.Size = new System.Drawing.Size(25, 25);
            this.buttonEquipmentNoMinus.TabIndex = 508;
            this.buttonEquipmentNoMinus.Text = "-";
            // 
            // lblDevInfoDevType
            // 
            this.lblDevInfoDevType.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblDevInfoDevType.Location = new System.Drawing.Point(270, 43);
            this.lblDevInfoDevType.Name = "lblDevInfoDevType";
            this.lblDevInfoDevType.Size = new System.Drawing.Size(40, 16);
            this.lblDevInfoDevType.TabIndex = 509;
            this.lblDevInfoDevType.Text = "Type:";
            // 
            // tbDeviceTypeValue
            // 
            this.tbDeviceTypeValue.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tbDeviceTypeValue.Location = new System.Drawing.Point(315, 40);
            this.tbDeviceTypeValue.Name = "tbDeviceTypeValue";
            this.tbDeviceTypeValue.Size = new System.Drawing.Size(195, 22);
            this.tbDeviceTypeValue.TabIndex = 510;
            this.tbDeviceTypeValue.ReadOnly = true;
            this.tbDeviceTypeValue.TabStop = false;
            // 
            // lblDevInfoFirmware
            // 
            this.lblDevInfoFirmware.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblDevInfoFirmware.Location = new System.Drawing.Point(14, 71);
            this.lblDevInfoFirmware.Name = "lblDevInfoFirmware";
            this.lblDevInfoFirmware.Size = new System.Drawing.Size(88, 16);
            this.lblDevInfoFirmware.TabIndex = 511;
            this.lblDevInfoFirmware.Text = "Firmware:";
            // 
            // tbFirmware
            // 
            this.tbFirmware.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tbFirmware.Location = new System.Drawing.Point(102, 68);
            this.tbFirmware.Name = "tbFirmware";
            this.tbFirmware.Size = new System.Drawing.Size(100, 22);
            this.tbFirmware.TabIndex = 512;
            this.tbFirmware.ReadOnly = true;
            this.tbFirmware.TabStop = false;
            // 
            // lblDevInfoCalibEndDt
            // 
            this.lblDevInfoCalibEndDt.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblDevInfoCalibEndDt.Location = new System.Drawing.Point(270, 71);
            this.lblDevInfoCalibEndDt.Name = "lblDevInfoCalibEndDt";
            this.lblDevInfoCalibEndDt.Size = new System.Drawing.Size(110, 16);
            this.lblDevInfoCalibEndDt.TabIndex = 513;
            this.lblDevInfoCalibEndDt.Text = "Calibrated until:";
            // 
            // tbDeviceCalibEndDt
            // 
            this.tbDeviceCalibEndDt.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tbDeviceCalibEndDt.Location = new System.Drawing.Point(385, 68);
            this.tbDeviceCalibEndDt.Name = "tbDeviceCalibEndDt";
            this.tbDeviceCalibEndDt.Size = new System.Drawing.Size(125, 22);
            this.tbDeviceCalibEndDt.TabIndex = 514;
            this.tbDeviceCalibEndDt.ReadOnly = true;
            this.tbDeviceCalibEndDt.TabStop = false;
            // 
            // lblDevInfoCusPO
            // 
            this.lblDevInfoCusPO.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblDevInfoCusPO.Location = new System.Drawing.Point(14, 99);
            this.lblDevInfoCusPO.Name = "lblDevInfoCusPO";
            this.lblDevInfoCusPO.Size = new System.Drawing.Size(88, 16);
            this.lblDevInfoCusPO.TabIndex = 515;
            this.lblDevInfoCusPO.Text = "Customer PO:";
            // 
            // tbCusPO
            // 
            this.tbCusPO.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tbCusPO.Location = new System.Drawing.Point(102, 96);
            this.tbCusPO.Name = "tbCusPO";
            this.tbCusPO.Size = new System.Drawing.Size(100, 22);
            this.tbCusPO.TabIndex = 516;
            // 
            // lblFromExtranetPoNo
            // 
            this.lblFromExtranetPoNo.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic);
            this.lblFromExtranetPoNo.Location = new System.Drawing.Point(205, 100);
            this.lblFromExtranetPoNo.Name = "lblFromExtranetPoNo";
            this.lblFromExtranetPoNo.Size = new System.Drawing.Size(62, 13);
            this.lblFromExtranetPoNo.TabIndex = 517;
            this.lblFromExtranetPoNo.Text = "From Extranet";
            // 
            // lblDevInfoGarraliaOrder
            // 
            this.lblDevInfoGarraliaOrder.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblDevInfoGarraliaOrder.Location = new System.Drawing.Point(14, 127);
            this.lblDevInfoGarraliaOrder.Name = "lblDevInfoGarraliaOrder";
            this.lblDevInfoGarraliaOrder.Size = new System.Drawing.Size(88, 16);
            this.lblDevInfoGarraliaOrder.TabIndex = 518;
            this.lblDevInfoGarraliaOrder.Text = "Order n°:";
            // 
            // tbGARRALIAOrderNo
            // 
            this.tbGARRALIAOrderNo.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tbGARRALIAOrderNo.Location = new System.Drawing.Point(102, 124);
            this.tbGARRALIAOrderNo.Name = "tbGARRALIAOrderNo";
            this.tbGARRALIAOrderNo.Size = new System.Drawing.Size(100, 22);
            this.tbGARRALIAOrderNo.TabIndex = 519;
            this.tbGARRALIAOrderNo.Mask = "000000";
            // 
            // lblFromExtranetGARRALIAOrder
            // 
            this.lblFromExtranetGARRALIAOrder.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic);
            this.lblFromExtranetGARRALIAOrder.Location = new System.Drawing.Point(205, 128);
            this.lblFromExtranetGARRALIAOrder.Name = "lblFromExtranetGARRALIAOrder";
            this.lblFromExtranetGARRALIAOrder.Size = new System.Drawing.Size(62, 13);
            this.lblFromExtranetGARRALIAOrder.TabIndex = 520;
            this.lblFromExtranetGARRALIAOrder.Text = "From Extranet";
            // 
            // lblDevInfoCompanyID
            // 
            this.lblDevInfoCompanyID.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblDevInfoCompanyID.Location = new System.Drawing.Point(14, 155);
            this.lblDevInfoCompanyID.Name = "lblDevInfoCompanyID";
            this.lblDevInfoCompanyID.Size = new System.Drawing.Size(88, 16);
            this.lblDevInfoCompanyID.TabIndex = 521;
            this.lblDevInfoCompanyID.Text = "Company ID:";
            // 
            // tbAssignedCompanyID
            // 
            this.tbAssignedCompanyID.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tbAssignedCompanyID.Location = new System.Drawing.Point(102, 152);
            this.tbAssignedCompanyID.Name = "tbAssignedCompanyID";
            this.tbAssignedCompanyID.Size = new System.Drawing.Size(100, 22);
            this.tbAssignedCompanyID.TabIndex = 522;
            this.tbAssignedCompanyID.Mask = "99999";
            // 
            // lblFromExtranetCompanyId
            // 
            this.lblFromExtranetCompanyId.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic);
            this.lblFromExtranetCompanyId.Location = new System.Drawing.Point(205, 156);
            this.lblFromExtranetCompanyId.Name = "lblFromExtranetCompanyId";
            this.lblFromExtranetCompanyId.Size = new System.Drawing.Size(62, 13);
            this.lblFromExtranetCompanyId.TabIndex = 523;
            this.lblFromExtranetCompanyId.Text = "From Extranet";
            // 
            // lblDevInfoCalibMonth
            // 
            this.lblDevInfoCalibMonth.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblDevInfoCalibMonth.Location = new System.Drawing.Point(14, 183);
            this.lblDevInfoCalibMonth.Name = "lblDevInfoCalibMonth";
            this.lblDevInfoCalibMonth.Size = new System.Drawing.Size(88, 16);
            this.lblDevInfoCalibMonth.TabIndex = 524;
            this.lblDevInfoCalibMonth.Text = "Calibration:";
            // 
            // tbCalibMonth
            // 
            this.tbCalibMonth.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tbCalibMonth.Location = new System.Drawing.Point(102, 180);
            this.tbCalibMonth.Name = "tbCalibMonth";
            this.tbCalibMonth.Size = new System.Drawing.Size(50, 24);
            this.tbCalibMonth.TabIndex = 525;
            this.tbCalibMonth.Items.AddRange(new object[] { "12", "13", "14", "15" });
            // 
            // lblMonths
            // 
            this.lblMonths.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblMonths.Location = new System.Drawing.Point(155, 183);
            this.lblMonths.Name = "lblMonths";
            this.lblMonths.Size = new System.Drawing.Size(60, 16);
            this.lblMonths.TabIndex = 526;
            this.lblMonths.Text = "months";
            // 
            // lblDevInfoDemo
            // 
            this.lblDevInfoDemo.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblDevInfoDemo.Location = new System.Drawing.Point(270, 183);
            this.lblDevInfoDemo.Name = "lblDevInfoDemo";
            this.lblDevInfoDemo.Size = new System.Drawing.Size(45, 16);
            this.lblDevInfoDemo.TabIndex = 527;
            this.lblDevInfoDemo.Text = "Demo:";
            // 
            // cbDemo
            // 
            this.cbDemo.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.cbDemo.Location = new System.Drawing.Point(318, 183);
            this.cbDemo.Name = "cbDemo";
            this.cbDemo.Size = new System.Drawing.Size(16, 16);
            this.cbDemo.TabIndex = 528;
            // 
            // lblFromExtranetCbDemo
            // 
            this.lblFromExtranetCbDemo.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic);
            this.lblFromExtranetCbDemo.Location = new System.Drawing.Point(340, 184);
            this.lblFromExtranetCbDemo.Name = "lblFromExtranetCbDemo";
            this.lblFromExtranetCbDemo.Size = new System.Drawing.Size(62, 13);
            this.lblFromExtranetCbDemo.TabIndex = 529;
            this.lblFromExtranetCbDemo.Text = "From Extranet";
            // 
            // lblDevInfoComment
            // 
            this.lblDevInfoComment.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblDevInfoComment.Location = new System.Drawing.Point(270, 99);
            this.lblDevInfoComment.Name = "lblDevInfoComment";
            this.lblDevInfoComment.Size = new System.Drawing.Size(62, 16);
            this.lblDevInfoComment.TabIndex = 530;
            this.lblDevInfoComment.Text = "Comment:";
            // 
            // lblFromExtranetDeviceComment
            // 
            this.lblFromExtranetDeviceComment.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic);
            this.lblFromExtranetDeviceComment.Location = new System.Drawing.Point(335, 100);
            this.lblFromExtranetDeviceComment.Name = "lblFromExtranetDeviceComment";
            this.lblFromExtranetDeviceComment.Size = new System.Drawing.Size(62, 13);
            this.lblFromExtranetDeviceComment.TabIndex = 531;
            this.lblFromExtranetDeviceComment.Text = "From Extranet";
            // 
            // tbDeviceComment
            // 
            this.tbDeviceComment.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tbDeviceComment.Location = new System.Drawing.Point(270, 118);
            this.tbDeviceComment.Name = "tbDeviceComment";
            this.tbDeviceComment.Size = new System.Drawing.Size(240, 56);
            this.tbDeviceComment.TabIndex = 532;
            this.tbDeviceComment.Multiline = true;
            this.tbDeviceComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // lineSaveDevice
            // 
            this.lineSaveDevice.Location = new System.Drawing.Point(17, 209);
            this.lineSaveDevice.Name = "lineSaveDevice";
            this.lineSaveDevice.Size = new System.Drawing.Size(492, 1);
            this.lineSaveDevice.TabIndex = 533;
            this.lineSaveDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // labelInfoValuesDevice
            // 
            this.labelInfoValuesDevice.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic);
            this.labelInfoValuesDevice.Location = new System.Drawing.Point(14, 221);
            this.labelInfoValuesDevice.Name = "labelInfoValuesDevice";
            this.labelInfoValuesDevice.Size = new System.Drawing.Size(291, 16);
            this.labelInfoValuesDevice.TabIndex = 534;
            this.labelInfoValuesDevice.Text = "Values used during the last registration to Extranet";
            // 
            // btnForceWriteDevice
            // 
            this.btnForceWriteDevice.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btnForceWriteDevice.Location = new System.Drawing.Point(391, 216);
            this.btnForceWriteDevice.Name = "btnForceWriteDevice";
            this.btnForceWriteDevice.Size = new System.Drawing.Size(58, 30);
            this.btnForceWriteDevice.TabIndex = 535;
            this.btnForceWriteDevice.Text = "Write";
            // 
            // buttonSaveDevice
            // 
            this.buttonSaveDevice.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.buttonSaveDevice.Location = new System.Drawing.Point(452, 216);
            this.buttonSaveDevice.Name = "buttonSaveDevice";
            this.buttonSaveDevice.Size = new System.Drawing.Size(58, 30);
            this.buttonSaveDevice.TabIndex = 536;
            this.buttonSaveDevice.Text = "Save";
            // 
            // ultraTabPageControlCalibration
            // 
            this.ultraTabPageControlCalibration.Controls.Add(this.tableLayoutCalibration);
            this.ultraTabPageControlCalibration.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControlCalibration.Name = "ultraTabPageControlCalibration";
            this.ultraTabPageControlCalibration.Size = new System.Drawing.Size(1355, 520);
            // 
            // tableLayoutCalibration
            // 
            this.tableLayoutCalibration.ColumnCount = 1;
            this.tableLayoutCalibration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutCalibration.Controls.Add(this.gbDealerActions, 0, 0);
            this.tableLayoutCalibration.Controls.Add(this.gbCalibration, 0, 1);
            this.tableLayoutCalibration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutCalibration.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutCalibration.Name = "tableLayoutCalibration";
            this.tableLayoutCalibration.RowCount = 2;
            this.tableLayoutCalibration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tableLayoutCalibration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutCalibration.Size = new System.Drawing.Size(1355, 520);
            this.tableLayoutCalibration.TabIndex = 0;
            // 
            // gbDealerActions
            // 
            this.gbDealerActions.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.gbDealerActions.Controls.Add(this.lblActionsSaveReport);
            this.gbDealerActions.Controls.Add(this.txtReportDir);
            this.gbDealerActions.Controls.Add(this.buttonReportPathBrowse);
            this.gbDealerActions.Controls.Add(this.lblActionsAfterReport);
            this.gbDealerActions.Controls.Add(this.checkBoxDocOpen);
            this.gbDealerActions.Controls.Add(this.checkBoxDocPrint);
            this.gbDealerActions.Controls.Add(this.lblActionsPrinter);
            this.gbDealerActions.Controls.Add(this.comboBoxPrinter);
            this.gbDealerActions.Controls.Add(this.lblReport);
            this.gbDealerActions.Controls.Add(this.panel1);
            this.gbDealerActions.Controls.Add(this.label1);
            this.gbDealerActions.Controls.Add(this.lblActionsPoNo);
            this.gbDealerActions.Controls.Add(this.tbOrderDealerPo);
            this.gbDealerActions.Controls.Add(this.lblActionsComments);
            this.gbDealerActions.Controls.Add(this.tbOrderComment);
            this.gbDealerActions.Controls.Add(this.label2);
            this.gbDealerActions.Controls.Add(this.lblWarningActions);
            this.gbDealerActions.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.gbDealerActions.Location = new System.Drawing.Point(206, 3);
            this.gbDealerActions.Name = "gbDealerActions";
            this.gbDealerActions.Size = new System.Drawing.Size(943, 106);
            this.gbDealerActions.TabIndex = 537;
            this.gbDealerActions.Text = "Report and order";
            this.gbDealerActions.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // lblActionsSaveReport
            // 
            this.lblActionsSaveReport.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblActionsSaveReport.Location = new System.Drawing.Point(14, 28);
            this.lblActionsSaveReport.Name = "lblActionsSaveReport";
            this.lblActionsSaveReport.Size = new System.Drawing.Size(90, 16);
            this.lblActionsSaveReport.TabIndex = 538;
            this.lblActionsSaveReport.Text = "Save report in:";
            // 
            // txtReportDir
            // 
            this.txtReportDir.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.txtReportDir.Location = new System.Drawing.Point(110, 25);
            this.txtReportDir.Name = "txtReportDir";
            this.txtReportDir.Size = new System.Drawing.Size(300, 22);
            this.txtReportDir.TabIndex = 539;
            // 
            // buttonReportPathBrowse
            // 
            this.buttonReportPathBrowse.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.buttonReportPathBrowse.Location = new System.Drawing.Point(413, 24);
            this.buttonReportPathBrowse.Name = "buttonReportPathBrowse";
            this.buttonReportPathBrowse.Size = new System.Drawing.Size(30, 24);
            this.buttonReportPathBrowse.TabIndex = 540;
            this.buttonReportPathBrowse.Text = "...";
            // 
            // lblActionsAfterReport
            // 
            this.lblActionsAfterReport.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblActionsAfterReport.Location = new System.Drawing.Point(14, 56);
            this.lblActionsAfterReport.Name = "lblActionsAfterReport";
            this.lblActionsAfterReport.Size = new System.Drawing.Size(90, 16);
            this.lblActionsAfterReport.TabIndex = 541;
            this.lblActionsAfterReport.Text = "After report:";
            // 
            // checkBoxDocOpen
            // 
            this.checkBoxDocOpen.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.checkBoxDocOpen.Location = new System.Drawing.Point(110, 55);
            this.checkBoxDocOpen.Name = "checkBoxDocOpen";
            this.checkBoxDocOpen.Size = new System.Drawing.Size(70, 20);
            this.checkBoxDocOpen.TabIndex = 542;
            this.checkBoxDocOpen.Text = "Open";
            // 
            // checkBoxDocPrint
            // 
            this.checkBoxDocPrint.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.checkBoxDocPrint.Location = new System.Drawing.Point(185, 55);
            this.checkBoxDocPrint.Name = "checkBoxDocPrint";
            this.checkBoxDocPrint.Size = new System.Drawing.Size(70, 20);
            this.checkBoxDocPrint.TabIndex = 543;
            this.checkBoxDocPrint.Text = "Print";
            // 
            // lblActionsPrinter
            // 
            this.lblActionsPrinter.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblActionsPrinter.Location = new System.Drawing.Point(260, 56);
            this.lblActionsPrinter.Name = "lblActionsPrinter";
            this.lblActionsPrinter.Size = new System.Drawing.Size(55, 16);
            this.lblActionsPrinter.TabIndex = 544;
            this.lblActionsPrinter.Text = "Printer:";
            // 
            // comboBoxPrinter
            // 
            this.comboBoxPrinter.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.comboBoxPrinter.Location = new System.Drawing.Point(318, 53);
            this.comboBoxPrinter.Name = "comboBoxPrinter";
            this.comboBoxPrinter.Size = new System.Drawing.Size(200, 24);
            this.comboBoxPrinter.TabIndex = 545;
            this.comboBoxPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblReport
            // 
            this.lblReport.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic);
            this.lblReport.Location = new System.Drawing.Point(14, 84);
            this.lblReport.Name = "lblReport";
            this.lblReport.Size = new System.Drawing.Size(420, 16);
            this.lblReport.TabIndex = 546;
            this.lblReport.Text = "The calibration report is a Word document made from the template.";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(540, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 80);
            this.panel1.TabIndex = 547;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic);
            this.label1.Location = new System.Drawing.Point(555, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(380, 16);
            this.label1.TabIndex = 548;
            this.label1.Text = "The PO number and comment go with the calibration key.";
            // 
            // lblActionsPoNo
            // 
            this.lblActionsPoNo.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblActionsPoNo.Location = new System.Drawing.Point(555, 28);
            this.lblActionsPoNo.Name = "lblActionsPoNo";
            this.lblActionsPoNo.Size = new System.Drawing.Size(80, 16);
            this.lblActionsPoNo.TabIndex = 549;
            this.lblActionsPoNo.Text = "PO n°:";
            // 
            // tbOrderDealerPo
            // 
            this.tbOrderDealerPo.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tbOrderDealerPo.Location = new System.Drawing.Point(640, 25);
            this.tbOrderDealerPo.Name = "tbOrderDealerPo";
            this.tbOrderDealerPo.Size = new System.Drawing.Size(150, 22);
            this.tbOrderDealerPo.TabIndex = 550;
            // 
            // lblActionsComments
            // 
            this.lblActionsComments.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblActionsComments.Location = new System.Drawing.Point(555, 56);
            this.lblActionsComments.Name = "lblActionsComments";
            this.lblActionsComments.Size = new System.Drawing.Size(80, 16);
            this.lblActionsComments.TabIndex = 551;
            this.lblActionsComments.Text = "Comment:";
            // 
            // tbOrderComment
            // 
            this.tbOrderComment.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tbOrderComment.Location = new System.Drawing.Point(640, 53);
            this.tbOrderComment.Name = "tbOrderComment";
            this.tbOrderComment.Size = new System.Drawing.Size(290, 22);
            this.tbOrderComment.TabIndex = 552;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic);
            this.label2.Location = new System.Drawing.Point(800, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 16);
            this.label2.TabIndex = 553;
            this.label2.Text = "";
            // 
            // lblWarningActions
            // 
            this.lblWarningActions.Font = new System.Drawing.Font("Century Gothic", 6.75F, System.Drawing.FontStyle.Italic);
            this.lblWarningActions.Location = new System.Drawing.Point(14, 2);
            this.lblWarningActions.Name = "lblWarningActions";
            this.lblWarningActions.Size = new System.Drawing.Size(700, 16);
            this.lblWarningActions.TabIndex = 554;
            this.lblWarningActions.Text = "The SinuTest must be ready and linked to the device, and the PCB and device registered.";
            this.lblWarningActions.ForeColor = System.Drawing.Color.Red;
            this.lblWarningActions.Visible = false;
            // 
            // gbCalibration
            // 
            this.gbCalibration.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.gbCalibration.Controls.Add(this.tableLayoutPnlCalibration);
            this.gbCalibration.Controls.Add(this.panel4);
            this.gbCalibration.Controls.Add(this.label109);
            this.gbCalibration.Controls.Add(this.buttonCalib);
            this.gbCalibration.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.gbCalibration.Location = new System.Drawing.Point(206, 115);
            this.gbCalibration.Name = "gbCalibration";
            this.gbCalibration.Size = new System.Drawing.Size(943, 390);
            this.gbCalibration.TabIndex = 555;
            this.gbCalibration.Text = "Calibration";
            this.gbCalibration.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // tableLayoutPnlCalibration
            // 
            this.tableLayoutPnlCalibration.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPnlCalibration.ColumnCount = 6;
            for (int i = 0; i < 6; i++)
                this.tableLayoutPnlCalibration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain, 0, 0);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli, 1, 0);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue, 2, 0);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp, 3, 0);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt, 4, 0);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt, 5, 0);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain0, 0, 1);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli0, 1, 1);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue100, 2, 1);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp0, 3, 1);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt0, 4, 1);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt0, 5, 1);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain6, 0, 2);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli6, 1, 2);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue94, 2, 2);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp6, 3, 2);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt6, 4, 2);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt6, 5, 2);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain12, 0, 3);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli12, 1, 3);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue88, 2, 3);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp12, 3, 3);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt12, 4, 3);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt12, 5, 3);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain18, 0, 4);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli18, 1, 4);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue82, 2, 4);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp18, 3, 4);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt18, 4, 4);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt18, 5, 4);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain24, 0, 5);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli24, 1, 5);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue76, 2, 5);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp24, 3, 5);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt24, 4, 5);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt24, 5, 5);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain30, 0, 6);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli30, 1, 6);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue70, 2, 6);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp30, 3, 6);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt30, 4, 6);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt30, 5, 6);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain36, 0, 7);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli36, 1, 7);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue64, 2, 7);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp36, 3, 7);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt36, 4, 7);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt36, 5, 7);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain42, 0, 8);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli42, 1, 8);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue58, 2, 8);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp42, 3, 8);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt42, 4, 8);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt42, 5, 8);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain48, 0, 9);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli48, 1, 9);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue52, 2, 9);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp48, 3, 9);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt48, 4, 9);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt48, 5, 9);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain54, 0, 10);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli54, 1, 10);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue46, 2, 10);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp54, 3, 10);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt54, 4, 10);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt54, 5, 10);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain60, 0, 11);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli60, 1, 11);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValue40, 2, 11);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp60, 3, 11);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt60, 4, 11);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt60, 5, 11);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain66, 0, 12);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli66, 1, 12);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValues34, 2, 12);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp66, 3, 12);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt66, 4, 12);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt66, 5, 12);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblGain72, 0, 13);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAmpli72, 1, 13);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblExpectedValues28, 2, 13);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblComp72, 3, 13);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblBeforeInt72, 4, 13);
            this.tableLayoutPnlCalibration.Controls.Add(this.lblAfterInt72, 5, 13);
            this.tableLayoutPnlCalibration.Location = new System.Drawing.Point(16, 30);
            this.tableLayoutPnlCalibration.Name = "tableLayoutPnlCalibration";
            this.tableLayoutPnlCalibration.RowCount = 14;
            this.tableLayoutPnlCalibration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            for (int i = 0; i < 13; i++)
                this.tableLayoutPnlCalibration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPnlCalibration.Size = new System.Drawing.Size(912, 300);
            this.tableLayoutPnlCalibration.TabIndex = 556;
            // 
            // lblExpectedValue64
            // 
            this.lblExpectedValue64.AutoSize = true;
            this.lblExpectedValue64.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValue64.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue64.Name = "lblExpectedValue64";
            this.lblExpectedValue64.Text = "64";
            this.lblExpectedValue64.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValue58
            // 
            this.lblExpectedValue58.AutoSize = true;
            this.lblExpectedValue58.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValue58.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue58.Name = "lblExpectedValue58";
            this.lblExpectedValue58.Text = "58";
            this.lblExpectedValue58.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValue52
            // 
            this.lblExpectedValue52.AutoSize = true;
            this.lblExpectedValue52.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValue52.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue52.Name = "lblExpectedValue52";
            this.lblExpectedValue52.Text = "52";
            this.lblExpectedValue52.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValue46
            // 
            this.lblExpectedValue46.AutoSize = true;
            this.lblExpectedValue46.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValue46.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue46.Name = "lblExpectedValue46";
            this.lblExpectedValue46.Text = "46";
            this.lblExpectedValue46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValue40
            // 
            this.lblExpectedValue40.AutoSize = true;
            this.lblExpectedValue40.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValue40.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue40.Name = "lblExpectedValue40";
            this.lblExpectedValue40.Text = "40";
            this.lblExpectedValue40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValues34
            // 
            this.lblExpectedValues34.AutoSize = true;
            this.lblExpectedValues34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValues34.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValues34.Name = "lblExpectedValues34";
            this.lblExpectedValues34.Text = "34";
            this.lblExpectedValues34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValues28
            // 
            this.lblExpectedValues28.AutoSize = true;
            this.lblExpectedValues28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValues28.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValues28.Name = "lblExpectedValues28";
            this.lblExpectedValues28.Text = "28";
            this.lblExpectedValues28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // handlers
            // 
            this.btnForceWriteDevice.Click += new System.EventHandler(this.btnForceWriteDevice_Click);
            this.buttonEquipmentNoPlus.Click += new System.EventHandler(this.buttonEquipmentNoPlus_Click);
            this.buttonEquipmentNoMinus.Click += new System.EventHandler(this.buttonEquipmentNoMinus_Click);
            this.buttonSaveDevice.Click += new System.EventHandler(this.buttonSaveDevice_Click);
            this.buttonReportPathBrowse.Click += new System.EventHandler(this.buttonReportPathBrowse_Click);
            this.checkBoxDocOpen.CheckedChanged += new System.EventHandler(this.checkBoxDocOpen_CheckedChanged);
            this.checkBoxDocPrint.CheckedChanged += new System.EventHandler(this.checkBoxDocPrint_CheckedChanged);
            this.comboBoxPrinter.SelectedIndexChanged += new System.EventHandler(this.comboBoxPrinter_SelectedIndexChanged);
            this.comboBoxPrinter.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.ComboBoxPrinter_MouseWheel);
            this.tbCalibMonth.TextChanged += new System.EventHandler(this.tbCalibMonth_TextChanged);
            this.tbEQ.TextChanged += new System.EventHandler(this.tbEQ_TextChanged);
        }
    }
}
