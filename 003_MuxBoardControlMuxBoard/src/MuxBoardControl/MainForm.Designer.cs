namespace MuxBoardControl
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
            this.btn_Open = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.combo_SerialPorts = new System.Windows.Forms.ComboBox();
            this.btn_ReadID = new System.Windows.Forms.Button();
            this.chk_Buzzer = new System.Windows.Forms.CheckBox();
            this.chk_PowerConnect = new System.Windows.Forms.CheckBox();
            this.chk_PowerOn = new System.Windows.Forms.CheckBox();
            this.btn_KeyboardCode = new System.Windows.Forms.Button();
            this.combo_KeyboardCode = new System.Windows.Forms.ComboBox();
            this.btn_SetupMux = new System.Windows.Forms.Button();
            this.combo_MuxSelection = new System.Windows.Forms.ComboBox();
            this.btn_PowerSupply = new System.Windows.Forms.Button();
            this.btn_ReadStatus = new System.Windows.Forms.Button();
            this.btn_ReadCurrent = new System.Windows.Forms.Button();
            this.txt_Current = new System.Windows.Forms.TextBox();
            this.btn_WriteCurrent = new System.Windows.Forms.Button();
            this.btn_ReadVoltage = new System.Windows.Forms.Button();
            this.txt_WriteVoltage = new System.Windows.Forms.TextBox();
            this.btn_WriteVoltage = new System.Windows.Forms.Button();
            this.grp_WriteIO = new System.Windows.Forms.GroupBox();
            this.btn_WriteIO = new System.Windows.Forms.Button();
            this.chk_ExtSwitchOff = new System.Windows.Forms.CheckBox();
            this.chk_CPUReset = new System.Windows.Forms.CheckBox();
            this.chk_ExtSwitchOn = new System.Windows.Forms.CheckBox();
            this.chk_CrowBar3 = new System.Windows.Forms.CheckBox();
            this.chk_CrowBar2 = new System.Windows.Forms.CheckBox();
            this.chk_CrowBar1 = new System.Windows.Forms.CheckBox();
            this.chk_VCharger = new System.Windows.Forms.CheckBox();
            this.chk_IdealDiode2 = new System.Windows.Forms.CheckBox();
            this.chk_IdealDiode1 = new System.Windows.Forms.CheckBox();
            this.grp_ReadIO = new System.Windows.Forms.GroupBox();
            this.btn_ReadIO = new System.Windows.Forms.Button();
            this.ch_OnSignal = new System.Windows.Forms.CheckBox();
            this.chk_LedBlue = new System.Windows.Forms.CheckBox();
            this.chk_LedRed = new System.Windows.Forms.CheckBox();
            this.chk_LedGreen = new System.Windows.Forms.CheckBox();
            this.btn_ReadPowerSupplyADC = new System.Windows.Forms.Button();
            this.grp_WriteIO.SuspendLayout();
            this.grp_ReadIO.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Open
            // 
            this.btn_Open.Location = new System.Drawing.Point(154, 21);
            this.btn_Open.Name = "btn_Open";
            this.btn_Open.Size = new System.Drawing.Size(75, 23);
            this.btn_Open.TabIndex = 0;
            this.btn_Open.Text = "Open";
            this.btn_Open.UseVisualStyleBackColor = true;
            this.btn_Open.Click += new System.EventHandler(this.btn_Open_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Location = new System.Drawing.Point(235, 21);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 23);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // combo_SerialPorts
            // 
            this.combo_SerialPorts.FormattingEnabled = true;
            this.combo_SerialPorts.Location = new System.Drawing.Point(27, 21);
            this.combo_SerialPorts.Name = "combo_SerialPorts";
            this.combo_SerialPorts.Size = new System.Drawing.Size(121, 21);
            this.combo_SerialPorts.TabIndex = 2;
            // 
            // btn_ReadID
            // 
            this.btn_ReadID.Location = new System.Drawing.Point(235, 73);
            this.btn_ReadID.Name = "btn_ReadID";
            this.btn_ReadID.Size = new System.Drawing.Size(95, 23);
            this.btn_ReadID.TabIndex = 52;
            this.btn_ReadID.Text = "Read ID";
            this.btn_ReadID.UseVisualStyleBackColor = true;
            this.btn_ReadID.Click += new System.EventHandler(this.btn_ReadID_Click);
            // 
            // chk_Buzzer
            // 
            this.chk_Buzzer.AutoSize = true;
            this.chk_Buzzer.Location = new System.Drawing.Point(45, 333);
            this.chk_Buzzer.Name = "chk_Buzzer";
            this.chk_Buzzer.Size = new System.Drawing.Size(58, 17);
            this.chk_Buzzer.TabIndex = 51;
            this.chk_Buzzer.Text = "Buzzer";
            this.chk_Buzzer.UseVisualStyleBackColor = true;
            this.chk_Buzzer.CheckedChanged += new System.EventHandler(this.chk_Buzzer_CheckedChanged);
            // 
            // chk_PowerConnect
            // 
            this.chk_PowerConnect.AutoSize = true;
            this.chk_PowerConnect.Location = new System.Drawing.Point(45, 226);
            this.chk_PowerConnect.Name = "chk_PowerConnect";
            this.chk_PowerConnect.Size = new System.Drawing.Size(115, 17);
            this.chk_PowerConnect.TabIndex = 50;
            this.chk_PowerConnect.Text = "Connect to Device";
            this.chk_PowerConnect.UseVisualStyleBackColor = true;
            // 
            // chk_PowerOn
            // 
            this.chk_PowerOn.AutoSize = true;
            this.chk_PowerOn.Location = new System.Drawing.Point(45, 203);
            this.chk_PowerOn.Name = "chk_PowerOn";
            this.chk_PowerOn.Size = new System.Drawing.Size(70, 17);
            this.chk_PowerOn.TabIndex = 49;
            this.chk_PowerOn.Text = "PowerOn";
            this.chk_PowerOn.UseVisualStyleBackColor = true;
            // 
            // btn_KeyboardCode
            // 
            this.btn_KeyboardCode.Location = new System.Drawing.Point(194, 293);
            this.btn_KeyboardCode.Name = "btn_KeyboardCode";
            this.btn_KeyboardCode.Size = new System.Drawing.Size(86, 23);
            this.btn_KeyboardCode.TabIndex = 48;
            this.btn_KeyboardCode.Text = "Write Code";
            this.btn_KeyboardCode.UseVisualStyleBackColor = true;
            this.btn_KeyboardCode.Click += new System.EventHandler(this.btn_KeyboardCode_Click);
            // 
            // combo_KeyboardCode
            // 
            this.combo_KeyboardCode.FormattingEnabled = true;
            this.combo_KeyboardCode.Location = new System.Drawing.Point(45, 295);
            this.combo_KeyboardCode.Name = "combo_KeyboardCode";
            this.combo_KeyboardCode.Size = new System.Drawing.Size(136, 21);
            this.combo_KeyboardCode.TabIndex = 47;
            // 
            // btn_SetupMux
            // 
            this.btn_SetupMux.Location = new System.Drawing.Point(194, 264);
            this.btn_SetupMux.Name = "btn_SetupMux";
            this.btn_SetupMux.Size = new System.Drawing.Size(86, 23);
            this.btn_SetupMux.TabIndex = 46;
            this.btn_SetupMux.Text = "Setup Mux";
            this.btn_SetupMux.UseVisualStyleBackColor = true;
            this.btn_SetupMux.Click += new System.EventHandler(this.btn_SetupMux_Click);
            // 
            // combo_MuxSelection
            // 
            this.combo_MuxSelection.FormattingEnabled = true;
            this.combo_MuxSelection.Location = new System.Drawing.Point(45, 266);
            this.combo_MuxSelection.Name = "combo_MuxSelection";
            this.combo_MuxSelection.Size = new System.Drawing.Size(136, 21);
            this.combo_MuxSelection.TabIndex = 45;
            // 
            // btn_PowerSupply
            // 
            this.btn_PowerSupply.Location = new System.Drawing.Point(194, 203);
            this.btn_PowerSupply.Name = "btn_PowerSupply";
            this.btn_PowerSupply.Size = new System.Drawing.Size(136, 23);
            this.btn_PowerSupply.TabIndex = 44;
            this.btn_PowerSupply.Text = "Update Power Supply";
            this.btn_PowerSupply.UseVisualStyleBackColor = true;
            this.btn_PowerSupply.Click += new System.EventHandler(this.btn_PowerSupply_Click);
            // 
            // btn_ReadStatus
            // 
            this.btn_ReadStatus.Location = new System.Drawing.Point(235, 160);
            this.btn_ReadStatus.Name = "btn_ReadStatus";
            this.btn_ReadStatus.Size = new System.Drawing.Size(95, 23);
            this.btn_ReadStatus.TabIndex = 43;
            this.btn_ReadStatus.Text = "Read Status";
            this.btn_ReadStatus.UseVisualStyleBackColor = true;
            this.btn_ReadStatus.Click += new System.EventHandler(this.btn_ReadStatus_Click);
            // 
            // btn_ReadCurrent
            // 
            this.btn_ReadCurrent.Location = new System.Drawing.Point(235, 131);
            this.btn_ReadCurrent.Name = "btn_ReadCurrent";
            this.btn_ReadCurrent.Size = new System.Drawing.Size(95, 23);
            this.btn_ReadCurrent.TabIndex = 42;
            this.btn_ReadCurrent.Text = "Read Current";
            this.btn_ReadCurrent.UseVisualStyleBackColor = true;
            this.btn_ReadCurrent.Click += new System.EventHandler(this.btn_ReadCurrent_Click);
            // 
            // txt_Current
            // 
            this.txt_Current.Location = new System.Drawing.Point(45, 134);
            this.txt_Current.Name = "txt_Current";
            this.txt_Current.Size = new System.Drawing.Size(50, 20);
            this.txt_Current.TabIndex = 41;
            this.txt_Current.Text = "800";
            // 
            // btn_WriteCurrent
            // 
            this.btn_WriteCurrent.Location = new System.Drawing.Point(125, 131);
            this.btn_WriteCurrent.Name = "btn_WriteCurrent";
            this.btn_WriteCurrent.Size = new System.Drawing.Size(95, 23);
            this.btn_WriteCurrent.TabIndex = 40;
            this.btn_WriteCurrent.Text = "Write Current";
            this.btn_WriteCurrent.UseVisualStyleBackColor = true;
            this.btn_WriteCurrent.Click += new System.EventHandler(this.btn_WriteCurrent_Click);
            // 
            // btn_ReadVoltage
            // 
            this.btn_ReadVoltage.Location = new System.Drawing.Point(235, 102);
            this.btn_ReadVoltage.Name = "btn_ReadVoltage";
            this.btn_ReadVoltage.Size = new System.Drawing.Size(95, 23);
            this.btn_ReadVoltage.TabIndex = 39;
            this.btn_ReadVoltage.Text = "Read Voltage";
            this.btn_ReadVoltage.UseVisualStyleBackColor = true;
            this.btn_ReadVoltage.Click += new System.EventHandler(this.btn_ReadVoltage_Click);
            // 
            // txt_WriteVoltage
            // 
            this.txt_WriteVoltage.Location = new System.Drawing.Point(45, 105);
            this.txt_WriteVoltage.Name = "txt_WriteVoltage";
            this.txt_WriteVoltage.Size = new System.Drawing.Size(50, 20);
            this.txt_WriteVoltage.TabIndex = 38;
            this.txt_WriteVoltage.Text = "8";
            // 
            // btn_WriteVoltage
            // 
            this.btn_WriteVoltage.Location = new System.Drawing.Point(125, 102);
            this.btn_WriteVoltage.Name = "btn_WriteVoltage";
            this.btn_WriteVoltage.Size = new System.Drawing.Size(95, 23);
            this.btn_WriteVoltage.TabIndex = 37;
            this.btn_WriteVoltage.Text = "Write Voltage";
            this.btn_WriteVoltage.UseVisualStyleBackColor = true;
            this.btn_WriteVoltage.Click += new System.EventHandler(this.btn_WriteVoltage_Click);
            // 
            // grp_WriteIO
            // 
            this.grp_WriteIO.Controls.Add(this.btn_WriteIO);
            this.grp_WriteIO.Controls.Add(this.chk_ExtSwitchOff);
            this.grp_WriteIO.Controls.Add(this.chk_CPUReset);
            this.grp_WriteIO.Controls.Add(this.chk_ExtSwitchOn);
            this.grp_WriteIO.Controls.Add(this.chk_CrowBar3);
            this.grp_WriteIO.Controls.Add(this.chk_CrowBar2);
            this.grp_WriteIO.Controls.Add(this.chk_CrowBar1);
            this.grp_WriteIO.Controls.Add(this.chk_VCharger);
            this.grp_WriteIO.Controls.Add(this.chk_IdealDiode2);
            this.grp_WriteIO.Controls.Add(this.chk_IdealDiode1);
            this.grp_WriteIO.Location = new System.Drawing.Point(372, 73);
            this.grp_WriteIO.Name = "grp_WriteIO";
            this.grp_WriteIO.Size = new System.Drawing.Size(162, 302);
            this.grp_WriteIO.TabIndex = 53;
            this.grp_WriteIO.TabStop = false;
            this.grp_WriteIO.Text = "Write IO";
            // 
            // btn_WriteIO
            // 
            this.btn_WriteIO.Location = new System.Drawing.Point(23, 259);
            this.btn_WriteIO.Name = "btn_WriteIO";
            this.btn_WriteIO.Size = new System.Drawing.Size(86, 23);
            this.btn_WriteIO.TabIndex = 54;
            this.btn_WriteIO.Text = "Write IO";
            this.btn_WriteIO.UseVisualStyleBackColor = true;
            this.btn_WriteIO.Click += new System.EventHandler(this.btn_WriteIO_Click);
            // 
            // chk_ExtSwitchOff
            // 
            this.chk_ExtSwitchOff.AutoSize = true;
            this.chk_ExtSwitchOff.Location = new System.Drawing.Point(23, 222);
            this.chk_ExtSwitchOff.Name = "chk_ExtSwitchOff";
            this.chk_ExtSwitchOff.Size = new System.Drawing.Size(81, 17);
            this.chk_ExtSwitchOff.TabIndex = 8;
            this.chk_ExtSwitchOff.Text = "External Off";
            this.chk_ExtSwitchOff.UseVisualStyleBackColor = true;
            // 
            // chk_CPUReset
            // 
            this.chk_CPUReset.AutoSize = true;
            this.chk_CPUReset.Location = new System.Drawing.Point(23, 199);
            this.chk_CPUReset.Name = "chk_CPUReset";
            this.chk_CPUReset.Size = new System.Drawing.Size(79, 17);
            this.chk_CPUReset.TabIndex = 7;
            this.chk_CPUReset.Text = "CPU Reset";
            this.chk_CPUReset.UseVisualStyleBackColor = true;
            // 
            // chk_ExtSwitchOn
            // 
            this.chk_ExtSwitchOn.AutoSize = true;
            this.chk_ExtSwitchOn.Location = new System.Drawing.Point(23, 176);
            this.chk_ExtSwitchOn.Name = "chk_ExtSwitchOn";
            this.chk_ExtSwitchOn.Size = new System.Drawing.Size(81, 17);
            this.chk_ExtSwitchOn.TabIndex = 6;
            this.chk_ExtSwitchOn.Text = "External On";
            this.chk_ExtSwitchOn.UseVisualStyleBackColor = true;
            // 
            // chk_CrowBar3
            // 
            this.chk_CrowBar3.AutoSize = true;
            this.chk_CrowBar3.Location = new System.Drawing.Point(23, 153);
            this.chk_CrowBar3.Name = "chk_CrowBar3";
            this.chk_CrowBar3.Size = new System.Drawing.Size(74, 17);
            this.chk_CrowBar3.TabIndex = 5;
            this.chk_CrowBar3.Text = "Crowbar 3";
            this.chk_CrowBar3.UseVisualStyleBackColor = true;
            // 
            // chk_CrowBar2
            // 
            this.chk_CrowBar2.AutoSize = true;
            this.chk_CrowBar2.Location = new System.Drawing.Point(23, 130);
            this.chk_CrowBar2.Name = "chk_CrowBar2";
            this.chk_CrowBar2.Size = new System.Drawing.Size(74, 17);
            this.chk_CrowBar2.TabIndex = 4;
            this.chk_CrowBar2.Text = "Crowbar 2";
            this.chk_CrowBar2.UseVisualStyleBackColor = true;
            // 
            // chk_CrowBar1
            // 
            this.chk_CrowBar1.AutoSize = true;
            this.chk_CrowBar1.Location = new System.Drawing.Point(23, 107);
            this.chk_CrowBar1.Name = "chk_CrowBar1";
            this.chk_CrowBar1.Size = new System.Drawing.Size(74, 17);
            this.chk_CrowBar1.TabIndex = 3;
            this.chk_CrowBar1.Text = "Crowbar 1";
            this.chk_CrowBar1.UseVisualStyleBackColor = true;
            // 
            // chk_VCharger
            // 
            this.chk_VCharger.AutoSize = true;
            this.chk_VCharger.Location = new System.Drawing.Point(23, 84);
            this.chk_VCharger.Name = "chk_VCharger";
            this.chk_VCharger.Size = new System.Drawing.Size(63, 17);
            this.chk_VCharger.TabIndex = 2;
            this.chk_VCharger.Text = "Charger";
            this.chk_VCharger.UseVisualStyleBackColor = true;
            // 
            // chk_IdealDiode2
            // 
            this.chk_IdealDiode2.AutoSize = true;
            this.chk_IdealDiode2.Location = new System.Drawing.Point(23, 61);
            this.chk_IdealDiode2.Name = "chk_IdealDiode2";
            this.chk_IdealDiode2.Size = new System.Drawing.Size(100, 17);
            this.chk_IdealDiode2.TabIndex = 1;
            this.chk_IdealDiode2.Text = "Battery Group 2";
            this.chk_IdealDiode2.UseVisualStyleBackColor = true;
            // 
            // chk_IdealDiode1
            // 
            this.chk_IdealDiode1.AutoSize = true;
            this.chk_IdealDiode1.Location = new System.Drawing.Point(23, 38);
            this.chk_IdealDiode1.Name = "chk_IdealDiode1";
            this.chk_IdealDiode1.Size = new System.Drawing.Size(100, 17);
            this.chk_IdealDiode1.TabIndex = 0;
            this.chk_IdealDiode1.Text = "Battery Group 1";
            this.chk_IdealDiode1.UseVisualStyleBackColor = true;
            // 
            // grp_ReadIO
            // 
            this.grp_ReadIO.Controls.Add(this.btn_ReadIO);
            this.grp_ReadIO.Controls.Add(this.ch_OnSignal);
            this.grp_ReadIO.Controls.Add(this.chk_LedBlue);
            this.grp_ReadIO.Controls.Add(this.chk_LedRed);
            this.grp_ReadIO.Controls.Add(this.chk_LedGreen);
            this.grp_ReadIO.Location = new System.Drawing.Point(551, 73);
            this.grp_ReadIO.Name = "grp_ReadIO";
            this.grp_ReadIO.Size = new System.Drawing.Size(162, 302);
            this.grp_ReadIO.TabIndex = 55;
            this.grp_ReadIO.TabStop = false;
            this.grp_ReadIO.Text = "Read IO";
            // 
            // btn_ReadIO
            // 
            this.btn_ReadIO.Location = new System.Drawing.Point(23, 147);
            this.btn_ReadIO.Name = "btn_ReadIO";
            this.btn_ReadIO.Size = new System.Drawing.Size(86, 23);
            this.btn_ReadIO.TabIndex = 54;
            this.btn_ReadIO.Text = "Read IO";
            this.btn_ReadIO.UseVisualStyleBackColor = true;
            this.btn_ReadIO.Click += new System.EventHandler(this.btn_ReadIO_Click);
            // 
            // ch_OnSignal
            // 
            this.ch_OnSignal.AutoSize = true;
            this.ch_OnSignal.Location = new System.Drawing.Point(23, 107);
            this.ch_OnSignal.Name = "ch_OnSignal";
            this.ch_OnSignal.Size = new System.Drawing.Size(72, 17);
            this.ch_OnSignal.TabIndex = 3;
            this.ch_OnSignal.Text = "On Signal";
            this.ch_OnSignal.UseVisualStyleBackColor = true;
            // 
            // chk_LedBlue
            // 
            this.chk_LedBlue.AutoSize = true;
            this.chk_LedBlue.Location = new System.Drawing.Point(23, 84);
            this.chk_LedBlue.Name = "chk_LedBlue";
            this.chk_LedBlue.Size = new System.Drawing.Size(68, 17);
            this.chk_LedBlue.TabIndex = 2;
            this.chk_LedBlue.Text = "Led Blue";
            this.chk_LedBlue.UseVisualStyleBackColor = true;
            // 
            // chk_LedRed
            // 
            this.chk_LedRed.AutoSize = true;
            this.chk_LedRed.Location = new System.Drawing.Point(23, 61);
            this.chk_LedRed.Name = "chk_LedRed";
            this.chk_LedRed.Size = new System.Drawing.Size(67, 17);
            this.chk_LedRed.TabIndex = 1;
            this.chk_LedRed.Text = "Led Red";
            this.chk_LedRed.UseVisualStyleBackColor = true;
            // 
            // chk_LedGreen
            // 
            this.chk_LedGreen.AutoSize = true;
            this.chk_LedGreen.Location = new System.Drawing.Point(23, 38);
            this.chk_LedGreen.Name = "chk_LedGreen";
            this.chk_LedGreen.Size = new System.Drawing.Size(76, 17);
            this.chk_LedGreen.TabIndex = 0;
            this.chk_LedGreen.Text = "Led Green";
            this.chk_LedGreen.UseVisualStyleBackColor = true;
            // 
            // btn_ReadPowerSupplyADC
            // 
            this.btn_ReadPowerSupplyADC.Location = new System.Drawing.Point(372, 21);
            this.btn_ReadPowerSupplyADC.Name = "btn_ReadPowerSupplyADC";
            this.btn_ReadPowerSupplyADC.Size = new System.Drawing.Size(152, 23);
            this.btn_ReadPowerSupplyADC.TabIndex = 55;
            this.btn_ReadPowerSupplyADC.Text = "Read Power Supply";
            this.btn_ReadPowerSupplyADC.UseVisualStyleBackColor = true;
            this.btn_ReadPowerSupplyADC.Click += new System.EventHandler(this.btn_ReadPowerSupplyADC_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 433);
            this.Controls.Add(this.btn_ReadPowerSupplyADC);
            this.Controls.Add(this.grp_ReadIO);
            this.Controls.Add(this.grp_WriteIO);
            this.Controls.Add(this.btn_ReadID);
            this.Controls.Add(this.chk_Buzzer);
            this.Controls.Add(this.chk_PowerConnect);
            this.Controls.Add(this.chk_PowerOn);
            this.Controls.Add(this.btn_KeyboardCode);
            this.Controls.Add(this.combo_KeyboardCode);
            this.Controls.Add(this.btn_SetupMux);
            this.Controls.Add(this.combo_MuxSelection);
            this.Controls.Add(this.btn_PowerSupply);
            this.Controls.Add(this.btn_ReadStatus);
            this.Controls.Add(this.btn_ReadCurrent);
            this.Controls.Add(this.txt_Current);
            this.Controls.Add(this.btn_WriteCurrent);
            this.Controls.Add(this.btn_ReadVoltage);
            this.Controls.Add(this.txt_WriteVoltage);
            this.Controls.Add(this.btn_WriteVoltage);
            this.Controls.Add(this.combo_SerialPorts);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Open);
            this.Name = "MainForm";
            this.Text = "Form1";
            this.grp_WriteIO.ResumeLayout(false);
            this.grp_WriteIO.PerformLayout();
            this.grp_ReadIO.ResumeLayout(false);
            this.grp_ReadIO.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_Open;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.ComboBox combo_SerialPorts;
        private System.Windows.Forms.Button btn_ReadID;
        private System.Windows.Forms.CheckBox chk_Buzzer;
        private System.Windows.Forms.CheckBox chk_PowerConnect;
        private System.Windows.Forms.CheckBox chk_PowerOn;
        private System.Windows.Forms.Button btn_KeyboardCode;
        private System.Windows.Forms.ComboBox combo_KeyboardCode;
        private System.Windows.Forms.Button btn_SetupMux;
        private System.Windows.Forms.ComboBox combo_MuxSelection;
        private System.Windows.Forms.Button btn_PowerSupply;
        private System.Windows.Forms.Button btn_ReadStatus;
        private System.Windows.Forms.Button btn_ReadCurrent;
        private System.Windows.Forms.TextBox txt_Current;
        private System.Windows.Forms.Button btn_WriteCurrent;
        private System.Windows.Forms.Button btn_ReadVoltage;
        private System.Windows.Forms.TextBox txt_WriteVoltage;
        private System.Windows.Forms.Button btn_WriteVoltage;
        private System.Windows.Forms.GroupBox grp_WriteIO;
        private System.Windows.Forms.CheckBox chk_ExtSwitchOn;
        private System.Windows.Forms.CheckBox chk_CrowBar3;
        private System.Windows.Forms.CheckBox chk_CrowBar2;
        private System.Windows.Forms.CheckBox chk_CrowBar1;
        private System.Windows.Forms.CheckBox chk_VCharger;
        private System.Windows.Forms.CheckBox chk_IdealDiode2;
        private System.Windows.Forms.CheckBox chk_IdealDiode1;
        private System.Windows.Forms.CheckBox chk_ExtSwitchOff;
        private System.Windows.Forms.CheckBox chk_CPUReset;
        private System.Windows.Forms.Button btn_WriteIO;
        private System.Windows.Forms.GroupBox grp_ReadIO;
        private System.Windows.Forms.Button btn_ReadIO;
        private System.Windows.Forms.CheckBox ch_OnSignal;
        private System.Windows.Forms.CheckBox chk_LedBlue;
        private System.Windows.Forms.CheckBox chk_LedRed;
        private System.Windows.Forms.CheckBox chk_LedGreen;
        private System.Windows.Forms.Button btn_ReadPowerSupplyADC;
    }
}
