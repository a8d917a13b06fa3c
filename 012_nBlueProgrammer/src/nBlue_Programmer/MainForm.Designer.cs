namespace nBlue_Programmer
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.comboBoxPort = new System.Windows.Forms.ComboBox();
            this.comboBoxPath = new System.Windows.Forms.ComboBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonProgram = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.serialPort = new SerialKit.NetSerialPort(this.components);
            this.serialTimer = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxSpeed = new System.Windows.Forms.CheckBox();
            this.checkBoxVerify = new System.Windows.Forms.CheckBox();
            this.buttonDiscover = new System.Windows.Forms.Button();
            this.flashPanel = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label7 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.serialPage = new System.Windows.Forms.TabPage();
            this.otaPage = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxPortOTA = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxDevices = new System.Windows.Forms.ComboBox();
            this.optionsPage = new System.Windows.Forms.TabPage();
            this.checkBoxEraseSettings = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxPasskey = new System.Windows.Forms.TextBox();
            this.checkBoxLeds = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.flashUseLabel = new System.Windows.Forms.Label();
            this.checkBoxWillMode = new System.Windows.Forms.CheckBox();
            this.fileSystemWatcher = new System.IO.FileSystemWatcher();
            this.fileChangeTimer = new System.Windows.Forms.Timer(this.components);
            this.labelModuleType = new System.Windows.Forms.Label();
            this.comboBoxModuleType = new System.Windows.Forms.ComboBox();
            this.labelModuleType2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flashPanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.serialPage.SuspendLayout();
            this.otaPage.SuspendLayout();
            this.optionsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxPort
            // 
            this.comboBoxPort.FormattingEnabled = true;
            this.comboBoxPort.Location = new System.Drawing.Point(71, 18);
            this.comboBoxPort.Name = "comboBoxPort";
            this.comboBoxPort.Size = new System.Drawing.Size(100, 21);
            this.comboBoxPort.TabIndex = 0;
            this.comboBoxPort.TextChanged += new System.EventHandler(this.comboBox_TextChanged);
            // 
            // comboBoxPath
            // 
            this.comboBoxPath.Location = new System.Drawing.Point(96, 120);
            this.comboBoxPath.Name = "comboBoxPath";
            this.comboBoxPath.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxPath.Size = new System.Drawing.Size(590, 21);
            this.comboBoxPath.TabIndex = 1;
            this.comboBoxPath.SelectedIndexChanged += new System.EventHandler(this.comboBoxPath_SelectedIndexChanged);
            this.comboBoxPath.TextChanged += new System.EventHandler(this.comboBox_TextChanged);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(702, 120);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(26, 23);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "...";
            this.toolTip.SetToolTip(this.buttonBrowse, "Click to browse for a firmware file.");
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // buttonProgram
            // 
            this.buttonProgram.Enabled = false;
            this.buttonProgram.Location = new System.Drawing.Point(744, 120);
            this.buttonProgram.Name = "buttonProgram";
            this.buttonProgram.Size = new System.Drawing.Size(100, 23);
            this.buttonProgram.TabIndex = 0;
            this.buttonProgram.Text = "Program Module";
            this.toolTip.SetToolTip(this.buttonProgram, "Click to begin programming.");
            this.buttonProgram.UseVisualStyleBackColor = true;
            this.buttonProgram.Click += new System.EventHandler(this.buttonProgram_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Help;
            this.label1.Location = new System.Drawing.Point(8, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Target Port:";
            this.toolTip.SetToolTip(this.label1, "The COM Port that the module to be updated is attached to.  If a new COM Port is " +
                    "detected it will automatically be selected. ");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Help;
            this.label2.Location = new System.Drawing.Point(43, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Firmware:";
            this.toolTip.SetToolTip(this.label2, "Path to the firmware to be programmed.");
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            this.openFileDialog.Filter = "BRU,BRX,BRZ,Hex files|*.bru;*.brx;*.brz;*.hex;*.a51;*.a43|BRU files|*.bru|BRX file" +
                "s|*.brx|BRZ files|*.brz|Hex files|*.hex;*.a51;*.a43";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.BackColor = System.Drawing.Color.DodgerBlue;
            this.textBoxStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxStatus.ForeColor = System.Drawing.Color.White;
            this.textBoxStatus.Location = new System.Drawing.Point(0, 201);
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.Size = new System.Drawing.Size(862, 20);
            this.textBoxStatus.TabIndex = 12;
            this.textBoxStatus.TabStop = false;
            this.textBoxStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // serialPort
            // 
            this.serialPort.BaudRate = 115200;
            this.serialPort.ReadBufferSize = 2048;
            this.serialPort.ReadTimeout = 250;
            this.serialPort.RtsEnable = true;
            this.serialPort.WriteTimeout = 250;
            // 
            // serialTimer
            // 
            this.serialTimer.Enabled = true;
            this.serialTimer.Interval = 500;
            this.serialTimer.Tick += new System.EventHandler(this.serialTimer_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::nBlue_Programmer.Properties.Resources.BR_LE41;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(744, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 82);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 23;
            this.pictureBox1.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox1, "www.MelmeZa.example");
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // checkBoxSpeed
            // 
            this.checkBoxSpeed.AutoSize = true;
            this.checkBoxSpeed.Checked = true;
            this.checkBoxSpeed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSpeed.Cursor = System.Windows.Forms.Cursors.Help;
            this.checkBoxSpeed.Location = new System.Drawing.Point(291, 23);
            this.checkBoxSpeed.Name = "checkBoxSpeed";
            this.checkBoxSpeed.Size = new System.Drawing.Size(82, 17);
            this.checkBoxSpeed.TabIndex = 2;
            this.checkBoxSpeed.Text = "High Speed";
            this.toolTip.SetToolTip(this.checkBoxSpeed, "When this option is selected the firmware will be updated at 460800 baud, else 115" +
                    "200 baud will be used.  Uncheck if you are getting Communication Timeout errors.");
            this.checkBoxSpeed.UseVisualStyleBackColor = true;
            // 
            // checkBoxVerify
            // 
            this.checkBoxVerify.AutoSize = true;
            this.checkBoxVerify.Checked = true;
            this.checkBoxVerify.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVerify.Cursor = System.Windows.Forms.Cursors.Help;
            this.checkBoxVerify.Location = new System.Drawing.Point(188, 23);
            this.checkBoxVerify.Name = "checkBoxVerify";
            this.checkBoxVerify.Size = new System.Drawing.Size(97, 17);
            this.checkBoxVerify.TabIndex = 1;
            this.checkBoxVerify.Text = "Verify Firmware";
            this.toolTip.SetToolTip(this.checkBoxVerify, "When this option is selected the firmware will be verified after programming.");
            this.checkBoxVerify.UseVisualStyleBackColor = true;
            // 
            // buttonDiscover
            // 
            this.buttonDiscover.Location = new System.Drawing.Point(584, 16);
            this.buttonDiscover.Name = "buttonDiscover";
            this.buttonDiscover.Size = new System.Drawing.Size(100, 23);
            this.buttonDiscover.TabIndex = 36;
            this.buttonDiscover.Text = "Discover Devices";
            this.toolTip.SetToolTip(this.buttonDiscover, "Click to discover nearby BLE devices.");
            this.buttonDiscover.UseVisualStyleBackColor = true;
            this.buttonDiscover.Click += new System.EventHandler(this.buttonDiscover_Click);
            // 
            // flashPanel
            // 
            this.flashPanel.BackColor = System.Drawing.Color.White;
            this.flashPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flashPanel.Controls.Add(this.progressBar1);
            this.flashPanel.ForeColor = System.Drawing.Color.White;
            this.flashPanel.Location = new System.Drawing.Point(96, 160);
            this.flashPanel.Name = "flashPanel";
            this.flashPanel.Size = new System.Drawing.Size(633, 23);
            this.flashPanel.TabIndex = 29;
            this.toolTip.SetToolTip(this.flashPanel, "Firmware flash use");
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(-3, -1);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(634, 23);
            this.progressBar1.TabIndex = 41;
            this.progressBar1.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Cursor = System.Windows.Forms.Cursors.Help;
            this.label7.Font = new System.Drawing.Font("Arial Black", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(747, 163);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 18);
            this.label7.TabIndex = 36;
            this.label7.Text = "BR-LE4.0-S2";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip.SetToolTip(this.label7, "Targeted module type.");
            this.label7.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.serialPage);
            this.tabControl1.Controls.Add(this.otaPage);
            this.tabControl1.Controls.Add(this.optionsPage);
            this.tabControl1.Location = new System.Drawing.Point(20, 20);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(709, 83);
            this.tabControl1.TabIndex = 5;
            this.tabControl1.TabStop = false;
            this.toolTip.SetToolTip(this.tabControl1, "UART Update can be used to update all MelmeZa LE Modules, OTA Update can only b" +
                    "e used for Single Mode Modules.");
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // serialPage
            // 
            this.serialPage.BackColor = System.Drawing.SystemColors.Control;
            this.serialPage.Controls.Add(this.label1);
            this.serialPage.Controls.Add(this.checkBoxVerify);
            this.serialPage.Controls.Add(this.checkBoxSpeed);
            this.serialPage.Controls.Add(this.comboBoxPort);
            this.serialPage.Location = new System.Drawing.Point(4, 22);
            this.serialPage.Name = "serialPage";
            this.serialPage.Padding = new System.Windows.Forms.Padding(3);
            this.serialPage.Size = new System.Drawing.Size(701, 57);
            this.serialPage.TabIndex = 0;
            this.serialPage.Text = "UART Update";
            // 
            // otaPage
            // 
            this.otaPage.BackColor = System.Drawing.SystemColors.Control;
            this.otaPage.Controls.Add(this.label6);
            this.otaPage.Controls.Add(this.comboBoxPortOTA);
            this.otaPage.Controls.Add(this.buttonDiscover);
            this.otaPage.Controls.Add(this.label5);
            this.otaPage.Controls.Add(this.comboBoxDevices);
            this.otaPage.Location = new System.Drawing.Point(4, 22);
            this.otaPage.Name = "otaPage";
            this.otaPage.Padding = new System.Windows.Forms.Padding(3);
            this.otaPage.Size = new System.Drawing.Size(701, 57);
            this.otaPage.TabIndex = 1;
            this.otaPage.Text = "OTA Update";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Cursor = System.Windows.Forms.Cursors.Help;
            this.label6.Location = new System.Drawing.Point(1, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 13);
            this.label6.TabIndex = 37;
            this.label6.Text = "Updater Port:";
            this.toolTip.SetToolTip(this.label6, "The COM Port of the module being used to send the OTA update, will automatically s" +
                    "elect newly detected modules");
            // 
            // comboBoxPortOTA
            // 
            this.comboBoxPortOTA.FormattingEnabled = true;
            this.comboBoxPortOTA.Location = new System.Drawing.Point(71, 18);
            this.comboBoxPortOTA.Name = "comboBoxPortOTA";
            this.comboBoxPortOTA.Size = new System.Drawing.Size(100, 21);
            this.comboBoxPortOTA.TabIndex = 38;
            this.comboBoxPortOTA.SelectedIndexChanged += new System.EventHandler(this.comboBoxPortOTA_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Cursor = System.Windows.Forms.Cursors.Help;
            this.label5.Location = new System.Drawing.Point(199, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "Target Device Address:";
            this.toolTip.SetToolTip(this.label5, "Address of device to be updated");
            // 
            // comboBoxDevices
            // 
            this.comboBoxDevices.FormattingEnabled = true;
            this.comboBoxDevices.Location = new System.Drawing.Point(318, 18);
            this.comboBoxDevices.Name = "comboBoxDevices";
            this.comboBoxDevices.Size = new System.Drawing.Size(250, 21);
            this.comboBoxDevices.TabIndex = 35;
            this.comboBoxDevices.Text = "ECFE7E000001 (MelmeZa000001)";
            this.comboBoxDevices.SelectedIndexChanged += new System.EventHandler(this.comboBoxDevices_SelectedIndexChanged);
            // 
            // optionsPage
            // 
            this.optionsPage.BackColor = System.Drawing.SystemColors.Control;
            this.optionsPage.Controls.Add(this.checkBoxEraseSettings);
            this.optionsPage.Controls.Add(this.label4);
            this.optionsPage.Controls.Add(this.textBoxPasskey);
            this.optionsPage.Controls.Add(this.checkBoxLeds);
            this.optionsPage.Controls.Add(this.label8);
            this.optionsPage.Location = new System.Drawing.Point(4, 22);
            this.optionsPage.Name = "optionsPage";
            this.optionsPage.Size = new System.Drawing.Size(701, 57);
            this.optionsPage.TabIndex = 2;
            this.optionsPage.Text = "Options";
            // 
            // checkBoxEraseSettings
            // 
            this.checkBoxEraseSettings.AutoSize = true;
            this.checkBoxEraseSettings.Checked = true;
            this.checkBoxEraseSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEraseSettings.Cursor = System.Windows.Forms.Cursors.Help;
            this.checkBoxEraseSettings.Location = new System.Drawing.Point(155, 23);
            this.checkBoxEraseSettings.Name = "checkBoxEraseSettings";
            this.checkBoxEraseSettings.Size = new System.Drawing.Size(262, 17);
            this.checkBoxEraseSettings.TabIndex = 45;
            this.checkBoxEraseSettings.Text = "Factory Reset After Programming (Recommended)";
            this.toolTip.SetToolTip(this.checkBoxEraseSettings, "Only uncheck if upgrading from 3.#.#.# to a newer version to keep the module\'s cur" +
                    "rent configuration.  If unchecked and module is unresponsive after programming, " +
                    "manually factory reset using PIO_4.");
            this.checkBoxEraseSettings.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Cursor = System.Windows.Forms.Cursors.Help;
            this.label4.Location = new System.Drawing.Point(481, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 13);
            this.label4.TabIndex = 44;
            this.label4.Text = "OTA Fixed Passkey:";
            this.toolTip.SetToolTip(this.label4, "OTA only, set if the device being updated is using a fixed passkey (ATSPK)");
            // 
            // textBoxPasskey
            // 
            this.textBoxPasskey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPasskey.Location = new System.Drawing.Point(584, 17);
            this.textBoxPasskey.MaxLength = 6;
            this.textBoxPasskey.Name = "textBoxPasskey";
            this.textBoxPasskey.Size = new System.Drawing.Size(100, 20);
            this.textBoxPasskey.TabIndex = 43;
            this.textBoxPasskey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPasskey.TextChanged += new System.EventHandler(this.textBoxPasskey_TextChanged);
            // 
            // checkBoxLeds
            // 
            this.checkBoxLeds.AutoSize = true;
            this.checkBoxLeds.Checked = true;
            this.checkBoxLeds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLeds.Cursor = System.Windows.Forms.Cursors.Help;
            this.checkBoxLeds.Location = new System.Drawing.Point(72, 23);
            this.checkBoxLeds.Name = "checkBoxLeds";
            this.checkBoxLeds.Size = new System.Drawing.Size(80, 17);
            this.checkBoxLeds.TabIndex = 41;
            this.checkBoxLeds.Text = "Flash LEDs";
            this.toolTip.SetToolTip(this.checkBoxLeds, "When this option is selected the PIO2/5 will be used to indicate the module is be" +
                    "ing programmed.");
            this.checkBoxLeds.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Cursor = System.Windows.Forms.Cursors.Help;
            this.label8.Location = new System.Drawing.Point(31, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 42;
            this.label8.Text = "Global:";
            this.toolTip.SetToolTip(this.label8, "These options apply to both UART and OTA updates.");
            // 
            // flashUseLabel
            // 
            this.flashUseLabel.AutoSize = true;
            this.flashUseLabel.Cursor = System.Windows.Forms.Cursors.Help;
            this.flashUseLabel.Location = new System.Drawing.Point(27, 170);
            this.flashUseLabel.Name = "flashUseLabel";
            this.flashUseLabel.Size = new System.Drawing.Size(68, 13);
            this.flashUseLabel.TabIndex = 27;
            this.flashUseLabel.Text = "Flash Status:";
            this.toolTip.SetToolTip(this.flashUseLabel, "Module flash use/status.");
            // 
            // checkBoxWillMode
            // 
            this.checkBoxWillMode.AutoSize = true;
            this.checkBoxWillMode.Location = new System.Drawing.Point(655, 12);
            this.checkBoxWillMode.Name = "checkBoxWillMode";
            this.checkBoxWillMode.Size = new System.Drawing.Size(67, 17);
            this.checkBoxWillMode.TabIndex = 3;
            this.checkBoxWillMode.Text = "ATLE.ez";
            this.checkBoxWillMode.UseVisualStyleBackColor = true;
            this.checkBoxWillMode.Visible = false;
            this.checkBoxWillMode.CheckedChanged += new System.EventHandler(this.comboBox_TextChanged);
            // 
            // fileSystemWatcher
            // 
            this.fileSystemWatcher.EnableRaisingEvents = true;
            this.fileSystemWatcher.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            this.fileSystemWatcher.SynchronizingObject = this;
            this.fileSystemWatcher.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher_Changed);
            // 
            // fileChangeTimer
            // 
            this.fileChangeTimer.Tick += new System.EventHandler(this.fileChangeTimer_Tick);
            // 
            // labelModuleType
            // 
            this.labelModuleType.AutoSize = true;
            this.labelModuleType.Location = new System.Drawing.Point(744, 42);
            this.labelModuleType.Name = "labelModuleType";
            this.labelModuleType.Size = new System.Drawing.Size(107, 13);
            this.labelModuleType.TabIndex = 40;
            this.labelModuleType.Text = "Specify Module Type";
            // 
            // comboBoxModuleType
            // 
            this.comboBoxModuleType.FormattingEnabled = true;
            this.comboBoxModuleType.Items.AddRange(new object[] {
            "BR-LE4.0-S2",
            "BR-LE4.0-S3",
            "BR-LE4.0-D2",
            "PAN1720",
            "PAN1721"});
            this.comboBoxModuleType.Location = new System.Drawing.Point(744, 77);
            this.comboBoxModuleType.Name = "comboBoxModuleType";
            this.comboBoxModuleType.Size = new System.Drawing.Size(100, 21);
            this.comboBoxModuleType.TabIndex = 46;
            this.comboBoxModuleType.Text = "BR-LE4.0-S2";
            this.comboBoxModuleType.TextChanged += new System.EventHandler(this.comboBoxModuleType_TextChanged);
            // 
            // labelModuleType2
            // 
            this.labelModuleType2.AutoSize = true;
            this.labelModuleType2.Location = new System.Drawing.Point(744, 55);
            this.labelModuleType2.Name = "labelModuleType2";
            this.labelModuleType2.Size = new System.Drawing.Size(87, 13);
            this.labelModuleType2.TabIndex = 47;
            this.labelModuleType2.Text = "For Non .brx File:";
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(862, 221);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelModuleType);
            this.Controls.Add(this.checkBoxWillMode);
            this.Controls.Add(this.buttonProgram);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.flashPanel);
            this.Controls.Add(this.flashUseLabel);
            this.Controls.Add(this.textBoxStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.comboBoxPath);
            this.Controls.Add(this.comboBoxModuleType);
            this.Controls.Add(this.labelModuleType2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MelmeZa nBlue Programmer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flashPanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.serialPage.ResumeLayout(false);
            this.serialPage.PerformLayout();
            this.otaPage.ResumeLayout(false);
            this.otaPage.PerformLayout();
            this.optionsPage.ResumeLayout(false);
            this.optionsPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxPort;
        private System.Windows.Forms.ComboBox comboBoxPath;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Button buttonProgram;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TextBox textBoxStatus;
        private System.Windows.Forms.PictureBox pictureBox1;
        private SerialKit.NetSerialPort serialPort;
        private System.Windows.Forms.Timer serialTimer;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.CheckBox checkBoxSpeed;
        private System.Windows.Forms.CheckBox checkBoxVerify;
        private System.Windows.Forms.Label flashUseLabel;
        private System.Windows.Forms.Panel flashPanel;
        private System.Windows.Forms.CheckBox checkBoxWillMode;
        private System.IO.FileSystemWatcher fileSystemWatcher;
        private System.Windows.Forms.Timer fileChangeTimer;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage serialPage;
        private System.Windows.Forms.TabPage otaPage;
        private System.Windows.Forms.Button buttonDiscover;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxDevices;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxPortOTA;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelModuleType;
        private System.Windows.Forms.ProgressBar progressBar1;

        private System.Windows.Forms.TabPage optionsPage;
        private System.Windows.Forms.CheckBox checkBoxLeds;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxPasskey;
        private System.Windows.Forms.CheckBox checkBoxEraseSettings;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxModuleType;
        private System.Windows.Forms.Label labelModuleType2;
    }
}
