namespace SeltaLix
{
    partial class SimSensorForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimSensorForm));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.logTextBox = new System.Windows.Forms.RichTextBox();
            this.ultraPanelTop = new Infragistics.Win.Misc.UltraPanel();
            this.flowLayoutPanelTop = new System.Windows.Forms.FlowLayoutPanel();
            this.lblTopPanelSimSensorBoard = new System.Windows.Forms.Label();
            this.cbSerialPortTopPanel = new System.Windows.Forms.ComboBox();
            this.lblSimSensorBoardConnected = new System.Windows.Forms.Label();
            this.pbTopPanelSimSensorBoardStatus = new System.Windows.Forms.PictureBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanelCenter = new System.Windows.Forms.TableLayoutPanel();
            this.gbSensorSimulation = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnApplyFreq = new System.Windows.Forms.Button();
            this.tbResistor = new System.Windows.Forms.TextBox();
            this.lblResistor = new System.Windows.Forms.Label();
            this.tbHardId = new System.Windows.Forms.TextBox();
            this.lblHardId = new System.Windows.Forms.Label();
            this.cbAmpSignal = new System.Windows.Forms.ComboBox();
            this.cbSignalType = new SharedFormsClasses.Controls.CustomComboBox();
            this.cbSignalGenerator = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbSensorType = new SharedFormsClasses.Controls.CustomComboBox();
            this.lblSignalSetting = new System.Windows.Forms.Label();
            this.tbMeasuredTemperature = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbMeasuredAccelVoltage = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbMeasuredUSVoltage = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbDetection = new System.Windows.Forms.TextBox();
            this.lblDetection = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl = new System.Windows.Forms.Label();
            this.lblSignalAmplitude = new System.Windows.Forms.Label();
            this.tbFrequency = new System.Windows.Forms.TextBox();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.lblSignalType = new System.Windows.Forms.Label();
            this.lblRedChannelUsed = new System.Windows.Forms.Label();
            this.lblBlackChannelUsed = new System.Windows.Forms.Label();
            this.pbRedChannelUsed = new System.Windows.Forms.PictureBox();
            this.lblChannelUsed = new System.Windows.Forms.Label();
            this.pbBlackChannelUsed = new System.Windows.Forms.PictureBox();
            this.lineSaveDevice = new System.Windows.Forms.Panel();
            this.btnStartEmulation = new System.Windows.Forms.Button();
            this.tbCalibDate = new System.Windows.Forms.TextBox();
            this.lblCalibDate = new System.Windows.Forms.Label();
            this.tbEqNo = new System.Windows.Forms.TextBox();
            this.lblEqNo = new System.Windows.Forms.Label();
            this.lblSensorType = new System.Windows.Forms.Label();
            this.tabControlLog = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraPanelTop.ClientArea.SuspendLayout();
            this.ultraPanelTop.SuspendLayout();
            this.flowLayoutPanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelSimSensorBoardStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tableLayoutPanelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSensorSimulation)).BeginInit();
            this.gbSensorSimulation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRedChannelUsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBlackChannelUsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLog)).BeginInit();
            this.tabControlLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.logTextBox);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 27);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(1246, 193);
            // 
            // logTextBox
            // 
            this.logTextBox.BackColor = System.Drawing.Color.White;
            this.logTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.logTextBox.Location = new System.Drawing.Point(0, 0);
            this.logTextBox.Margin = new System.Windows.Forms.Padding(6);
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.Size = new System.Drawing.Size(1246, 193);
            this.logTextBox.TabIndex = 1;
            this.logTextBox.TabStop = false;
            this.logTextBox.Text = "";
            // 
            // ultraPanelTop
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.Color.Gainsboro;
            this.ultraPanelTop.Appearance = appearance1;
            this.ultraPanelTop.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // ultraPanelTop.ClientArea
            // 
            this.ultraPanelTop.ClientArea.Controls.Add(this.flowLayoutPanelTop);
            this.ultraPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanelTop.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.ultraPanelTop.Location = new System.Drawing.Point(0, 0);
            this.ultraPanelTop.Name = "ultraPanelTop";
            this.ultraPanelTop.Size = new System.Drawing.Size(1250, 48);
            this.ultraPanelTop.TabIndex = 0;
            // 
            // flowLayoutPanelTop
            // 
            this.flowLayoutPanelTop.Controls.Add(this.lblTopPanelSimSensorBoard);
            this.flowLayoutPanelTop.Controls.Add(this.cbSerialPortTopPanel);
            this.flowLayoutPanelTop.Controls.Add(this.lblSimSensorBoardConnected);
            this.flowLayoutPanelTop.Controls.Add(this.pbTopPanelSimSensorBoardStatus);
            this.flowLayoutPanelTop.Controls.Add(this.btnConnect);
            this.flowLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelTop.Name = "flowLayoutPanelTop";
            this.flowLayoutPanelTop.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.flowLayoutPanelTop.Size = new System.Drawing.Size(1248, 46);
            this.flowLayoutPanelTop.TabIndex = 0;
            // 
            // lblTopPanelSimSensorBoard
            // 
            this.lblTopPanelSimSensorBoard.AutoSize = true;
            this.lblTopPanelSimSensorBoard.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTopPanelSimSensorBoard.Location = new System.Drawing.Point(10, 16);
            this.lblTopPanelSimSensorBoard.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblTopPanelSimSensorBoard.Name = "lblTopPanelSimSensorBoard";
            this.lblTopPanelSimSensorBoard.Size = new System.Drawing.Size(112, 17);
            this.lblTopPanelSimSensorBoard.TabIndex = 427;
            this.lblTopPanelSimSensorBoard.Text = "SimSensor Board";
            // 
            // cbSerialPortTopPanel
            // 
            this.cbSerialPortTopPanel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSerialPortTopPanel.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.cbSerialPortTopPanel.FormattingEnabled = true;
            this.cbSerialPortTopPanel.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cbSerialPortTopPanel.Location = new System.Drawing.Point(125, 13);
            this.cbSerialPortTopPanel.Name = "cbSerialPortTopPanel";
            this.cbSerialPortTopPanel.Size = new System.Drawing.Size(80, 25);
            this.cbSerialPortTopPanel.TabIndex = 0;
            this.cbSerialPortTopPanel.SelectionChangeCommitted += new System.EventHandler(this.cbSerialPortTopPanel_SelectionChangeCommitted);
            // 
            // lblSimSensorBoardConnected
            // 
            this.lblSimSensorBoardConnected.AutoSize = true;
            this.lblSimSensorBoardConnected.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSimSensorBoardConnected.Location = new System.Drawing.Point(211, 16);
            this.lblSimSensorBoardConnected.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblSimSensorBoardConnected.Name = "lblSimSensorBoardConnected";
            this.lblSimSensorBoardConnected.Size = new System.Drawing.Size(105, 17);
            this.lblSimSensorBoardConnected.TabIndex = 428;
            this.lblSimSensorBoardConnected.Text = "not connected";
            // 
            // pbTopPanelSimSensorBoardStatus
            // 
            this.pbTopPanelSimSensorBoardStatus.BackColor = System.Drawing.Color.Transparent;
            this.pbTopPanelSimSensorBoardStatus.Image = global::SeltaLix.Properties.Resources.status_unchecked;
            this.pbTopPanelSimSensorBoardStatus.Location = new System.Drawing.Point(316, 16);
            this.pbTopPanelSimSensorBoardStatus.Margin = new System.Windows.Forms.Padding(0, 6, 20, 0);
            this.pbTopPanelSimSensorBoardStatus.Name = "pbTopPanelSimSensorBoardStatus";
            this.pbTopPanelSimSensorBoardStatus.Size = new System.Drawing.Size(16, 16);
            this.pbTopPanelSimSensorBoardStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbTopPanelSimSensorBoardStatus.TabIndex = 426;
            this.pbTopPanelSimSensorBoardStatus.TabStop = false;
            // 
            // btnConnect
            // 
            this.btnConnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConnect.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.btnConnect.ForeColor = System.Drawing.Color.White;
            this.btnConnect.Location = new System.Drawing.Point(367, 11);
            this.btnConnect.Margin = new System.Windows.Forms.Padding(15, 1, 15, 0);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(95, 26);
            this.btnConnect.TabIndex = 1;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = false;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 48);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.tableLayoutPanelCenter);
            this.splitContainer.Panel1.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.splitContainer.Panel1.Padding = new System.Windows.Forms.Padding(1, 7, 0, 0);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tabControlLog);
            this.splitContainer.Panel2.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.splitContainer.Size = new System.Drawing.Size(1250, 779);
            this.splitContainer.SplitterDistance = 552;
            this.splitContainer.TabIndex = 1;
            this.splitContainer.TabStop = false;
            // 
            // tableLayoutPanelCenter
            // 
            this.tableLayoutPanelCenter.AutoScroll = true;
            this.tableLayoutPanelCenter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCenter.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelCenter.ColumnCount = 1;
            this.tableLayoutPanelCenter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCenter.Controls.Add(this.gbSensorSimulation, 0, 0);
            this.tableLayoutPanelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCenter.Location = new System.Drawing.Point(1, 7);
            this.tableLayoutPanelCenter.Name = "tableLayoutPanelCenter";
            this.tableLayoutPanelCenter.RowCount = 2;
            this.tableLayoutPanelCenter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCenter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCenter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCenter.Size = new System.Drawing.Size(1249, 545);
            this.tableLayoutPanelCenter.TabIndex = 0;
            // 
            // gbSensorSimulation
            // 
            this.gbSensorSimulation.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gbSensorSimulation.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor = System.Drawing.Color.Silver;
            this.gbSensorSimulation.ContentAreaAppearance = appearance2;
            this.gbSensorSimulation.ContentPadding.Bottom = 3;
            this.gbSensorSimulation.ContentPadding.Left = 3;
            this.gbSensorSimulation.ContentPadding.Right = 3;
            this.gbSensorSimulation.ContentPadding.Top = 3;
            this.gbSensorSimulation.Controls.Add(this.btnApplyFreq);
            this.gbSensorSimulation.Controls.Add(this.tbResistor);
            this.gbSensorSimulation.Controls.Add(this.lblResistor);
            this.gbSensorSimulation.Controls.Add(this.tbHardId);
            this.gbSensorSimulation.Controls.Add(this.lblHardId);
            this.gbSensorSimulation.Controls.Add(this.cbAmpSignal);
            this.gbSensorSimulation.Controls.Add(this.cbSignalType);
            this.gbSensorSimulation.Controls.Add(this.cbSignalGenerator);
            this.gbSensorSimulation.Controls.Add(this.label4);
            this.gbSensorSimulation.Controls.Add(this.cbSensorType);
            this.gbSensorSimulation.Controls.Add(this.lblSignalSetting);
            this.gbSensorSimulation.Controls.Add(this.tbMeasuredTemperature);
            this.gbSensorSimulation.Controls.Add(this.label5);
            this.gbSensorSimulation.Controls.Add(this.tbMeasuredAccelVoltage);
            this.gbSensorSimulation.Controls.Add(this.label2);
            this.gbSensorSimulation.Controls.Add(this.tbMeasuredUSVoltage);
            this.gbSensorSimulation.Controls.Add(this.label3);
            this.gbSensorSimulation.Controls.Add(this.tbDetection);
            this.gbSensorSimulation.Controls.Add(this.lblDetection);
            this.gbSensorSimulation.Controls.Add(this.label1);
            this.gbSensorSimulation.Controls.Add(this.lbl);
            this.gbSensorSimulation.Controls.Add(this.lblSignalAmplitude);
            this.gbSensorSimulation.Controls.Add(this.tbFrequency);
            this.gbSensorSimulation.Controls.Add(this.lblFrequency);
            this.gbSensorSimulation.Controls.Add(this.lblSignalType);
            this.gbSensorSimulation.Controls.Add(this.lblRedChannelUsed);
            this.gbSensorSimulation.Controls.Add(this.lblBlackChannelUsed);
            this.gbSensorSimulation.Controls.Add(this.pbRedChannelUsed);
            this.gbSensorSimulation.Controls.Add(this.lblChannelUsed);
            this.gbSensorSimulation.Controls.Add(this.pbBlackChannelUsed);
            this.gbSensorSimulation.Controls.Add(this.lineSaveDevice);
            this.gbSensorSimulation.Controls.Add(this.btnStartEmulation);
            this.gbSensorSimulation.Controls.Add(this.tbCalibDate);
            this.gbSensorSimulation.Controls.Add(this.lblCalibDate);
            this.gbSensorSimulation.Controls.Add(this.tbEqNo);
            this.gbSensorSimulation.Controls.Add(this.lblEqNo);
            this.gbSensorSimulation.Controls.Add(this.lblSensorType);
            this.gbSensorSimulation.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.gbSensorSimulation.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.gbSensorSimulation.Location = new System.Drawing.Point(297, 3);
            this.gbSensorSimulation.Name = "gbSensorSimulation";
            this.gbSensorSimulation.Size = new System.Drawing.Size(654, 417);
            this.gbSensorSimulation.TabIndex = 0;
            this.gbSensorSimulation.Text = "Sensor Emulation";
            // 
            // btnApplyFreq
            // 
            this.btnApplyFreq.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnApplyFreq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnApplyFreq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyFreq.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApplyFreq.ForeColor = System.Drawing.Color.White;
            this.btnApplyFreq.Location = new System.Drawing.Point(245, 247);
            this.btnApplyFreq.Margin = new System.Windows.Forms.Padding(0);
            this.btnApplyFreq.Name = "btnApplyFreq";
            this.btnApplyFreq.Size = new System.Drawing.Size(51, 25);
            this.btnApplyFreq.TabIndex = 100043;
            this.btnApplyFreq.Text = "Apply";
            this.btnApplyFreq.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnApplyFreq.UseVisualStyleBackColor = false;
            this.btnApplyFreq.Visible = false;
            this.btnApplyFreq.Click += new System.EventHandler(this.btnApplyFreq_Click);
            // 
            // tbResistor
            // 
            this.tbResistor.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbResistor.Location = new System.Drawing.Point(147, 137);
            this.tbResistor.Margin = new System.Windows.Forms.Padding(2);
            this.tbResistor.Name = "tbResistor";
            this.tbResistor.ReadOnly = true;
            this.tbResistor.Size = new System.Drawing.Size(95, 22);
            this.tbResistor.TabIndex = 100042;
            this.tbResistor.TabStop = false;
            // 
            // lblResistor
            // 
            this.lblResistor.AutoSize = true;
            this.lblResistor.BackColor = System.Drawing.Color.Transparent;
            this.lblResistor.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResistor.Location = new System.Drawing.Point(12, 140);
            this.lblResistor.Name = "lblResistor";
            this.lblResistor.Size = new System.Drawing.Size(87, 16);
            this.lblResistor.TabIndex = 100041;
            this.lblResistor.Text = "Resistor (kΩ) :";
            // 
            // tbHardId
            // 
            this.tbHardId.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbHardId.Location = new System.Drawing.Point(147, 100);
            this.tbHardId.Margin = new System.Windows.Forms.Padding(2);
            this.tbHardId.Name = "tbHardId";
            this.tbHardId.ReadOnly = true;
            this.tbHardId.Size = new System.Drawing.Size(95, 22);
            this.tbHardId.TabIndex = 100040;
            this.tbHardId.TabStop = false;
            // 
            // lblHardId
            // 
            this.lblHardId.AutoSize = true;
            this.lblHardId.BackColor = System.Drawing.Color.Transparent;
            this.lblHardId.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHardId.Location = new System.Drawing.Point(12, 103);
            this.lblHardId.Name = "lblHardId";
            this.lblHardId.Size = new System.Drawing.Size(59, 16);
            this.lblHardId.TabIndex = 100039;
            this.lblHardId.Text = "Hard id : ";
            // 
            // cbAmpSignal
            // 
            this.cbAmpSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAmpSignal.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.cbAmpSignal.FormattingEnabled = true;
            this.cbAmpSignal.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cbAmpSignal.Items.AddRange(new object[] {
            "100 dBuV",
            "90 dBuV",
            "80 dBuV"});
            this.cbAmpSignal.Location = new System.Drawing.Point(513, 323);
            this.cbAmpSignal.Name = "cbAmpSignal";
            this.cbAmpSignal.Size = new System.Drawing.Size(125, 25);
            this.cbAmpSignal.TabIndex = 100038;
            this.cbAmpSignal.SelectionChangeCommitted += new System.EventHandler(this.cbAmpSignal_SelectionChangeCommitted);
            // 
            // cbSignalType
            // 
            this.cbSignalType.BackColor = System.Drawing.SystemColors.Control;
            this.cbSignalType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSignalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSignalType.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.cbSignalType.FormattingEnabled = true;
            this.cbSignalType.Location = new System.Drawing.Point(513, 288);
            this.cbSignalType.Name = "cbSignalType";
            this.cbSignalType.Size = new System.Drawing.Size(125, 23);
            this.cbSignalType.TabIndex = 100037;
            this.cbSignalType.TabStop = false;
            this.cbSignalType.SelectionChangeCommitted += new System.EventHandler(this.cbSignalType_SelectionChangeCommitted);
            this.cbSignalType.DropDownClosed += new System.EventHandler(this.comboBox_DropDownClosed);
            // 
            // cbSignalGenerator
            // 
            this.cbSignalGenerator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSignalGenerator.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.cbSignalGenerator.FormattingEnabled = true;
            this.cbSignalGenerator.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cbSignalGenerator.Items.AddRange(new object[] {
            "Internal",
            "External"});
            this.cbSignalGenerator.Location = new System.Drawing.Point(513, 253);
            this.cbSignalGenerator.Name = "cbSignalGenerator";
            this.cbSignalGenerator.Size = new System.Drawing.Size(125, 25);
            this.cbSignalGenerator.TabIndex = 100035;
            this.cbSignalGenerator.SelectionChangeCommitted += new System.EventHandler(this.cbSignalGenerator_SelectionChangeCommitted);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(334, 256);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 16);
            this.label4.TabIndex = 100036;
            this.label4.Text = "Signal generator : ";
            // 
            // cbSensorType
            // 
            this.cbSensorType.BackColor = System.Drawing.SystemColors.Control;
            this.cbSensorType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbSensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSensorType.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.cbSensorType.FormattingEnabled = true;
            this.cbSensorType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbSensorType.Location = new System.Drawing.Point(146, 63);
            this.cbSensorType.MaxDropDownItems = 20;
            this.cbSensorType.Name = "cbSensorType";
            this.cbSensorType.Size = new System.Drawing.Size(137, 23);
            this.cbSensorType.TabIndex = 0;
            this.cbSensorType.TabStop = false;
            this.cbSensorType.SelectionChangeCommitted += new System.EventHandler(this.cbSensorType_SelectionChangeCommitted);
            this.cbSensorType.DropDownClosed += new System.EventHandler(this.comboBox_DropDownClosed);
            // 
            // lblSignalSetting
            // 
            this.lblSignalSetting.AutoSize = true;
            this.lblSignalSetting.BackColor = System.Drawing.Color.Transparent;
            this.lblSignalSetting.Font = new System.Drawing.Font("Century Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblSignalSetting.Location = new System.Drawing.Point(334, 216);
            this.lblSignalSetting.Name = "lblSignalSetting";
            this.lblSignalSetting.Size = new System.Drawing.Size(106, 18);
            this.lblSignalSetting.TabIndex = 100034;
            this.lblSignalSetting.Text = "Signal Setting";
            // 
            // tbMeasuredTemperature
            // 
            this.tbMeasuredTemperature.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMeasuredTemperature.Location = new System.Drawing.Point(513, 177);
            this.tbMeasuredTemperature.Margin = new System.Windows.Forms.Padding(2);
            this.tbMeasuredTemperature.Name = "tbMeasuredTemperature";
            this.tbMeasuredTemperature.ReadOnly = true;
            this.tbMeasuredTemperature.Size = new System.Drawing.Size(125, 22);
            this.tbMeasuredTemperature.TabIndex = 100032;
            this.tbMeasuredTemperature.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(334, 180);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(116, 16);
            this.label5.TabIndex = 100031;
            this.label5.Text = "Temperature (°C) :";
            // 
            // tbMeasuredAccelVoltage
            // 
            this.tbMeasuredAccelVoltage.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMeasuredAccelVoltage.Location = new System.Drawing.Point(513, 139);
            this.tbMeasuredAccelVoltage.Margin = new System.Windows.Forms.Padding(2);
            this.tbMeasuredAccelVoltage.Name = "tbMeasuredAccelVoltage";
            this.tbMeasuredAccelVoltage.ReadOnly = true;
            this.tbMeasuredAccelVoltage.Size = new System.Drawing.Size(125, 22);
            this.tbMeasuredAccelVoltage.TabIndex = 100030;
            this.tbMeasuredAccelVoltage.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(334, 142);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(174, 16);
            this.label2.TabIndex = 100029;
            this.label2.Text = "Voltage Accelerometer (V) :";
            // 
            // tbMeasuredUSVoltage
            // 
            this.tbMeasuredUSVoltage.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMeasuredUSVoltage.Location = new System.Drawing.Point(513, 101);
            this.tbMeasuredUSVoltage.Margin = new System.Windows.Forms.Padding(2);
            this.tbMeasuredUSVoltage.Name = "tbMeasuredUSVoltage";
            this.tbMeasuredUSVoltage.ReadOnly = true;
            this.tbMeasuredUSVoltage.Size = new System.Drawing.Size(125, 22);
            this.tbMeasuredUSVoltage.TabIndex = 100028;
            this.tbMeasuredUSVoltage.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(334, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 16);
            this.label3.TabIndex = 100027;
            this.label3.Text = "Voltage US (V) :";
            // 
            // tbDetection
            // 
            this.tbDetection.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDetection.Location = new System.Drawing.Point(513, 63);
            this.tbDetection.Margin = new System.Windows.Forms.Padding(2);
            this.tbDetection.Name = "tbDetection";
            this.tbDetection.ReadOnly = true;
            this.tbDetection.Size = new System.Drawing.Size(125, 22);
            this.tbDetection.TabIndex = 100026;
            this.tbDetection.TabStop = false;
            // 
            // lblDetection
            // 
            this.lblDetection.AutoSize = true;
            this.lblDetection.BackColor = System.Drawing.Color.Transparent;
            this.lblDetection.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetection.Location = new System.Drawing.Point(334, 66);
            this.lblDetection.Name = "lblDetection";
            this.lblDetection.Size = new System.Drawing.Size(70, 16);
            this.lblDetection.TabIndex = 100025;
            this.lblDetection.Text = "Detection :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(334, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 18);
            this.label1.TabIndex = 100024;
            this.label1.Text = "Measure";
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.BackColor = System.Drawing.Color.Transparent;
            this.lbl.Font = new System.Drawing.Font("Century Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lbl.Location = new System.Drawing.Point(12, 34);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(142, 18);
            this.lbl.TabIndex = 100023;
            this.lbl.Text = "Sensor Parameters";
            // 
            // lblSignalAmplitude
            // 
            this.lblSignalAmplitude.AutoSize = true;
            this.lblSignalAmplitude.BackColor = System.Drawing.Color.Transparent;
            this.lblSignalAmplitude.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignalAmplitude.Location = new System.Drawing.Point(334, 326);
            this.lblSignalAmplitude.Name = "lblSignalAmplitude";
            this.lblSignalAmplitude.Size = new System.Drawing.Size(112, 16);
            this.lblSignalAmplitude.TabIndex = 100020;
            this.lblSignalAmplitude.Text = "Signal Amplitude :";
            // 
            // tbFrequency
            // 
            this.tbFrequency.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFrequency.Location = new System.Drawing.Point(146, 248);
            this.tbFrequency.Margin = new System.Windows.Forms.Padding(2);
            this.tbFrequency.Name = "tbFrequency";
            this.tbFrequency.Size = new System.Drawing.Size(96, 22);
            this.tbFrequency.TabIndex = 2;
            this.tbFrequency.Text = "39800";
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.BackColor = System.Drawing.Color.Transparent;
            this.lblFrequency.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFrequency.Location = new System.Drawing.Point(12, 251);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(107, 16);
            this.lblFrequency.TabIndex = 100015;
            this.lblFrequency.Text = "Frequency (Hz)  :";
            // 
            // lblSignalType
            // 
            this.lblSignalType.AutoSize = true;
            this.lblSignalType.BackColor = System.Drawing.Color.Transparent;
            this.lblSignalType.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignalType.Location = new System.Drawing.Point(334, 291);
            this.lblSignalType.Name = "lblSignalType";
            this.lblSignalType.Size = new System.Drawing.Size(81, 16);
            this.lblSignalType.TabIndex = 100013;
            this.lblSignalType.Text = "Signal type : ";
            // 
            // lblRedChannelUsed
            // 
            this.lblRedChannelUsed.AutoSize = true;
            this.lblRedChannelUsed.BackColor = System.Drawing.Color.Transparent;
            this.lblRedChannelUsed.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRedChannelUsed.Location = new System.Drawing.Point(251, 291);
            this.lblRedChannelUsed.Name = "lblRedChannelUsed";
            this.lblRedChannelUsed.Size = new System.Drawing.Size(31, 16);
            this.lblRedChannelUsed.TabIndex = 100012;
            this.lblRedChannelUsed.Text = "Red";
            // 
            // lblBlackChannelUsed
            // 
            this.lblBlackChannelUsed.AutoSize = true;
            this.lblBlackChannelUsed.BackColor = System.Drawing.Color.Transparent;
            this.lblBlackChannelUsed.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBlackChannelUsed.Location = new System.Drawing.Point(169, 291);
            this.lblBlackChannelUsed.Name = "lblBlackChannelUsed";
            this.lblBlackChannelUsed.Size = new System.Drawing.Size(41, 16);
            this.lblBlackChannelUsed.TabIndex = 100011;
            this.lblBlackChannelUsed.Text = "Black";
            // 
            // pbRedChannelUsed
            // 
            this.pbRedChannelUsed.BackColor = System.Drawing.Color.Transparent;
            this.pbRedChannelUsed.Image = ((System.Drawing.Image)(resources.GetObject("pbRedChannelUsed.Image")));
            this.pbRedChannelUsed.Location = new System.Drawing.Point(228, 291);
            this.pbRedChannelUsed.Name = "pbRedChannelUsed";
            this.pbRedChannelUsed.Size = new System.Drawing.Size(17, 17);
            this.pbRedChannelUsed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbRedChannelUsed.TabIndex = 100010;
            this.pbRedChannelUsed.TabStop = false;
            // 
            // lblChannelUsed
            // 
            this.lblChannelUsed.AutoSize = true;
            this.lblChannelUsed.BackColor = System.Drawing.Color.Transparent;
            this.lblChannelUsed.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChannelUsed.Location = new System.Drawing.Point(12, 288);
            this.lblChannelUsed.Name = "lblChannelUsed";
            this.lblChannelUsed.Size = new System.Drawing.Size(94, 16);
            this.lblChannelUsed.TabIndex = 100009;
            this.lblChannelUsed.Text = "Channel used :";
            // 
            // pbBlackChannelUsed
            // 
            this.pbBlackChannelUsed.BackColor = System.Drawing.Color.Transparent;
            this.pbBlackChannelUsed.Image = ((System.Drawing.Image)(resources.GetObject("pbBlackChannelUsed.Image")));
            this.pbBlackChannelUsed.Location = new System.Drawing.Point(146, 291);
            this.pbBlackChannelUsed.Name = "pbBlackChannelUsed";
            this.pbBlackChannelUsed.Size = new System.Drawing.Size(17, 17);
            this.pbBlackChannelUsed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbBlackChannelUsed.TabIndex = 100008;
            this.pbBlackChannelUsed.TabStop = false;
            // 
            // lineSaveDevice
            // 
            this.lineSaveDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lineSaveDevice.Location = new System.Drawing.Point(15, 367);
            this.lineSaveDevice.Margin = new System.Windows.Forms.Padding(0);
            this.lineSaveDevice.Name = "lineSaveDevice";
            this.lineSaveDevice.Size = new System.Drawing.Size(623, 1);
            this.lineSaveDevice.TabIndex = 433;
            // 
            // btnStartEmulation
            // 
            this.btnStartEmulation.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnStartEmulation.AutoSize = true;
            this.btnStartEmulation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnStartEmulation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartEmulation.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartEmulation.ForeColor = System.Drawing.Color.White;
            this.btnStartEmulation.Location = new System.Drawing.Point(580, 376);
            this.btnStartEmulation.Margin = new System.Windows.Forms.Padding(0);
            this.btnStartEmulation.Name = "btnStartEmulation";
            this.btnStartEmulation.Size = new System.Drawing.Size(58, 30);
            this.btnStartEmulation.TabIndex = 6;
            this.btnStartEmulation.Text = "Start";
            this.btnStartEmulation.UseVisualStyleBackColor = false;
            this.btnStartEmulation.Click += new System.EventHandler(this.btnStartEmulation_Click);
            // 
            // tbCalibDate
            // 
            this.tbCalibDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCalibDate.Location = new System.Drawing.Point(147, 211);
            this.tbCalibDate.Margin = new System.Windows.Forms.Padding(2);
            this.tbCalibDate.Name = "tbCalibDate";
            this.tbCalibDate.ReadOnly = true;
            this.tbCalibDate.Size = new System.Drawing.Size(95, 22);
            this.tbCalibDate.TabIndex = 431;
            this.tbCalibDate.TabStop = false;
            // 
            // lblCalibDate
            // 
            this.lblCalibDate.AutoSize = true;
            this.lblCalibDate.BackColor = System.Drawing.Color.Transparent;
            this.lblCalibDate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalibDate.Location = new System.Drawing.Point(12, 214);
            this.lblCalibDate.Name = "lblCalibDate";
            this.lblCalibDate.Size = new System.Drawing.Size(108, 16);
            this.lblCalibDate.TabIndex = 430;
            this.lblCalibDate.Text = "Calibration date :";
            // 
            // tbEqNo
            // 
            this.tbEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEqNo.Location = new System.Drawing.Point(147, 174);
            this.tbEqNo.Margin = new System.Windows.Forms.Padding(2);
            this.tbEqNo.Name = "tbEqNo";
            this.tbEqNo.ReadOnly = true;
            this.tbEqNo.Size = new System.Drawing.Size(95, 22);
            this.tbEqNo.TabIndex = 429;
            this.tbEqNo.TabStop = false;
            // 
            // lblEqNo
            // 
            this.lblEqNo.AutoSize = true;
            this.lblEqNo.BackColor = System.Drawing.Color.Transparent;
            this.lblEqNo.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEqNo.Location = new System.Drawing.Point(12, 177);
            this.lblEqNo.Name = "lblEqNo";
            this.lblEqNo.Size = new System.Drawing.Size(123, 16);
            this.lblEqNo.TabIndex = 428;
            this.lblEqNo.Text = "Equipment n° prefix:";
            // 
            // lblSensorType
            // 
            this.lblSensorType.AutoSize = true;
            this.lblSensorType.BackColor = System.Drawing.Color.Transparent;
            this.lblSensorType.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorType.Location = new System.Drawing.Point(12, 66);
            this.lblSensorType.Name = "lblSensorType";
            this.lblSensorType.Size = new System.Drawing.Size(84, 16);
            this.lblSensorType.TabIndex = 218;
            this.lblSensorType.Text = "Sensor type : ";
            // 
            // tabControlLog
            // 
            this.tabControlLog.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControlLog.Controls.Add(this.ultraTabPageControl1);
            this.tabControlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLog.Font = new System.Drawing.Font("Century Gothic", 11.25F);
            this.tabControlLog.Location = new System.Drawing.Point(0, 0);
            this.tabControlLog.Name = "tabControlLog";
            this.tabControlLog.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabControlLog.Size = new System.Drawing.Size(1250, 223);
            this.tabControlLog.TabIndex = 0;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Log";
            this.tabControlLog.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1246, 193);
            // 
            // SimSensorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1250, 827);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.ultraPanelTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SimSensorForm";
            this.Text = "Sim Sensor";
            this.Shown += new System.EventHandler(this.SimSensorForm_Shown);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraPanelTop.ClientArea.ResumeLayout(false);
            this.ultraPanelTop.ResumeLayout(false);
            this.flowLayoutPanelTop.ResumeLayout(false);
            this.flowLayoutPanelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelSimSensorBoardStatus)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.tableLayoutPanelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbSensorSimulation)).EndInit();
            this.gbSensorSimulation.ResumeLayout(false);
            this.gbSensorSimulation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRedChannelUsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBlackChannelUsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLog)).EndInit();
            this.tabControlLog.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraPanel ultraPanelTop;
        private System.Windows.Forms.SplitContainer splitContainer;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControlLog;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCenter;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTop;
        private System.Windows.Forms.Label lblTopPanelSimSensorBoard;
        private System.Windows.Forms.ComboBox cbSerialPortTopPanel;
        private System.Windows.Forms.Label lblSimSensorBoardConnected;
        private System.Windows.Forms.PictureBox pbTopPanelSimSensorBoardStatus;
        private System.Windows.Forms.Button btnConnect;
        private Infragistics.Win.Misc.UltraGroupBox gbSensorSimulation;
        private System.Windows.Forms.TextBox tbMeasuredTemperature;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbMeasuredAccelVoltage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbMeasuredUSVoltage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbDetection;
        private System.Windows.Forms.Label lblDetection;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.Label lblSignalAmplitude;
        private System.Windows.Forms.TextBox tbFrequency;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.Label lblSignalType;
        private System.Windows.Forms.Label lblRedChannelUsed;
        private System.Windows.Forms.Label lblBlackChannelUsed;
        private System.Windows.Forms.PictureBox pbRedChannelUsed;
        private System.Windows.Forms.Label lblChannelUsed;
        private System.Windows.Forms.PictureBox pbBlackChannelUsed;
        private System.Windows.Forms.Panel lineSaveDevice;
        private System.Windows.Forms.Button btnStartEmulation;
        private System.Windows.Forms.TextBox tbCalibDate;
        private System.Windows.Forms.Label lblCalibDate;
        private System.Windows.Forms.TextBox tbEqNo;
        private System.Windows.Forms.Label lblEqNo;
        private System.Windows.Forms.Label lblSensorType;
        private System.Windows.Forms.RichTextBox logTextBox;
        private System.Windows.Forms.Label lblSignalSetting;
        private SharedFormsClasses.Controls.CustomComboBox cbSensorType;
        private System.Windows.Forms.Label label4;
        private SharedFormsClasses.Controls.CustomComboBox cbSignalType;
        private System.Windows.Forms.ComboBox cbSignalGenerator;
        private System.Windows.Forms.ComboBox cbAmpSignal;
        private System.Windows.Forms.TextBox tbHardId;
        private System.Windows.Forms.Label lblHardId;
        private System.Windows.Forms.TextBox tbResistor;
        private System.Windows.Forms.Label lblResistor;
        private System.Windows.Forms.Button btnApplyFreq;
    }
}
