namespace SensorReadout
{
    using Infragistics.Win.UltraWinTabControl;

    partial class TSonic1CalibrationForm
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSonic1CalibrationForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();

            // 
            // TestBtnBtn
            // 
            this.TestBtnBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TestBtnBtn.ForeColor = System.Drawing.Color.Black;
            this.TestBtnBtn.Location = new System.Drawing.Point(13, 126);
            this.TestBtnBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.TestBtnBtn.Name = "TestBtnBtn";
            this.TestBtnBtn.Size = new System.Drawing.Size(133, 35);
            this.TestBtnBtn.TabIndex = 3;
            this.TestBtnBtn.Text = "Buttons";
            this.TestBtnBtn.UseVisualStyleBackColor = false;
            this.TestBtnBtn.Click += new System.EventHandler(this.TestBtnBtn_Click);
            // 
            // TestLedBtn
            // 
            this.TestLedBtn.BackColor = System.Drawing.Color.White;
            this.TestLedBtn.Enabled = false;
            this.TestLedBtn.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.TestLedBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TestLedBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TestLedBtn.ForeColor = System.Drawing.Color.Black;
            this.TestLedBtn.Location = new System.Drawing.Point(13, 83);
            this.TestLedBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.TestLedBtn.Name = "TestLedBtn";
            this.TestLedBtn.Size = new System.Drawing.Size(133, 35);
            this.TestLedBtn.TabIndex = 1;
            this.TestLedBtn.Text = "LED ";
            this.TestLedBtn.UseVisualStyleBackColor = false;
            this.TestLedBtn.Click += new System.EventHandler(this.TestLedBtn_Click);
            // 
            // StartHighLevelBtn
            // 
            this.StartHighLevelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.StartHighLevelBtn.BackColor = System.Drawing.Color.Transparent;
            this.StartHighLevelBtn.Enabled = false;
            this.StartHighLevelBtn.FlatAppearance.BorderSize = 0;
            this.StartHighLevelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StartHighLevelBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartHighLevelBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.StartHighLevelBtn.Location = new System.Drawing.Point(463, 114);
            this.StartHighLevelBtn.Name = "StartHighLevelBtn";
            this.StartHighLevelBtn.Size = new System.Drawing.Size(80, 31);
            this.StartHighLevelBtn.TabIndex = 442;
            this.StartHighLevelBtn.TabStop = false;
            this.StartHighLevelBtn.Tag = "0";
            this.StartHighLevelBtn.Text = "High Level";
            this.StartHighLevelBtn.UseVisualStyleBackColor = false;
            // 
            // StartLowLevelBtn
            // 
            this.StartLowLevelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.StartLowLevelBtn.BackColor = System.Drawing.Color.Transparent;
            this.StartLowLevelBtn.Enabled = false;
            this.StartLowLevelBtn.FlatAppearance.BorderSize = 0;
            this.StartLowLevelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StartLowLevelBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartLowLevelBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.StartLowLevelBtn.Location = new System.Drawing.Point(463, 69);
            this.StartLowLevelBtn.Name = "StartLowLevelBtn";
            this.StartLowLevelBtn.Size = new System.Drawing.Size(80, 31);
            this.StartLowLevelBtn.TabIndex = 441;
            this.StartLowLevelBtn.TabStop = false;
            this.StartLowLevelBtn.Tag = "0";
            this.StartLowLevelBtn.Text = "Low Level";
            this.StartLowLevelBtn.UseVisualStyleBackColor = false;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(731, 121);
            this.label4.Margin = new System.Windows.Forms.Padding(5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 16);
            this.label4.TabIndex = 440;
            this.label4.Text = "dBµV";
            // 
            // HighValueAfterTextBox
            // 
            this.HighValueAfterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.HighValueAfterTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HighValueAfterTextBox.Location = new System.Drawing.Point(671, 118);
            this.HighValueAfterTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.HighValueAfterTextBox.Name = "HighValueAfterTextBox";
            this.HighValueAfterTextBox.ReadOnly = true;
            this.HighValueAfterTextBox.Size = new System.Drawing.Size(50, 22);
            this.HighValueAfterTextBox.TabIndex = 439;
            this.HighValueAfterTextBox.TabStop = false;
            this.HighValueAfterTextBox.Text = "90";
            this.HighValueAfterTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LowValueAfterTextBox
            // 
            this.LowValueAfterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LowValueAfterTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LowValueAfterTextBox.Location = new System.Drawing.Point(671, 73);
            this.LowValueAfterTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.LowValueAfterTextBox.Name = "LowValueAfterTextBox";
            this.LowValueAfterTextBox.ReadOnly = true;
            this.LowValueAfterTextBox.Size = new System.Drawing.Size(50, 22);
            this.LowValueAfterTextBox.TabIndex = 438;
            this.LowValueAfterTextBox.TabStop = false;
            this.LowValueAfterTextBox.Text = "70";
            this.LowValueAfterTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // HighValueBeforeTextBox
            // 
            this.HighValueBeforeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.HighValueBeforeTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HighValueBeforeTextBox.Location = new System.Drawing.Point(611, 118);
            this.HighValueBeforeTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.HighValueBeforeTextBox.Name = "HighValueBeforeTextBox";
            this.HighValueBeforeTextBox.ReadOnly = true;
            this.HighValueBeforeTextBox.Size = new System.Drawing.Size(50, 22);
            this.HighValueBeforeTextBox.TabIndex = 437;
            this.HighValueBeforeTextBox.TabStop = false;
            this.HighValueBeforeTextBox.Text = "90";
            this.HighValueBeforeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LowValueBeforeTextBox
            // 
            this.LowValueBeforeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LowValueBeforeTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LowValueBeforeTextBox.Location = new System.Drawing.Point(611, 73);
            this.LowValueBeforeTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.LowValueBeforeTextBox.Name = "LowValueBeforeTextBox";
            this.LowValueBeforeTextBox.ReadOnly = true;
            this.LowValueBeforeTextBox.Size = new System.Drawing.Size(50, 22);
            this.LowValueBeforeTextBox.TabIndex = 436;
            this.LowValueBeforeTextBox.TabStop = false;
            this.LowValueBeforeTextBox.Text = "70";
            this.LowValueBeforeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // HighLevelTextBox
            // 
            this.HighLevelTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.HighLevelTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HighLevelTextBox.Location = new System.Drawing.Point(551, 118);
            this.HighLevelTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.HighLevelTextBox.Name = "HighLevelTextBox";
            this.HighLevelTextBox.ReadOnly = true;
            this.HighLevelTextBox.Size = new System.Drawing.Size(50, 22);
            this.HighLevelTextBox.TabIndex = 435;
            this.HighLevelTextBox.TabStop = false;
            this.HighLevelTextBox.Text = "55";
            this.HighLevelTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LowLevelTextBox
            // 
            this.LowLevelTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LowLevelTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.LowLevelTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LowLevelTextBox.Location = new System.Drawing.Point(551, 73);
            this.LowLevelTextBox.Margin = new System.Windows.Forms.Padding(5);
            this.LowLevelTextBox.Name = "LowLevelTextBox";
            this.LowLevelTextBox.ReadOnly = true;
            this.LowLevelTextBox.Size = new System.Drawing.Size(50, 22);
            this.LowLevelTextBox.TabIndex = 434;
            this.LowLevelTextBox.TabStop = false;
            this.LowLevelTextBox.Text = "18";
            this.LowLevelTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(731, 76);
            this.label5.Margin = new System.Windows.Forms.Padding(5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 16);
            this.label5.TabIndex = 433;
            this.label5.Text = "dBµV";
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(668, 28);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 39);
            this.label15.TabIndex = 432;
            this.label15.Text = "Value after";
            this.label15.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(608, 28);
            this.label12.Margin = new System.Windows.Forms.Padding(5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 38);
            this.label12.TabIndex = 431;
            this.label12.Text = "Value before";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // StartBtn
            // 
            this.StartBtn.AutoSize = true;
            this.StartBtn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.StartBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StartBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.StartBtn.ForeColor = System.Drawing.Color.White;
            this.StartBtn.Location = new System.Drawing.Point(13, 46);
            this.StartBtn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.StartBtn.Name = "StartBtn";
            this.StartBtn.Size = new System.Drawing.Size(133, 32);
            this.StartBtn.TabIndex = 0;
            this.StartBtn.Text = "Enter test mode";
            this.StartBtn.UseVisualStyleBackColor = false;
            this.StartBtn.Click += new System.EventHandler(this.StartBtn_Click);
            // 
            // gbTestExtra
            // 
            this.gbTestExtra.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance1.BorderColor = System.Drawing.Color.Red;
            appearance1.BorderColor2 = System.Drawing.Color.Red;
            appearance1.BorderColor3DBase = System.Drawing.Color.Red;
            this.gbTestExtra.Appearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor = System.Drawing.Color.Silver;
            this.gbTestExtra.ContentAreaAppearance = appearance2;
            this.gbTestExtra.Controls.Add(this.UncalibrateBtn);
            this.gbTestExtra.Controls.Add(this.ForceCalibrateBtn);
            this.gbTestExtra.Controls.Add(this.TestAnythingBtn);
            this.gbTestExtra.Controls.Add(this.TestAnotherThingBtn);
            this.gbTestExtra.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.gbTestExtra.Location = new System.Drawing.Point(330, 449);
            this.gbTestExtra.Name = "gbTestExtra";
            this.gbTestExtra.Size = new System.Drawing.Size(784, 104);
            this.gbTestExtra.TabIndex = 2;
            this.gbTestExtra.Text = "Tests Extra";
            this.gbTestExtra.Visible = false;
            // 
            // UncalibrateBtn
            // 
            this.UncalibrateBtn.BackColor = System.Drawing.Color.Maroon;
            this.UncalibrateBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UncalibrateBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UncalibrateBtn.ForeColor = System.Drawing.Color.White;
            this.UncalibrateBtn.Location = new System.Drawing.Point(222, 50);
            this.UncalibrateBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.UncalibrateBtn.Name = "UncalibrateBtn";
            this.UncalibrateBtn.Size = new System.Drawing.Size(133, 35);
            this.UncalibrateBtn.TabIndex = 1;
            this.UncalibrateBtn.Text = "Uncalibrate";
            this.UncalibrateBtn.UseVisualStyleBackColor = false;
            this.UncalibrateBtn.Visible = false;
            this.UncalibrateBtn.Click += new System.EventHandler(this.UncalibrateBtn_Click);
            // 
            // ForceCalibrateBtn
            // 
            this.ForceCalibrateBtn.BackColor = System.Drawing.Color.Maroon;
            this.ForceCalibrateBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ForceCalibrateBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForceCalibrateBtn.ForeColor = System.Drawing.Color.White;
            this.ForceCalibrateBtn.Location = new System.Drawing.Point(13, 50);
            this.ForceCalibrateBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ForceCalibrateBtn.Name = "ForceCalibrateBtn";
            this.ForceCalibrateBtn.Size = new System.Drawing.Size(133, 35);
            this.ForceCalibrateBtn.TabIndex = 0;
            this.ForceCalibrateBtn.Text = "Force calibrate";
            this.ForceCalibrateBtn.UseVisualStyleBackColor = false;
            this.ForceCalibrateBtn.Visible = false;
            this.ForceCalibrateBtn.Click += new System.EventHandler(this.ForceCalibrateBtn_Click);
            // 
            // TestAnythingBtn
            // 
            this.TestAnythingBtn.BackColor = System.Drawing.Color.Maroon;
            this.TestAnythingBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TestAnythingBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TestAnythingBtn.ForeColor = System.Drawing.Color.White;
            this.TestAnythingBtn.Location = new System.Drawing.Point(637, 50);
            this.TestAnythingBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.TestAnythingBtn.Name = "TestAnythingBtn";
            this.TestAnythingBtn.Size = new System.Drawing.Size(133, 35);
            this.TestAnythingBtn.TabIndex = 3;
            this.TestAnythingBtn.Text = "Test anything";
            this.TestAnythingBtn.UseVisualStyleBackColor = false;
            this.TestAnythingBtn.Visible = false;
            // 
            // TestAnotherThingBtn
            // 
            this.TestAnotherThingBtn.BackColor = System.Drawing.Color.Maroon;
            this.TestAnotherThingBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TestAnotherThingBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TestAnotherThingBtn.ForeColor = System.Drawing.Color.White;
            this.TestAnotherThingBtn.Location = new System.Drawing.Point(430, 50);
            this.TestAnotherThingBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.TestAnotherThingBtn.Name = "TestAnotherThingBtn";
            this.TestAnotherThingBtn.Size = new System.Drawing.Size(133, 35);
            this.TestAnotherThingBtn.TabIndex = 2;
            this.TestAnotherThingBtn.Text = "Test another thing";
            this.TestAnotherThingBtn.UseVisualStyleBackColor = false;
            this.TestAnotherThingBtn.Visible = false;
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.logTextBox);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(1, 27);
            this.ultraTabPageControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl4.Size = new System.Drawing.Size(1445, 164);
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
            this.logTextBox.Size = new System.Drawing.Size(1435, 154);
            this.logTextBox.TabIndex = 0;
            this.logTextBox.Text = "";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 57);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ultraTabControlCenter);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.splitContainer1.Panel1MinSize = 100;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlLog);
            this.splitContainer1.Size = new System.Drawing.Size(1449, 844);
            this.splitContainer1.SplitterDistance = 646;
            this.splitContainer1.TabIndex = 1;
            // 
            // ultraTabControlCenter
            // 
            this.ultraTabControlCenter.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageConnection);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageEquipmentInfo);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageCalibration);
            this.ultraTabControlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControlCenter.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraTabControlCenter.Location = new System.Drawing.Point(0, 7);
            this.ultraTabControlCenter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabControlCenter.Name = "ultraTabControlCenter";
            this.ultraTabControlCenter.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlCenter.Size = new System.Drawing.Size(1449, 639);
            this.ultraTabControlCenter.TabIndex = 2;
            ultraTab1.Key = "Connection";
            ultraTab1.TabPage = this.ultraTabPageConnection;
            ultraTab1.Text = "Connection";
            ultraTab2.Key = "Equipment Info";
            ultraTab2.TabPage = this.ultraTabPageEquipmentInfo;
            ultraTab2.Text = "Equipment Info";
            ultraTab2.Visible = false;
            ultraTab3.Key = "Calibration";
            ultraTab3.TabPage = this.ultraTabPageCalibration;
            ultraTab3.Text = "Calibration";
            ultraTab3.Visible = false;
            this.ultraTabControlCenter.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1445, 609);
            // 
            // tabControlLog
            // 
            this.tabControlLog.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tabControlLog.Controls.Add(this.ultraTabPageControl4);
            this.tabControlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLog.Font = new System.Drawing.Font("Century Gothic", 11.25F);
            this.tabControlLog.Location = new System.Drawing.Point(0, 0);
            this.tabControlLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControlLog.Name = "tabControlLog";
            this.tabControlLog.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tabControlLog.Size = new System.Drawing.Size(1449, 194);
            this.tabControlLog.TabIndex = 3;
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "Log";
            this.tabControlLog.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4});
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(1445, 164);
            // 
            // ultraPanelTop
            // 
            appearance3.BorderColor = System.Drawing.Color.Gainsboro;
            this.ultraPanelTop.Appearance = appearance3;
            this.ultraPanelTop.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // ultraPanelTop.ClientArea
            // 
            this.ultraPanelTop.ClientArea.Controls.Add(this.flowLayoutPanelTop);
            this.ultraPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanelTop.Location = new System.Drawing.Point(0, 0);
            this.ultraPanelTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraPanelTop.Name = "ultraPanelTop";
            this.ultraPanelTop.Size = new System.Drawing.Size(1449, 57);
            this.ultraPanelTop.TabIndex = 0;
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
            this.flowLayoutPanelTop.Size = new System.Drawing.Size(1447, 55);
            this.flowLayoutPanelTop.TabIndex = 0;
            this.flowLayoutPanelTop.WrapContents = false;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.AutoSize = true;
            this.flowLayoutPanel4.Controls.Add(this.GARRALIA270StatusConnectionLbl);
            this.flowLayoutPanel4.Controls.Add(this.pbTopPanelGARRALIA270Status);
            this.flowLayoutPanel4.Controls.Add(this.TProbeStatusConnectionLbl);
            this.flowLayoutPanel4.Controls.Add(this.pbTopPanelTProbeStatus);
            this.flowLayoutPanel4.Location = new System.Drawing.Point(10, 10);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(399, 23);
            this.flowLayoutPanel4.TabIndex = 456;
            this.flowLayoutPanel4.WrapContents = false;
            // 
            // GARRALIA270StatusConnectionLbl
            // 
            this.GARRALIA270StatusConnectionLbl.AutoSize = true;
            this.GARRALIA270StatusConnectionLbl.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GARRALIA270StatusConnectionLbl.Location = new System.Drawing.Point(3, 6);
            this.GARRALIA270StatusConnectionLbl.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.GARRALIA270StatusConnectionLbl.Name = "GARRALIA270StatusConnectionLbl";
            this.GARRALIA270StatusConnectionLbl.Size = new System.Drawing.Size(163, 17);
            this.GARRALIA270StatusConnectionLbl.TabIndex = 438;
            this.GARRALIA270StatusConnectionLbl.Text = "GARRALIA270 is not connected";
            // 
            // pbTopPanelGARRALIA270Status
            // 
            this.pbTopPanelGARRALIA270Status.BackColor = System.Drawing.Color.Transparent;
            this.pbTopPanelGARRALIA270Status.Image = global::SensorReadout.Properties.Resources.status_unchecked;
            this.pbTopPanelGARRALIA270Status.Location = new System.Drawing.Point(166, 7);
            this.pbTopPanelGARRALIA270Status.Margin = new System.Windows.Forms.Padding(0, 7, 5, 0);
            this.pbTopPanelGARRALIA270Status.Name = "pbTopPanelGARRALIA270Status";
            this.pbTopPanelGARRALIA270Status.Size = new System.Drawing.Size(16, 16);
            this.pbTopPanelGARRALIA270Status.TabIndex = 434;
            this.pbTopPanelGARRALIA270Status.TabStop = false;
            // 
            // TProbeStatusConnectionLbl
            // 
            this.TProbeStatusConnectionLbl.AutoSize = true;
            this.TProbeStatusConnectionLbl.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TProbeStatusConnectionLbl.Location = new System.Drawing.Point(190, 6);
            this.TProbeStatusConnectionLbl.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.TProbeStatusConnectionLbl.Name = "TProbeStatusConnectionLbl";
            this.TProbeStatusConnectionLbl.Size = new System.Drawing.Size(168, 17);
            this.TProbeStatusConnectionLbl.TabIndex = 437;
            this.TProbeStatusConnectionLbl.Text = "T-Probe is not connected";
            // 
            // pbTopPanelTProbeStatus
            // 
            this.pbTopPanelTProbeStatus.BackColor = System.Drawing.Color.Transparent;
            this.pbTopPanelTProbeStatus.Image = global::SensorReadout.Properties.Resources.status_unchecked;
            this.pbTopPanelTProbeStatus.Location = new System.Drawing.Point(358, 7);
            this.pbTopPanelTProbeStatus.Margin = new System.Windows.Forms.Padding(0, 7, 25, 0);
            this.pbTopPanelTProbeStatus.Name = "pbTopPanelTProbeStatus";
            this.pbTopPanelTProbeStatus.Size = new System.Drawing.Size(16, 16);
            this.pbTopPanelTProbeStatus.TabIndex = 441;
            this.pbTopPanelTProbeStatus.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.disconnectBtn);
            this.flowLayoutPanel2.Controls.Add(this.connectToServerBtn);
            this.flowLayoutPanel2.Controls.Add(this.btnScan);
            this.flowLayoutPanel2.Controls.Add(this.connectBtn);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(409, 10);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(474, 27);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // disconnectBtn
            // 
            this.disconnectBtn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.disconnectBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.disconnectBtn.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.disconnectBtn.ForeColor = System.Drawing.Color.White;
            this.disconnectBtn.Location = new System.Drawing.Point(8, 1);
            this.disconnectBtn.Margin = new System.Windows.Forms.Padding(8, 1, 2, 0);
            this.disconnectBtn.Name = "disconnectBtn";
            this.disconnectBtn.Size = new System.Drawing.Size(90, 26);
            this.disconnectBtn.TabIndex = 1;
            this.disconnectBtn.Text = "Disconnect";
            this.disconnectBtn.UseVisualStyleBackColor = false;
            this.disconnectBtn.Visible = false;
            this.disconnectBtn.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // connectToServerBtn
            // 
            this.connectToServerBtn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.connectToServerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.connectToServerBtn.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connectToServerBtn.ForeColor = System.Drawing.Color.White;
            this.connectToServerBtn.Location = new System.Drawing.Point(105, 1);
            this.connectToServerBtn.Margin = new System.Windows.Forms.Padding(5, 1, 8, 0);
            this.connectToServerBtn.Name = "connectToServerBtn";
            this.connectToServerBtn.Size = new System.Drawing.Size(178, 26);
            this.connectToServerBtn.TabIndex = 3;
            this.connectToServerBtn.Tag = "1";
            this.connectToServerBtn.Text = "Connect GARRALIA2xx Server";
            this.connectToServerBtn.UseVisualStyleBackColor = false;
            this.connectToServerBtn.Visible = false;
            this.connectToServerBtn.Click += new System.EventHandler(this.connectToServerBtn_Click);
            // 
            // btnScan
            // 
            this.btnScan.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.btnScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScan.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScan.ForeColor = System.Drawing.Color.White;
            this.btnScan.Location = new System.Drawing.Point(299, 1);
            this.btnScan.Margin = new System.Windows.Forms.Padding(8, 1, 8, 0);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(73, 26);
            this.btnScan.TabIndex = 5;
            this.btnScan.Text = "Scan";
            this.btnScan.UseVisualStyleBackColor = false;
            this.btnScan.Visible = false;
            this.btnScan.Click += new System.EventHandler(this.connectBtn_Click);
            // 
            // connectBtn
            // 
            this.connectBtn.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
            this.connectBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.connectBtn.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connectBtn.ForeColor = System.Drawing.Color.White;
            this.connectBtn.Location = new System.Drawing.Point(388, 1);
            this.connectBtn.Margin = new System.Windows.Forms.Padding(8, 1, 8, 0);
            this.connectBtn.Name = "connectBtn";
            this.connectBtn.Size = new System.Drawing.Size(78, 26);
            this.connectBtn.TabIndex = 0;
            this.connectBtn.Text = "Connect";
            this.connectBtn.UseVisualStyleBackColor = false;
            this.connectBtn.Click += new System.EventHandler(this.connectBtn_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.label7);
            this.flowLayoutPanel1.Controls.Add(this.ComPortcomboBox);
            this.flowLayoutPanel1.Controls.Add(this.TSonicStatusConnectionLbl);
            this.flowLayoutPanel1.Controls.Add(this.pbTopPanelTSonicStatus);
            this.flowLayoutPanel1.Controls.Add(this.lblTSonicPcbNr);
            this.flowLayoutPanel1.Controls.Add(this.tSonicPcbNr);
            this.flowLayoutPanel1.Controls.Add(this.lblTSonicEqNr);
            this.flowLayoutPanel1.Controls.Add(this.tSonicEqNr);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(883, 10);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(647, 31);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(25, 6);
            this.label7.Margin = new System.Windows.Forms.Padding(25, 6, 0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 17);
            this.label7.TabIndex = 452;
            this.label7.Text = "T-Sonic1";
            // 
            // ComPortcomboBox
            // 
            this.ComPortcomboBox.BackColor = System.Drawing.Color.White;
            this.ComPortcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComPortcomboBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComPortcomboBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ComPortcomboBox.Location = new System.Drawing.Point(86, 3);
            this.ComPortcomboBox.Name = "ComPortcomboBox";
            this.ComPortcomboBox.Size = new System.Drawing.Size(71, 25);
            this.ComPortcomboBox.TabIndex = 0;
            this.ComPortcomboBox.TabStop = false;
            this.ComPortcomboBox.SelectionChangeCommitted += new System.EventHandler(this.ComPortcomboBox_SelectionChangeCommitted);
            // 
            // TSonicStatusConnectionLbl
            // 
            this.TSonicStatusConnectionLbl.AutoSize = true;
            this.TSonicStatusConnectionLbl.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TSonicStatusConnectionLbl.Location = new System.Drawing.Point(163, 6);
            this.TSonicStatusConnectionLbl.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.TSonicStatusConnectionLbl.Name = "TSonicStatusConnectionLbl";
            this.TSonicStatusConnectionLbl.Size = new System.Drawing.Size(105, 17);
            this.TSonicStatusConnectionLbl.TabIndex = 447;
            this.TSonicStatusConnectionLbl.Text = "not connected";
            // 
            // pbTopPanelTSonicStatus
            // 
            this.pbTopPanelTSonicStatus.BackColor = System.Drawing.Color.Transparent;
            this.pbTopPanelTSonicStatus.Image = global::SensorReadout.Properties.Resources.status_unchecked;
            this.pbTopPanelTSonicStatus.Location = new System.Drawing.Point(268, 7);
            this.pbTopPanelTSonicStatus.Margin = new System.Windows.Forms.Padding(0, 7, 23, 0);
            this.pbTopPanelTSonicStatus.Name = "pbTopPanelTSonicStatus";
            this.pbTopPanelTSonicStatus.Size = new System.Drawing.Size(16, 16);
            this.pbTopPanelTSonicStatus.TabIndex = 449;
            this.pbTopPanelTSonicStatus.TabStop = false;
            // 
            // lblTSonicPcbNr
            // 
            this.lblTSonicPcbNr.AutoSize = true;
            this.lblTSonicPcbNr.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTSonicPcbNr.ForeColor = System.Drawing.Color.Black;
            this.lblTSonicPcbNr.Location = new System.Drawing.Point(313, 7);
            this.lblTSonicPcbNr.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.lblTSonicPcbNr.Name = "lblTSonicPcbNr";
            this.lblTSonicPcbNr.Size = new System.Drawing.Size(55, 17);
            this.lblTSonicPcbNr.TabIndex = 450;
            this.lblTSonicPcbNr.Text = "PCB n°:";
            this.lblTSonicPcbNr.Visible = false;
            // 
            // tSonicPcbNr
            // 
            this.tSonicPcbNr.BackColor = System.Drawing.Color.White;
            this.tSonicPcbNr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tSonicPcbNr.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSonicPcbNr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tSonicPcbNr.Location = new System.Drawing.Point(368, 7);
            this.tSonicPcbNr.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.tSonicPcbNr.Name = "tSonicPcbNr";
            this.tSonicPcbNr.ReadOnly = true;
            this.tSonicPcbNr.Size = new System.Drawing.Size(87, 15);
            this.tSonicPcbNr.TabIndex = 451;
            this.tSonicPcbNr.TabStop = false;
            this.tSonicPcbNr.Text = "-";
            this.tSonicPcbNr.Visible = false;
            // 
            // lblTSonicEqNr
            // 
            this.lblTSonicEqNr.AutoSize = true;
            this.lblTSonicEqNr.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTSonicEqNr.ForeColor = System.Drawing.Color.Black;
            this.lblTSonicEqNr.Location = new System.Drawing.Point(461, 7);
            this.lblTSonicEqNr.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.lblTSonicEqNr.Name = "lblTSonicEqNr";
            this.lblTSonicEqNr.Size = new System.Drawing.Size(99, 17);
            this.lblTSonicEqNr.TabIndex = 448;
            this.lblTSonicEqNr.Text = "Equipment n°:";
            this.lblTSonicEqNr.Visible = false;
            // 
            // tSonicEqNr
            // 
            this.tSonicEqNr.BackColor = System.Drawing.Color.White;
            this.tSonicEqNr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tSonicEqNr.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSonicEqNr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tSonicEqNr.Location = new System.Drawing.Point(560, 7);
            this.tSonicEqNr.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.tSonicEqNr.Name = "tSonicEqNr";
            this.tSonicEqNr.ReadOnly = true;
            this.tSonicEqNr.Size = new System.Drawing.Size(87, 15);
            this.tSonicEqNr.TabIndex = 446;
            this.tSonicEqNr.TabStop = false;
            this.tSonicEqNr.Text = "-";
            this.tSonicEqNr.Visible = false;
            // 
            // TSonic1CalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1449, 901);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ultraPanelTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TSonic1CalibrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TSonic1 Calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TSonic1CalibrationForm_FormClosing);
            this.Load += new System.EventHandler(this.TSonic1CalibrationForm_Load);
            this.Shown += new System.EventHandler(this.TSonic1CalibrationForm_Shown);
            this.ultraTabPageConnection.ResumeLayout(false);
            this.ultraTabPageConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTprobeConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTsonicConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGARRALIA2xxDeviceConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadingTsonic1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadingTprob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadingGARRALIA270)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComPCWWWPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageGarralia270ConnectionPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageTProbeConnectionPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageTSonicPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSensorGARRALIADeviceConnection)).EndInit();
            this.ultraTabPageEquipmentInfo.ResumeLayout(false);
            this.tableLayoutEquipInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbQCDevices)).EndInit();
            this.gbQCDevices.ResumeLayout(false);
            this.gbQCDevices.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.gbInitTransmitter)).EndInit();
            this.gbInitTransmitter.ResumeLayout(false);
            this.gbInitTransmitter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitStatusInfo)).EndInit();
            this.gbInitStatusInfo.ResumeLayout(false);
            this.gbInitStatusInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTProbeCalibratedStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGARRALIA270CalibratedStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLifetimeWarrantyStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTransmitterCalibratedStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTransmitterRegisteredStausValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPcbRegisteredStausValue)).EndInit();
            this.ultraTabPageCalibration.ResumeLayout(false);
            this.tableLayoutPanelCalibration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbDealerActions)).EndInit();
            this.gbDealerActions.ResumeLayout(false);
            this.gbDealerActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCalibration)).EndInit();
            this.gbCalibration.ResumeLayout(false);
            this.gbCalibration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTSonicTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTestExtra)).EndInit();
            this.gbTestExtra.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelGARRALIA270Status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelTProbeStatus)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelTSonicStatus)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
