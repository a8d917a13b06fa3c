using SensorReadout.Properties;
using System.Windows.Forms;

namespace SensorReadout
{
    using System;
    using System.Collections.Generic;

    using Common;

    using Infragistics.Win;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinTabControl;

	using Infragistics.Shared;

	public partial class TSonic9CalibrationForm
    {
        private void InitializeComponentPart4()
        {
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.Level1Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Level2Lbl.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Level2Lbl.AutoSize = true;
            this.Level2Lbl.BackColor = System.Drawing.SystemColors.Control;
            this.Level2Lbl.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Level2Lbl.Location = new System.Drawing.Point(613, 143);
            this.Level2Lbl.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Level2Lbl.Name = "Level2Lbl";
            this.Level2Lbl.Size = new System.Drawing.Size(48, 16);
            this.Level2Lbl.TabIndex = 498;
            this.Level2Lbl.Text = "Level 2";
            this.Level2Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Level3Lbl
            // 
            this.Level3Lbl.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Level3Lbl.AutoSize = true;
            this.Level3Lbl.BackColor = System.Drawing.SystemColors.Control;
            this.Level3Lbl.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Level3Lbl.Location = new System.Drawing.Point(613, 192);
            this.Level3Lbl.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Level3Lbl.Name = "Level3Lbl";
            this.Level3Lbl.Size = new System.Drawing.Size(48, 16);
            this.Level3Lbl.TabIndex = 497;
            this.Level3Lbl.Text = "Level 3";
            this.Level3Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Level4Lbl
            // 
            this.Level4Lbl.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Level4Lbl.AutoSize = true;
            this.Level4Lbl.BackColor = System.Drawing.SystemColors.Control;
            this.Level4Lbl.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Level4Lbl.Location = new System.Drawing.Point(613, 241);
            this.Level4Lbl.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Level4Lbl.Name = "Level4Lbl";
            this.Level4Lbl.Size = new System.Drawing.Size(48, 16);
            this.Level4Lbl.TabIndex = 496;
            this.Level4Lbl.Text = "Level 4";
            this.Level4Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Level5Lbl
            // 
            this.Level5Lbl.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Level5Lbl.AutoSize = true;
            this.Level5Lbl.BackColor = System.Drawing.SystemColors.Control;
            this.Level5Lbl.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Level5Lbl.Location = new System.Drawing.Point(613, 290);
            this.Level5Lbl.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Level5Lbl.Name = "Level5Lbl";
            this.Level5Lbl.Size = new System.Drawing.Size(48, 16);
            this.Level5Lbl.TabIndex = 495;
            this.Level5Lbl.Text = "Level 5";
            this.Level5Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Level6Lbl
            // 
            this.Level6Lbl.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Level6Lbl.AutoSize = true;
            this.Level6Lbl.BackColor = System.Drawing.SystemColors.Control;
            this.Level6Lbl.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Level6Lbl.Location = new System.Drawing.Point(613, 340);
            this.Level6Lbl.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Level6Lbl.Name = "Level6Lbl";
            this.Level6Lbl.Size = new System.Drawing.Size(48, 16);
            this.Level6Lbl.TabIndex = 494;
            this.Level6Lbl.Text = "Level 6";
            this.Level6Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RMSGb
            // 
            appearance41.BackColor = System.Drawing.Color.Transparent;
            this.RMSGb.Appearance = appearance41;
            this.RMSGb.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.RMSGb.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.RMSGb.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BottomInsideBorder;
            this.RMSGb.Location = new System.Drawing.Point(323, 281);
            this.RMSGb.Name = "RMSGb";
            this.RMSGb.Size = new System.Drawing.Size(273, 82);
            this.RMSGb.TabIndex = 493;
            // 
            // picSegment2
            // 
            this.picSegment2.BackColor = System.Drawing.Color.Silver;
            this.picSegment2.Location = new System.Drawing.Point(459, 198);
            this.picSegment2.Name = "picSegment2";
            this.picSegment2.Size = new System.Drawing.Size(23, 24);
            this.picSegment2.TabIndex = 492;
            this.picSegment2.TabStop = false;
            this.picSegment2.Visible = false;
            this.picSegment2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictSegment2_Paint);
            // 
            // picSegment1
            // 
            this.picSegment1.BackColor = System.Drawing.Color.Silver;
            this.picSegment1.Location = new System.Drawing.Point(437, 198);
            this.picSegment1.Name = "picSegment1";
            this.picSegment1.Size = new System.Drawing.Size(23, 24);
            this.picSegment1.TabIndex = 491;
            this.picSegment1.TabStop = false;
            this.picSegment1.Visible = false;
            this.picSegment1.Paint += new System.Windows.Forms.PaintEventHandler(this.picSegment1_Paint);
            // 
            // testBuzzercheckBox
            // 
            this.testBuzzercheckBox.AutoSize = true;
            this.testBuzzercheckBox.BackColor = System.Drawing.Color.Transparent;
            this.testBuzzercheckBox.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.testBuzzercheckBox.Location = new System.Drawing.Point(178, 191);
            this.testBuzzercheckBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.testBuzzercheckBox.Name = "testBuzzercheckBox";
            this.testBuzzercheckBox.Size = new System.Drawing.Size(145, 21);
            this.testBuzzercheckBox.TabIndex = 5;
            this.testBuzzercheckBox.Text = "Validate buzzer test";
            this.testBuzzercheckBox.UseVisualStyleBackColor = false;
            // 
            // testSegmentCheckBox
            // 
            this.testSegmentCheckBox.AutoSize = true;
            this.testSegmentCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.testSegmentCheckBox.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.testSegmentCheckBox.Location = new System.Drawing.Point(178, 240);
            this.testSegmentCheckBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.testSegmentCheckBox.Name = "testSegmentCheckBox";
            this.testSegmentCheckBox.Size = new System.Drawing.Size(149, 21);
            this.testSegmentCheckBox.TabIndex = 7;
            this.testSegmentCheckBox.Text = "Validate display test";
            this.testSegmentCheckBox.UseVisualStyleBackColor = false;
            // 
            // StartVerificationBtn
            // 
            this.StartVerificationBtn.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.StartVerificationBtn.BackColor = System.Drawing.Color.White;
            this.StartVerificationBtn.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.StartVerificationBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StartVerificationBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.StartVerificationBtn.ForeColor = System.Drawing.Color.Black;
            this.StartVerificationBtn.Location = new System.Drawing.Point(13, 281);
            this.StartVerificationBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.StartVerificationBtn.Name = "StartVerificationBtn";
            this.StartVerificationBtn.Size = new System.Drawing.Size(133, 35);
            this.StartVerificationBtn.TabIndex = 9;
            this.StartVerificationBtn.Tag = "0";
            this.StartVerificationBtn.Text = "Level 5 Verification ";
            this.StartVerificationBtn.UseVisualStyleBackColor = false;
            this.StartVerificationBtn.Click += new System.EventHandler(this.StartVerificationBtn_Click);
            // 
            // testBuzzerBtn
            // 
            this.testBuzzerBtn.BackColor = System.Drawing.Color.White;
            this.testBuzzerBtn.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.testBuzzerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.testBuzzerBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.testBuzzerBtn.ForeColor = System.Drawing.Color.Black;
            this.testBuzzerBtn.Location = new System.Drawing.Point(13, 183);
            this.testBuzzerBtn.Name = "testBuzzerBtn";
            this.testBuzzerBtn.Size = new System.Drawing.Size(133, 35);
            this.testBuzzerBtn.TabIndex = 4;
            this.testBuzzerBtn.Text = "Buzzer";
            this.testBuzzerBtn.UseVisualStyleBackColor = false;
            this.testBuzzerBtn.Click += new System.EventHandler(this.testBuzzerBtn_Click);
            // 
            // testSegmentBtn
            // 
            this.testSegmentBtn.BackColor = System.Drawing.Color.White;
            this.testSegmentBtn.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.testSegmentBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.testSegmentBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.testSegmentBtn.ForeColor = System.Drawing.Color.Black;
            this.testSegmentBtn.Location = new System.Drawing.Point(13, 232);
            this.testSegmentBtn.Name = "testSegmentBtn";
            this.testSegmentBtn.Size = new System.Drawing.Size(133, 35);
            this.testSegmentBtn.TabIndex = 6;
            this.testSegmentBtn.Text = "Display";
            this.testSegmentBtn.UseVisualStyleBackColor = false;
            this.testSegmentBtn.Click += new System.EventHandler(this.testSegmentBtn_Click);
            // 
            // TsonicTestPictureBox
            // 
            this.TsonicTestPictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.TsonicTestPictureBox.Image = global::SensorReadout.Properties.Resources.TSonic9Test;
            this.TsonicTestPictureBox.Location = new System.Drawing.Point(372, 41);
            this.TsonicTestPictureBox.Name = "TsonicTestPictureBox";
            this.TsonicTestPictureBox.Size = new System.Drawing.Size(173, 231);
            this.TsonicTestPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.TsonicTestPictureBox.TabIndex = 481;
            this.TsonicTestPictureBox.TabStop = false;
            this.TsonicTestPictureBox.Visible = false;
            this.TsonicTestPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.SystemColors.Control;
            this.label14.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label14.Location = new System.Drawing.Point(862, 340);
            this.label14.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 16);
            this.label14.TabIndex = 480;
            this.label14.Text = "dBµV";
            // 
            // Value6AfterTextBox
            // 
            this.Value6AfterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value6AfterTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value6AfterTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value6AfterTextBox.Location = new System.Drawing.Point(804, 337);
            this.Value6AfterTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value6AfterTextBox.Name = "Value6AfterTextBox";
            this.Value6AfterTextBox.ReadOnly = true;
            this.Value6AfterTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value6AfterTextBox.TabIndex = 479;
            this.Value6AfterTextBox.TabStop = false;
            this.Value6AfterTextBox.Text = "90";
            this.Value6AfterTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Value6BeforeTextBox
            // 
            this.Value6BeforeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value6BeforeTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value6BeforeTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value6BeforeTextBox.Location = new System.Drawing.Point(742, 337);
            this.Value6BeforeTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value6BeforeTextBox.Name = "Value6BeforeTextBox";
            this.Value6BeforeTextBox.ReadOnly = true;
            this.Value6BeforeTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value6BeforeTextBox.TabIndex = 478;
            this.Value6BeforeTextBox.TabStop = false;
            this.Value6BeforeTextBox.Text = "90";
            this.Value6BeforeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Level6TextBox
            // 
            this.Level6TextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Level6TextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Level6TextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Level6TextBox.Location = new System.Drawing.Point(682, 337);
            this.Level6TextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Level6TextBox.Name = "Level6TextBox";
            this.Level6TextBox.ReadOnly = true;
            this.Level6TextBox.Size = new System.Drawing.Size(50, 22);
            this.Level6TextBox.TabIndex = 477;
            this.Level6TextBox.TabStop = false;
            this.Level6TextBox.Text = "55";
            this.Level6TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.SystemColors.Control;
            this.label17.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label17.Location = new System.Drawing.Point(862, 290);
            this.label17.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(37, 16);
            this.label17.TabIndex = 476;
            this.label17.Text = "dBµV";
            // 
            // Value5AfterTextBox
            // 
            this.Value5AfterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value5AfterTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value5AfterTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value5AfterTextBox.Location = new System.Drawing.Point(804, 287);
            this.Value5AfterTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value5AfterTextBox.Name = "Value5AfterTextBox";
            this.Value5AfterTextBox.ReadOnly = true;
            this.Value5AfterTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value5AfterTextBox.TabIndex = 475;
            this.Value5AfterTextBox.TabStop = false;
            this.Value5AfterTextBox.Text = "90";
            this.Value5AfterTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Value4AfterTextBox
            // 
            this.Value4AfterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value4AfterTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value4AfterTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value4AfterTextBox.Location = new System.Drawing.Point(804, 238);
            this.Value4AfterTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value4AfterTextBox.Name = "Value4AfterTextBox";
            this.Value4AfterTextBox.ReadOnly = true;
            this.Value4AfterTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value4AfterTextBox.TabIndex = 474;
            this.Value4AfterTextBox.TabStop = false;
            this.Value4AfterTextBox.Text = "70";
            this.Value4AfterTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Value5BeforeTextBox
            // 
            this.Value5BeforeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value5BeforeTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value5BeforeTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value5BeforeTextBox.Location = new System.Drawing.Point(742, 287);
            this.Value5BeforeTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value5BeforeTextBox.Name = "Value5BeforeTextBox";
            this.Value5BeforeTextBox.ReadOnly = true;
            this.Value5BeforeTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value5BeforeTextBox.TabIndex = 473;
            this.Value5BeforeTextBox.TabStop = false;
            this.Value5BeforeTextBox.Text = "90";
            this.Value5BeforeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Value4BeforeTextBox
            // 
            this.Value4BeforeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value4BeforeTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value4BeforeTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value4BeforeTextBox.Location = new System.Drawing.Point(742, 238);
            this.Value4BeforeTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value4BeforeTextBox.Name = "Value4BeforeTextBox";
            this.Value4BeforeTextBox.ReadOnly = true;
            this.Value4BeforeTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value4BeforeTextBox.TabIndex = 472;
            this.Value4BeforeTextBox.TabStop = false;
            this.Value4BeforeTextBox.Text = "70";
            this.Value4BeforeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Level5TextBox
            // 
            this.Level5TextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Level5TextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Level5TextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Level5TextBox.Location = new System.Drawing.Point(682, 287);
            this.Level5TextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Level5TextBox.Name = "Level5TextBox";
            this.Level5TextBox.ReadOnly = true;
            this.Level5TextBox.Size = new System.Drawing.Size(50, 22);
            this.Level5TextBox.TabIndex = 471;
            this.Level5TextBox.TabStop = false;
            this.Level5TextBox.Text = "55";
            this.Level5TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Level4TextBox
            // 
            this.Level4TextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Level4TextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Level4TextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Level4TextBox.Location = new System.Drawing.Point(682, 238);
            this.Level4TextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Level4TextBox.Name = "Level4TextBox";
            this.Level4TextBox.ReadOnly = true;
            this.Level4TextBox.Size = new System.Drawing.Size(50, 22);
            this.Level4TextBox.TabIndex = 470;
            this.Level4TextBox.TabStop = false;
            this.Level4TextBox.Text = "18";
            this.Level4TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.SystemColors.Control;
            this.label19.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label19.Location = new System.Drawing.Point(864, 241);
            this.label19.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(37, 16);
            this.label19.TabIndex = 469;
            this.label19.Text = "dBµV";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label2.Location = new System.Drawing.Point(864, 192);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 16);
            this.label2.TabIndex = 468;
            this.label2.Text = "dBµV";
            // 
            // Value3AfterTextBox
            // 
            this.Value3AfterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value3AfterTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value3AfterTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value3AfterTextBox.Location = new System.Drawing.Point(804, 189);
            this.Value3AfterTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value3AfterTextBox.Name = "Value3AfterTextBox";
            this.Value3AfterTextBox.ReadOnly = true;
            this.Value3AfterTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value3AfterTextBox.TabIndex = 467;
            this.Value3AfterTextBox.TabStop = false;
            this.Value3AfterTextBox.Text = "90";
            this.Value3AfterTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Value3BeforeTextBox
            // 
            this.Value3BeforeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value3BeforeTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value3BeforeTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value3BeforeTextBox.Location = new System.Drawing.Point(742, 189);
            this.Value3BeforeTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value3BeforeTextBox.Name = "Value3BeforeTextBox";
            this.Value3BeforeTextBox.ReadOnly = true;
            this.Value3BeforeTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value3BeforeTextBox.TabIndex = 466;
            this.Value3BeforeTextBox.TabStop = false;
            this.Value3BeforeTextBox.Text = "90";
            this.Value3BeforeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Level3TextBox
            // 
            this.Level3TextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Level3TextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Level3TextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Level3TextBox.Location = new System.Drawing.Point(682, 189);
            this.Level3TextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Level3TextBox.Name = "Level3TextBox";
            this.Level3TextBox.ReadOnly = true;
            this.Level3TextBox.Size = new System.Drawing.Size(50, 22);
            this.Level3TextBox.TabIndex = 465;
            this.Level3TextBox.TabStop = false;
            this.Level3TextBox.Text = "55";
            this.Level3TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.Control;
            this.label4.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label4.Location = new System.Drawing.Point(862, 143);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 16);
            this.label4.TabIndex = 464;
            this.label4.Text = "dBµV";
            // 
            // Value2AfterTextBox
            // 
            this.Value2AfterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value2AfterTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value2AfterTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value2AfterTextBox.Location = new System.Drawing.Point(804, 140);
            this.Value2AfterTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value2AfterTextBox.Name = "Value2AfterTextBox";
            this.Value2AfterTextBox.ReadOnly = true;
            this.Value2AfterTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value2AfterTextBox.TabIndex = 463;
            this.Value2AfterTextBox.TabStop = false;
            this.Value2AfterTextBox.Text = "90";
            this.Value2AfterTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Value1AfterTextBox
            // 
            this.Value1AfterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value1AfterTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value1AfterTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value1AfterTextBox.Location = new System.Drawing.Point(802, 91);
            this.Value1AfterTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value1AfterTextBox.Name = "Value1AfterTextBox";
            this.Value1AfterTextBox.ReadOnly = true;
            this.Value1AfterTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value1AfterTextBox.TabIndex = 462;
            this.Value1AfterTextBox.TabStop = false;
            this.Value1AfterTextBox.Text = "70";
            this.Value1AfterTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Value2BeforeTextBox
            // 
            this.Value2BeforeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value2BeforeTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value2BeforeTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value2BeforeTextBox.Location = new System.Drawing.Point(742, 140);
            this.Value2BeforeTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value2BeforeTextBox.Name = "Value2BeforeTextBox";
            this.Value2BeforeTextBox.ReadOnly = true;
            this.Value2BeforeTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value2BeforeTextBox.TabIndex = 461;
            this.Value2BeforeTextBox.TabStop = false;
            this.Value2BeforeTextBox.Text = "90";
            this.Value2BeforeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Value1BeforeTextBox
            // 
            this.Value1BeforeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Value1BeforeTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Value1BeforeTextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Value1BeforeTextBox.Location = new System.Drawing.Point(742, 91);
            this.Value1BeforeTextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Value1BeforeTextBox.Name = "Value1BeforeTextBox";
            this.Value1BeforeTextBox.ReadOnly = true;
            this.Value1BeforeTextBox.Size = new System.Drawing.Size(50, 22);
            this.Value1BeforeTextBox.TabIndex = 460;
            this.Value1BeforeTextBox.TabStop = false;
            this.Value1BeforeTextBox.Text = "70";
            this.Value1BeforeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Level2TextBox
            // 
            this.Level2TextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Level2TextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Level2TextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Level2TextBox.Location = new System.Drawing.Point(682, 140);
            this.Level2TextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Level2TextBox.Name = "Level2TextBox";
            this.Level2TextBox.ReadOnly = true;
            this.Level2TextBox.Size = new System.Drawing.Size(50, 22);
            this.Level2TextBox.TabIndex = 459;
            this.Level2TextBox.TabStop = false;
            this.Level2TextBox.Text = "55";
            this.Level2TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Level1TextBox
            // 
            this.Level1TextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Level1TextBox.BackColor = System.Drawing.SystemColors.Control;
            this.Level1TextBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Level1TextBox.Location = new System.Drawing.Point(682, 91);
            this.Level1TextBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Level1TextBox.Name = "Level1TextBox";
            this.Level1TextBox.ReadOnly = true;
            this.Level1TextBox.Size = new System.Drawing.Size(50, 22);
            this.Level1TextBox.TabIndex = 458;
            this.Level1TextBox.TabStop = false;
            this.Level1TextBox.Text = "18";
            this.Level1TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.SystemColors.Control;
            this.label5.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label5.Location = new System.Drawing.Point(862, 94);
            this.label5.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 16);
            this.label5.TabIndex = 457;
            this.label5.Text = "dBµV";
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.SystemColors.Control;
            this.label15.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label15.Location = new System.Drawing.Point(810, 64);
            this.label15.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(34, 16);
            this.label15.TabIndex = 456;
            this.label15.Text = "After";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.SystemColors.Control;
            this.label12.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label12.Location = new System.Drawing.Point(747, 64);
            this.label12.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(45, 16);
            this.label12.TabIndex = 455;
            this.label12.Text = "Before";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TestBtnLbl
            // 
            this.TestBtnLbl.AutoSize = true;
            this.TestBtnLbl.BackColor = System.Drawing.SystemColors.Control;
            this.TestBtnLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.TestBtnLbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TestBtnLbl.Location = new System.Drawing.Point(176, 143);
            this.TestBtnLbl.Name = "TestBtnLbl";
            this.TestBtnLbl.Size = new System.Drawing.Size(0, 15);
            this.TestBtnLbl.TabIndex = 448;
            // 
            // TestButtonCounterLbl
            // 
            this.TestButtonCounterLbl.AutoSize = true;
            this.TestButtonCounterLbl.BackColor = System.Drawing.Color.Transparent;
            this.TestButtonCounterLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.TestButtonCounterLbl.Location = new System.Drawing.Point(293, 143);
            this.TestButtonCounterLbl.Name = "TestButtonCounterLbl";
            this.TestButtonCounterLbl.Size = new System.Drawing.Size(19, 15);
            this.TestButtonCounterLbl.TabIndex = 447;
            this.TestButtonCounterLbl.Text = "---";
            // 
            // TestLedcheckBox
            // 
            this.TestLedcheckBox.AutoSize = true;
            this.TestLedcheckBox.BackColor = System.Drawing.Color.Transparent;
            this.TestLedcheckBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.TestLedcheckBox.Location = new System.Drawing.Point(178, 93);
            this.TestLedcheckBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.TestLedcheckBox.Name = "TestLedcheckBox";
            this.TestLedcheckBox.Size = new System.Drawing.Size(129, 21);
            this.TestLedcheckBox.TabIndex = 2;
            this.TestLedcheckBox.Text = "Validate LED test";
            this.TestLedcheckBox.UseVisualStyleBackColor = false;
            // 
            // StartAllLevelBtn
            // 
            this.StartAllLevelBtn.BackColor = System.Drawing.Color.White;
            this.StartAllLevelBtn.Enabled = false;
            this.StartAllLevelBtn.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.StartAllLevelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StartAllLevelBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.StartAllLevelBtn.ForeColor = System.Drawing.Color.Black;
            this.StartAllLevelBtn.Location = new System.Drawing.Point(14, 331);
            this.StartAllLevelBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.StartAllLevelBtn.Name = "StartAllLevelBtn";
            this.StartAllLevelBtn.Size = new System.Drawing.Size(133, 35);
            this.StartAllLevelBtn.TabIndex = 8;
            this.StartAllLevelBtn.Tag = "0";
            this.StartAllLevelBtn.Text = "Calibrate All Levels";
            this.StartAllLevelBtn.UseVisualStyleBackColor = false;
            this.StartAllLevelBtn.Click += new System.EventHandler(this.StartAllLevelBtn_Click);
            // 
            // TestBtnBtn
            // 
            this.TestBtnBtn.BackColor = System.Drawing.Color.White;
            this.TestBtnBtn.Enabled = false;
            this.TestBtnBtn.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.TestBtnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TestBtnBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.TestBtnBtn.ForeColor = System.Drawing.Color.Black;
            this.TestBtnBtn.Location = new System.Drawing.Point(13, 134);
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
            this.TestLedBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.TestLedBtn.ForeColor = System.Drawing.Color.Black;
            this.TestLedBtn.Location = new System.Drawing.Point(13, 85);
            this.TestLedBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.TestLedBtn.Name = "TestLedBtn";
            this.TestLedBtn.Size = new System.Drawing.Size(133, 35);
            this.TestLedBtn.TabIndex = 1;
            this.TestLedBtn.Text = "LED ";
            this.TestLedBtn.UseVisualStyleBackColor = false;
            this.TestLedBtn.Click += new System.EventHandler(this.TestLedBtn_Click);
            // 
            // StartBtn
            // 
            this.StartBtn.AutoSize = true;
            this.StartBtn.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (99)))), ((int) (((byte) (176)))));
            this.StartBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StartBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.StartBtn.ForeColor = System.Drawing.Color.White;
            this.StartBtn.Location = new System.Drawing.Point(13, 36);
            this.StartBtn.Margin = new System.Windows.Forms.Padding(0);
            this.StartBtn.Name = "StartBtn";
            this.StartBtn.Size = new System.Drawing.Size(133, 35);
            this.StartBtn.TabIndex = 0;
            this.StartBtn.Tag = "0";
            this.StartBtn.Text = "Enter test mode";
            this.StartBtn.UseVisualStyleBackColor = false;
            this.StartBtn.Click += new System.EventHandler(this.StartBtn_Click);
            // 
            // ultraTabPageActions
            // 
            this.ultraTabPageActions.Controls.Add(this.tableLayoutPanelActions);
            this.ultraTabPageActions.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageActions.Name = "ultraTabPageActions";
            this.ultraTabPageActions.Size = new System.Drawing.Size(1473, 573);
            // 
            // tableLayoutPanelActions
            // 
            this.tableLayoutPanelActions.AutoScroll = true;
            this.tableLayoutPanelActions.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelActions.ColumnCount = 1;
            this.tableLayoutPanelActions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelActions.Controls.Add(this.gbTestExtra, 0, 1);
            this.tableLayoutPanelActions.Controls.Add(this.gbBleUpdate, 0, 0);
            this.tableLayoutPanelActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelActions.Font = new System.Drawing.Font("Century Gothic", 11.25F);
            this.tableLayoutPanelActions.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelActions.Name = "tableLayoutPanelActions";
            this.tableLayoutPanelActions.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanelActions.RowCount = 3;
            this.tableLayoutPanelActions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelActions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelActions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelActions.Size = new System.Drawing.Size(1473, 573);
            this.tableLayoutPanelActions.TabIndex = 4;
            this.tableLayoutPanelActions.Visible = false;
            // 
            // gbTestExtra
            // 
            this.gbTestExtra.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance15.BorderColor = System.Drawing.Color.Red;
            appearance15.BorderColor2 = System.Drawing.Color.Red;
            appearance15.BorderColor3DBase = System.Drawing.Color.Red;
            this.gbTestExtra.Appearance = appearance15;
            this.gbTestExtra.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            appearance17.BorderColor = System.Drawing.Color.Silver;
            this.gbTestExtra.ContentAreaAppearance = appearance17;
            this.gbTestExtra.Controls.Add(this.lblVerificationInfo);
            this.gbTestExtra.Controls.Add(this.UncalibrateBtn);
            this.gbTestExtra.Controls.Add(this.TestAnythingBtn);
            this.gbTestExtra.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BottomInsideBorder;
            this.gbTestExtra.Location = new System.Drawing.Point(501, 113);
            this.gbTestExtra.Name = "gbTestExtra";
            this.gbTestExtra.Size = new System.Drawing.Size(470, 94);
            this.gbTestExtra.TabIndex = 2;
            this.gbTestExtra.Text = "Tests Extra";
            this.gbTestExtra.Visible = false;
            // 
            // lblVerificationInfo
            // 
            this.lblVerificationInfo.AutoSize = true;
            this.lblVerificationInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblVerificationInfo.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblVerificationInfo.Location = new System.Drawing.Point(194, 51);
            this.lblVerificationInfo.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.lblVerificationInfo.Name = "lblVerificationInfo";
            this.lblVerificationInfo.Size = new System.Drawing.Size(46, 15);
            this.lblVerificationInfo.TabIndex = 211;
            this.lblVerificationInfo.Text = "Level 1";
            // 
            // UncalibrateBtn
            // 
            this.UncalibrateBtn.BackColor = System.Drawing.Color.Maroon;
            this.UncalibrateBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UncalibrateBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.UncalibrateBtn.ForeColor = System.Drawing.Color.White;
            this.UncalibrateBtn.Location = new System.Drawing.Point(19, 42);
            this.UncalibrateBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.UncalibrateBtn.Name = "UncalibrateBtn";
            this.UncalibrateBtn.Size = new System.Drawing.Size(133, 35);
            this.UncalibrateBtn.TabIndex = 1;
            this.UncalibrateBtn.Text = "Uncalibrate";
            this.UncalibrateBtn.UseVisualStyleBackColor = false;
            this.UncalibrateBtn.Visible = false;
            // 
            // TestAnythingBtn
            // 
            this.TestAnythingBtn.BackColor = System.Drawing.Color.Maroon;
            this.TestAnythingBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TestAnythingBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.TestAnythingBtn.ForeColor = System.Drawing.Color.White;
            this.TestAnythingBtn.Location = new System.Drawing.Point(314, 42);
            this.TestAnythingBtn.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.TestAnythingBtn.Name = "TestAnythingBtn";
            this.TestAnythingBtn.Size = new System.Drawing.Size(133, 35);
            this.TestAnythingBtn.TabIndex = 3;
            this.TestAnythingBtn.Text = "Test anything";
            this.TestAnythingBtn.UseVisualStyleBackColor = false;
            this.TestAnythingBtn.Visible = false;
            // 
            // gbBleUpdate
            // 
            this.gbBleUpdate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gbBleUpdate.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            appearance20.BackColor = System.Drawing.SystemColors.Control;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            this.gbBleUpdate.ContentAreaAppearance = appearance20;
            this.gbBleUpdate.Controls.Add(this.txtBleVersionCalib);
            this.gbBleUpdate.Controls.Add(this.BleUpdateBtn);
            this.gbBleUpdate.Controls.Add(this.label43);
            this.gbBleUpdate.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.BottomInsideBorder;
            this.gbBleUpdate.Location = new System.Drawing.Point(501, 13);
            this.gbBleUpdate.Name = "gbBleUpdate";
            this.gbBleUpdate.Size = new System.Drawing.Size(470, 94);
            this.gbBleUpdate.TabIndex = 3;
            this.gbBleUpdate.Text = "Bluetooth Update";
            // 
            // txtBleVersionCalib
            // 
            this.txtBleVersionCalib.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBleVersionCalib.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.txtBleVersionCalib.Location = new System.Drawing.Point(319, 50);
            this.txtBleVersionCalib.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtBleVersionCalib.Name = "txtBleVersionCalib";
            this.txtBleVersionCalib.ReadOnly = true;
            this.txtBleVersionCalib.Size = new System.Drawing.Size(99, 15);
            this.txtBleVersionCalib.TabIndex = 10005;
            this.txtBleVersionCalib.TabStop = false;
            // 
            // BleUpdateBtn
            // 
            this.BleUpdateBtn.BackColor = System.Drawing.Color.White;
            this.BleUpdateBtn.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BleUpdateBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BleUpdateBtn.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.BleUpdateBtn.ForeColor = System.Drawing.Color.Black;
            this.BleUpdateBtn.Location = new System.Drawing.Point(19, 40);
            this.BleUpdateBtn.Name = "BleUpdateBtn";
            this.BleUpdateBtn.Size = new System.Drawing.Size(141, 35);
            this.BleUpdateBtn.TabIndex = 10;
            this.BleUpdateBtn.Text = "Update Bluetooth";
            this.BleUpdateBtn.UseVisualStyleBackColor = false;
            this.BleUpdateBtn.Click += new System.EventHandler(this.BleUpdateBtn_Click);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label43.Location = new System.Drawing.Point(194, 49);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(118, 16);
            this.label43.TabIndex = 10006;
            this.label43.Text = "Current BLE version:";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.logTextBox);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(1, 27);
            this.ultraTabPageControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ultraTabPageControl4.Size = new System.Drawing.Size(1473, 200);
            // 
            // logTextBox
            // 
            this.logTextBox.BackColor = System.Drawing.Color.White;
            this.logTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.logTextBox.Location = new System.Drawing.Point(5, 5);
            this.logTextBox.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.Size = new System.Drawing.Size(1463, 190);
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
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlLog);
            this.splitContainer1.Size = new System.Drawing.Size(1477, 844);
            this.splitContainer1.SplitterDistance = 610;
            this.splitContainer1.TabIndex = 0;
            // 
            // ultraTabControlCenter
            // 
            this.ultraTabControlCenter.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageConnection);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageEquipmentInfo);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageCalibration);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageActions);
            this.ultraTabControlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControlCenter.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.ultraTabControlCenter.Location = new System.Drawing.Point(0, 7);
            this.ultraTabControlCenter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabControlCenter.Name = "ultraTabControlCenter";
            this.ultraTabControlCenter.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlCenter.Size = new System.Drawing.Size(1477, 603);
            this.ultraTabControlCenter.TabIndex = 3;
            ultraTab1.Key = TABS_NAME_CONNECTION;
            ultraTab1.TabPage = this.ultraTabPageConnection;
            ultraTab1.Text = TABS_NAME_CONNECTION;
            ultraTab2.Key = TABS_NAME_EQUIPMENT_INFO;
            ultraTab2.TabPage = this.ultraTabPageEquipmentInfo;
            ultraTab2.Text = TABS_NAME_EQUIPMENT_INFO;
            ultraTab2.Visible = false;
            ultraTab3.Key = "Calibration";
            ultraTab3.TabPage = this.ultraTabPageCalibration;
            ultraTab3.Text = "Calibration";
            ultraTab3.Visible = false;
            ultraTab4.Key = "Actions";
            ultraTab4.TabPage = this.ultraTabPageActions;
            ultraTab4.Text = "Actions";
            ultraTab4.Visible = false;
            this.ultraTabControlCenter.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1473, 573);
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
            this.tabControlLog.Size = new System.Drawing.Size(1477, 230);
            this.tabControlLog.TabIndex = 4;
            ultraTab5.TabPage = this.ultraTabPageControl4;
            ultraTab5.Text = "Log";
            this.tabControlLog.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5});
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(1473, 200);
            // 
            // ultraPanelTop
            // 
            appearance18.BorderColor = System.Drawing.Color.Gainsboro;
            this.ultraPanelTop.Appearance = appearance18;
            this.ultraPanelTop.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // ultraPanelTop.ClientArea
            // 
            this.ultraPanelTop.ClientArea.Controls.Add(this.flowLayoutPanelTop);
            this.ultraPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanelTop.Location = new System.Drawing.Point(0, 0);
            this.ultraPanelTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraPanelTop.Name = "ultraPanelTop";
            this.ultraPanelTop.Size = new System.Drawing.Size(1477, 57);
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
            this.flowLayoutPanelTop.Size = new System.Drawing.Size(1475, 55);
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
            this.flowLayoutPanel4.Size = new System.Drawing.Size(397, 23);
            this.flowLayoutPanel4.TabIndex = 456;
            this.flowLayoutPanel4.WrapContents = false;
            // 
            // GARRALIA270StatusConnectionLbl
            // 
            this.GARRALIA270StatusConnectionLbl.AutoSize = true;
            this.GARRALIA270StatusConnectionLbl.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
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
            this.TProbeStatusConnectionLbl.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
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
            this.pbTopPanelTProbeStatus.Margin = new System.Windows.Forms.Padding(0, 7, 23, 0);
            this.pbTopPanelTProbeStatus.Name = "pbTopPanelTProbeStatus";
            this.pbTopPanelTProbeStatus.Size = new System.Drawing.Size(16, 16);
            this.pbTopPanelTProbeStatus.TabIndex = 441;
            this.pbTopPanelTProbeStatus.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        }
    }
}
