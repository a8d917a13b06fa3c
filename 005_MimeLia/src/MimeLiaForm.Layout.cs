/*
 * Builds the window's controls in seven parts run in a fixed order, placing most of them through
 * PlaceControl. The connection pictures go five to a row, 180 px apart and 60 px between rows, so
 * picture 6 lands at (220, 150). The calibration table gets a header row and seven read-only rows
 * of four value cells each, and part 5 also wires the click handlers.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MimeLia
{
    public partial class MimeLiaForm
    {
        /// <summary>
        /// Method: Initialize components. The controls are created in part 1, set up in parts 2 to 6
        /// and the layout resumed in part 7.
        /// </summary>
        private void InitializeComponent()
        {
            InitializeComponentPart1();
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
            InitializeComponentPart7();
        }

        /// <summary>Puts a control into its container at the given place.</summary>
        private static void PlaceControl(Control parent, Control control, int x, int y, int width, int height, string text = null)
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            // A null text leaves the control's current text as it is, while an empty string would
            // clear it.
            if (text != null)
                control.Text = text;
            parent.Controls.Add(control);
        }

        /// <summary>
        /// The tab pages' containers: the connection page, the equipment page (PCB, device, Extranet
        /// info, status, assignment) and the group boxes' children.
        /// </summary>
        private void InitializeComponentPart3()
        {
            Font font = new Font("Century Gothic", 9F);
            // 
            // splitContainer1 panels, tab pages
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ultraTabControlCenter);
            this.splitContainer1.Panel2.Controls.Add(this.tabControlLog);
            this.ultraTabPageConnection.Name = "ultraTabPageConnection";
            this.ultraTabPageEquipmentInfo.Name = "ultraTabPageEquipmentInfo";
            this.ultraTabPageActions.Name = "ultraTabPageActions";
            this.ultraTabPageEquipmentInfo.AutoScroll = true;
            // 
            // ultraTabPageConnection: the link pictures (PC - Extranet, PC - SDT340, PC - SinuTest, SinuTest - SDT340)
            // 
            this.lblConnectionInfo.Font = new Font("Century Gothic", 11.25F);
            this.lblConnectionInfo.Name = "lblConnectionInfo";
            PlaceControl(this.ultraTabPageConnection, this.lblConnectionInfo, 40, 20, 900, 48, "Plug the SDT340 on the PC (USB network link) and on the SinuTest (black and red lemo), plug the SinuTest on a serial port, then press Connect.");
            PictureBox[] pictures = { this.imageComPCWWW, this.imageComDevicePC, this.imageComSinutestPC, this.imageComSinutestDevice, this.pictureBoxSDTDeviceConnection, this.pb340ConnectionInfo, this.pbSinutestConnectionInfo, this.pbLemoConnectionInfo, this.picLoadingSDT340, this.picLoadingSinutest };
            string[] pictureTexts = { "PC - Extranet", "PC - SDT340", "PC - SinuTest", "SinuTest - SDT340", "SDT340", "SDT340 link", "SinuTest link", "Lemo link", "", "" };
            for (int i = 0; i < pictures.Length; i++)
            {
                pictures[i].SizeMode = PictureBoxSizeMode.CenterImage;
                pictures[i].Image = i < 4 ? global::MimeLia.Properties.Resources.status_unchecked : null;
                PlaceControl(this.ultraTabPageConnection, pictures[i], 40 + (i % 5) * 180, 90 + (i / 5) * 60, 24, 24);
                if (pictureTexts[i] != string.Empty)
                {
                    Label caption = new Label();
                    caption.Font = font;
                    PlaceControl(this.ultraTabPageConnection, caption, 68 + (i % 5) * 180, 94 + (i / 5) * 60, 140, 20, pictureTexts[i]);
                }
            }
            this.imageComPCWWW.Image = global::MimeLia.Properties.Resources.status_checked;
            // 
            // tableLayoutEquipInfo: the equipment page's groups one under the other
            // 
            this.tableLayoutEquipInfo.AutoSize = true;
            this.tableLayoutEquipInfo.ColumnCount = 1;
            this.tableLayoutEquipInfo.Location = new Point(83, 0);
            this.tableLayoutEquipInfo.Name = "tableLayoutEquipInfo";
            this.tableLayoutEquipInfo.Controls.Add(this.gbSinutestInfo, 0, 0);
            this.tableLayoutEquipInfo.Controls.Add(this.gbInitInfo, 0, 1);
            this.tableLayoutEquipInfo.Controls.Add(this.gbInitExtranetInfo, 0, 2);
            this.tableLayoutEquipInfo.Controls.Add(this.gbInitStatusInfo, 0, 3);
            this.tableLayoutEquipInfo.Controls.Add(this.gbInitCompanyInfo, 0, 4);
            this.ultraTabPageEquipmentInfo.Controls.Add(this.tableLayoutEquipInfo);
            this.gbSinutestInfo.Name = "gbSinutestInfo";
            this.gbSinutestInfo.Text = "SinuTest";
            this.gbSinutestInfo.Font = new Font("Century Gothic", 12F);
            this.gbSinutestInfo.Size = new Size(1175, 60);
            this.lblSinutestInfo.Font = font;
            this.lblSinutestInfo.Name = "lblSinutestInfo";
            PlaceControl(this.gbSinutestInfo, this.lblSinutestInfo, 14, 28, 1100, 20, "-");
            this.gbInitInfo.Name = "gbInitInfo";
            this.gbInitInfo.Text = "SDT340";
            this.gbInitInfo.Font = new Font("Century Gothic", 12F);
            this.gbInitInfo.Size = new Size(1175, 310);
            PlaceControl(this.gbInitInfo, this.gbInitPCB, 6, 28, 360, 275, "PCB");
            PlaceControl(this.gbInitInfo, this.gbInitDevice, 372, 28, 795, 275, "Device");
            this.gbInitPCB.Name = "gbInitPCB";
            this.gbInitDevice.Name = "gbInitDevice";
            // 
            // gbInitPCB: PCB number and batch, written into the device and registered on the Extranet
            // 
            Label[] pcbLabels = { this.lblPcbSerialId, this.lblPcbNo, this.lblBatchNo, this.lblBatchMonth, this.lblBatchYear, this.lblPcbComment };
            string[] pcbTexts = { "PCB serial id:", "PCB n°:", "Batch n°:", "Batch month:", "Batch year:", "Comment:" };
            Control[] pcbInputs = { this.tbPcbSerialId, this.tbPcbNo, this.tbBatchNo, this.tbBatchMonth, this.tbBatchYear, this.tbPcbComment };
            for (int i = 0; i < pcbLabels.Length; i++)
            {
                pcbLabels[i].Font = font;
                pcbInputs[i].Font = font;
                PlaceControl(this.gbInitPCB, pcbLabels[i], 14, 42 + i * 30, 110, 16, pcbTexts[i]);
                PlaceControl(this.gbInitPCB, pcbInputs[i], 130, 39 + i * 30, i == 0 || i == 5 ? 200 : 76, 22);
            }
            this.tbPcbSerialId.ReadOnly = true;
            this.tbPcbNo.Mask = "000000";
            this.tbPcbNo.Name = "tbPcbNo";
            this.tbBatchNo.Name = "tbBatchNo";
            this.tbBatchMonth.Name = "tbBatchMonth";
            this.tbBatchYear.Name = "tbBatchYear";
            this.tbPcbComment.Name = "tbPcbComment";
            Button[] pcbButtons = { this.writePcbBtn, this.savePcbBtn };
            string[] pcbButtonTexts = { "Write", "Save" };
            for (int i = 0; i < pcbButtons.Length; i++)
            {
                pcbButtons[i].BackColor = Color.FromArgb(0, 99, 176);
                pcbButtons[i].FlatStyle = FlatStyle.Flat;
                pcbButtons[i].Font = font;
                pcbButtons[i].ForeColor = Color.White;
                PlaceControl(this.gbInitPCB, pcbButtons[i], 130 + i * 80, 229, 70, 30, pcbButtonTexts[i]);
            }
            this.writePcbBtn.Name = "writePcbBtn";
            this.savePcbBtn.Name = "savePcbBtn";
            // 
            // gbInitDevice: equipment number, order and assignment
            // 
            this.gbInitDevice.Controls.Add(this.labelInfoValuesDevice);
            this.gbInitDevice.Controls.Add(this.lineSaveDevice);
            this.gbInitDevice.Controls.Add(this.tbDeviceComment);
            this.gbInitDevice.Controls.Add(this.writeDeviceBtn);
            this.gbInitDevice.Controls.Add(this.tbDeviceCalibrated);
            this.gbInitDevice.Controls.Add(this.lblDevInfoCompanyID);
            this.gbInitDevice.Controls.Add(this.tbDeviceType);
            this.gbInitDevice.Controls.Add(this.lblDevInfoGarraliaOrder);
            this.gbInitDevice.Controls.Add(this.lblFromExtranetGARRALIAOrder);
            this.gbInitDevice.Controls.Add(this.lblDevInfoCusPO);
            this.gbInitDevice.Controls.Add(this.lblFromExtranetPoNo);
            this.gbInitDevice.Controls.Add(this.lblDevInfoEqNo);
            this.gbInitDevice.Controls.Add(this.tbGARRALIAOrderNo);
            this.gbInitDevice.Controls.Add(this.tbAssignedCompany);
            this.gbInitDevice.Controls.Add(this.lblFromExtranetCompanyId);
            this.gbInitDevice.Controls.Add(this.tbPoNo);
            this.gbInitDevice.Controls.Add(this.lblDevInfoCalibEndDt);
            this.gbInitDevice.Controls.Add(this.lblDevInfoDevType);
            this.gbInitDevice.Controls.Add(this.tbEqNo);
            this.cbTankTestMode.Font = font;
            this.cbTankTestMode.Name = "cbTankTestMode";
            PlaceControl(this.gbInitDevice, this.cbTankTestMode, 500, 40, 160, 20, "Tank test mode");
            this.cbDemo.Font = font;
            this.cbDemo.Name = "cbDemo";
            PlaceControl(this.gbInitDevice, this.cbDemo, 500, 66, 160, 20, "Demo device");
            this.lblDevInfoComment.Font = font;
            PlaceControl(this.gbInitDevice, this.lblDevInfoComment, 288, 122, 80, 16, "Comment:");
            this.saveDeviceBtn.BackColor = Color.FromArgb(0, 99, 176);
            this.saveDeviceBtn.FlatStyle = FlatStyle.Flat;
            this.saveDeviceBtn.Font = font;
            this.saveDeviceBtn.ForeColor = Color.White;
            this.saveDeviceBtn.Name = "saveDeviceBtn";
            PlaceControl(this.gbInitDevice, this.saveDeviceBtn, 716, 229, 58, 30, "Save");
            // 
            // gbInitExtranetInfo, gbInitCompanyInfo: what the Extranet holds of the device and its company
            // 
            this.gbInitExtranetInfo.Controls.Add(this.cbExtraTankTestMode);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtraDeviceMode);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtranetDb340);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtranetDbSensor);
            this.gbInitExtranetInfo.Controls.Add(this.lblExtranetDbConfig);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraDbSensor);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraDbConfig);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraDb340);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraFRAMVersion);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraServer);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraScreenRemote);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraBluetooth);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraBatteryMonitor);
            this.gbInitExtranetInfo.Controls.Add(this.label13);
            this.gbInitExtranetInfo.Controls.Add(this.label18);
            this.gbInitExtranetInfo.Controls.Add(this.label20);
            this.gbInitExtranetInfo.Controls.Add(this.label22);
            this.gbInitExtranetInfo.Controls.Add(this.label23);
            this.gbInitExtranetInfo.Controls.Add(this.label39);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraLib);
            this.gbInitExtranetInfo.Controls.Add(this.label7);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraUboot);
            this.gbInitExtranetInfo.Controls.Add(this.label3);
            this.gbInitExtranetInfo.Controls.Add(this.tbExtraUpdPack);
            this.gbInitCompanyInfo.Controls.Add(this.txtLblCompanyAdminEmail);
            this.gbInitCompanyInfo.Controls.Add(this.txtLblContactEmail);
            this.gbInitCompanyInfo.Controls.Add(this.icoLnkExtranetCompanies);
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
        }

        /// <summary>
        /// The calibration table (signal levels, levels read and compensations after calibration),
        /// the calibration group and the event wiring of the controls set up here.
        /// </summary>
        private void InitializeComponentPart5()
        {
            Font font = new Font("Century Gothic", 9F);
            // 
            // tableLayoutPnlCalibration: one row a signal level, as the verification table
            // 
            this.tableLayoutPnlCalibration.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPnlCalibration.ColumnCount = 6;
            this.tableLayoutPnlCalibration.RowCount = 8;
            for (int i = 0; i < 6; i++)
                this.tableLayoutPnlCalibration.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, i == 0 ? 10F : 18F));
            for (int i = 0; i < 8; i++)
                this.tableLayoutPnlCalibration.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tableLayoutPnlCalibration.Location = new Point(13, 44);
            this.tableLayoutPnlCalibration.Name = "tableLayoutPnlCalibration";
            this.tableLayoutPnlCalibration.Size = new Size(887, 177);
            Label[] headers = { this.label24, this.label40, this.label41, this.label45, this.label46, this.label48 };
            string[] headerTexts = { "Gain dB", "Signal dBµV", "Measure Black/US\r\ndbµV", "Comp. Black/US\r\ndbµV", "Measure Red/Audio\r\ndbµV", "Comp. Red/Audio\r\ndbµV" };
            for (int i = 0; i < headers.Length; i++)
            {
                headers[i].Dock = DockStyle.Fill;
                headers[i].Font = new Font("Century Gothic", 9F, FontStyle.Bold);
                headers[i].Text = headerTexts[i];
                headers[i].TextAlign = ContentAlignment.MiddleCenter;
                this.tableLayoutPnlCalibration.Controls.Add(headers[i], i, 0);
            }
            Label[] gains = { this.label29, this.label30, this.label31, this.label32, this.label33, this.label34, this.label38 };
            Label[] signals = { this.label25, this.label26, this.label27, this.label28 };
            TextBox[] usValues = { this.aUS60ValueTxt, this.aUS50ValueTxt, this.aUS40ValueTxt, this.aUS30ValueTxt, this.aUS20ValueTxt, this.aUS10ValueTxt, this.aUS0ValueTxt };
            TextBox[] usComps = { this.aUS60CompTxt, this.aUS50CompTxt, this.aUS40CompTxt, this.aUS30CompTxt, this.aUS20CompTxt, this.aUS10CompTxt, this.aUS0CompTxt };
            TextBox[] audioValues = { this.aAudio60ValueTxt, this.aAudio50ValueTxt, this.aAudio40ValueTxt, this.aAudio30ValueTxt, this.aAudio20ValueTxt, this.aAudio10ValueTxt, this.aAudio0ValueTxt };
            TextBox[] audioComps = { this.aAudio60CompTxt, this.aAudio50CompTxt, this.aAudio40CompTxt, this.aAudio30CompTxt, this.aAudio20CompTxt, this.aAudio10CompTxt, this.aAudio0CompTxt };
            for (int row = 0; row < 7; row++)
            {
                this.tableLayoutPnlCalibration.Controls.Add(gains[row], 0, row + 1);
                if (row < signals.Length)
                    this.tableLayoutPnlCalibration.Controls.Add(signals[row], 1, row + 1);
                TextBox[] cells = { usValues[row], usComps[row], audioValues[row], audioComps[row] };
                for (int c = 0; c < cells.Length; c++)
                {
                    if (cells[c].Parent == null)
                    {
                        cells[c].BackColor = SystemColors.Control;
                        cells[c].BorderStyle = BorderStyle.None;
                        cells[c].Dock = DockStyle.Fill;
                        cells[c].Font = font;
                        cells[c].ReadOnly = true;
                        cells[c].TabStop = false;
                        cells[c].Text = c % 2 == 0 ? "0.00" : "0.000";
                        cells[c].TextAlign = HorizontalAlignment.Center;
                    }
                    this.tableLayoutPnlCalibration.Controls.Add(cells[c], c + 2, row + 1);
                }
            }
            // 
            // gbCalibration
            // 
            this.gbCalibration.Name = "gbCalibration";
            this.gbCalibration.Text = "Calibration";
            this.gbCalibration.Font = new Font("Century Gothic", 12F);
            this.gbCalibration.Size = new Size(916, 293);
            this.gbCalibration.Controls.Add(this.tableLayoutPnlCalibration);
            this.gbCalibration.Controls.Add(this.panel1);
            this.gbCalibration.Controls.Add(this.CalibBtn);
            // 
            // gbVerification: its start button under the table, as the calibration's
            // 
            this.verificationBtn.BackColor = Color.FromArgb(0, 99, 176);
            this.verificationBtn.FlatStyle = FlatStyle.Flat;
            this.verificationBtn.Font = new Font("Century Gothic", 9.75F);
            this.verificationBtn.ForeColor = Color.White;
            this.verificationBtn.Location = new Point(683, 249);
            this.verificationBtn.Name = "verificationBtn";
            this.verificationBtn.Size = new Size(218, 33);
            this.verificationBtn.Text = "Start Verification";
            this.verificationBtn.UseVisualStyleBackColor = false;
            this.panel4.BorderStyle = BorderStyle.FixedSingle;
            this.panel4.Location = new Point(16, 239);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(885, 1);
            // 
            // gbInitExtranetInfo: the device's values on the Extranet beside their labels, the link to its page
            // 
            TextBox[] extraDevice = { this.tbExtraEqNo, this.tbExtraDeviceType, this.tbExtraCompanyID, this.tbExtraPoNo, this.tbExtraGARRALIAOrder };
            for (int i = 0; i < extraDevice.Length; i++)
            {
                extraDevice[i].BackColor = SystemColors.Control;
                extraDevice[i].BorderStyle = BorderStyle.None;
                extraDevice[i].Font = font;
                extraDevice[i].ReadOnly = true;
                extraDevice[i].TabStop = false;
                extraDevice[i].Location = new Point(530, 42 + i * 26);
                extraDevice[i].Size = new Size(138, 15);
            }
            this.lblExtraInfoPcbComment.Font = new Font("Century Gothic", 9F, FontStyle.Bold);
            this.lblExtraInfoPcbComment.Location = new Point(14, 113);
            this.lblExtraInfoPcbComment.Size = new Size(140, 16);
            this.lblExtraInfoPcbComment.Text = "PCB comment:";
            this.icoLnkExtranetDevice.Location = new Point(97, 4);
            this.icoLnkExtranetDevice.Size = new Size(14, 15);
            this.lnkExtranetDevice.AutoSize = true;
            this.lnkExtranetDevice.Font = new Font("Century Gothic", 9F);
            this.lnkExtranetDevice.Location = new Point(760, 6);
            this.lnkExtranetDevice.Text = "Device on Extranet";
            // 
            // event wiring of the controls set up in parts 3 and 5
            // 
            this.verificationBtn.Click += new System.EventHandler(this.verificationBtn_Click);
            this.writePcbBtn.Click += new System.EventHandler(this.WritePcbBtn_Click);
            this.savePcbBtn.Click += new System.EventHandler(this.SavePcbBtn_Click);
            this.saveDeviceBtn.Click += new System.EventHandler(this.SaveDeviceBtn_Click);
            this.lnkExtranetDevice.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtranetDevice_LinkClicked);
        }
    }
}
