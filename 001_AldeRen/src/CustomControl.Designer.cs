namespace AldeRen
{
    public partial class CustomControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_LemoRed = new System.Windows.Forms.RadioButton();
            this.btn_LemoBlack = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.btn_UpdateSDTDevice = new System.Windows.Forms.Button();
            this.numeric_SDTDevice = new System.Windows.Forms.NumericUpDown();
            this.lblPot4 = new System.Windows.Forms.Label();
            this.lblPot3 = new System.Windows.Forms.Label();
            this.numeric_Pot4 = new System.Windows.Forms.NumericUpDown();
            this.numeric_Pot3 = new System.Windows.Forms.NumericUpDown();
            this.chk_CustomAtt = new System.Windows.Forms.CheckBox();
            this.grp_CustomAttenuation = new System.Windows.Forms.GroupBox();
            this.chk_32cdB = new System.Windows.Forms.CheckBox();
            this.chk_32bdB = new System.Windows.Forms.CheckBox();
            this.chk_32adB = new System.Windows.Forms.CheckBox();
            this.chk_16dB = new System.Windows.Forms.CheckBox();
            this.chk_8dB = new System.Windows.Forms.CheckBox();
            this.chk_4dB = new System.Windows.Forms.CheckBox();
            this.chk_2dB = new System.Windows.Forms.CheckBox();
            this.chk_1dB = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btn_BusSwitchLemo3 = new System.Windows.Forms.RadioButton();
            this.btn_BusSwitchLemo2 = new System.Windows.Forms.RadioButton();
            this.txt_SerialID = new System.Windows.Forms.TextBox();
            this.btn_ReadID = new System.Windows.Forms.Button();
            this.btn_ReadDDS = new System.Windows.Forms.Button();
            this.btn_ReadPot = new System.Windows.Forms.Button();
            this.btn_StoreDDS = new System.Windows.Forms.Button();
            this.btn_UpdateDDS = new System.Windows.Forms.Button();
            this.btn_StorePot = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.numeric_Frequency = new System.Windows.Forms.NumericUpDown();
            this.lblPot2 = new System.Windows.Forms.Label();
            this.numeric_Pot2 = new System.Windows.Forms.NumericUpDown();
            this.numeric_Pot1 = new System.Windows.Forms.NumericUpDown();
            this.btn_Update = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btn_Signal3US = new System.Windows.Forms.RadioButton();
            this.btn_Signal2US = new System.Windows.Forms.RadioButton();
            this.btn_Signal1US = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btn_LemoDual7 = new System.Windows.Forms.RadioButton();
            this.btn_Lemo17 = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btn_ResistorCalib = new System.Windows.Forms.RadioButton();
            this.btn_ResistorUS = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btn_ExtGenerator = new System.Windows.Forms.RadioButton();
            this.btn_IntGenerator = new System.Windows.Forms.RadioButton();
            this.btn_DDSLevel70dB = new System.Windows.Forms.RadioButton();
            this.btn_DDSLevel100dB = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_50Ohm = new System.Windows.Forms.RadioButton();
            this.btn_10Ohm = new System.Windows.Forms.RadioButton();
            this.grp_Attenuation = new System.Windows.Forms.GroupBox();
            this.btn_100dB = new System.Windows.Forms.RadioButton();
            this.btn_90dB = new System.Windows.Forms.RadioButton();
            this.btn_80dB = new System.Windows.Forms.RadioButton();
            this.btn_70dB = new System.Windows.Forms.RadioButton();
            this.btn_60dB = new System.Windows.Forms.RadioButton();
            this.btn_50dB = new System.Windows.Forms.RadioButton();
            this.btn_40dB = new System.Windows.Forms.RadioButton();
            this.btn_30dB = new System.Windows.Forms.RadioButton();
            this.btn_20dB = new System.Windows.Forms.RadioButton();
            this.btn_10dB = new System.Windows.Forms.RadioButton();
            this.btn_0dB = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.numeric_Vout = new System.Windows.Forms.NumericUpDown();
            this.btn_UpdateVOut = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.btn_ReadPowerStatus = new System.Windows.Forms.Button();
            this.btn_DCLemo2A = new System.Windows.Forms.RadioButton();
            this.btn_DCLemo2B = new System.Windows.Forms.RadioButton();
            this.btn_DCLemo3A = new System.Windows.Forms.RadioButton();
            this.btn_DCLemo3B = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlARCHIVE = new Infragistics.Win.Misc.UltraPanel();
            this.grpDDS = new System.Windows.Forms.GroupBox();
            this.grpAdvanced = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.grpPcbInfo = new System.Windows.Forms.GroupBox();
            this.lblPot1 = new System.Windows.Forms.Label();
            this.grpCalibration = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lnkSinutestLogXls = new System.Windows.Forms.LinkLabel();
            this.lnkExtranetSinutests = new System.Windows.Forms.LinkLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTuning = new System.Windows.Forms.Label();
            this.grpHowToCalibrate = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lnkProcedure = new System.Windows.Forms.LinkLabel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_SDTDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Pot4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Pot3)).BeginInit();
            this.grp_CustomAttenuation.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Frequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Pot2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Pot1)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grp_Attenuation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Vout)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.pnlARCHIVE.ClientArea.SuspendLayout();
            this.pnlARCHIVE.SuspendLayout();
            this.grpDDS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAdvanced)).BeginInit();
            this.grpAdvanced.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.grpPcbInfo.SuspendLayout();
            this.grpCalibration.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpHowToCalibrate)).BeginInit();
            this.grpHowToCalibrate.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_LemoRed);
            this.groupBox1.Controls.Add(this.btn_LemoBlack);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.btn_UpdateSDTDevice);
            this.groupBox1.Controls.Add(this.numeric_SDTDevice);
            this.groupBox1.Location = new System.Drawing.Point(17, 346);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(751, 49);
            this.groupBox1.TabIndex = 77;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SDT Device";
            // 
            // btn_LemoRed
            // 
            this.btn_LemoRed.AutoSize = true;
            this.btn_LemoRed.Location = new System.Drawing.Point(201, 22);
            this.btn_LemoRed.Name = "btn_LemoRed";
            this.btn_LemoRed.Size = new System.Drawing.Size(74, 17);
            this.btn_LemoRed.TabIndex = 44;
            this.btn_LemoRed.TabStop = true;
            this.btn_LemoRed.Text = "Lemo Red";
            this.btn_LemoRed.UseVisualStyleBackColor = true;
            // 
            // btn_LemoBlack
            // 
            this.btn_LemoBlack.AutoSize = true;
            this.btn_LemoBlack.Location = new System.Drawing.Point(61, 22);
            this.btn_LemoBlack.Name = "btn_LemoBlack";
            this.btn_LemoBlack.Size = new System.Drawing.Size(81, 17);
            this.btn_LemoBlack.TabIndex = 11;
            this.btn_LemoBlack.TabStop = true;
            this.btn_LemoBlack.Text = "Lemo Black";
            this.btn_LemoBlack.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(342, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(82, 13);
            this.label8.TabIndex = 43;
            this.label8.Text = "SDT270 Signal:";
            // 
            // btn_UpdateSDTDevice
            // 
            this.btn_UpdateSDTDevice.Location = new System.Drawing.Point(579, 19);
            this.btn_UpdateSDTDevice.Name = "btn_UpdateSDTDevice";
            this.btn_UpdateSDTDevice.Size = new System.Drawing.Size(75, 23);
            this.btn_UpdateSDTDevice.TabIndex = 42;
            this.btn_UpdateSDTDevice.Text = "Update";
            this.btn_UpdateSDTDevice.UseVisualStyleBackColor = true;
            this.btn_UpdateSDTDevice.Click += new System.EventHandler(this.btn_UpdateSDTDevice_Click);
            // 
            // numeric_SDTDevice
            // 
            this.numeric_SDTDevice.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numeric_SDTDevice.Location = new System.Drawing.Point(438, 19);
            this.numeric_SDTDevice.Name = "numeric_SDTDevice";
            this.numeric_SDTDevice.Size = new System.Drawing.Size(58, 20);
            this.numeric_SDTDevice.TabIndex = 41;
            this.numeric_SDTDevice.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblPot4
            // 
            this.lblPot4.AutoSize = true;
            this.lblPot4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.lblPot4.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblPot4.Location = new System.Drawing.Point(249, 86);
            this.lblPot4.Name = "lblPot4";
            this.lblPot4.Size = new System.Drawing.Size(30, 31);
            this.lblPot4.TabIndex = 76;
            this.lblPot4.Text = "4";
            // 
            // lblPot3
            // 
            this.lblPot3.AutoSize = true;
            this.lblPot3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.lblPot3.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblPot3.Location = new System.Drawing.Point(127, 86);
            this.lblPot3.Name = "lblPot3";
            this.lblPot3.Size = new System.Drawing.Size(30, 31);
            this.lblPot3.TabIndex = 75;
            this.lblPot3.Text = "3";
            // 
            // numeric_Pot4
            // 
            this.numeric_Pot4.AutoSize = true;
            this.numeric_Pot4.BackColor = System.Drawing.Color.LemonChiffon;
            this.numeric_Pot4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numeric_Pot4.Location = new System.Drawing.Point(274, 84);
            this.numeric_Pot4.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numeric_Pot4.Name = "numeric_Pot4";
            this.numeric_Pot4.Size = new System.Drawing.Size(90, 38);
            this.numeric_Pot4.TabIndex = 74;
            this.numeric_Pot4.ValueChanged += new System.EventHandler(this.numeric_Pot4_ValueChanged);
            this.numeric_Pot4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numeric_Pot4_KeyUp);
            this.numeric_Pot4.EnabledChanged += new System.EventHandler(this.numeric_Pot4_EnabledChanged);
            // 
            // numeric_Pot3
            // 
            this.numeric_Pot3.AutoSize = true;
            this.numeric_Pot3.BackColor = System.Drawing.Color.LemonChiffon;
            this.numeric_Pot3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numeric_Pot3.Location = new System.Drawing.Point(152, 84);
            this.numeric_Pot3.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numeric_Pot3.Name = "numeric_Pot3";
            this.numeric_Pot3.Size = new System.Drawing.Size(90, 38);
            this.numeric_Pot3.TabIndex = 73;
            this.numeric_Pot3.ValueChanged += new System.EventHandler(this.numeric_Pot3_ValueChanged);
            this.numeric_Pot3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numeric_Pot3_KeyUp);
            this.numeric_Pot3.EnabledChanged += new System.EventHandler(this.numeric_Pot3_EnabledChanged);
            // 
            // chk_CustomAtt
            // 
            this.chk_CustomAtt.AutoSize = true;
            this.chk_CustomAtt.Location = new System.Drawing.Point(4, 161);
            this.chk_CustomAtt.Name = "chk_CustomAtt";
            this.chk_CustomAtt.Size = new System.Drawing.Size(118, 17);
            this.chk_CustomAtt.TabIndex = 72;
            this.chk_CustomAtt.Text = "Custom Attenuation";
            this.chk_CustomAtt.UseVisualStyleBackColor = true;
            this.chk_CustomAtt.CheckedChanged += new System.EventHandler(this.chk_CustomAtt_CheckedChanged);
            // 
            // grp_CustomAttenuation
            // 
            this.grp_CustomAttenuation.Controls.Add(this.chk_32cdB);
            this.grp_CustomAttenuation.Controls.Add(this.chk_32bdB);
            this.grp_CustomAttenuation.Controls.Add(this.chk_32adB);
            this.grp_CustomAttenuation.Controls.Add(this.chk_16dB);
            this.grp_CustomAttenuation.Controls.Add(this.chk_8dB);
            this.grp_CustomAttenuation.Controls.Add(this.chk_4dB);
            this.grp_CustomAttenuation.Controls.Add(this.chk_2dB);
            this.grp_CustomAttenuation.Controls.Add(this.chk_1dB);
            this.grp_CustomAttenuation.Location = new System.Drawing.Point(17, 162);
            this.grp_CustomAttenuation.Name = "grp_CustomAttenuation";
            this.grp_CustomAttenuation.Size = new System.Drawing.Size(754, 48);
            this.grp_CustomAttenuation.TabIndex = 71;
            this.grp_CustomAttenuation.TabStop = false;
            this.grp_CustomAttenuation.Text = "Custom Attenuation";
            // 
            // chk_32cdB
            // 
            this.chk_32cdB.AutoSize = true;
            this.chk_32cdB.Location = new System.Drawing.Point(662, 21);
            this.chk_32cdB.Name = "chk_32cdB";
            this.chk_32cdB.Size = new System.Drawing.Size(60, 17);
            this.chk_32cdB.TabIndex = 35;
            this.chk_32cdB.Text = "32c dB";
            this.chk_32cdB.UseVisualStyleBackColor = true;
            // 
            // chk_32bdB
            // 
            this.chk_32bdB.AutoSize = true;
            this.chk_32bdB.Location = new System.Drawing.Point(564, 21);
            this.chk_32bdB.Name = "chk_32bdB";
            this.chk_32bdB.Size = new System.Drawing.Size(60, 17);
            this.chk_32bdB.TabIndex = 34;
            this.chk_32bdB.Text = "32b dB";
            this.chk_32bdB.UseVisualStyleBackColor = true;
            // 
            // chk_32adB
            // 
            this.chk_32adB.AutoSize = true;
            this.chk_32adB.Location = new System.Drawing.Point(466, 21);
            this.chk_32adB.Name = "chk_32adB";
            this.chk_32adB.Size = new System.Drawing.Size(60, 17);
            this.chk_32adB.TabIndex = 33;
            this.chk_32adB.Text = "32a dB";
            this.chk_32adB.UseVisualStyleBackColor = true;
            // 
            // chk_16dB
            // 
            this.chk_16dB.AutoSize = true;
            this.chk_16dB.Location = new System.Drawing.Point(374, 21);
            this.chk_16dB.Name = "chk_16dB";
            this.chk_16dB.Size = new System.Drawing.Size(54, 17);
            this.chk_16dB.TabIndex = 32;
            this.chk_16dB.Text = "16 dB";
            this.chk_16dB.UseVisualStyleBackColor = true;
            // 
            // chk_8dB
            // 
            this.chk_8dB.AutoSize = true;
            this.chk_8dB.Location = new System.Drawing.Point(288, 21);
            this.chk_8dB.Name = "chk_8dB";
            this.chk_8dB.Size = new System.Drawing.Size(48, 17);
            this.chk_8dB.TabIndex = 31;
            this.chk_8dB.Text = "8 dB";
            this.chk_8dB.UseVisualStyleBackColor = true;
            // 
            // chk_4dB
            // 
            this.chk_4dB.AutoSize = true;
            this.chk_4dB.Location = new System.Drawing.Point(202, 21);
            this.chk_4dB.Name = "chk_4dB";
            this.chk_4dB.Size = new System.Drawing.Size(48, 17);
            this.chk_4dB.TabIndex = 30;
            this.chk_4dB.Text = "4 dB";
            this.chk_4dB.UseVisualStyleBackColor = true;
            // 
            // chk_2dB
            // 
            this.chk_2dB.AutoSize = true;
            this.chk_2dB.Location = new System.Drawing.Point(116, 21);
            this.chk_2dB.Name = "chk_2dB";
            this.chk_2dB.Size = new System.Drawing.Size(48, 17);
            this.chk_2dB.TabIndex = 29;
            this.chk_2dB.Text = "2 dB";
            this.chk_2dB.UseVisualStyleBackColor = true;
            // 
            // chk_1dB
            // 
            this.chk_1dB.AutoSize = true;
            this.chk_1dB.Location = new System.Drawing.Point(30, 21);
            this.chk_1dB.Name = "chk_1dB";
            this.chk_1dB.Size = new System.Drawing.Size(48, 17);
            this.chk_1dB.TabIndex = 28;
            this.chk_1dB.Text = "1 dB";
            this.chk_1dB.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.btn_BusSwitchLemo3);
            this.groupBox8.Controls.Add(this.btn_BusSwitchLemo2);
            this.groupBox8.Location = new System.Drawing.Point(126, 7);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(103, 82);
            this.groupBox8.TabIndex = 51;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Lemo Connector";
            // 
            // btn_BusSwitchLemo3
            // 
            this.btn_BusSwitchLemo3.AutoSize = true;
            this.btn_BusSwitchLemo3.Location = new System.Drawing.Point(14, 45);
            this.btn_BusSwitchLemo3.Name = "btn_BusSwitchLemo3";
            this.btn_BusSwitchLemo3.Size = new System.Drawing.Size(60, 17);
            this.btn_BusSwitchLemo3.TabIndex = 1;
            this.btn_BusSwitchLemo3.TabStop = true;
            this.btn_BusSwitchLemo3.Text = "Lemo 3";
            this.btn_BusSwitchLemo3.UseVisualStyleBackColor = true;
            // 
            // btn_BusSwitchLemo2
            // 
            this.btn_BusSwitchLemo2.AutoSize = true;
            this.btn_BusSwitchLemo2.Location = new System.Drawing.Point(14, 21);
            this.btn_BusSwitchLemo2.Name = "btn_BusSwitchLemo2";
            this.btn_BusSwitchLemo2.Size = new System.Drawing.Size(60, 17);
            this.btn_BusSwitchLemo2.TabIndex = 0;
            this.btn_BusSwitchLemo2.TabStop = true;
            this.btn_BusSwitchLemo2.Text = "Lemo 2";
            this.btn_BusSwitchLemo2.UseVisualStyleBackColor = true;
            // 
            // txt_SerialID
            // 
            this.txt_SerialID.Location = new System.Drawing.Point(34, 20);
            this.txt_SerialID.Name = "txt_SerialID";
            this.txt_SerialID.Size = new System.Drawing.Size(80, 20);
            this.txt_SerialID.TabIndex = 69;
            // 
            // btn_ReadID
            // 
            this.btn_ReadID.AutoSize = true;
            this.btn_ReadID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ReadID.ForeColor = System.Drawing.Color.DodgerBlue;
            this.btn_ReadID.Location = new System.Drawing.Point(67, 49);
            this.btn_ReadID.Name = "btn_ReadID";
            this.btn_ReadID.Size = new System.Drawing.Size(47, 23);
            this.btn_ReadID.TabIndex = 68;
            this.btn_ReadID.Text = "Read";
            this.btn_ReadID.UseVisualStyleBackColor = true;
            this.btn_ReadID.Click += new System.EventHandler(this.btn_ReadID_Click);
            // 
            // btn_ReadDDS
            // 
            this.btn_ReadDDS.Location = new System.Drawing.Point(297, 15);
            this.btn_ReadDDS.Name = "btn_ReadDDS";
            this.btn_ReadDDS.Size = new System.Drawing.Size(75, 23);
            this.btn_ReadDDS.TabIndex = 67;
            this.btn_ReadDDS.Text = "Read";
            this.btn_ReadDDS.UseVisualStyleBackColor = true;
            this.btn_ReadDDS.Click += new System.EventHandler(this.btn_ReadDDS_Click);
            // 
            // btn_ReadPot
            // 
            this.btn_ReadPot.AutoSize = true;
            this.btn_ReadPot.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ReadPot.ForeColor = System.Drawing.Color.DodgerBlue;
            this.btn_ReadPot.Location = new System.Drawing.Point(460, 51);
            this.btn_ReadPot.Name = "btn_ReadPot";
            this.btn_ReadPot.Size = new System.Drawing.Size(62, 58);
            this.btn_ReadPot.TabIndex = 66;
            this.btn_ReadPot.Text = "Read\r\nall";
            this.btn_ReadPot.UseVisualStyleBackColor = true;
            this.btn_ReadPot.Click += new System.EventHandler(this.btn_ReadPot_Click);
            // 
            // btn_StoreDDS
            // 
            this.btn_StoreDDS.Location = new System.Drawing.Point(378, 15);
            this.btn_StoreDDS.Name = "btn_StoreDDS";
            this.btn_StoreDDS.Size = new System.Drawing.Size(75, 23);
            this.btn_StoreDDS.TabIndex = 65;
            this.btn_StoreDDS.Text = "Store";
            this.btn_StoreDDS.UseVisualStyleBackColor = true;
            this.btn_StoreDDS.Click += new System.EventHandler(this.btn_StoreDDS_Click);
            // 
            // btn_UpdateDDS
            // 
            this.btn_UpdateDDS.Location = new System.Drawing.Point(216, 15);
            this.btn_UpdateDDS.Name = "btn_UpdateDDS";
            this.btn_UpdateDDS.Size = new System.Drawing.Size(75, 23);
            this.btn_UpdateDDS.TabIndex = 64;
            this.btn_UpdateDDS.Text = "Update";
            this.btn_UpdateDDS.UseVisualStyleBackColor = true;
            this.btn_UpdateDDS.Click += new System.EventHandler(this.btn_UpdateDDS_Click);
            // 
            // btn_StorePot
            // 
            this.btn_StorePot.AutoSize = true;
            this.btn_StorePot.BackColor = System.Drawing.SystemColors.Control;
            this.btn_StorePot.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_StorePot.ForeColor = System.Drawing.Color.DarkOrange;
            this.btn_StorePot.Location = new System.Drawing.Point(384, 51);
            this.btn_StorePot.Name = "btn_StorePot";
            this.btn_StorePot.Size = new System.Drawing.Size(63, 58);
            this.btn_StorePot.TabIndex = 63;
            this.btn_StorePot.Text = "Store\r\nall";
            this.btn_StorePot.UseVisualStyleBackColor = true;
            this.btn_StorePot.Click += new System.EventHandler(this.btn_StorePot_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 61;
            this.label4.Text = "Frequency DDS:";
            // 
            // numeric_Frequency
            // 
            this.numeric_Frequency.Location = new System.Drawing.Point(95, 17);
            this.numeric_Frequency.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numeric_Frequency.Name = "numeric_Frequency";
            this.numeric_Frequency.Size = new System.Drawing.Size(92, 20);
            this.numeric_Frequency.TabIndex = 60;
            this.numeric_Frequency.Value = new decimal(new int[] {
            39600,
            0,
            0,
            0});
            // 
            // lblPot2
            // 
            this.lblPot2.AutoSize = true;
            this.lblPot2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.lblPot2.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblPot2.Location = new System.Drawing.Point(249, 42);
            this.lblPot2.Name = "lblPot2";
            this.lblPot2.Size = new System.Drawing.Size(30, 31);
            this.lblPot2.TabIndex = 59;
            this.lblPot2.Text = "2";
            this.lblPot2.Click += new System.EventHandler(this.label3_Click);
            // 
            // numeric_Pot2
            // 
            this.numeric_Pot2.AutoSize = true;
            this.numeric_Pot2.BackColor = System.Drawing.Color.LemonChiffon;
            this.numeric_Pot2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numeric_Pot2.Location = new System.Drawing.Point(274, 40);
            this.numeric_Pot2.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numeric_Pot2.Name = "numeric_Pot2";
            this.numeric_Pot2.Size = new System.Drawing.Size(90, 38);
            this.numeric_Pot2.TabIndex = 57;
            this.numeric_Pot2.ValueChanged += new System.EventHandler(this.numeric_Pot2_ValueChanged);
            this.numeric_Pot2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numeric_Pot2_KeyUp);
            this.numeric_Pot2.EnabledChanged += new System.EventHandler(this.numeric_Pot2_EnabledChanged);
            // 
            // numeric_Pot1
            // 
            this.numeric_Pot1.AutoSize = true;
            this.numeric_Pot1.BackColor = System.Drawing.Color.LemonChiffon;
            this.numeric_Pot1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numeric_Pot1.Location = new System.Drawing.Point(152, 40);
            this.numeric_Pot1.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numeric_Pot1.Name = "numeric_Pot1";
            this.numeric_Pot1.Size = new System.Drawing.Size(90, 38);
            this.numeric_Pot1.TabIndex = 56;
            this.numeric_Pot1.ValueChanged += new System.EventHandler(this.numeric_Pot1_ValueChanged);
            this.numeric_Pot1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numeric_Pot1_KeyUp);
            this.numeric_Pot1.EnabledChanged += new System.EventHandler(this.numeric_Pot1_EnabledChanged);
            // 
            // btn_Update
            // 
            this.btn_Update.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Update.ForeColor = System.Drawing.Color.DarkOrange;
            this.btn_Update.Location = new System.Drawing.Point(5, 216);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(154, 33);
            this.btn_Update.TabIndex = 53;
            this.btn_Update.Text = "Update config";
            this.btn_Update.UseVisualStyleBackColor = true;
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btn_Signal3US);
            this.groupBox7.Controls.Add(this.btn_Signal2US);
            this.groupBox7.Controls.Add(this.btn_Signal1US);
            this.groupBox7.Location = new System.Drawing.Point(17, 7);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(103, 95);
            this.groupBox7.TabIndex = 52;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Output Channel";
            // 
            // btn_Signal3US
            // 
            this.btn_Signal3US.AutoSize = true;
            this.btn_Signal3US.Location = new System.Drawing.Point(14, 68);
            this.btn_Signal3US.Name = "btn_Signal3US";
            this.btn_Signal3US.Size = new System.Drawing.Size(78, 17);
            this.btn_Signal3US.TabIndex = 2;
            this.btn_Signal3US.TabStop = true;
            this.btn_Signal3US.Text = "Lemo 3 US";
            this.btn_Signal3US.UseVisualStyleBackColor = true;
            // 
            // btn_Signal2US
            // 
            this.btn_Signal2US.AutoSize = true;
            this.btn_Signal2US.Location = new System.Drawing.Point(14, 45);
            this.btn_Signal2US.Name = "btn_Signal2US";
            this.btn_Signal2US.Size = new System.Drawing.Size(78, 17);
            this.btn_Signal2US.TabIndex = 1;
            this.btn_Signal2US.TabStop = true;
            this.btn_Signal2US.Text = "Lemo 2 US";
            this.btn_Signal2US.UseVisualStyleBackColor = true;
            // 
            // btn_Signal1US
            // 
            this.btn_Signal1US.AutoSize = true;
            this.btn_Signal1US.Location = new System.Drawing.Point(14, 21);
            this.btn_Signal1US.Name = "btn_Signal1US";
            this.btn_Signal1US.Size = new System.Drawing.Size(78, 17);
            this.btn_Signal1US.TabIndex = 0;
            this.btn_Signal1US.TabStop = true;
            this.btn_Signal1US.Text = "Internal US";
            this.btn_Signal1US.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btn_LemoDual7);
            this.groupBox6.Controls.Add(this.btn_Lemo17);
            this.groupBox6.Location = new System.Drawing.Point(235, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(103, 82);
            this.groupBox6.TabIndex = 50;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Lemo US Output";
            // 
            // btn_LemoDual7
            // 
            this.btn_LemoDual7.AutoSize = true;
            this.btn_LemoDual7.Location = new System.Drawing.Point(14, 45);
            this.btn_LemoDual7.Name = "btn_LemoDual7";
            this.btn_LemoDual7.Size = new System.Drawing.Size(83, 17);
            this.btn_LemoDual7.TabIndex = 1;
            this.btn_LemoDual7.TabStop = true;
            this.btn_LemoDual7.Text = "Lemo dual 7";
            this.btn_LemoDual7.UseVisualStyleBackColor = true;
            // 
            // btn_Lemo17
            // 
            this.btn_Lemo17.AutoSize = true;
            this.btn_Lemo17.Location = new System.Drawing.Point(14, 21);
            this.btn_Lemo17.Name = "btn_Lemo17";
            this.btn_Lemo17.Size = new System.Drawing.Size(66, 17);
            this.btn_Lemo17.TabIndex = 0;
            this.btn_Lemo17.TabStop = true;
            this.btn_Lemo17.Text = "Lemo 17";
            this.btn_Lemo17.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btn_ResistorCalib);
            this.groupBox5.Controls.Add(this.btn_ResistorUS);
            this.groupBox5.Location = new System.Drawing.Point(534, 7);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(138, 82);
            this.groupBox5.TabIndex = 49;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Sensor I2C Resistor";
            // 
            // btn_ResistorCalib
            // 
            this.btn_ResistorCalib.AutoSize = true;
            this.btn_ResistorCalib.Location = new System.Drawing.Point(14, 45);
            this.btn_ResistorCalib.Name = "btn_ResistorCalib";
            this.btn_ResistorCalib.Size = new System.Drawing.Size(111, 17);
            this.btn_ResistorCalib.TabIndex = 1;
            this.btn_ResistorCalib.TabStop = true;
            this.btn_ResistorCalib.Text = "Calibration Device";
            this.btn_ResistorCalib.UseVisualStyleBackColor = true;
            // 
            // btn_ResistorUS
            // 
            this.btn_ResistorUS.AutoSize = true;
            this.btn_ResistorUS.Location = new System.Drawing.Point(14, 21);
            this.btn_ResistorUS.Name = "btn_ResistorUS";
            this.btn_ResistorUS.Size = new System.Drawing.Size(117, 17);
            this.btn_ResistorUS.TabIndex = 0;
            this.btn_ResistorUS.TabStop = true;
            this.btn_ResistorUS.Text = "External US Sensor";
            this.btn_ResistorUS.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btn_ExtGenerator);
            this.groupBox4.Controls.Add(this.btn_IntGenerator);
            this.groupBox4.Location = new System.Drawing.Point(435, 7);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(93, 82);
            this.groupBox4.TabIndex = 48;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Signal Source";
            // 
            // btn_ExtGenerator
            // 
            this.btn_ExtGenerator.AutoSize = true;
            this.btn_ExtGenerator.Location = new System.Drawing.Point(14, 45);
            this.btn_ExtGenerator.Name = "btn_ExtGenerator";
            this.btn_ExtGenerator.Size = new System.Drawing.Size(63, 17);
            this.btn_ExtGenerator.TabIndex = 1;
            this.btn_ExtGenerator.TabStop = true;
            this.btn_ExtGenerator.Text = "External";
            this.btn_ExtGenerator.UseVisualStyleBackColor = true;
            // 
            // btn_IntGenerator
            // 
            this.btn_IntGenerator.AutoSize = true;
            this.btn_IntGenerator.Location = new System.Drawing.Point(14, 21);
            this.btn_IntGenerator.Name = "btn_IntGenerator";
            this.btn_IntGenerator.Size = new System.Drawing.Size(60, 17);
            this.btn_IntGenerator.TabIndex = 0;
            this.btn_IntGenerator.TabStop = true;
            this.btn_IntGenerator.Text = "Internal";
            this.btn_IntGenerator.UseVisualStyleBackColor = true;
            // 
            // btn_DDSLevel70dB
            // 
            this.btn_DDSLevel70dB.AutoSize = true;
            this.btn_DDSLevel70dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_DDSLevel70dB.ForeColor = System.Drawing.Color.DodgerBlue;
            this.btn_DDSLevel70dB.Location = new System.Drawing.Point(12, 84);
            this.btn_DDSLevel70dB.Name = "btn_DDSLevel70dB";
            this.btn_DDSLevel70dB.Size = new System.Drawing.Size(99, 35);
            this.btn_DDSLevel70dB.TabIndex = 1;
            this.btn_DDSLevel70dB.TabStop = true;
            this.btn_DDSLevel70dB.Text = "70dB";
            this.btn_DDSLevel70dB.UseVisualStyleBackColor = true;
            this.btn_DDSLevel70dB.CheckedChanged += new System.EventHandler(this.btn_DDSLevel70dB_CheckedChanged);
            // 
            // btn_DDSLevel100dB
            // 
            this.btn_DDSLevel100dB.AutoSize = true;
            this.btn_DDSLevel100dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_DDSLevel100dB.ForeColor = System.Drawing.Color.DarkOrange;
            this.btn_DDSLevel100dB.Location = new System.Drawing.Point(12, 42);
            this.btn_DDSLevel100dB.Name = "btn_DDSLevel100dB";
            this.btn_DDSLevel100dB.Size = new System.Drawing.Size(115, 35);
            this.btn_DDSLevel100dB.TabIndex = 0;
            this.btn_DDSLevel100dB.TabStop = true;
            this.btn_DDSLevel100dB.Text = "100dB";
            this.btn_DDSLevel100dB.UseVisualStyleBackColor = true;
            this.btn_DDSLevel100dB.CheckedChanged += new System.EventHandler(this.btn_DDSLevel100dB_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_50Ohm);
            this.groupBox2.Controls.Add(this.btn_10Ohm);
            this.groupBox2.Location = new System.Drawing.Point(344, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(85, 82);
            this.groupBox2.TabIndex = 46;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Termination";
            // 
            // btn_50Ohm
            // 
            this.btn_50Ohm.AutoSize = true;
            this.btn_50Ohm.Location = new System.Drawing.Point(14, 45);
            this.btn_50Ohm.Name = "btn_50Ohm";
            this.btn_50Ohm.Size = new System.Drawing.Size(62, 17);
            this.btn_50Ohm.TabIndex = 1;
            this.btn_50Ohm.TabStop = true;
            this.btn_50Ohm.Text = "50 Ohm";
            this.btn_50Ohm.UseVisualStyleBackColor = true;
            // 
            // btn_10Ohm
            // 
            this.btn_10Ohm.AutoSize = true;
            this.btn_10Ohm.Location = new System.Drawing.Point(14, 21);
            this.btn_10Ohm.Name = "btn_10Ohm";
            this.btn_10Ohm.Size = new System.Drawing.Size(62, 17);
            this.btn_10Ohm.TabIndex = 0;
            this.btn_10Ohm.TabStop = true;
            this.btn_10Ohm.Text = "10 Ohm";
            this.btn_10Ohm.UseVisualStyleBackColor = true;
            // 
            // grp_Attenuation
            // 
            this.grp_Attenuation.Controls.Add(this.btn_100dB);
            this.grp_Attenuation.Controls.Add(this.btn_90dB);
            this.grp_Attenuation.Controls.Add(this.btn_80dB);
            this.grp_Attenuation.Controls.Add(this.btn_70dB);
            this.grp_Attenuation.Controls.Add(this.btn_60dB);
            this.grp_Attenuation.Controls.Add(this.btn_50dB);
            this.grp_Attenuation.Controls.Add(this.btn_40dB);
            this.grp_Attenuation.Controls.Add(this.btn_30dB);
            this.grp_Attenuation.Controls.Add(this.btn_20dB);
            this.grp_Attenuation.Controls.Add(this.btn_10dB);
            this.grp_Attenuation.Controls.Add(this.btn_0dB);
            this.grp_Attenuation.Location = new System.Drawing.Point(17, 105);
            this.grp_Attenuation.Name = "grp_Attenuation";
            this.grp_Attenuation.Size = new System.Drawing.Size(754, 51);
            this.grp_Attenuation.TabIndex = 45;
            this.grp_Attenuation.TabStop = false;
            this.grp_Attenuation.Text = "Attenuation";
            // 
            // btn_100dB
            // 
            this.btn_100dB.AutoSize = true;
            this.btn_100dB.Location = new System.Drawing.Point(664, 23);
            this.btn_100dB.Name = "btn_100dB";
            this.btn_100dB.Size = new System.Drawing.Size(59, 17);
            this.btn_100dB.TabIndex = 10;
            this.btn_100dB.TabStop = true;
            this.btn_100dB.Text = "100 dB";
            this.btn_100dB.UseVisualStyleBackColor = true;
            // 
            // btn_90dB
            // 
            this.btn_90dB.AutoSize = true;
            this.btn_90dB.Location = new System.Drawing.Point(600, 23);
            this.btn_90dB.Name = "btn_90dB";
            this.btn_90dB.Size = new System.Drawing.Size(53, 17);
            this.btn_90dB.TabIndex = 9;
            this.btn_90dB.TabStop = true;
            this.btn_90dB.Text = "90 dB";
            this.btn_90dB.UseVisualStyleBackColor = true;
            // 
            // btn_80dB
            // 
            this.btn_80dB.AutoSize = true;
            this.btn_80dB.Location = new System.Drawing.Point(536, 23);
            this.btn_80dB.Name = "btn_80dB";
            this.btn_80dB.Size = new System.Drawing.Size(53, 17);
            this.btn_80dB.TabIndex = 8;
            this.btn_80dB.TabStop = true;
            this.btn_80dB.Text = "80 dB";
            this.btn_80dB.UseVisualStyleBackColor = true;
            // 
            // btn_70dB
            // 
            this.btn_70dB.AutoSize = true;
            this.btn_70dB.Location = new System.Drawing.Point(472, 23);
            this.btn_70dB.Name = "btn_70dB";
            this.btn_70dB.Size = new System.Drawing.Size(53, 17);
            this.btn_70dB.TabIndex = 7;
            this.btn_70dB.TabStop = true;
            this.btn_70dB.Text = "70 dB";
            this.btn_70dB.UseVisualStyleBackColor = true;
            // 
            // btn_60dB
            // 
            this.btn_60dB.AutoSize = true;
            this.btn_60dB.Location = new System.Drawing.Point(408, 23);
            this.btn_60dB.Name = "btn_60dB";
            this.btn_60dB.Size = new System.Drawing.Size(53, 17);
            this.btn_60dB.TabIndex = 6;
            this.btn_60dB.TabStop = true;
            this.btn_60dB.Text = "60 dB";
            this.btn_60dB.UseVisualStyleBackColor = true;
            // 
            // btn_50dB
            // 
            this.btn_50dB.AutoSize = true;
            this.btn_50dB.Location = new System.Drawing.Point(344, 23);
            this.btn_50dB.Name = "btn_50dB";
            this.btn_50dB.Size = new System.Drawing.Size(53, 17);
            this.btn_50dB.TabIndex = 5;
            this.btn_50dB.TabStop = true;
            this.btn_50dB.Text = "50 dB";
            this.btn_50dB.UseVisualStyleBackColor = true;
            // 
            // btn_40dB
            // 
            this.btn_40dB.AutoSize = true;
            this.btn_40dB.Location = new System.Drawing.Point(280, 23);
            this.btn_40dB.Name = "btn_40dB";
            this.btn_40dB.Size = new System.Drawing.Size(53, 17);
            this.btn_40dB.TabIndex = 4;
            this.btn_40dB.TabStop = true;
            this.btn_40dB.Text = "40 dB";
            this.btn_40dB.UseVisualStyleBackColor = true;
            // 
            // btn_30dB
            // 
            this.btn_30dB.AutoSize = true;
            this.btn_30dB.Location = new System.Drawing.Point(216, 23);
            this.btn_30dB.Name = "btn_30dB";
            this.btn_30dB.Size = new System.Drawing.Size(53, 17);
            this.btn_30dB.TabIndex = 3;
            this.btn_30dB.TabStop = true;
            this.btn_30dB.Text = "30 dB";
            this.btn_30dB.UseVisualStyleBackColor = true;
            // 
            // btn_20dB
            // 
            this.btn_20dB.AutoSize = true;
            this.btn_20dB.Location = new System.Drawing.Point(152, 23);
            this.btn_20dB.Name = "btn_20dB";
            this.btn_20dB.Size = new System.Drawing.Size(53, 17);
            this.btn_20dB.TabIndex = 2;
            this.btn_20dB.TabStop = true;
            this.btn_20dB.Text = "20 dB";
            this.btn_20dB.UseVisualStyleBackColor = true;
            // 
            // btn_10dB
            // 
            this.btn_10dB.AutoSize = true;
            this.btn_10dB.Location = new System.Drawing.Point(88, 23);
            this.btn_10dB.Name = "btn_10dB";
            this.btn_10dB.Size = new System.Drawing.Size(53, 17);
            this.btn_10dB.TabIndex = 1;
            this.btn_10dB.TabStop = true;
            this.btn_10dB.Text = "10 dB";
            this.btn_10dB.UseVisualStyleBackColor = true;
            // 
            // btn_0dB
            // 
            this.btn_0dB.AutoSize = true;
            this.btn_0dB.Location = new System.Drawing.Point(30, 23);
            this.btn_0dB.Name = "btn_0dB";
            this.btn_0dB.Size = new System.Drawing.Size(47, 17);
            this.btn_0dB.TabIndex = 0;
            this.btn_0dB.TabStop = true;
            this.btn_0dB.Text = "0 dB";
            this.btn_0dB.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(371, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 79;
            this.label1.Text = "Vout (mV):";
            // 
            // numeric_Vout
            // 
            this.numeric_Vout.Location = new System.Drawing.Point(432, 19);
            this.numeric_Vout.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numeric_Vout.Name = "numeric_Vout";
            this.numeric_Vout.Size = new System.Drawing.Size(62, 20);
            this.numeric_Vout.TabIndex = 80;
            // 
            // btn_UpdateVOut
            // 
            this.btn_UpdateVOut.Location = new System.Drawing.Point(500, 19);
            this.btn_UpdateVOut.Name = "btn_UpdateVOut";
            this.btn_UpdateVOut.Size = new System.Drawing.Size(75, 23);
            this.btn_UpdateVOut.TabIndex = 81;
            this.btn_UpdateVOut.Text = "Update";
            this.btn_UpdateVOut.UseVisualStyleBackColor = true;
            this.btn_UpdateVOut.Click += new System.EventHandler(this.btn_UpdateVOut_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.btn_ReadPowerStatus);
            this.groupBox9.Controls.Add(this.btn_DCLemo2A);
            this.groupBox9.Controls.Add(this.btn_DCLemo2B);
            this.groupBox9.Controls.Add(this.btn_DCLemo3A);
            this.groupBox9.Controls.Add(this.btn_DCLemo3B);
            this.groupBox9.Controls.Add(this.btn_UpdateVOut);
            this.groupBox9.Controls.Add(this.label1);
            this.groupBox9.Controls.Add(this.numeric_Vout);
            this.groupBox9.Location = new System.Drawing.Point(17, 285);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(751, 57);
            this.groupBox9.TabIndex = 82;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Analog DC Output";
            // 
            // btn_ReadPowerStatus
            // 
            this.btn_ReadPowerStatus.Location = new System.Drawing.Point(601, 19);
            this.btn_ReadPowerStatus.Name = "btn_ReadPowerStatus";
            this.btn_ReadPowerStatus.Size = new System.Drawing.Size(129, 23);
            this.btn_ReadPowerStatus.TabIndex = 86;
            this.btn_ReadPowerStatus.Text = "Read Sensor Power";
            this.btn_ReadPowerStatus.UseVisualStyleBackColor = true;
            this.btn_ReadPowerStatus.Click += new System.EventHandler(this.btn_ReadPowerStatus_Click);
            // 
            // btn_DCLemo2A
            // 
            this.btn_DCLemo2A.AutoSize = true;
            this.btn_DCLemo2A.Location = new System.Drawing.Point(30, 22);
            this.btn_DCLemo2A.Name = "btn_DCLemo2A";
            this.btn_DCLemo2A.Size = new System.Drawing.Size(67, 17);
            this.btn_DCLemo2A.TabIndex = 85;
            this.btn_DCLemo2A.TabStop = true;
            this.btn_DCLemo2A.Text = "Lemo2 A";
            this.btn_DCLemo2A.UseVisualStyleBackColor = true;
            // 
            // btn_DCLemo2B
            // 
            this.btn_DCLemo2B.AutoSize = true;
            this.btn_DCLemo2B.Location = new System.Drawing.Point(123, 24);
            this.btn_DCLemo2B.Name = "btn_DCLemo2B";
            this.btn_DCLemo2B.Size = new System.Drawing.Size(67, 17);
            this.btn_DCLemo2B.TabIndex = 84;
            this.btn_DCLemo2B.TabStop = true;
            this.btn_DCLemo2B.Text = "Lemo2 B";
            this.btn_DCLemo2B.UseVisualStyleBackColor = true;
            // 
            // btn_DCLemo3A
            // 
            this.btn_DCLemo3A.AutoSize = true;
            this.btn_DCLemo3A.Location = new System.Drawing.Point(208, 24);
            this.btn_DCLemo3A.Name = "btn_DCLemo3A";
            this.btn_DCLemo3A.Size = new System.Drawing.Size(67, 17);
            this.btn_DCLemo3A.TabIndex = 83;
            this.btn_DCLemo3A.TabStop = true;
            this.btn_DCLemo3A.Text = "Lemo3 A";
            this.btn_DCLemo3A.UseVisualStyleBackColor = true;
            // 
            // btn_DCLemo3B
            // 
            this.btn_DCLemo3B.AutoSize = true;
            this.btn_DCLemo3B.Location = new System.Drawing.Point(294, 24);
            this.btn_DCLemo3B.Name = "btn_DCLemo3B";
            this.btn_DCLemo3B.Size = new System.Drawing.Size(67, 17);
            this.btn_DCLemo3B.TabIndex = 82;
            this.btn_DCLemo3B.TabStop = true;
            this.btn_DCLemo3B.Text = "Lemo3 B";
            this.btn_DCLemo3B.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(21, 13);
            this.label11.TabIndex = 45;
            this.label11.Text = "ID:";
            // 
            // pnlARCHIVE
            // 
            // 
            // pnlARCHIVE.ClientArea
            // 
            this.pnlARCHIVE.ClientArea.Controls.Add(this.chk_CustomAtt);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.grpDDS);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.groupBox7);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.btn_Update);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.groupBox2);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.groupBox9);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.groupBox1);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.groupBox4);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.groupBox5);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.groupBox6);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.groupBox8);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.grp_CustomAttenuation);
            this.pnlARCHIVE.ClientArea.Controls.Add(this.grp_Attenuation);
            this.pnlARCHIVE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlARCHIVE.Location = new System.Drawing.Point(0, 0);
            this.pnlARCHIVE.Name = "pnlARCHIVE";
            this.pnlARCHIVE.Size = new System.Drawing.Size(794, 404);
            this.pnlARCHIVE.TabIndex = 84;
            // 
            // grpDDS
            // 
            this.grpDDS.Controls.Add(this.btn_StoreDDS);
            this.grpDDS.Controls.Add(this.label4);
            this.grpDDS.Controls.Add(this.numeric_Frequency);
            this.grpDDS.Controls.Add(this.btn_UpdateDDS);
            this.grpDDS.Controls.Add(this.btn_ReadDDS);
            this.grpDDS.Location = new System.Drawing.Point(293, 234);
            this.grpDDS.Name = "grpDDS";
            this.grpDDS.Size = new System.Drawing.Size(478, 49);
            this.grpDDS.TabIndex = 87;
            this.grpDDS.TabStop = false;
            this.grpDDS.Text = "DDS";
            // 
            // grpAdvanced
            // 
            this.grpAdvanced.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.grpAdvanced.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpAdvanced.ExpandedSize = new System.Drawing.Size(800, 426);
            this.grpAdvanced.Location = new System.Drawing.Point(3, 171);
            this.grpAdvanced.Name = "grpAdvanced";
            this.grpAdvanced.Size = new System.Drawing.Size(800, 426);
            this.grpAdvanced.TabIndex = 85;
            this.grpAdvanced.Text = "Advanced";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.pnlARCHIVE);
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(794, 404);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // grpPcbInfo
            // 
            this.grpPcbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPcbInfo.Controls.Add(this.btn_ReadID);
            this.grpPcbInfo.Controls.Add(this.txt_SerialID);
            this.grpPcbInfo.Controls.Add(this.label11);
            this.grpPcbInfo.Location = new System.Drawing.Point(674, 22);
            this.grpPcbInfo.Name = "grpPcbInfo";
            this.grpPcbInfo.Size = new System.Drawing.Size(123, 94);
            this.grpPcbInfo.TabIndex = 86;
            this.grpPcbInfo.TabStop = false;
            this.grpPcbInfo.Text = "PCB";
            // 
            // lblPot1
            // 
            this.lblPot1.AutoSize = true;
            this.lblPot1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.lblPot1.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblPot1.Location = new System.Drawing.Point(127, 42);
            this.lblPot1.Name = "lblPot1";
            this.lblPot1.Size = new System.Drawing.Size(30, 31);
            this.lblPot1.TabIndex = 88;
            this.lblPot1.Text = "1";
            // 
            // grpCalibration
            // 
            this.grpCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpCalibration.Controls.Add(this.groupBox3);
            this.grpCalibration.Controls.Add(this.label17);
            this.grpCalibration.Controls.Add(this.label2);
            this.grpCalibration.Controls.Add(this.grpPcbInfo);
            this.grpCalibration.Controls.Add(this.lblTuning);
            this.grpCalibration.Controls.Add(this.btn_StorePot);
            this.grpCalibration.Controls.Add(this.numeric_Pot2);
            this.grpCalibration.Controls.Add(this.btn_ReadPot);
            this.grpCalibration.Controls.Add(this.numeric_Pot1);
            this.grpCalibration.Controls.Add(this.numeric_Pot4);
            this.grpCalibration.Controls.Add(this.numeric_Pot3);
            this.grpCalibration.Controls.Add(this.lblPot1);
            this.grpCalibration.Controls.Add(this.lblPot2);
            this.grpCalibration.Controls.Add(this.lblPot3);
            this.grpCalibration.Controls.Add(this.lblPot4);
            this.grpCalibration.Controls.Add(this.btn_DDSLevel100dB);
            this.grpCalibration.Controls.Add(this.btn_DDSLevel70dB);
            this.grpCalibration.Location = new System.Drawing.Point(3, 3);
            this.grpCalibration.Name = "grpCalibration";
            this.grpCalibration.Size = new System.Drawing.Size(800, 132);
            this.grpCalibration.TabIndex = 89;
            this.grpCalibration.TabStop = false;
            this.grpCalibration.Text = "Calibration :: Pots 1 - 4";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.lnkProcedure);
            this.groupBox3.Controls.Add(this.lnkSinutestLogXls);
            this.groupBox3.Controls.Add(this.lnkExtranetSinutests);
            this.groupBox3.Location = new System.Drawing.Point(536, 22);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(136, 94);
            this.groupBox3.TabIndex = 93;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Administration";
            // 
            // lnkSinutestLogXls
            // 
            this.lnkSinutestLogXls.AutoSize = true;
            this.lnkSinutestLogXls.LinkColor = System.Drawing.Color.DodgerBlue;
            this.lnkSinutestLogXls.Location = new System.Drawing.Point(6, 45);
            this.lnkSinutestLogXls.Name = "lnkSinutestLogXls";
            this.lnkSinutestLogXls.Size = new System.Drawing.Size(77, 13);
            this.lnkSinutestLogXls.TabIndex = 93;
            this.lnkSinutestLogXls.TabStop = true;
            this.lnkSinutestLogXls.Text = "Sinutest log xls";
            this.lnkSinutestLogXls.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSinutestLogXls_LinkClicked);
            // 
            // lnkExtranetSinutests
            // 
            this.lnkExtranetSinutests.AutoSize = true;
            this.lnkExtranetSinutests.LinkColor = System.Drawing.Color.DodgerBlue;
            this.lnkExtranetSinutests.Location = new System.Drawing.Point(6, 23);
            this.lnkExtranetSinutests.Name = "lnkExtranetSinutests";
            this.lnkExtranetSinutests.Size = new System.Drawing.Size(123, 13);
            this.lnkExtranetSinutests.TabIndex = 92;
            this.lnkExtranetSinutests.TabStop = true;
            this.lnkExtranetSinutests.Text = "SDT Extranet - Sinutests";
            this.lnkExtranetSinutests.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtranetSinutests_LinkClicked);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))); 
            this.label17.Location = new System.Drawing.Point(16, 23);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(72, 13);
            this.label17.TabIndex = 91;
            this.label17.Text = "DDS Signal";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Location = new System.Drawing.Point(158, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 90;
            this.label2.Text = "Fine tuning";
            // 
            // lblTuning
            // 
            this.lblTuning.AutoSize = true;
            this.lblTuning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTuning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTuning.Location = new System.Drawing.Point(280, 23);
            this.lblTuning.Name = "lblTuning";
            this.lblTuning.Size = new System.Drawing.Size(46, 13);
            this.lblTuning.TabIndex = 89;
            this.lblTuning.Text = "Tuning";
            // 
            // grpHowToCalibrate
            // 
            this.grpHowToCalibrate.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.grpHowToCalibrate.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpHowToCalibrate.Expanded = false;
            this.grpHowToCalibrate.ExpandedSize = new System.Drawing.Size(800, 185);
            this.grpHowToCalibrate.Location = new System.Drawing.Point(3, 3);
            this.grpHowToCalibrate.Name = "grpHowToCalibrate";
            this.grpHowToCalibrate.Size = new System.Drawing.Size(800, 21);
            this.grpHowToCalibrate.TabIndex = 90;
            this.grpHowToCalibrate.Text = "How to calibrate";
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.label15);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.label13);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.label12);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.label5);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.label10);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.label9);
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(716, 163);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel2.Visible = false;
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))); 
            this.label15.Location = new System.Drawing.Point(452, 33);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(137, 86);
            this.label15.TabIndex = 93;
            this.label15.Text = "D. Extranet:\r\n  1. new Sinutest? => add it\r\n  2. add calibration record\r\n\r\nDon" +
    "\'t forget to assign the Sinutest to a dealer.";
            // 
            // label13
            // 
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))); 
            this.label13.Location = new System.Drawing.Point(222, 40);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(215, 61);
            this.label13.TabIndex = 92;
            this.label13.Text = "C. Soft:\r\n      - select DDS Signal 100/70db\r\n      - enter pots (until 100/70db o" +
    "n keithley)\r\n      - click store";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label12.Location = new System.Drawing.Point(23, 33);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(79, 13);
            this.label12.TabIndex = 91;
            this.label12.Text = "Quick guide:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))); 
            this.label5.Location = new System.Drawing.Point(112, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 39);
            this.label5.TabIndex = 90;
            this.label5.Text = "A. SDT270:\r\n  1. amplification to 0\r\n  2. auto power off 0\r\n";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))); 
            this.label10.Location = new System.Drawing.Point(112, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(340, 13);
            this.label10.TabIndex = 89;
            this.label10.Text = "keithley <-> sinutest <-> sdt270     !! don\'t connect the sdt270 to the pc";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label9.Location = new System.Drawing.Point(23, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 13);
            this.label9.TabIndex = 88;
            this.label9.Text = "Conn. chain:";
            // 
            // lnkProcedure
            // 
            this.lnkProcedure.AutoSize = true;
            this.lnkProcedure.LinkColor = System.Drawing.Color.DodgerBlue;
            this.lnkProcedure.Location = new System.Drawing.Point(6, 67);
            this.lnkProcedure.Name = "lnkProcedure";
            this.lnkProcedure.Size = new System.Drawing.Size(56, 13);
            this.lnkProcedure.TabIndex = 94;
            this.lnkProcedure.TabStop = true;
            this.lnkProcedure.Text = "Procedure";
            this.lnkProcedure.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProcedure_LinkClicked);
            // 
            // CustomControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpHowToCalibrate);
            this.Controls.Add(this.grpCalibration);
            this.Controls.Add(this.grpAdvanced);
            this.Name = "CustomControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(806, 600);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_SDTDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Pot4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Pot3)).EndInit();
            this.grp_CustomAttenuation.ResumeLayout(false);
            this.grp_CustomAttenuation.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Frequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Pot2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Pot1)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grp_Attenuation.ResumeLayout(false);
            this.grp_Attenuation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_Vout)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.pnlARCHIVE.ClientArea.ResumeLayout(false);
            this.pnlARCHIVE.ClientArea.PerformLayout();
            this.pnlARCHIVE.ResumeLayout(false);
            this.grpDDS.ResumeLayout(false);
            this.grpDDS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAdvanced)).EndInit();
            this.grpAdvanced.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.grpPcbInfo.ResumeLayout(false);
            this.grpPcbInfo.PerformLayout();
            this.grpCalibration.ResumeLayout(false);
            this.grpCalibration.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpHowToCalibrate)).EndInit();
            this.grpHowToCalibrate.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton btn_LemoRed;
        private System.Windows.Forms.RadioButton btn_LemoBlack;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btn_UpdateSDTDevice;
        private System.Windows.Forms.NumericUpDown numeric_SDTDevice;
        private System.Windows.Forms.Label lblPot4;
        private System.Windows.Forms.Label lblPot3;
        private System.Windows.Forms.NumericUpDown numeric_Pot4;
        private System.Windows.Forms.NumericUpDown numeric_Pot3;
        private System.Windows.Forms.CheckBox chk_CustomAtt;
        private System.Windows.Forms.GroupBox grp_CustomAttenuation;
        private System.Windows.Forms.CheckBox chk_32cdB;
        private System.Windows.Forms.CheckBox chk_32bdB;
        private System.Windows.Forms.CheckBox chk_32adB;
        private System.Windows.Forms.CheckBox chk_16dB;
        private System.Windows.Forms.CheckBox chk_8dB;
        private System.Windows.Forms.CheckBox chk_4dB;
        private System.Windows.Forms.CheckBox chk_2dB;
        private System.Windows.Forms.CheckBox chk_1dB;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton btn_BusSwitchLemo3;
        private System.Windows.Forms.RadioButton btn_BusSwitchLemo2;
        private System.Windows.Forms.TextBox txt_SerialID;
        private System.Windows.Forms.Button btn_ReadID;
        private System.Windows.Forms.Button btn_ReadDDS;
        private System.Windows.Forms.Button btn_ReadPot;
        private System.Windows.Forms.Button btn_StoreDDS;
        private System.Windows.Forms.Button btn_UpdateDDS;
        private System.Windows.Forms.Button btn_StorePot;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numeric_Frequency;
        private System.Windows.Forms.Label lblPot2;
        private System.Windows.Forms.NumericUpDown numeric_Pot2;
        private System.Windows.Forms.NumericUpDown numeric_Pot1;
        public System.Windows.Forms.Button btn_Update;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton btn_Signal3US;
        private System.Windows.Forms.RadioButton btn_Signal2US;
        private System.Windows.Forms.RadioButton btn_Signal1US;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton btn_LemoDual7;
        private System.Windows.Forms.RadioButton btn_Lemo17;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton btn_ResistorCalib;
        private System.Windows.Forms.RadioButton btn_ResistorUS;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton btn_ExtGenerator;
        private System.Windows.Forms.RadioButton btn_IntGenerator;
        private System.Windows.Forms.RadioButton btn_DDSLevel70dB;
        private System.Windows.Forms.RadioButton btn_DDSLevel100dB;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton btn_50Ohm;
        private System.Windows.Forms.RadioButton btn_10Ohm;
        private System.Windows.Forms.GroupBox grp_Attenuation;
        private System.Windows.Forms.RadioButton btn_100dB;
        private System.Windows.Forms.RadioButton btn_90dB;
        private System.Windows.Forms.RadioButton btn_80dB;
        private System.Windows.Forms.RadioButton btn_70dB;
        private System.Windows.Forms.RadioButton btn_60dB;
        private System.Windows.Forms.RadioButton btn_50dB;
        private System.Windows.Forms.RadioButton btn_40dB;
        private System.Windows.Forms.RadioButton btn_30dB;
        private System.Windows.Forms.RadioButton btn_20dB;
        private System.Windows.Forms.RadioButton btn_10dB;
        private System.Windows.Forms.RadioButton btn_0dB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numeric_Vout;
        private System.Windows.Forms.Button btn_UpdateVOut;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.RadioButton btn_DCLemo2A;
        private System.Windows.Forms.RadioButton btn_DCLemo2B;
        private System.Windows.Forms.RadioButton btn_DCLemo3A;
        private System.Windows.Forms.RadioButton btn_DCLemo3B;
        private System.Windows.Forms.Button btn_ReadPowerStatus;
        private System.Windows.Forms.Label label11;
        private Infragistics.Win.Misc.UltraPanel pnlARCHIVE;
        private Infragistics.Win.Misc.UltraExpandableGroupBox grpAdvanced;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private System.Windows.Forms.GroupBox grpPcbInfo;
        private System.Windows.Forms.GroupBox grpDDS;
        private System.Windows.Forms.Label lblPot1;
        private System.Windows.Forms.GroupBox grpCalibration;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTuning;
        private Infragistics.Win.Misc.UltraExpandableGroupBox grpHowToCalibrate;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.LinkLabel lnkExtranetSinutests;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.LinkLabel lnkSinutestLogXls;
        private System.Windows.Forms.LinkLabel lnkProcedure;
    }
}
