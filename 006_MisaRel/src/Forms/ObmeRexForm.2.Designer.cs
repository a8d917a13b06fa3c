using System.Windows.Forms;

namespace MisaRel.Forms
{
    public partial class ObmeRexForm
    {
        #region Final part of the InitializeComponent Method

        private void InitializeComponentPart6()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();

            // 
            // splitContainer1
            // 
            this.splitContainer1.SplitterDistance = 570;
            this.splitContainer1.TabIndex = 0;

            // 
            // ultraTabControlCenter
            // 
            this.ultraTabControlCenter.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageControlConnection);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageControlEquipmentInfo);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageControlCalibration);
            this.ultraTabControlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControlCenter.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraTabControlCenter.Location = new System.Drawing.Point(0, 7);
            this.ultraTabControlCenter.Name = "ultraTabControlCenter";
            this.ultraTabControlCenter.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlCenter.Size = new System.Drawing.Size(1362, 563);
            this.ultraTabControlCenter.TabIndex = 0;

            // 
            // ultraTab4
            // 
            ultraTab4.Key = "Connection";
            ultraTab4.TabPage = this.ultraTabPageControlConnection;
            ultraTab4.Text = "Connection";
            // 
            // ultraTab5
            // 
            ultraTab5.Key = "Equipment Info";
            ultraTab5.TabPage = this.ultraTabPageControlEquipmentInfo;
            ultraTab5.Text = "Equipment Info";
            ultraTab5.Visible = false;
            // 
            // ultraTab6
            // 
            ultraTab6.Key = "Calibration";
            ultraTab6.TabPage = this.ultraTabPageControlCalibration;
            ultraTab6.Text = "Calibration";
            ultraTab6.Visible = false;
            this.ultraTabControlCenter.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4, ultraTab5, ultraTab6});

            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1358, 533);

            // 
            // tabControlLog
            // 
            this.tabControlLog.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tabControlLog.Controls.Add(this.ultraTabPageLog);
            this.tabControlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLog.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlLog.Location = new System.Drawing.Point(0, 0);
            this.tabControlLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControlLog.Name = "tabControlLog";
            this.tabControlLog.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tabControlLog.Size = new System.Drawing.Size(1362, 196);
            this.tabControlLog.TabIndex = 7;
            // 
            // ultraTab7
            // 
            ultraTab7.TabPage = this.ultraTabPageLog;
            ultraTab7.Text = "Log";
            this.tabControlLog.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab7});

            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(1358, 166);

            // 
            // ultraPanelTop
            // 
            appearance4.BorderColor = System.Drawing.Color.Gainsboro;
            this.ultraPanelTop.Appearance = appearance4;
            this.ultraPanelTop.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraPanelTop.ClientArea.Controls.Add(this.flowLayoutPanelTop);
            this.ultraPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanelTop.Location = new System.Drawing.Point(0, 0);
            this.ultraPanelTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraPanelTop.Name = "ultraPanelTop";
            this.ultraPanelTop.Size = new System.Drawing.Size(1362, 57);
            this.ultraPanelTop.TabIndex = 3;

            // 
            // flowLayoutPanelTop
            // 
            this.flowLayoutPanelTop.AutoScroll = true;
            this.flowLayoutPanelTop.AutoScrollMinSize = new System.Drawing.Size(0, 30);
            this.flowLayoutPanelTop.AutoSize = true;
            this.flowLayoutPanelTop.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanelTop.Controls.Add(this.flowLayoutPanel4);
            this.flowLayoutPanelTop.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanelTop.Controls.Add(this.flowLayoutPanel1);
            this.flowLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelTop.Name = "flowLayoutPanelTop";
            this.flowLayoutPanelTop.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.flowLayoutPanelTop.Size = new System.Drawing.Size(1360, 55);
            this.flowLayoutPanelTop.TabIndex = 0;
            this.flowLayoutPanelTop.WrapContents = false;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.AutoSize = true;
            this.flowLayoutPanel4.Controls.Add(this.lblTopPanelSinutest);
            this.flowLayoutPanel4.Controls.Add(this.combo_SerialPorts);
            this.flowLayoutPanel4.Controls.Add(this.labelSinutestConnected);
            this.flowLayoutPanel4.Controls.Add(this.pbTopPanelSinutestStatus);
            this.flowLayoutPanel4.Controls.Add(this.lblSinuTestCalibTopPanel);
            this.flowLayoutPanel4.Controls.Add(this.SinutestCalibEndDtTopPanel);
            this.flowLayoutPanel4.Controls.Add(this.picTopPanelSinutestCalibrationStatus);
            this.flowLayoutPanel4.Controls.Add(this.lblSinuTestEqNrTopPanel);
            this.flowLayoutPanel4.Controls.Add(this.SinuTestEqNrTopPanel);
            this.flowLayoutPanel4.Location = new System.Drawing.Point(10, 10);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(643, 31);
            this.flowLayoutPanel4.TabIndex = 456;
            this.flowLayoutPanel4.WrapContents = false;
            // 
            // LblTopPanelSinutest
            // 
            this.lblTopPanelSinutest.AutoSize = true;
            this.lblTopPanelSinutest.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.lblTopPanelSinutest.Location = new System.Drawing.Point(0, 6);
            this.lblTopPanelSinutest.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblTopPanelSinutest.Name = "lblTopPanelSinutest";
            this.lblTopPanelSinutest.Size = new System.Drawing.Size(56, 17);
            this.lblTopPanelSinutest.TabIndex = 458;
            this.lblTopPanelSinutest.Text = "SinuTest";
            // 
            // combo_SerialPorts
            // 
            this.combo_SerialPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_SerialPorts.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.combo_SerialPorts.FormattingEnabled = true;
            this.combo_SerialPorts.Location = new System.Drawing.Point(59, 3);
            this.combo_SerialPorts.Name = "combo_SerialPorts";
            this.combo_SerialPorts.Size = new System.Drawing.Size(80, 25);
            this.combo_SerialPorts.TabIndex = 462;
            this.combo_SerialPorts.SelectionChangeCommitted += new System.EventHandler(this.combo_SerialPorts_SelectionChangeCommitted);
            // 
            // LabelSinutestConnected
            // 
            this.labelSinutestConnected.AutoSize = true;
            this.labelSinutestConnected.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.labelSinutestConnected.Location = new System.Drawing.Point(145, 6);
            this.labelSinutestConnected.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.labelSinutestConnected.Name = "labelSinutestConnected";
            this.labelSinutestConnected.Size = new System.Drawing.Size(105, 17);
            this.labelSinutestConnected.TabIndex = 459;
            this.labelSinutestConnected.Text = "not connected";
            // 
            // PbTopPanelSinutestStatus
            // 
            this.pbTopPanelSinutestStatus.BackColor = System.Drawing.Color.Transparent;
            this.pbTopPanelSinutestStatus.Image = global::MisaRel.Properties.Resources.status_unchecked;
            this.pbTopPanelSinutestStatus.Location = new System.Drawing.Point(250, 6);
            this.pbTopPanelSinutestStatus.Margin = new System.Windows.Forms.Padding(0, 6, 20, 0);
            this.pbTopPanelSinutestStatus.Name = "pbTopPanelSinutestStatus";
            this.pbTopPanelSinutestStatus.Size = new System.Drawing.Size(16, 16);
            this.pbTopPanelSinutestStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbTopPanelSinutestStatus.TabIndex = 457;
            this.pbTopPanelSinutestStatus.TabStop = false;
            // 
            // LblSinuTestCalibTopPanel
            // 
            this.lblSinuTestCalibTopPanel.AutoSize = true;
            this.lblSinuTestCalibTopPanel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSinuTestCalibTopPanel.ForeColor = System.Drawing.Color.Black;
            this.lblSinuTestCalibTopPanel.Location = new System.Drawing.Point(292, 7);
            this.lblSinuTestCalibTopPanel.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.lblSinuTestCalibTopPanel.Name = "lblSinuTestCalibTopPanel";
            this.lblSinuTestCalibTopPanel.Size = new System.Drawing.Size(69, 17);
            this.lblSinuTestCalibTopPanel.TabIndex = 454;
            this.lblSinuTestCalibTopPanel.Text = "Calib. till:";
            this.lblSinuTestCalibTopPanel.Visible = false;
            // 
            // SinutestCalibEndDtTopPanel
            // 
            this.SinutestCalibEndDtTopPanel.BackColor = System.Drawing.Color.White;
            this.SinutestCalibEndDtTopPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SinutestCalibEndDtTopPanel.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.SinutestCalibEndDtTopPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SinutestCalibEndDtTopPanel.Location = new System.Drawing.Point(361, 7);
            this.SinutestCalibEndDtTopPanel.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.SinutestCalibEndDtTopPanel.Name = "SinutestCalibEndDtTopPanel";
            this.SinutestCalibEndDtTopPanel.ReadOnly = true;
            this.SinutestCalibEndDtTopPanel.Size = new System.Drawing.Size(87, 15);
            this.SinutestCalibEndDtTopPanel.TabIndex = 455;
            this.SinutestCalibEndDtTopPanel.TabStop = false;
            this.SinutestCalibEndDtTopPanel.Text = "-";
            this.SinutestCalibEndDtTopPanel.Visible = false;
            // 
            // PicTopPanelSinutestCalibrationStatus
            // 
            this.picTopPanelSinutestCalibrationStatus.BackColor = System.Drawing.Color.White;
            this.picTopPanelSinutestCalibrationStatus.Image = global::MisaRel.Properties.Resources.Alarm_Warning;
            this.picTopPanelSinutestCalibrationStatus.Location = new System.Drawing.Point(454, 10);
            this.picTopPanelSinutestCalibrationStatus.Margin = new System.Windows.Forms.Padding(6, 10, 3, 3);
            this.picTopPanelSinutestCalibrationStatus.Name = "picTopPanelSinutestCalibrationStatus";
            this.picTopPanelSinutestCalibrationStatus.Size = new System.Drawing.Size(13, 14);
            this.picTopPanelSinutestCalibrationStatus.TabIndex = 461;
            this.picTopPanelSinutestCalibrationStatus.TabStop = false;
            this.picTopPanelSinutestCalibrationStatus.Visible = false;
            // 
            // LblSinuTestEqNrTopPanel
            // 
            this.lblSinuTestEqNrTopPanel.AutoSize = true;
            this.lblSinuTestEqNrTopPanel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSinuTestEqNrTopPanel.ForeColor = System.Drawing.Color.Black;
            this.lblSinuTestEqNrTopPanel.Location = new System.Drawing.Point(476, 7);
            this.lblSinuTestEqNrTopPanel.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.lblSinuTestEqNrTopPanel.Name = "lblSinuTestEqNrTopPanel";
            this.lblSinuTestEqNrTopPanel.Size = new System.Drawing.Size(99, 17);
            this.lblSinuTestEqNrTopPanel.TabIndex = 453;
            this.lblSinuTestEqNrTopPanel.Text = "Equipment n°:";
            this.lblSinuTestEqNrTopPanel.Visible = false;
            // 
            // SinuTestEqNrTopPanel
            // 
            this.SinuTestEqNrTopPanel.BackColor = System.Drawing.Color.White;
            this.SinuTestEqNrTopPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SinuTestEqNrTopPanel.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.SinuTestEqNrTopPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SinuTestEqNrTopPanel.Location = new System.Drawing.Point(575, 7);
            this.SinuTestEqNrTopPanel.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.SinuTestEqNrTopPanel.Name = "SinuTestEqNrTopPanel";
            this.SinuTestEqNrTopPanel.ReadOnly = true;
            this.SinuTestEqNrTopPanel.Size = new System.Drawing.Size(68, 15);
            this.SinuTestEqNrTopPanel.TabIndex = 452;
            this.SinuTestEqNrTopPanel.TabStop = false;
            this.SinuTestEqNrTopPanel.Text = "-";
            this.SinuTestEqNrTopPanel.Visible = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.btnDisconnect);
            this.flowLayoutPanel2.Controls.Add(this.btnScan);
            this.flowLayoutPanel2.Controls.Add(this.btnConnect);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(653, 10);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(306, 27);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnDisconnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDisconnect.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.btnDisconnect.ForeColor = System.Drawing.Color.White;
            this.btnDisconnect.Location = new System.Drawing.Point(10, 1);
            this.btnDisconnect.Margin = new System.Windows.Forms.Padding(10, 1, 10, 0);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(90, 26);
            this.btnDisconnect.TabIndex = 1;
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = false;
            this.btnDisconnect.Visible = false;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // BtnScan
            // 
            this.btnScan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScan.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.btnScan.ForeColor = System.Drawing.Color.White;
            this.btnScan.Location = new System.Drawing.Point(120, 1);
            this.btnScan.Margin = new System.Windows.Forms.Padding(10, 1, 10, 0);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(78, 26);
            this.btnScan.TabIndex = 2;
            this.btnScan.Text = "Scan";
            this.btnScan.UseVisualStyleBackColor = false;
            this.btnScan.Visible = false;
            this.btnScan.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // BtnConnect
            // 
            this.btnConnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConnect.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.btnConnect.ForeColor = System.Drawing.Color.White;
            this.btnConnect.Location = new System.Drawing.Point(218, 1);
            this.btnConnect.Margin = new System.Windows.Forms.Padding(10, 1, 10, 0);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(78, 26);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = false;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.GARRALIA2xxStatusConnectionLbl);
            this.flowLayoutPanel1.Controls.Add(this.pbTopPanelGarralia270Status);
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.txt_IPAddress);
            this.flowLayoutPanel1.Controls.Add(this.lblGARRALIA270PcbNrTopPanel);
            this.flowLayoutPanel1.Controls.Add(this.GARRALIA270PcbNrLblTopPanel);
            this.flowLayoutPanel1.Controls.Add(this.lblGARRALIA270NrTopPanel);
            this.flowLayoutPanel1.Controls.Add(this.GARRALIA270EqNrLblTopPanel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(959, 10);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(672, 29);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // GARRALIA2xxStatusConnectionLbl
            // 
            this.GARRALIA2xxStatusConnectionLbl.AutoSize = true;
            this.GARRALIA2xxStatusConnectionLbl.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.GARRALIA2xxStatusConnectionLbl.Location = new System.Drawing.Point(3, 6);
            this.GARRALIA2xxStatusConnectionLbl.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.GARRALIA2xxStatusConnectionLbl.Name = "GARRALIA2xxStatusConnectionLbl";
            this.GARRALIA2xxStatusConnectionLbl.Size = new System.Drawing.Size(149, 17);
            this.GARRALIA2xxStatusConnectionLbl.TabIndex = 447;
            this.GARRALIA2xxStatusConnectionLbl.Text = "GARRALIA2xx not connected";
            // 
            // PbTopPanelGarralia270Status
            // 
            this.pbTopPanelGarralia270Status.BackColor = System.Drawing.Color.Transparent;
            this.pbTopPanelGarralia270Status.Image = global::MisaRel.Properties.Resources.status_unchecked;
            this.pbTopPanelGarralia270Status.Location = new System.Drawing.Point(152, 7);
            this.pbTopPanelGarralia270Status.Margin = new System.Windows.Forms.Padding(0, 7, 20, 0);
            this.pbTopPanelGarralia270Status.Name = "pbTopPanelGarralia270Status";
            this.pbTopPanelGarralia270Status.Size = new System.Drawing.Size(16, 16);
            this.pbTopPanelGarralia270Status.TabIndex = 449;
            this.pbTopPanelGarralia270Status.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(194, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 17);
            this.label1.TabIndex = 10027;
            this.label1.Text = "IP:";
            // 
            // txt_IPAddress
            // 
            this.txt_IPAddress.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.txt_IPAddress.Location = new System.Drawing.Point(219, 4);
            this.txt_IPAddress.Margin = new System.Windows.Forms.Padding(2, 4, 15, 2);
            this.txt_IPAddress.Name = "txt_IPAddress";
            this.txt_IPAddress.Size = new System.Drawing.Size(98, 23);
            this.txt_IPAddress.TabIndex = 10028;
            this.txt_IPAddress.TabStop = false;
            // 
            // LblGarralia270PcbNrTopPanel
            // 
            this.lblGARRALIA270PcbNrTopPanel.AutoSize = true;
            this.lblGARRALIA270PcbNrTopPanel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGARRALIA270PcbNrTopPanel.ForeColor = System.Drawing.Color.Black;
            this.lblGARRALIA270PcbNrTopPanel.Location = new System.Drawing.Point(338, 7);
            this.lblGARRALIA270PcbNrTopPanel.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.lblGARRALIA270PcbNrTopPanel.Name = "lblGARRALIA270PcbNrTopPanel";
            this.lblGARRALIA270PcbNrTopPanel.Size = new System.Drawing.Size(55, 17);
            this.lblGARRALIA270PcbNrTopPanel.TabIndex = 450;
            this.lblGARRALIA270PcbNrTopPanel.Text = "PCB n°:";
            this.lblGARRALIA270PcbNrTopPanel.Visible = false;
            // 
            // GARRALIA270PcbNrLblTopPanel
            // 
            this.GARRALIA270PcbNrLblTopPanel.BackColor = System.Drawing.Color.White;
            this.GARRALIA270PcbNrLblTopPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GARRALIA270PcbNrLblTopPanel.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.GARRALIA270PcbNrLblTopPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.GARRALIA270PcbNrLblTopPanel.Location = new System.Drawing.Point(393, 7);
            this.GARRALIA270PcbNrLblTopPanel.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.GARRALIA270PcbNrLblTopPanel.Name = "GARRALIA270PcbNrLblTopPanel";
            this.GARRALIA270PcbNrLblTopPanel.ReadOnly = true;
            this.GARRALIA270PcbNrLblTopPanel.Size = new System.Drawing.Size(87, 15);
            this.GARRALIA270PcbNrLblTopPanel.TabIndex = 451;
            this.GARRALIA270PcbNrLblTopPanel.TabStop = false;
            this.GARRALIA270PcbNrLblTopPanel.Text = "-";
            this.GARRALIA270PcbNrLblTopPanel.Visible = false;
            // 
            // LblGarralia270NrTopPanel
            // 
            this.lblGARRALIA270NrTopPanel.AutoSize = true;
            this.lblGARRALIA270NrTopPanel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGARRALIA270NrTopPanel.ForeColor = System.Drawing.Color.Black;
            this.lblGARRALIA270NrTopPanel.Location = new System.Drawing.Point(486, 7);
            this.lblGARRALIA270NrTopPanel.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.lblGARRALIA270NrTopPanel.Name = "lblGARRALIA270NrTopPanel";
            this.lblGARRALIA270NrTopPanel.Size = new System.Drawing.Size(99, 17);
            this.lblGARRALIA270NrTopPanel.TabIndex = 448;
            this.lblGARRALIA270NrTopPanel.Text = "Equipment n°:";
            this.lblGARRALIA270NrTopPanel.Visible = false;
            // 
            // GARRALIA270EqNrLblTopPanel
            // 
            this.GARRALIA270EqNrLblTopPanel.BackColor = System.Drawing.Color.White;
            this.GARRALIA270EqNrLblTopPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GARRALIA270EqNrLblTopPanel.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.GARRALIA270EqNrLblTopPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.GARRALIA270EqNrLblTopPanel.Location = new System.Drawing.Point(585, 7);
            this.GARRALIA270EqNrLblTopPanel.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.GARRALIA270EqNrLblTopPanel.Name = "GARRALIA270EqNrLblTopPanel";
            this.GARRALIA270EqNrLblTopPanel.ReadOnly = true;
            this.GARRALIA270EqNrLblTopPanel.Size = new System.Drawing.Size(87, 15);
            this.GARRALIA270EqNrLblTopPanel.TabIndex = 446;
            this.GARRALIA270EqNrLblTopPanel.TabStop = false;
            this.GARRALIA270EqNrLblTopPanel.Text = "-";
            this.GARRALIA270EqNrLblTopPanel.Visible = false;
            // 
            // ObmeRexForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1362, 827);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ultraPanelTop);
            this.Name = "ObmeRexForm";
            this.Text = "ObmeRexForm";
            this.Shown += new System.EventHandler(this.ObmeRexForm_Shown);
            this.ultraTabPageControlConnection.ResumeLayout(false);
            this.ultraTabPageControlConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLemoConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGarralia2xxConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSinuTestConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConnErrorRedCable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConnErrorBlackCable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConnErrorCablesSwitched)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConnSinuPc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConnWwwPc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConnGarraliaPc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConnSinuGarralia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConnTest)).EndInit();
            this.ultraTabPageControlEquipmentInfo.ResumeLayout(false);
            this.tableLayoutEquipInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbSinutestInfo)).EndInit();
            this.gbSinutestInfo.ResumeLayout(false);
            this.gbSinutestInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitCompanyInfo)).EndInit();
            this.gbInitCompanyInfo.ResumeLayout(false);
            this.gbInitCompanyInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitExtranetInfo)).EndInit();
            this.gbInitExtranetInfo.ResumeLayout(false);
            this.gbInitExtranetInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitInfo)).EndInit();
            this.gbInitInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbInitPCB)).EndInit();
            this.gbInitPCB.ResumeLayout(false);
            this.gbInitPCB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitDevice)).EndInit();
            this.gbInitDevice.ResumeLayout(false);
            this.gbInitDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitStatusInfo)).EndInit();
            this.gbInitStatusInfo.ResumeLayout(false);
            this.gbInitStatusInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSinuTestCalibratedStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLifetimeWarrantyStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceCalibratedStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceRegisteredStausValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPcbRegisteredStausValue)).EndInit();
            this.ultraTabPageControlCalibration.ResumeLayout(false);
            this.tableLayoutPanelCalibration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbOrderInfo)).EndInit();
            this.gbOrderInfo.ResumeLayout(false);
            this.gbOrderInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCalibration)).EndInit();
            this.gbCalibration.ResumeLayout(false);
            this.tableLayoutPnlCalibrationCh3.ResumeLayout(false);
            this.tableLayoutPnlCalibrationCh3.PerformLayout();
            this.tableLayoutPnlCalibrationCh2.ResumeLayout(false);
            this.tableLayoutPnlCalibrationCh2.PerformLayout();
            this.ultraTabPageLog.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCenter)).EndInit();
            this.ultraTabControlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLog)).EndInit();
            this.tabControlLog.ResumeLayout(false);
            this.ultraPanelTop.ClientArea.ResumeLayout(false);
            this.ultraPanelTop.ClientArea.PerformLayout();
            this.ultraPanelTop.ResumeLayout(false);
            this.flowLayoutPanelTop.ResumeLayout(false);
            this.flowLayoutPanelTop.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelSinutestStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopPanelSinutestCalibrationStatus)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelGarralia270Status)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Final part of the InitializeComponent Method
    }
}
