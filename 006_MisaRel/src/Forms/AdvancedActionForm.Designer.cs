namespace MisaRel.Forms
{
    partial class AdvancedActionForm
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedActionForm));
            this.tableLayoutPanelActions = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnValidate = new System.Windows.Forms.Button();
            this.gbAdvanced = new Infragistics.Win.Misc.UltraGroupBox();
            this.gbUpdate = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnUpdateDevice = new System.Windows.Forms.Button();
            this.chkManualUpdateInclDB = new System.Windows.Forms.CheckBox();
            this.chkManualUpdateForceUpdate = new System.Windows.Forms.CheckBox();
            this.gbReadParam = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnDebugReadCalibParam = new System.Windows.Forms.Button();
            this.btnDebugReadAllParam = new System.Windows.Forms.Button();
            this.gbSteps = new Infragistics.Win.Misc.UltraGroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.lblSensors = new System.Windows.Forms.Label();
            this.chkInitVerification = new System.Windows.Forms.CheckBox();
            this.chkDynamicUpdate = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.chkSensor3 = new System.Windows.Forms.CheckBox();
            this.chkForceUpdate = new System.Windows.Forms.CheckBox();
            this.chkCreateCalibrationKey = new System.Windows.Forms.CheckBox();
            this.chkForceCalibrationAMP = new System.Windows.Forms.CheckBox();
            this.chkSensor2 = new System.Windows.Forms.CheckBox();
            this.chkForceCalibrationVGND = new System.Windows.Forms.CheckBox();
            this.chkCreateFactoryKey = new System.Windows.Forms.CheckBox();
            this.gbAdhocVerif = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkVerificationAudioBand = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkVerificationStandardBand = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.chkVerificationVGND = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.chkVerificationChannel3 = new System.Windows.Forms.CheckBox();
            this.btnVerification = new System.Windows.Forms.Button();
            this.chkVerificationChannel2 = new System.Windows.Forms.CheckBox();
            this.numVerificationRetries = new System.Windows.Forms.NumericUpDown();
            this.numVerificationMax = new System.Windows.Forms.NumericUpDown();
            this.numVerificationRetryDelay = new System.Windows.Forms.NumericUpDown();
            this.numVerificationMin = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.gbDebug = new Infragistics.Win.Misc.UltraGroupBox();
            this.gbSingleMeasurement = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtDebugInputValue = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.ddlDebugInputChannel = new System.Windows.Forms.ComboBox();
            this.btnDebugSingleMeasurement = new System.Windows.Forms.Button();
            this.gbManageFPGA = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnUploadFPGA377 = new System.Windows.Forms.Button();
            this.btnUploadFPGA378 = new System.Windows.Forms.Button();
            this.gbManageSDT270 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnStopAfterKeyUpload = new System.Windows.Forms.Button();
            this.btnSDT270Start = new System.Windows.Forms.Button();
            this.btnSDT270Stop = new System.Windows.Forms.Button();
            this.gbCommunicationSDT270 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnUSBOn = new System.Windows.Forms.Button();
            this.btnPing = new System.Windows.Forms.Button();
            this.btnUSBOff = new System.Windows.Forms.Button();
            this.btnLookupDevice = new System.Windows.Forms.Button();
            this.btnTestFRAM = new System.Windows.Forms.Button();
            this.btnFlashTest = new System.Windows.Forms.Button();
            this.chkDebugStopAtError = new System.Windows.Forms.CheckBox();
            this.txtFlashTestNum = new System.Windows.Forms.MaskedTextBox();
            this.btnDebugPrint = new System.Windows.Forms.Button();
            this.btnUploadKeyLoopTest = new System.Windows.Forms.Button();
            this.txtDebugDocToPrint = new System.Windows.Forms.TextBox();
            this.txtUploadKeyLoopTestNum = new System.Windows.Forms.MaskedTextBox();
            this.tableLayoutPanelActions.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbAdvanced)).BeginInit();
            this.gbAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbUpdate)).BeginInit();
            this.gbUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReadParam)).BeginInit();
            this.gbReadParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSteps)).BeginInit();
            this.gbSteps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbAdhocVerif)).BeginInit();
            this.gbAdhocVerif.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVerificationRetries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerificationMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerificationRetryDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerificationMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDebug)).BeginInit();
            this.gbDebug.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSingleMeasurement)).BeginInit();
            this.gbSingleMeasurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbManageFPGA)).BeginInit();
            this.gbManageFPGA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbManageSDT270)).BeginInit();
            this.gbManageSDT270.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCommunicationSDT270)).BeginInit();
            this.gbCommunicationSDT270.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelActions
            // 
            this.tableLayoutPanelActions.AutoScroll = true;
            this.tableLayoutPanelActions.AutoSize = true;
            this.tableLayoutPanelActions.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelActions.ColumnCount = 1;
            this.tableLayoutPanelActions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelActions.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanelActions.Controls.Add(this.gbAdvanced, 0, 0);
            this.tableLayoutPanelActions.Controls.Add(this.gbDebug, 0, 1);
            this.tableLayoutPanelActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelActions.Font = new System.Drawing.Font("Century Gothic", 11.25F);
            this.tableLayoutPanelActions.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelActions.MaximumSize = new System.Drawing.Size(813, 588);
            this.tableLayoutPanelActions.MinimumSize = new System.Drawing.Size(813, 340);
            this.tableLayoutPanelActions.Name = "tableLayoutPanelActions";
            this.tableLayoutPanelActions.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanelActions.RowCount = 3;
            this.tableLayoutPanelActions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelActions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelActions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelActions.Size = new System.Drawing.Size(813, 588);
            this.tableLayoutPanelActions.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.Controls.Add(this.btnValidate);
            this.panel1.Location = new System.Drawing.Point(22, 538);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(769, 37);
            this.panel1.TabIndex = 141;
            // 
            // btnValidate
            // 
            this.btnValidate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnValidate.BackColor = System.Drawing.Color.OrangeRed;
            this.btnValidate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnValidate.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValidate.ForeColor = System.Drawing.Color.White;
            this.btnValidate.Location = new System.Drawing.Point(607, 4);
            this.btnValidate.Margin = new System.Windows.Forms.Padding(5);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(104, 30);
            this.btnValidate.TabIndex = 162;
            this.btnValidate.Text = "Validate";
            this.btnValidate.UseVisualStyleBackColor = false;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // gbAdvanced
            // 
            this.gbAdvanced.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor = System.Drawing.Color.Silver;
            this.gbAdvanced.ContentAreaAppearance = appearance1;
            this.gbAdvanced.Controls.Add(this.gbUpdate);
            this.gbAdvanced.Controls.Add(this.gbReadParam);
            this.gbAdvanced.Controls.Add(this.gbSteps);
            this.gbAdvanced.Controls.Add(this.gbAdhocVerif);
            this.gbAdvanced.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.gbAdvanced.Location = new System.Drawing.Point(17, 13);
            this.gbAdvanced.Name = "gbAdvanced";
            this.gbAdvanced.Size = new System.Drawing.Size(778, 266);
            this.gbAdvanced.TabIndex = 139;
            this.gbAdvanced.Text = "Advanced";
            // 
            // gbUpdate
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor = System.Drawing.Color.Silver;
            this.gbUpdate.ContentAreaAppearance = appearance2;
            this.gbUpdate.Controls.Add(this.btnUpdateDevice);
            this.gbUpdate.Controls.Add(this.chkManualUpdateInclDB);
            this.gbUpdate.Controls.Add(this.chkManualUpdateForceUpdate);
            this.gbUpdate.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbUpdate.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.gbUpdate.Location = new System.Drawing.Point(498, 145);
            this.gbUpdate.Name = "gbUpdate";
            this.gbUpdate.Size = new System.Drawing.Size(272, 116);
            this.gbUpdate.TabIndex = 161;
            this.gbUpdate.Text = "Update device";
            // 
            // btnUpdateDevice
            // 
            this.btnUpdateDevice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnUpdateDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnUpdateDevice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateDevice.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateDevice.ForeColor = System.Drawing.Color.White;
            this.btnUpdateDevice.Location = new System.Drawing.Point(145, 47);
            this.btnUpdateDevice.Name = "btnUpdateDevice";
            this.btnUpdateDevice.Size = new System.Drawing.Size(120, 30);
            this.btnUpdateDevice.TabIndex = 57;
            this.btnUpdateDevice.Text = "Update now";
            this.btnUpdateDevice.UseVisualStyleBackColor = false;
            this.btnUpdateDevice.Click += new System.EventHandler(this.btnUpdateDevice_Click);
            // 
            // chkManualUpdateInclDB
            // 
            this.chkManualUpdateInclDB.AutoSize = true;
            this.chkManualUpdateInclDB.BackColor = System.Drawing.Color.Transparent;
            this.chkManualUpdateInclDB.Checked = true;
            this.chkManualUpdateInclDB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkManualUpdateInclDB.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkManualUpdateInclDB.Location = new System.Drawing.Point(10, 52);
            this.chkManualUpdateInclDB.Name = "chkManualUpdateInclDB";
            this.chkManualUpdateInclDB.Size = new System.Drawing.Size(63, 20);
            this.chkManualUpdateInclDB.TabIndex = 58;
            this.chkManualUpdateInclDB.Text = "Incl.DB";
            this.chkManualUpdateInclDB.UseVisualStyleBackColor = false;
            // 
            // chkManualUpdateForceUpdate
            // 
            this.chkManualUpdateForceUpdate.AutoSize = true;
            this.chkManualUpdateForceUpdate.BackColor = System.Drawing.Color.Transparent;
            this.chkManualUpdateForceUpdate.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkManualUpdateForceUpdate.Location = new System.Drawing.Point(82, 52);
            this.chkManualUpdateForceUpdate.Name = "chkManualUpdateForceUpdate";
            this.chkManualUpdateForceUpdate.Size = new System.Drawing.Size(56, 20);
            this.chkManualUpdateForceUpdate.TabIndex = 51;
            this.chkManualUpdateForceUpdate.Text = "Force";
            this.chkManualUpdateForceUpdate.UseVisualStyleBackColor = false;
            // 
            // gbReadParam
            // 
            appearance3.BackColor = System.Drawing.SystemColors.Control;
            appearance3.BorderColor = System.Drawing.Color.Silver;
            this.gbReadParam.ContentAreaAppearance = appearance3;
            this.gbReadParam.Controls.Add(this.btnDebugReadCalibParam);
            this.gbReadParam.Controls.Add(this.btnDebugReadAllParam);
            this.gbReadParam.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbReadParam.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.gbReadParam.Location = new System.Drawing.Point(498, 29);
            this.gbReadParam.Name = "gbReadParam";
            this.gbReadParam.Size = new System.Drawing.Size(272, 112);
            this.gbReadParam.TabIndex = 160;
            this.gbReadParam.Text = "Read Param.";
            // 
            // btnDebugReadCalibParam
            // 
            this.btnDebugReadCalibParam.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnDebugReadCalibParam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDebugReadCalibParam.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDebugReadCalibParam.ForeColor = System.Drawing.Color.White;
            this.btnDebugReadCalibParam.Location = new System.Drawing.Point(4, 47);
            this.btnDebugReadCalibParam.Name = "btnDebugReadCalibParam";
            this.btnDebugReadCalibParam.Size = new System.Drawing.Size(120, 30);
            this.btnDebugReadCalibParam.TabIndex = 141;
            this.btnDebugReadCalibParam.Text = "Read calib.par.";
            this.btnDebugReadCalibParam.UseVisualStyleBackColor = false;
            this.btnDebugReadCalibParam.Click += new System.EventHandler(this.btnDebugReadCalibParam_Click);
            // 
            // btnDebugReadAllParam
            // 
            this.btnDebugReadAllParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDebugReadAllParam.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnDebugReadAllParam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDebugReadAllParam.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDebugReadAllParam.ForeColor = System.Drawing.Color.White;
            this.btnDebugReadAllParam.Location = new System.Drawing.Point(145, 47);
            this.btnDebugReadAllParam.Name = "btnDebugReadAllParam";
            this.btnDebugReadAllParam.Size = new System.Drawing.Size(120, 30);
            this.btnDebugReadAllParam.TabIndex = 142;
            this.btnDebugReadAllParam.Text = "Read all par.";
            this.btnDebugReadAllParam.UseVisualStyleBackColor = false;
            this.btnDebugReadAllParam.Click += new System.EventHandler(this.btnDebugReadAllParam_Click);
            // 
            // gbSteps
            // 
            appearance4.BackColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor = System.Drawing.Color.Silver;
            this.gbSteps.ContentAreaAppearance = appearance4;
            this.gbSteps.Controls.Add(this.label24);
            this.gbSteps.Controls.Add(this.lblSensors);
            this.gbSteps.Controls.Add(this.chkInitVerification);
            this.gbSteps.Controls.Add(this.chkDynamicUpdate);
            this.gbSteps.Controls.Add(this.label17);
            this.gbSteps.Controls.Add(this.chkSensor3);
            this.gbSteps.Controls.Add(this.chkForceUpdate);
            this.gbSteps.Controls.Add(this.chkCreateCalibrationKey);
            this.gbSteps.Controls.Add(this.chkForceCalibrationAMP);
            this.gbSteps.Controls.Add(this.chkSensor2);
            this.gbSteps.Controls.Add(this.chkForceCalibrationVGND);
            this.gbSteps.Controls.Add(this.chkCreateFactoryKey);
            this.gbSteps.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSteps.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.gbSteps.Location = new System.Drawing.Point(262, 29);
            this.gbSteps.Name = "gbSteps";
            this.gbSteps.Size = new System.Drawing.Size(230, 232);
            this.gbSteps.TabIndex = 159;
            this.gbSteps.Text = "Steps";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.label24.Location = new System.Drawing.Point(123, 95);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(95, 17);
            this.label24.TabIndex = 53;
            this.label24.Text = "(init calib only)";
            // 
            // lblSensors
            // 
            this.lblSensors.AutoSize = true;
            this.lblSensors.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblSensors.Location = new System.Drawing.Point(6, 41);
            this.lblSensors.Name = "lblSensors";
            this.lblSensors.Size = new System.Drawing.Size(65, 17);
            this.lblSensors.TabIndex = 8;
            this.lblSensors.Text = "Channels:";
            // 
            // chkInitVerification
            // 
            this.chkInitVerification.AutoSize = true;
            this.chkInitVerification.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.chkInitVerification.Location = new System.Drawing.Point(9, 95);
            this.chkInitVerification.Name = "chkInitVerification";
            this.chkInitVerification.Size = new System.Drawing.Size(117, 21);
            this.chkInitVerification.TabIndex = 52;
            this.chkInitVerification.Text = "Init.verification";
            this.chkInitVerification.UseVisualStyleBackColor = true;
            this.chkInitVerification.CheckedChanged += new System.EventHandler(this.chkInitVerification_CheckedChanged);
            // 
            // chkDynamicUpdate
            // 
            this.chkDynamicUpdate.AutoSize = true;
            this.chkDynamicUpdate.Checked = true;
            this.chkDynamicUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDynamicUpdate.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.chkDynamicUpdate.Location = new System.Drawing.Point(9, 66);
            this.chkDynamicUpdate.Name = "chkDynamicUpdate";
            this.chkDynamicUpdate.Size = new System.Drawing.Size(118, 21);
            this.chkDynamicUpdate.TabIndex = 24;
            this.chkDynamicUpdate.Text = "Update device";
            this.chkDynamicUpdate.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.label17.Location = new System.Drawing.Point(6, 120);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(78, 17);
            this.label17.TabIndex = 51;
            this.label17.Text = "Force calib:";
            // 
            // chkSensor3
            // 
            this.chkSensor3.AutoCheck = false;
            this.chkSensor3.AutoSize = true;
            this.chkSensor3.Checked = true;
            this.chkSensor3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSensor3.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.chkSensor3.Location = new System.Drawing.Point(165, 41);
            this.chkSensor3.Name = "chkSensor3";
            this.chkSensor3.Size = new System.Drawing.Size(34, 21);
            this.chkSensor3.TabIndex = 41;
            this.chkSensor3.Text = "3";
            this.chkSensor3.UseVisualStyleBackColor = true;
            // 
            // chkForceUpdate
            // 
            this.chkForceUpdate.AutoSize = true;
            this.chkForceUpdate.BackColor = System.Drawing.Color.Transparent;
            this.chkForceUpdate.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.chkForceUpdate.Location = new System.Drawing.Point(133, 66);
            this.chkForceUpdate.Name = "chkForceUpdate";
            this.chkForceUpdate.Size = new System.Drawing.Size(61, 21);
            this.chkForceUpdate.TabIndex = 48;
            this.chkForceUpdate.Text = "Force";
            this.chkForceUpdate.UseVisualStyleBackColor = false;
            // 
            // chkCreateCalibrationKey
            // 
            this.chkCreateCalibrationKey.AutoSize = true;
            this.chkCreateCalibrationKey.Checked = true;
            this.chkCreateCalibrationKey.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateCalibrationKey.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.chkCreateCalibrationKey.Location = new System.Drawing.Point(9, 168);
            this.chkCreateCalibrationKey.Name = "chkCreateCalibrationKey";
            this.chkCreateCalibrationKey.Size = new System.Drawing.Size(128, 21);
            this.chkCreateCalibrationKey.TabIndex = 39;
            this.chkCreateCalibrationKey.Text = "Create calib. key";
            this.chkCreateCalibrationKey.UseVisualStyleBackColor = true;
            // 
            // chkForceCalibrationAMP
            // 
            this.chkForceCalibrationAMP.AutoSize = true;
            this.chkForceCalibrationAMP.Checked = true;
            this.chkForceCalibrationAMP.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkForceCalibrationAMP.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.chkForceCalibrationAMP.Location = new System.Drawing.Point(177, 120);
            this.chkForceCalibrationAMP.Name = "chkForceCalibrationAMP";
            this.chkForceCalibrationAMP.Size = new System.Drawing.Size(54, 21);
            this.chkForceCalibrationAMP.TabIndex = 50;
            this.chkForceCalibrationAMP.Text = "AMP";
            this.chkForceCalibrationAMP.UseVisualStyleBackColor = true;
            this.chkForceCalibrationAMP.CheckedChanged += new System.EventHandler(this.chkForceCalibrationAMP_CheckedChanged);
            // 
            // chkSensor2
            // 
            this.chkSensor2.AutoCheck = false;
            this.chkSensor2.AutoSize = true;
            this.chkSensor2.Checked = true;
            this.chkSensor2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSensor2.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.chkSensor2.Location = new System.Drawing.Point(111, 41);
            this.chkSensor2.Name = "chkSensor2";
            this.chkSensor2.Size = new System.Drawing.Size(34, 21);
            this.chkSensor2.TabIndex = 40;
            this.chkSensor2.Text = "2";
            this.chkSensor2.UseVisualStyleBackColor = true;
            // 
            // chkForceCalibrationVGND
            // 
            this.chkForceCalibrationVGND.AutoSize = true;
            this.chkForceCalibrationVGND.Checked = true;
            this.chkForceCalibrationVGND.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkForceCalibrationVGND.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.chkForceCalibrationVGND.Location = new System.Drawing.Point(111, 120);
            this.chkForceCalibrationVGND.Name = "chkForceCalibrationVGND";
            this.chkForceCalibrationVGND.Size = new System.Drawing.Size(64, 21);
            this.chkForceCalibrationVGND.TabIndex = 49;
            this.chkForceCalibrationVGND.Text = "VGND";
            this.chkForceCalibrationVGND.UseVisualStyleBackColor = true;
            this.chkForceCalibrationVGND.CheckedChanged += new System.EventHandler(this.chkForceCalibrationVGND_CheckedChanged);
            // 
            // chkCreateFactoryKey
            // 
            this.chkCreateFactoryKey.AutoSize = true;
            this.chkCreateFactoryKey.Checked = true;
            this.chkCreateFactoryKey.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateFactoryKey.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.chkCreateFactoryKey.Location = new System.Drawing.Point(9, 143);
            this.chkCreateFactoryKey.Name = "chkCreateFactoryKey";
            this.chkCreateFactoryKey.Size = new System.Drawing.Size(138, 21);
            this.chkCreateFactoryKey.TabIndex = 33;
            this.chkCreateFactoryKey.Text = "Create factory key";
            this.chkCreateFactoryKey.UseVisualStyleBackColor = true;
            // 
            // gbAdhocVerif
            // 
            appearance5.BackColor = System.Drawing.SystemColors.Control;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            this.gbAdhocVerif.ContentAreaAppearance = appearance5;
            this.gbAdhocVerif.Controls.Add(this.chkVerificationAudioBand);
            this.gbAdhocVerif.Controls.Add(this.label7);
            this.gbAdhocVerif.Controls.Add(this.chkVerificationStandardBand);
            this.gbAdhocVerif.Controls.Add(this.label22);
            this.gbAdhocVerif.Controls.Add(this.chkVerificationVGND);
            this.gbAdhocVerif.Controls.Add(this.label19);
            this.gbAdhocVerif.Controls.Add(this.label23);
            this.gbAdhocVerif.Controls.Add(this.label21);
            this.gbAdhocVerif.Controls.Add(this.chkVerificationChannel3);
            this.gbAdhocVerif.Controls.Add(this.btnVerification);
            this.gbAdhocVerif.Controls.Add(this.chkVerificationChannel2);
            this.gbAdhocVerif.Controls.Add(this.numVerificationRetries);
            this.gbAdhocVerif.Controls.Add(this.numVerificationMax);
            this.gbAdhocVerif.Controls.Add(this.numVerificationRetryDelay);
            this.gbAdhocVerif.Controls.Add(this.numVerificationMin);
            this.gbAdhocVerif.Controls.Add(this.label9);
            this.gbAdhocVerif.Controls.Add(this.label15);
            this.gbAdhocVerif.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAdhocVerif.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.gbAdhocVerif.Location = new System.Drawing.Point(5, 29);
            this.gbAdhocVerif.Name = "gbAdhocVerif";
            this.gbAdhocVerif.Size = new System.Drawing.Size(246, 232);
            this.gbAdhocVerif.TabIndex = 0;
            this.gbAdhocVerif.Text = "Ad hoc Verification";
            // 
            // chkVerificationAudioBand
            // 
            this.chkVerificationAudioBand.AutoSize = true;
            this.chkVerificationAudioBand.BackColor = System.Drawing.Color.Transparent;
            this.chkVerificationAudioBand.Checked = true;
            this.chkVerificationAudioBand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVerificationAudioBand.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVerificationAudioBand.Location = new System.Drawing.Point(133, 89);
            this.chkVerificationAudioBand.Name = "chkVerificationAudioBand";
            this.chkVerificationAudioBand.Size = new System.Drawing.Size(62, 21);
            this.chkVerificationAudioBand.TabIndex = 148;
            this.chkVerificationAudioBand.Text = "Audio";
            this.chkVerificationAudioBand.UseVisualStyleBackColor = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(6, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(104, 17);
            this.label7.TabIndex = 135;
            this.label7.Text = "Retries (incl.OK):";
            // 
            // chkVerificationStandardBand
            // 
            this.chkVerificationStandardBand.AutoSize = true;
            this.chkVerificationStandardBand.BackColor = System.Drawing.Color.Transparent;
            this.chkVerificationStandardBand.Checked = true;
            this.chkVerificationStandardBand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVerificationStandardBand.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVerificationStandardBand.Location = new System.Drawing.Point(79, 89);
            this.chkVerificationStandardBand.Name = "chkVerificationStandardBand";
            this.chkVerificationStandardBand.Size = new System.Drawing.Size(42, 21);
            this.chkVerificationStandardBand.TabIndex = 51;
            this.chkVerificationStandardBand.Text = "US";
            this.chkVerificationStandardBand.UseVisualStyleBackColor = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(213, 139);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(23, 17);
            this.label22.TabIndex = 154;
            this.label22.Text = "dB";
            // 
            // chkVerificationVGND
            // 
            this.chkVerificationVGND.AutoSize = true;
            this.chkVerificationVGND.BackColor = System.Drawing.Color.Transparent;
            this.chkVerificationVGND.Checked = true;
            this.chkVerificationVGND.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVerificationVGND.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVerificationVGND.Location = new System.Drawing.Point(6, 89);
            this.chkVerificationVGND.Name = "chkVerificationVGND";
            this.chkVerificationVGND.Size = new System.Drawing.Size(64, 21);
            this.chkVerificationVGND.TabIndex = 158;
            this.chkVerificationVGND.Text = "VGND";
            this.chkVerificationVGND.UseVisualStyleBackColor = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(6, 139);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(49, 17);
            this.label19.TabIndex = 150;
            this.label19.Text = "Range:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(6, 113);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(65, 17);
            this.label23.TabIndex = 157;
            this.label23.Text = "Channels:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(158, 138);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(12, 17);
            this.label21.TabIndex = 152;
            this.label21.Text = "-";
            // 
            // chkVerificationChannel3
            // 
            this.chkVerificationChannel3.AutoSize = true;
            this.chkVerificationChannel3.BackColor = System.Drawing.Color.Transparent;
            this.chkVerificationChannel3.Checked = true;
            this.chkVerificationChannel3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVerificationChannel3.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVerificationChannel3.Location = new System.Drawing.Point(165, 113);
            this.chkVerificationChannel3.Name = "chkVerificationChannel3";
            this.chkVerificationChannel3.Size = new System.Drawing.Size(34, 21);
            this.chkVerificationChannel3.TabIndex = 156;
            this.chkVerificationChannel3.Text = "3";
            this.chkVerificationChannel3.UseVisualStyleBackColor = false;
            // 
            // btnVerification
            // 
            this.btnVerification.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnVerification.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnVerification.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerification.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVerification.ForeColor = System.Drawing.Color.White;
            this.btnVerification.Location = new System.Drawing.Point(9, 183);
            this.btnVerification.Name = "btnVerification";
            this.btnVerification.Size = new System.Drawing.Size(121, 30);
            this.btnVerification.TabIndex = 143;
            this.btnVerification.Text = "Verify";
            this.btnVerification.UseVisualStyleBackColor = false;
            this.btnVerification.Click += new System.EventHandler(this.btnVerification_Click);
            // 
            // chkVerificationChannel2
            // 
            this.chkVerificationChannel2.AutoSize = true;
            this.chkVerificationChannel2.BackColor = System.Drawing.Color.Transparent;
            this.chkVerificationChannel2.Checked = true;
            this.chkVerificationChannel2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVerificationChannel2.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVerificationChannel2.Location = new System.Drawing.Point(111, 112);
            this.chkVerificationChannel2.Name = "chkVerificationChannel2";
            this.chkVerificationChannel2.Size = new System.Drawing.Size(34, 21);
            this.chkVerificationChannel2.TabIndex = 155;
            this.chkVerificationChannel2.Text = "2";
            this.chkVerificationChannel2.UseVisualStyleBackColor = false;
            // 
            // numVerificationRetries
            // 
            this.numVerificationRetries.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numVerificationRetries.Location = new System.Drawing.Point(111, 37);
            this.numVerificationRetries.Name = "numVerificationRetries";
            this.numVerificationRetries.Size = new System.Drawing.Size(45, 22);
            this.numVerificationRetries.TabIndex = 144;
            this.numVerificationRetries.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numVerificationRetries.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // numVerificationMax
            // 
            this.numVerificationMax.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numVerificationMax.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numVerificationMax.Location = new System.Drawing.Point(171, 135);
            this.numVerificationMax.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numVerificationMax.Name = "numVerificationMax";
            this.numVerificationMax.Size = new System.Drawing.Size(42, 22);
            this.numVerificationMax.TabIndex = 153;
            this.numVerificationMax.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // numVerificationRetryDelay
            // 
            this.numVerificationRetryDelay.DecimalPlaces = 2;
            this.numVerificationRetryDelay.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numVerificationRetryDelay.Location = new System.Drawing.Point(111, 62);
            this.numVerificationRetryDelay.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numVerificationRetryDelay.Name = "numVerificationRetryDelay";
            this.numVerificationRetryDelay.Size = new System.Drawing.Size(45, 22);
            this.numVerificationRetryDelay.TabIndex = 146;
            // 
            // numVerificationMin
            // 
            this.numVerificationMin.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numVerificationMin.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numVerificationMin.Location = new System.Drawing.Point(111, 135);
            this.numVerificationMin.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numVerificationMin.Name = "numVerificationMin";
            this.numVerificationMin.Size = new System.Drawing.Size(45, 22);
            this.numVerificationMin.TabIndex = 151;
            this.numVerificationMin.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(6, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 17);
            this.label9.TabIndex = 145;
            this.label9.Text = "Retry delay:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(162, 68);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(13, 17);
            this.label15.TabIndex = 147;
            this.label15.Text = "s";
            // 
            // gbDebug
            // 
            this.gbDebug.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BorderColor = System.Drawing.Color.Silver;
            this.gbDebug.ContentAreaAppearance = appearance6;
            this.gbDebug.Controls.Add(this.gbSingleMeasurement);
            this.gbDebug.Controls.Add(this.gbManageFPGA);
            this.gbDebug.Controls.Add(this.gbManageSDT270);
            this.gbDebug.Controls.Add(this.gbCommunicationSDT270);
            this.gbDebug.Controls.Add(this.btnTestFRAM);
            this.gbDebug.Controls.Add(this.btnFlashTest);
            this.gbDebug.Controls.Add(this.chkDebugStopAtError);
            this.gbDebug.Controls.Add(this.txtFlashTestNum);
            this.gbDebug.Controls.Add(this.btnDebugPrint);
            this.gbDebug.Controls.Add(this.btnUploadKeyLoopTest);
            this.gbDebug.Controls.Add(this.txtDebugDocToPrint);
            this.gbDebug.Controls.Add(this.txtUploadKeyLoopTestNum);
            this.gbDebug.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.gbDebug.Location = new System.Drawing.Point(17, 285);
            this.gbDebug.Name = "gbDebug";
            this.gbDebug.Size = new System.Drawing.Size(778, 247);
            this.gbDebug.TabIndex = 142;
            this.gbDebug.Text = "Debug (Ctrl + D)";
            this.gbDebug.Visible = false;
            // 
            // gbSingleMeasurement
            // 
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BorderColor = System.Drawing.Color.Silver;
            this.gbSingleMeasurement.ContentAreaAppearance = appearance7;
            this.gbSingleMeasurement.Controls.Add(this.txtDebugInputValue);
            this.gbSingleMeasurement.Controls.Add(this.label1);
            this.gbSingleMeasurement.Controls.Add(this.label10);
            this.gbSingleMeasurement.Controls.Add(this.ddlDebugInputChannel);
            this.gbSingleMeasurement.Controls.Add(this.btnDebugSingleMeasurement);
            this.gbSingleMeasurement.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSingleMeasurement.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.gbSingleMeasurement.Location = new System.Drawing.Point(5, 64);
            this.gbSingleMeasurement.Name = "gbSingleMeasurement";
            this.gbSingleMeasurement.Size = new System.Drawing.Size(272, 64);
            this.gbSingleMeasurement.TabIndex = 164;
            this.gbSingleMeasurement.Text = "Single measurement";
            // 
            // txtDebugInputValue
            // 
            this.txtDebugInputValue.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDebugInputValue.Location = new System.Drawing.Point(52, 28);
            this.txtDebugInputValue.Name = "txtDebugInputValue";
            this.txtDebugInputValue.Size = new System.Drawing.Size(34, 21);
            this.txtDebugInputValue.TabIndex = 48;
            this.txtDebugInputValue.Text = "10";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(105, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 16);
            this.label1.TabIndex = 133;
            this.label1.Text = "Chnl:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(8, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 16);
            this.label10.TabIndex = 50;
            this.label10.Text = "Input:";
            // 
            // ddlDebugInputChannel
            // 
            this.ddlDebugInputChannel.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlDebugInputChannel.FormattingEnabled = true;
            this.ddlDebugInputChannel.ItemHeight = 16;
            this.ddlDebugInputChannel.Items.AddRange(new object[] {
            "2",
            "3"});
            this.ddlDebugInputChannel.Location = new System.Drawing.Point(146, 28);
            this.ddlDebugInputChannel.Name = "ddlDebugInputChannel";
            this.ddlDebugInputChannel.Size = new System.Drawing.Size(34, 24);
            this.ddlDebugInputChannel.TabIndex = 132;
            this.ddlDebugInputChannel.TabStop = false;
            // 
            // btnDebugSingleMeasurement
            // 
            this.btnDebugSingleMeasurement.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDebugSingleMeasurement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnDebugSingleMeasurement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDebugSingleMeasurement.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDebugSingleMeasurement.ForeColor = System.Drawing.Color.White;
            this.btnDebugSingleMeasurement.Location = new System.Drawing.Point(202, 24);
            this.btnDebugSingleMeasurement.Name = "btnDebugSingleMeasurement";
            this.btnDebugSingleMeasurement.Size = new System.Drawing.Size(50, 30);
            this.btnDebugSingleMeasurement.TabIndex = 49;
            this.btnDebugSingleMeasurement.Text = "Read";
            this.btnDebugSingleMeasurement.UseVisualStyleBackColor = false;
            this.btnDebugSingleMeasurement.Click += new System.EventHandler(this.btnDebugSingleMeasurement_Click);
            // 
            // gbManageFPGA
            // 
            appearance8.BackColor = System.Drawing.SystemColors.Control;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            this.gbManageFPGA.ContentAreaAppearance = appearance8;
            this.gbManageFPGA.Controls.Add(this.btnUploadFPGA377);
            this.gbManageFPGA.Controls.Add(this.btnUploadFPGA378);
            this.gbManageFPGA.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbManageFPGA.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.gbManageFPGA.Location = new System.Drawing.Point(283, 156);
            this.gbManageFPGA.Name = "gbManageFPGA";
            this.gbManageFPGA.Size = new System.Drawing.Size(270, 77);
            this.gbManageFPGA.TabIndex = 163;
            this.gbManageFPGA.Text = "Manage FPGA";
            // 
            // btnUploadFPGA377
            // 
            this.btnUploadFPGA377.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUploadFPGA377.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnUploadFPGA377.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUploadFPGA377.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUploadFPGA377.ForeColor = System.Drawing.Color.White;
            this.btnUploadFPGA377.Location = new System.Drawing.Point(14, 32);
            this.btnUploadFPGA377.Margin = new System.Windows.Forms.Padding(5);
            this.btnUploadFPGA377.Name = "btnUploadFPGA377";
            this.btnUploadFPGA377.Size = new System.Drawing.Size(115, 30);
            this.btnUploadFPGA377.TabIndex = 161;
            this.btnUploadFPGA377.Text = "Upload FPGA 377";
            this.btnUploadFPGA377.UseVisualStyleBackColor = false;
            this.btnUploadFPGA377.Click += new System.EventHandler(this.UploadFPGADebugBtn_click);
            // 
            // btnUploadFPGA378
            // 
            this.btnUploadFPGA378.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUploadFPGA378.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnUploadFPGA378.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUploadFPGA378.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUploadFPGA378.ForeColor = System.Drawing.Color.White;
            this.btnUploadFPGA378.Location = new System.Drawing.Point(140, 32);
            this.btnUploadFPGA378.Margin = new System.Windows.Forms.Padding(5);
            this.btnUploadFPGA378.Name = "btnUploadFPGA378";
            this.btnUploadFPGA378.Size = new System.Drawing.Size(115, 30);
            this.btnUploadFPGA378.TabIndex = 162;
            this.btnUploadFPGA378.Text = "Upload FPGA 378";
            this.btnUploadFPGA378.UseVisualStyleBackColor = false;
            this.btnUploadFPGA378.Click += new System.EventHandler(this.UploadFPGADebugBtn_click);
            // 
            // gbManageSDT270
            // 
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            this.gbManageSDT270.ContentAreaAppearance = appearance9;
            this.gbManageSDT270.Controls.Add(this.btnStopAfterKeyUpload);
            this.gbManageSDT270.Controls.Add(this.btnSDT270Start);
            this.gbManageSDT270.Controls.Add(this.btnSDT270Stop);
            this.gbManageSDT270.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbManageSDT270.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.gbManageSDT270.Location = new System.Drawing.Point(283, 29);
            this.gbManageSDT270.Name = "gbManageSDT270";
            this.gbManageSDT270.Size = new System.Drawing.Size(270, 112);
            this.gbManageSDT270.TabIndex = 162;
            this.gbManageSDT270.Text = "Manage SDT270 App.";
            // 
            // btnStopAfterKeyUpload
            // 
            this.btnStopAfterKeyUpload.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnStopAfterKeyUpload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnStopAfterKeyUpload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStopAfterKeyUpload.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStopAfterKeyUpload.ForeColor = System.Drawing.Color.White;
            this.btnStopAfterKeyUpload.Location = new System.Drawing.Point(14, 69);
            this.btnStopAfterKeyUpload.Margin = new System.Windows.Forms.Padding(5);
            this.btnStopAfterKeyUpload.Name = "btnStopAfterKeyUpload";
            this.btnStopAfterKeyUpload.Size = new System.Drawing.Size(241, 30);
            this.btnStopAfterKeyUpload.TabIndex = 160;
            this.btnStopAfterKeyUpload.Text = "Stop after key upload";
            this.btnStopAfterKeyUpload.UseVisualStyleBackColor = false;
            this.btnStopAfterKeyUpload.Click += new System.EventHandler(this.btnStopAfterKeyUpload_Click);
            // 
            // btnSDT270Start
            // 
            this.btnSDT270Start.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSDT270Start.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnSDT270Start.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSDT270Start.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSDT270Start.ForeColor = System.Drawing.Color.White;
            this.btnSDT270Start.Location = new System.Drawing.Point(14, 34);
            this.btnSDT270Start.Margin = new System.Windows.Forms.Padding(5);
            this.btnSDT270Start.Name = "btnSDT270Start";
            this.btnSDT270Start.Size = new System.Drawing.Size(108, 30);
            this.btnSDT270Start.TabIndex = 159;
            this.btnSDT270Start.Text = "Start";
            this.btnSDT270Start.UseVisualStyleBackColor = false;
            this.btnSDT270Start.Click += new System.EventHandler(this.ManageSDTApp_Click);
            // 
            // btnSDT270Stop
            // 
            this.btnSDT270Stop.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSDT270Stop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnSDT270Stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSDT270Stop.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSDT270Stop.ForeColor = System.Drawing.Color.White;
            this.btnSDT270Stop.Location = new System.Drawing.Point(132, 34);
            this.btnSDT270Stop.Margin = new System.Windows.Forms.Padding(5);
            this.btnSDT270Stop.Name = "btnSDT270Stop";
            this.btnSDT270Stop.Size = new System.Drawing.Size(123, 30);
            this.btnSDT270Stop.TabIndex = 158;
            this.btnSDT270Stop.Text = "Stop";
            this.btnSDT270Stop.UseVisualStyleBackColor = false;
            this.btnSDT270Stop.Click += new System.EventHandler(this.ManageSDTApp_Click);
            // 
            // gbCommunicationSDT270
            // 
            this.gbCommunicationSDT270.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            this.gbCommunicationSDT270.ContentAreaAppearance = appearance10;
            this.gbCommunicationSDT270.Controls.Add(this.btnUSBOn);
            this.gbCommunicationSDT270.Controls.Add(this.btnPing);
            this.gbCommunicationSDT270.Controls.Add(this.btnUSBOff);
            this.gbCommunicationSDT270.Controls.Add(this.btnLookupDevice);
            this.gbCommunicationSDT270.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCommunicationSDT270.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
            this.gbCommunicationSDT270.Location = new System.Drawing.Point(559, 30);
            this.gbCommunicationSDT270.Name = "gbCommunicationSDT270";
            this.gbCommunicationSDT270.Size = new System.Drawing.Size(211, 205);
            this.gbCommunicationSDT270.TabIndex = 162;
            this.gbCommunicationSDT270.Text = "Communication SDT270";
            // 
            // btnUSBOn
            // 
            this.btnUSBOn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUSBOn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnUSBOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUSBOn.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUSBOn.ForeColor = System.Drawing.Color.White;
            this.btnUSBOn.Location = new System.Drawing.Point(53, 160);
            this.btnUSBOn.Margin = new System.Windows.Forms.Padding(5);
            this.btnUSBOn.Name = "btnUSBOn";
            this.btnUSBOn.Size = new System.Drawing.Size(104, 30);
            this.btnUSBOn.TabIndex = 164;
            this.btnUSBOn.Text = "USB on";
            this.btnUSBOn.UseVisualStyleBackColor = false;
            this.btnUSBOn.Click += new System.EventHandler(this.btnUSBOn_Click);
            // 
            // btnPing
            // 
            this.btnPing.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnPing.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPing.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPing.ForeColor = System.Drawing.Color.White;
            this.btnPing.Location = new System.Drawing.Point(53, 35);
            this.btnPing.Margin = new System.Windows.Forms.Padding(5);
            this.btnPing.Name = "btnPing";
            this.btnPing.Size = new System.Drawing.Size(104, 30);
            this.btnPing.TabIndex = 152;
            this.btnPing.Text = "Ping";
            this.btnPing.UseVisualStyleBackColor = false;
            this.btnPing.Click += new System.EventHandler(this.btnPing_Click);
            // 
            // btnUSBOff
            // 
            this.btnUSBOff.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUSBOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnUSBOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUSBOff.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUSBOff.ForeColor = System.Drawing.Color.White;
            this.btnUSBOff.Location = new System.Drawing.Point(53, 117);
            this.btnUSBOff.Margin = new System.Windows.Forms.Padding(5);
            this.btnUSBOff.Name = "btnUSBOff";
            this.btnUSBOff.Size = new System.Drawing.Size(104, 30);
            this.btnUSBOff.TabIndex = 163;
            this.btnUSBOff.Text = "USB off";
            this.btnUSBOff.UseVisualStyleBackColor = false;
            this.btnUSBOff.Click += new System.EventHandler(this.btnUSBOff_Click);
            // 
            // btnLookupDevice
            // 
            this.btnLookupDevice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnLookupDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnLookupDevice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookupDevice.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLookupDevice.ForeColor = System.Drawing.Color.White;
            this.btnLookupDevice.Location = new System.Drawing.Point(53, 76);
            this.btnLookupDevice.Margin = new System.Windows.Forms.Padding(5);
            this.btnLookupDevice.Name = "btnLookupDevice";
            this.btnLookupDevice.Size = new System.Drawing.Size(104, 30);
            this.btnLookupDevice.TabIndex = 156;
            this.btnLookupDevice.Text = "Lookup device";
            this.btnLookupDevice.UseVisualStyleBackColor = false;
            this.btnLookupDevice.Click += new System.EventHandler(this.btnLookupDevice_Click);
            // 
            // btnTestFRAM
            // 
            this.btnTestFRAM.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnTestFRAM.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnTestFRAM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnTestFRAM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestFRAM.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTestFRAM.ForeColor = System.Drawing.Color.White;
            this.btnTestFRAM.Location = new System.Drawing.Point(117, 162);
            this.btnTestFRAM.Margin = new System.Windows.Forms.Padding(5);
            this.btnTestFRAM.Name = "btnTestFRAM";
            this.btnTestFRAM.Size = new System.Drawing.Size(66, 30);
            this.btnTestFRAM.TabIndex = 155;
            this.btnTestFRAM.Text = "FRAM tst";
            this.btnTestFRAM.UseVisualStyleBackColor = false;
            this.btnTestFRAM.Visible = false;
            // 
            // btnFlashTest
            // 
            this.btnFlashTest.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnFlashTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnFlashTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlashTest.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFlashTest.ForeColor = System.Drawing.Color.White;
            this.btnFlashTest.Location = new System.Drawing.Point(42, 162);
            this.btnFlashTest.Margin = new System.Windows.Forms.Padding(5);
            this.btnFlashTest.Name = "btnFlashTest";
            this.btnFlashTest.Size = new System.Drawing.Size(65, 30);
            this.btnFlashTest.TabIndex = 147;
            this.btnFlashTest.Text = "Flash tst";
            this.btnFlashTest.UseVisualStyleBackColor = false;
            this.btnFlashTest.Click += new System.EventHandler(this.btnFlashTest_Click);
            // 
            // chkDebugStopAtError
            // 
            this.chkDebugStopAtError.AutoSize = true;
            this.chkDebugStopAtError.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDebugStopAtError.Location = new System.Drawing.Point(8, 132);
            this.chkDebugStopAtError.Margin = new System.Windows.Forms.Padding(5);
            this.chkDebugStopAtError.Name = "chkDebugStopAtError";
            this.chkDebugStopAtError.Size = new System.Drawing.Size(131, 20);
            this.chkDebugStopAtError.TabIndex = 149;
            this.chkDebugStopAtError.Text = "Stop @ error (funcT)";
            this.chkDebugStopAtError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDebugStopAtError.UseVisualStyleBackColor = true;
            // 
            // txtFlashTestNum
            // 
            this.txtFlashTestNum.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFlashTestNum.Location = new System.Drawing.Point(7, 166);
            this.txtFlashTestNum.Margin = new System.Windows.Forms.Padding(5);
            this.txtFlashTestNum.Mask = "00";
            this.txtFlashTestNum.Name = "txtFlashTestNum";
            this.txtFlashTestNum.Size = new System.Drawing.Size(25, 21);
            this.txtFlashTestNum.TabIndex = 148;
            this.txtFlashTestNum.Text = "30";
            // 
            // btnDebugPrint
            // 
            this.btnDebugPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDebugPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnDebugPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDebugPrint.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDebugPrint.ForeColor = System.Drawing.Color.White;
            this.btnDebugPrint.Location = new System.Drawing.Point(207, 30);
            this.btnDebugPrint.Margin = new System.Windows.Forms.Padding(5);
            this.btnDebugPrint.Name = "btnDebugPrint";
            this.btnDebugPrint.Size = new System.Drawing.Size(50, 30);
            this.btnDebugPrint.TabIndex = 157;
            this.btnDebugPrint.Text = "Print";
            this.btnDebugPrint.UseVisualStyleBackColor = false;
            this.btnDebugPrint.Click += new System.EventHandler(this.btnDebugPrint_Click);
            // 
            // btnUploadKeyLoopTest
            // 
            this.btnUploadKeyLoopTest.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUploadKeyLoopTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnUploadKeyLoopTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUploadKeyLoopTest.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUploadKeyLoopTest.ForeColor = System.Drawing.Color.White;
            this.btnUploadKeyLoopTest.Location = new System.Drawing.Point(42, 201);
            this.btnUploadKeyLoopTest.Margin = new System.Windows.Forms.Padding(5);
            this.btnUploadKeyLoopTest.Name = "btnUploadKeyLoopTest";
            this.btnUploadKeyLoopTest.Size = new System.Drawing.Size(141, 30);
            this.btnUploadKeyLoopTest.TabIndex = 153;
            this.btnUploadKeyLoopTest.Text = "Upload key loop tst";
            this.btnUploadKeyLoopTest.UseVisualStyleBackColor = false;
            this.btnUploadKeyLoopTest.Click += new System.EventHandler(this.btnUploadKeyLoopTest_Click);
            // 
            // txtDebugDocToPrint
            // 
            this.txtDebugDocToPrint.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDebugDocToPrint.Location = new System.Drawing.Point(7, 35);
            this.txtDebugDocToPrint.Margin = new System.Windows.Forms.Padding(5);
            this.txtDebugDocToPrint.Name = "txtDebugDocToPrint";
            this.txtDebugDocToPrint.Size = new System.Drawing.Size(199, 21);
            this.txtDebugDocToPrint.TabIndex = 151;
            this.txtDebugDocToPrint.Text = "file path";
            // 
            // txtUploadKeyLoopTestNum
            // 
            this.txtUploadKeyLoopTestNum.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUploadKeyLoopTestNum.Location = new System.Drawing.Point(7, 205);
            this.txtUploadKeyLoopTestNum.Margin = new System.Windows.Forms.Padding(5);
            this.txtUploadKeyLoopTestNum.Mask = "000";
            this.txtUploadKeyLoopTestNum.Name = "txtUploadKeyLoopTestNum";
            this.txtUploadKeyLoopTestNum.Size = new System.Drawing.Size(29, 21);
            this.txtUploadKeyLoopTestNum.TabIndex = 154;
            this.txtUploadKeyLoopTestNum.Text = "010";
            this.txtUploadKeyLoopTestNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // AdvancedActionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(813, 588);
            this.Controls.Add(this.tableLayoutPanelActions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(829, 627);
            this.MinimumSize = new System.Drawing.Size(829, 379);
            this.Name = "AdvancedActionForm";
            this.Text = "Advanced Action";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdvancedActionForm_FormClosing);
            this.tableLayoutPanelActions.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbAdvanced)).EndInit();
            this.gbAdvanced.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbUpdate)).EndInit();
            this.gbUpdate.ResumeLayout(false);
            this.gbUpdate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReadParam)).EndInit();
            this.gbReadParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbSteps)).EndInit();
            this.gbSteps.ResumeLayout(false);
            this.gbSteps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbAdhocVerif)).EndInit();
            this.gbAdhocVerif.ResumeLayout(false);
            this.gbAdhocVerif.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVerificationRetries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerificationMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerificationRetryDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerificationMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDebug)).EndInit();
            this.gbDebug.ResumeLayout(false);
            this.gbDebug.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSingleMeasurement)).EndInit();
            this.gbSingleMeasurement.ResumeLayout(false);
            this.gbSingleMeasurement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbManageFPGA)).EndInit();
            this.gbManageFPGA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbManageSDT270)).EndInit();
            this.gbManageSDT270.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbCommunicationSDT270)).EndInit();
            this.gbCommunicationSDT270.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActions;
        private Infragistics.Win.Misc.UltraGroupBox gbAdvanced;
        private System.Windows.Forms.Button btnUpdateDevice;
        private System.Windows.Forms.CheckBox chkManualUpdateInclDB;
        private System.Windows.Forms.CheckBox chkManualUpdateForceUpdate;
        private Infragistics.Win.Misc.UltraGroupBox gbReadParam;
        private System.Windows.Forms.Button btnDebugReadCalibParam;
        private System.Windows.Forms.Button btnDebugReadAllParam;
        private Infragistics.Win.Misc.UltraGroupBox gbSteps;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label lblSensors;
        private System.Windows.Forms.CheckBox chkInitVerification;
        private System.Windows.Forms.CheckBox chkDynamicUpdate;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox chkSensor3;
        private System.Windows.Forms.CheckBox chkForceUpdate;
        private System.Windows.Forms.CheckBox chkCreateCalibrationKey;
        private System.Windows.Forms.CheckBox chkForceCalibrationAMP;
        private System.Windows.Forms.CheckBox chkSensor2;
        private System.Windows.Forms.CheckBox chkForceCalibrationVGND;
        private System.Windows.Forms.CheckBox chkCreateFactoryKey;
        private Infragistics.Win.Misc.UltraGroupBox gbAdhocVerif;
        private System.Windows.Forms.CheckBox chkVerificationAudioBand;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkVerificationStandardBand;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox chkVerificationVGND;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox chkVerificationChannel3;
        private System.Windows.Forms.Button btnVerification;
        private System.Windows.Forms.CheckBox chkVerificationChannel2;
        private System.Windows.Forms.NumericUpDown numVerificationRetries;
        private System.Windows.Forms.NumericUpDown numVerificationMax;
        private System.Windows.Forms.NumericUpDown numVerificationRetryDelay;
        private System.Windows.Forms.NumericUpDown numVerificationMin;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnValidate;
        private Infragistics.Win.Misc.UltraGroupBox gbUpdate;
        private Infragistics.Win.Misc.UltraGroupBox gbDebug;
        private Infragistics.Win.Misc.UltraGroupBox gbSingleMeasurement;
        private System.Windows.Forms.TextBox txtDebugInputValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox ddlDebugInputChannel;
        private System.Windows.Forms.Button btnDebugSingleMeasurement;
        private Infragistics.Win.Misc.UltraGroupBox gbManageFPGA;
        private System.Windows.Forms.Button btnUploadFPGA377;
        private System.Windows.Forms.Button btnUploadFPGA378;
        private Infragistics.Win.Misc.UltraGroupBox gbManageSDT270;
        private System.Windows.Forms.Button btnStopAfterKeyUpload;
        private System.Windows.Forms.Button btnSDT270Start;
        private System.Windows.Forms.Button btnSDT270Stop;
        private Infragistics.Win.Misc.UltraGroupBox gbCommunicationSDT270;
        private System.Windows.Forms.Button btnUSBOn;
        private System.Windows.Forms.Button btnPing;
        private System.Windows.Forms.Button btnUSBOff;
        private System.Windows.Forms.Button btnLookupDevice;
        private System.Windows.Forms.Button btnTestFRAM;
        private System.Windows.Forms.Button btnFlashTest;
        private System.Windows.Forms.CheckBox chkDebugStopAtError;
        private System.Windows.Forms.MaskedTextBox txtFlashTestNum;
        private System.Windows.Forms.Button btnDebugPrint;
        private System.Windows.Forms.Button btnUploadKeyLoopTest;
        private System.Windows.Forms.TextBox txtDebugDocToPrint;
        private System.Windows.Forms.MaskedTextBox txtUploadKeyLoopTestNum;
    }
}
