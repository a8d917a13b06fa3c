namespace SensorReadout
{
    partial class SensorCalibrationForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorCalibrationForm));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.logTextBox = new System.Windows.Forms.RichTextBox();
            this.LogContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyLogToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WriteErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.StartServerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StopServerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stop_Garralia270appToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateServerDebugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.logPanel = new System.Windows.Forms.Panel();
            this.tabControlLog = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ConnectionPnl = new Infragistics.Win.Misc.UltraPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_WriteSensorID = new System.Windows.Forms.Button();
            this.btn_ReadSensorSerial = new System.Windows.Forms.Button();
            this.BlackConnectorBtn = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.AmpComboBox = new System.Windows.Forms.ComboBox();
            this.ResetCompBtn = new System.Windows.Forms.Button();
            this.ReadRMSBtn = new System.Windows.Forms.Button();
            this.WriteCompensationBtn = new System.Windows.Forms.Button();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.SerialNumberLbl = new System.Windows.Forms.Label();
            this.Serial1Fld = new System.Windows.Forms.TextBox();
            this.RedBtnConnectorBtn = new System.Windows.Forms.RadioButton();
            this.SerialDateTime = new System.Windows.Forms.DateTimePicker();
            this.SensorIDLbl = new System.Windows.Forms.Label();
            this.combo_SensorID = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SensorCompensationTextBox = new System.Windows.Forms.TextBox();
            this.SensorAmpLabel = new System.Windows.Forms.Label();
            this.CalibratedLabel = new System.Windows.Forms.Label();
            this.CalibrationDateLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.ultraTabPageControl4.SuspendLayout();
            this.LogContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WriteErrorProvider)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.logPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLog)).BeginInit();
            this.tabControlLog.SuspendLayout();
            this.ConnectionPnl.ClientArea.SuspendLayout();
            this.ConnectionPnl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.logTextBox);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(1, 27);
            this.ultraTabPageControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl4.Size = new System.Drawing.Size(847, 206);
            // 
            // logTextBox
            // 
            this.logTextBox.BackColor = System.Drawing.Color.White;
            this.logTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.logTextBox.Location = new System.Drawing.Point(5, 5);
            this.logTextBox.Margin = new System.Windows.Forms.Padding(6);
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.Size = new System.Drawing.Size(837, 196);
            this.logTextBox.TabIndex = 0;
            this.logTextBox.Text = "";
            // 
            // LogContextMenuStrip
            // 
            this.LogContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearLogToolStripMenuItem,
            this.copyLogToClipboardToolStripMenuItem});
            this.LogContextMenuStrip.Name = "contextMenuStrip1";
            this.LogContextMenuStrip.Size = new System.Drawing.Size(190, 48);
            // 
            // clearLogToolStripMenuItem
            // 
            this.clearLogToolStripMenuItem.Name = "clearLogToolStripMenuItem";
            this.clearLogToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.clearLogToolStripMenuItem.Text = "Clear log";
            this.clearLogToolStripMenuItem.Click += new System.EventHandler(this.clearLogToolStripMenuItem_Click);
            // 
            // copyLogToClipboardToolStripMenuItem
            // 
            this.copyLogToClipboardToolStripMenuItem.Name = "copyLogToClipboardToolStripMenuItem";
            this.copyLogToClipboardToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.copyLogToClipboardToolStripMenuItem.Text = "Copy log to clipboard";
            this.copyLogToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
            // 
            // WriteErrorProvider
            // 
            this.WriteErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.WriteErrorProvider.ContainerControl = this;
            this.WriteErrorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("WriteErrorProvider.Icon")));
            // 
            // toolStrip
            // 
            this.toolStrip.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(851, 25);
            this.toolStrip.TabIndex = 57;
            this.toolStrip.Text = "toolStrip";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StartServerMenuItem,
            this.StopServerMenuItem,
            this.stop_Garralia270appToolStripMenuItem,
            this.activateServerDebugToolStripMenuItem,
            this.showTerminalToolStripMenuItem});
            this.toolStripDropDownButton1.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(37, 22);
            this.toolStripDropDownButton1.Text = "File";
            // 
            // StartServerMenuItem
            // 
            this.StartServerMenuItem.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.StartServerMenuItem.Name = "StartServerMenuItem";
            this.StartServerMenuItem.Size = new System.Drawing.Size(230, 22);
            this.StartServerMenuItem.Text = "Start SensorReadout Server";
            this.StartServerMenuItem.Click += new System.EventHandler(this.StartServerMenuItem_Click);
            // 
            // StopServerMenuItem
            // 
            this.StopServerMenuItem.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.StopServerMenuItem.Name = "StopServerMenuItem";
            this.StopServerMenuItem.Size = new System.Drawing.Size(230, 22);
            this.StopServerMenuItem.Text = "Stop Server";
            this.StopServerMenuItem.Click += new System.EventHandler(this.StopServerMenuItem_Click);
            // 
            // stop_Garralia270appToolStripMenuItem
            // 
            this.stop_Garralia270appToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.stop_Garralia270appToolStripMenuItem.Name = "stop_Garralia270appToolStripMenuItem";
            this.stop_Garralia270appToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.stop_Garralia270appToolStripMenuItem.Text = "Stop garralia270app";
            this.stop_Garralia270appToolStripMenuItem.Click += new System.EventHandler(this.stop_Garralia270appToolStripMenuItem_Click);
            // 
            // activateServerDebugToolStripMenuItem
            // 
            this.activateServerDebugToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.activateServerDebugToolStripMenuItem.Name = "activateServerDebugToolStripMenuItem";
            this.activateServerDebugToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.activateServerDebugToolStripMenuItem.Text = "Server message debug";
            this.activateServerDebugToolStripMenuItem.Click += new System.EventHandler(this.activateServerDebugToolStripMenuItem_Click);
            // 
            // showTerminalToolStripMenuItem
            // 
            this.showTerminalToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.showTerminalToolStripMenuItem.Name = "showTerminalToolStripMenuItem";
            this.showTerminalToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.F12)));
            this.showTerminalToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.showTerminalToolStripMenuItem.Text = "Show Terminal";
            this.showTerminalToolStripMenuItem.Click += new System.EventHandler(this.showTerminalToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.logPanel);
            this.panel1.Controls.Add(this.ConnectionPnl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(851, 416);
            this.panel1.TabIndex = 58;
            // 
            // logPanel
            // 
            this.logPanel.BackColor = System.Drawing.SystemColors.Window;
            this.logPanel.Controls.Add(this.tabControlLog);
            this.logPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logPanel.Location = new System.Drawing.Point(0, 170);
            this.logPanel.Name = "logPanel";
            this.logPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.logPanel.Size = new System.Drawing.Size(851, 246);
            this.logPanel.TabIndex = 56;
            // 
            // tabControlLog
            // 
            this.tabControlLog.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tabControlLog.Controls.Add(this.ultraTabPageControl4);
            this.tabControlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLog.Font = new System.Drawing.Font("Century Gothic", 11.25F);
            this.tabControlLog.Location = new System.Drawing.Point(0, 5);
            this.tabControlLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControlLog.Name = "tabControlLog";
            this.tabControlLog.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tabControlLog.Size = new System.Drawing.Size(851, 236);
            this.tabControlLog.TabIndex = 57;
            ultraTab1.TabPage = this.ultraTabPageControl4;
            ultraTab1.Text = "Log";
            this.tabControlLog.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(847, 206);
            // 
            // ConnectionPnl
            // 
            appearance1.BorderColor = System.Drawing.Color.LightGray;
            this.ConnectionPnl.Appearance = appearance1;
            this.ConnectionPnl.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // ConnectionPnl.ClientArea
            // 
            this.ConnectionPnl.ClientArea.Controls.Add(this.tableLayoutPanel1);
            this.ConnectionPnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ConnectionPnl.Location = new System.Drawing.Point(0, 0);
            this.ConnectionPnl.Name = "ConnectionPnl";
            this.ConnectionPnl.Size = new System.Drawing.Size(851, 170);
            this.ConnectionPnl.TabIndex = 57;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.AutoScrollMinSize = new System.Drawing.Size(839, 164);
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(849, 168);
            this.tableLayoutPanel1.TabIndex = 140;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.btn_WriteSensorID, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.btn_ReadSensorSerial, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.BlackConnectorBtn, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(124, 162);
            this.tableLayoutPanel3.TabIndex = 58;
            // 
            // btn_WriteSensorID
            // 
            this.btn_WriteSensorID.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.btn_WriteSensorID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_WriteSensorID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_WriteSensorID.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.btn_WriteSensorID.ForeColor = System.Drawing.Color.White;
            this.btn_WriteSensorID.Location = new System.Drawing.Point(5, 105);
            this.btn_WriteSensorID.Margin = new System.Windows.Forms.Padding(5);
            this.btn_WriteSensorID.Name = "btn_WriteSensorID";
            this.btn_WriteSensorID.Size = new System.Drawing.Size(114, 52);
            this.btn_WriteSensorID.TabIndex = 7;
            this.btn_WriteSensorID.Text = "Write Sensor";
            this.btn_WriteSensorID.UseVisualStyleBackColor = false;
            this.btn_WriteSensorID.Click += new System.EventHandler(this.btn_WriteSensorID_Click);
            // 
            // btn_ReadSensorSerial
            // 
            this.btn_ReadSensorSerial.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.btn_ReadSensorSerial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_ReadSensorSerial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ReadSensorSerial.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.btn_ReadSensorSerial.ForeColor = System.Drawing.Color.White;
            this.btn_ReadSensorSerial.Location = new System.Drawing.Point(5, 44);
            this.btn_ReadSensorSerial.Margin = new System.Windows.Forms.Padding(5);
            this.btn_ReadSensorSerial.Name = "btn_ReadSensorSerial";
            this.btn_ReadSensorSerial.Size = new System.Drawing.Size(114, 51);
            this.btn_ReadSensorSerial.TabIndex = 6;
            this.btn_ReadSensorSerial.Text = "Read Sensor";
            this.btn_ReadSensorSerial.UseVisualStyleBackColor = false;
            this.btn_ReadSensorSerial.Click += new System.EventHandler(this.btn_ReadSensorSerial_Click);
            // 
            // BlackConnectorBtn
            // 
            this.BlackConnectorBtn.AutoSize = true;
            this.BlackConnectorBtn.Checked = true;
            this.BlackConnectorBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BlackConnectorBtn.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BlackConnectorBtn.Location = new System.Drawing.Point(5, 5);
            this.BlackConnectorBtn.Margin = new System.Windows.Forms.Padding(5);
            this.BlackConnectorBtn.Name = "BlackConnectorBtn";
            this.BlackConnectorBtn.Size = new System.Drawing.Size(114, 29);
            this.BlackConnectorBtn.TabIndex = 4;
            this.BlackConnectorBtn.TabStop = true;
            this.BlackConnectorBtn.Tag = "2";
            this.BlackConnectorBtn.Text = "Black connector";
            this.BlackConnectorBtn.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel2.Controls.Add(this.AmpComboBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.ResetCompBtn, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.ReadRMSBtn, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.WriteCompensationBtn, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(672, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(174, 162);
            this.tableLayoutPanel2.TabIndex = 60;
            // 
            // AmpComboBox
            // 
            this.AmpComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AmpComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AmpComboBox.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.AmpComboBox.FormattingEnabled = true;
            this.AmpComboBox.Location = new System.Drawing.Point(126, 5);
            this.AmpComboBox.Margin = new System.Windows.Forms.Padding(5);
            this.AmpComboBox.Name = "AmpComboBox";
            this.AmpComboBox.Size = new System.Drawing.Size(43, 24);
            this.AmpComboBox.TabIndex = 136;
            // 
            // ResetCompBtn
            // 
            this.ResetCompBtn.BackColor = System.Drawing.Color.FromArgb(229, 119, 37);
            this.ResetCompBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResetCompBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ResetCompBtn.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.ResetCompBtn.ForeColor = System.Drawing.Color.White;
            this.ResetCompBtn.Location = new System.Drawing.Point(5, 113);
            this.ResetCompBtn.Margin = new System.Windows.Forms.Padding(5);
            this.ResetCompBtn.Name = "ResetCompBtn";
            this.ResetCompBtn.Size = new System.Drawing.Size(111, 44);
            this.ResetCompBtn.TabIndex = 138;
            this.ResetCompBtn.Text = "Reset comp.";
            this.ResetCompBtn.UseVisualStyleBackColor = false;
            this.ResetCompBtn.Click += new System.EventHandler(this.ResetCompBtn_Click);
            // 
            // ReadRMSBtn
            // 
            this.ReadRMSBtn.BackColor = System.Drawing.Color.FromArgb(229, 119, 37);
            this.ReadRMSBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReadRMSBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ReadRMSBtn.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.ReadRMSBtn.ForeColor = System.Drawing.Color.White;
            this.ReadRMSBtn.Location = new System.Drawing.Point(5, 5);
            this.ReadRMSBtn.Margin = new System.Windows.Forms.Padding(5);
            this.ReadRMSBtn.Name = "ReadRMSBtn";
            this.ReadRMSBtn.Size = new System.Drawing.Size(111, 44);
            this.ReadRMSBtn.TabIndex = 134;
            this.ReadRMSBtn.Text = "Read RMS";
            this.ReadRMSBtn.UseVisualStyleBackColor = false;
            this.ReadRMSBtn.Click += new System.EventHandler(this.ReadRMSBtn_Click);
            // 
            // WriteCompensationBtn
            // 
            this.WriteCompensationBtn.BackColor = System.Drawing.Color.FromArgb(229, 119, 37);
            this.WriteCompensationBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WriteCompensationBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.WriteCompensationBtn.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.WriteCompensationBtn.ForeColor = System.Drawing.Color.White;
            this.WriteCompensationBtn.Location = new System.Drawing.Point(5, 59);
            this.WriteCompensationBtn.Margin = new System.Windows.Forms.Padding(5);
            this.WriteCompensationBtn.Name = "WriteCompensationBtn";
            this.WriteCompensationBtn.Size = new System.Drawing.Size(111, 44);
            this.WriteCompensationBtn.TabIndex = 135;
            this.WriteCompensationBtn.Text = "Calibrate";
            this.WriteCompensationBtn.UseVisualStyleBackColor = false;
            this.WriteCompensationBtn.Click += new System.EventHandler(this.WriteCompensationBtn_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 7;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 132F));
            this.tableLayoutPanel4.Controls.Add(this.SerialNumberLbl, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.Serial1Fld, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.RedBtnConnectorBtn, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.SerialDateTime, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.SensorIDLbl, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.combo_SensorID, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.label6, 6, 3);
            this.tableLayoutPanel4.Controls.Add(this.label5, 6, 2);
            this.tableLayoutPanel4.Controls.Add(this.SensorCompensationTextBox, 5, 2);
            this.tableLayoutPanel4.Controls.Add(this.SensorAmpLabel, 5, 3);
            this.tableLayoutPanel4.Controls.Add(this.CalibratedLabel, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.CalibrationDateLabel, 5, 1);
            this.tableLayoutPanel4.Controls.Add(this.label2, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.label3, 4, 1);
            this.tableLayoutPanel4.Controls.Add(this.label4, 4, 2);
            this.tableLayoutPanel4.Controls.Add(this.label8, 4, 3);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(133, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 4;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(533, 162);
            this.tableLayoutPanel4.TabIndex = 61;
            // 
            // SerialNumberLbl
            // 
            this.SerialNumberLbl.AutoSize = true;
            this.SerialNumberLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SerialNumberLbl.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.SerialNumberLbl.Location = new System.Drawing.Point(5, 85);
            this.SerialNumberLbl.Margin = new System.Windows.Forms.Padding(5);
            this.SerialNumberLbl.Name = "SerialNumberLbl";
            this.SerialNumberLbl.Size = new System.Drawing.Size(95, 30);
            this.SerialNumberLbl.TabIndex = 107;
            this.SerialNumberLbl.Text = "Serial Number:";
            // 
            // Serial1Fld
            // 
            this.Serial1Fld.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Serial1Fld.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.Serial1Fld.Location = new System.Drawing.Point(110, 85);
            this.Serial1Fld.Margin = new System.Windows.Forms.Padding(5);
            this.Serial1Fld.MaxLength = 3;
            this.Serial1Fld.Name = "Serial1Fld";
            this.Serial1Fld.ReadOnly = true;
            this.Serial1Fld.Size = new System.Drawing.Size(38, 21);
            this.Serial1Fld.TabIndex = 1;
            this.Serial1Fld.TabStop = false;
            this.Serial1Fld.WordWrap = false;
            // 
            // RedBtnConnectorBtn
            // 
            this.RedBtnConnectorBtn.AutoSize = true;
            this.tableLayoutPanel4.SetColumnSpan(this.RedBtnConnectorBtn, 2);
            this.RedBtnConnectorBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RedBtnConnectorBtn.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.RedBtnConnectorBtn.Location = new System.Drawing.Point(5, 5);
            this.RedBtnConnectorBtn.Margin = new System.Windows.Forms.Padding(5);
            this.RedBtnConnectorBtn.Name = "RedBtnConnectorBtn";
            this.RedBtnConnectorBtn.Size = new System.Drawing.Size(143, 30);
            this.RedBtnConnectorBtn.TabIndex = 5;
            this.RedBtnConnectorBtn.Tag = "3";
            this.RedBtnConnectorBtn.Text = "Red connector";
            this.RedBtnConnectorBtn.UseVisualStyleBackColor = true;
            // 
            // SerialDateTime
            // 
            this.SerialDateTime.CustomFormat = "yy";
            this.SerialDateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SerialDateTime.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.SerialDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.SerialDateTime.Location = new System.Drawing.Point(158, 85);
            this.SerialDateTime.Margin = new System.Windows.Forms.Padding(5);
            this.SerialDateTime.Name = "SerialDateTime";
            this.SerialDateTime.ShowUpDown = true;
            this.SerialDateTime.Size = new System.Drawing.Size(54, 21);
            this.SerialDateTime.TabIndex = 103;
            this.SerialDateTime.ValueChanged += new System.EventHandler(this.SerialDateTime_ValueChanged);
            // 
            // SensorIDLbl
            // 
            this.SensorIDLbl.AutoSize = true;
            this.SensorIDLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SensorIDLbl.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.SensorIDLbl.Location = new System.Drawing.Point(5, 45);
            this.SensorIDLbl.Margin = new System.Windows.Forms.Padding(5);
            this.SensorIDLbl.Name = "SensorIDLbl";
            this.SensorIDLbl.Size = new System.Drawing.Size(95, 30);
            this.SensorIDLbl.TabIndex = 108;
            this.SensorIDLbl.Text = "Sensor ID:";
            // 
            // combo_SensorID
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.combo_SensorID, 3);
            this.combo_SensorID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.combo_SensorID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_SensorID.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.combo_SensorID.FormattingEnabled = true;
            this.combo_SensorID.Location = new System.Drawing.Point(110, 45);
            this.combo_SensorID.Margin = new System.Windows.Forms.Padding(5);
            this.combo_SensorID.MaxDropDownItems = 20;
            this.combo_SensorID.Name = "combo_SensorID";
            this.combo_SensorID.Size = new System.Drawing.Size(184, 24);
            this.combo_SensorID.TabIndex = 0;
            this.combo_SensorID.SelectedIndexChanged += new System.EventHandler(this.combo_SensorID_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.label6.Location = new System.Drawing.Point(500, 125);
            this.label6.Margin = new System.Windows.Forms.Padding(5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(122, 32);
            this.label6.TabIndex = 132;
            this.label6.Text = "dB";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.label5.Location = new System.Drawing.Point(500, 85);
            this.label5.Margin = new System.Windows.Forms.Padding(5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 30);
            this.label5.TabIndex = 129;
            this.label5.Text = "dB";
            // 
            // SensorCompensationTextBox
            // 
            this.SensorCompensationTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SensorCompensationTextBox.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.SensorCompensationTextBox.Location = new System.Drawing.Point(399, 85);
            this.SensorCompensationTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.SensorCompensationTextBox.Name = "SensorCompensationTextBox";
            this.SensorCompensationTextBox.Size = new System.Drawing.Size(91, 21);
            this.SensorCompensationTextBox.TabIndex = 133;
            // 
            // SensorAmpLabel
            // 
            this.SensorAmpLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SensorAmpLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.SensorAmpLabel.Location = new System.Drawing.Point(399, 125);
            this.SensorAmpLabel.Margin = new System.Windows.Forms.Padding(5);
            this.SensorAmpLabel.Name = "SensorAmpLabel";
            this.SensorAmpLabel.Size = new System.Drawing.Size(91, 32);
            this.SensorAmpLabel.TabIndex = 131;
            this.SensorAmpLabel.Text = "00.0";
            // 
            // CalibratedLabel
            // 
            this.CalibratedLabel.AutoSize = true;
            this.CalibratedLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CalibratedLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.CalibratedLabel.Location = new System.Drawing.Point(399, 5);
            this.CalibratedLabel.Margin = new System.Windows.Forms.Padding(5);
            this.CalibratedLabel.Name = "CalibratedLabel";
            this.CalibratedLabel.Size = new System.Drawing.Size(91, 30);
            this.CalibratedLabel.TabIndex = 126;
            this.CalibratedLabel.Text = "No";
            // 
            // CalibrationDateLabel
            // 
            this.CalibrationDateLabel.AutoSize = true;
            this.CalibrationDateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CalibrationDateLabel.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.CalibrationDateLabel.Location = new System.Drawing.Point(399, 45);
            this.CalibrationDateLabel.Margin = new System.Windows.Forms.Padding(5);
            this.CalibrationDateLabel.Name = "CalibrationDateLabel";
            this.CalibrationDateLabel.Size = new System.Drawing.Size(91, 30);
            this.CalibrationDateLabel.TabIndex = 127;
            this.CalibrationDateLabel.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.label2.Location = new System.Drawing.Point(304, 5);
            this.label2.Margin = new System.Windows.Forms.Padding(5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 30);
            this.label2.TabIndex = 124;
            this.label2.Text = "Calibrated:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.label3.Location = new System.Drawing.Point(304, 45);
            this.label3.Margin = new System.Windows.Forms.Padding(5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 30);
            this.label3.TabIndex = 125;
            this.label3.Text = "Calibration date:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.label4.Location = new System.Drawing.Point(304, 85);
            this.label4.Margin = new System.Windows.Forms.Padding(5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 30);
            this.label4.TabIndex = 128;
            this.label4.Text = "Compensation:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.label8.Location = new System.Drawing.Point(304, 125);
            this.label8.Margin = new System.Windows.Forms.Padding(5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(85, 32);
            this.label8.TabIndex = 130;
            this.label8.Text = "Pre-amp:";
            // 
            // SensorCalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(851, 441);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip);
            this.Name = "SensorCalibrationForm";
            this.Text = "Sensor Calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SensorCalibrationForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SensorCalibrationForm_FormClosed);
            this.Load += new System.EventHandler(this.SensorCalibrationForm_Load);
            this.Shown += new System.EventHandler(this.SensorCalibrationForm_Shown);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.LogContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WriteErrorProvider)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.logPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLog)).EndInit();
            this.tabControlLog.ResumeLayout(false);
            this.ConnectionPnl.ClientArea.ResumeLayout(false);
            this.ConnectionPnl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ErrorProvider WriteErrorProvider;
        private System.Windows.Forms.ContextMenuStrip LogContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem clearLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyLogToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem StartServerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StopServerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stop_Garralia270appToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateServerDebugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showTerminalToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel logPanel;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControlLog;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private System.Windows.Forms.RichTextBox logTextBox;
        private Infragistics.Win.Misc.UltraPanel ConnectionPnl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button btn_WriteSensorID;
        private System.Windows.Forms.Button btn_ReadSensorSerial;
        private System.Windows.Forms.RadioButton BlackConnectorBtn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ComboBox AmpComboBox;
        private System.Windows.Forms.Button ResetCompBtn;
        private System.Windows.Forms.Button ReadRMSBtn;
        private System.Windows.Forms.Button WriteCompensationBtn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label SerialNumberLbl;
        private System.Windows.Forms.TextBox Serial1Fld;
        private System.Windows.Forms.RadioButton RedBtnConnectorBtn;
        private System.Windows.Forms.DateTimePicker SerialDateTime;
        private System.Windows.Forms.Label SensorIDLbl;
        private System.Windows.Forms.ComboBox combo_SensorID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox SensorCompensationTextBox;
        private System.Windows.Forms.Label SensorAmpLabel;
        private System.Windows.Forms.Label CalibratedLabel;
        private System.Windows.Forms.Label CalibrationDateLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
    }
}
