using System.Windows.Forms;
using Infragistics.Win;

namespace MisaRel.Forms
{
    public partial class ObmeRexForm
    {
            private void InitializeComponentPart5()
            {
                  // 
                  // lblAudioBandMsCh270
                  // 
                  this.lblAudioBandMsCh270.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblAudioBandMsCh270.Location = new System.Drawing.Point(548, 198);
                  this.lblAudioBandMsCh270.Name = "lblAudioBandMsCh270";
                  this.lblAudioBandMsCh270.ReadOnly = true;
                  this.lblAudioBandMsCh270.Size = new System.Drawing.Size(225, 15);
                  this.lblAudioBandMsCh270.TabIndex = 36;
                  this.lblAudioBandMsCh270.TabStop = false;
                  this.lblAudioBandMsCh270.Text = "0.00";
                  this.lblAudioBandMsCh270.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblGainCh2
                  // 
                  this.lblGainCh2.AutoSize = true;
                  this.lblGainCh2.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblGainCh2.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblGainCh2.Location = new System.Drawing.Point(2, 21);
                  this.lblGainCh2.Margin = new System.Windows.Forms.Padding(1);
                  this.lblGainCh2.Name = "lblGainCh2";
                  this.lblGainCh2.Size = new System.Drawing.Size(39, 46);
                  this.lblGainCh2.TabIndex = 57;
                  this.lblGainCh2.Text = "Gain\r\ndbµV";
                  this.lblGainCh2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblExpectValue60
                  // 
                  this.lblExpectValue60.AutoSize = true;
                  this.lblExpectValue60.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblExpectValue60.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblExpectValue60.Location = new System.Drawing.Point(98, 177);
                  this.lblExpectValue60.Margin = new System.Windows.Forms.Padding(3);
                  this.lblExpectValue60.Name = "lblExpectValue60";
                  this.lblExpectValue60.Size = new System.Drawing.Size(104, 14);
                  this.lblExpectValue60.TabIndex = 68;
                  this.lblExpectValue60.Tag = "10";
                  this.lblExpectValue60.Text = "60";
                  this.lblExpectValue60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblStandardbandMsCh270
                  // 
                  this.lblStandardbandMsCh270.BackColor = System.Drawing.SystemColors.Control;
                  this.lblStandardbandMsCh270.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblStandardbandMsCh270.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblStandardbandMsCh270.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblStandardbandMsCh270.Location = new System.Drawing.Point(209, 198);
                  this.lblStandardbandMsCh270.Name = "lblStandardbandMsCh270";
                  this.lblStandardbandMsCh270.ReadOnly = true;
                  this.lblStandardbandMsCh270.Size = new System.Drawing.Size(225, 15);
                  this.lblStandardbandMsCh270.TabIndex = 34;
                  this.lblStandardbandMsCh270.TabStop = false;
                  this.lblStandardbandMsCh270.Tag = "0";
                  this.lblStandardbandMsCh270.Text = "0.00";
                  this.lblStandardbandMsCh270.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblAudioBandMsCh260
                  // 
                  this.lblAudioBandMsCh260.BackColor = System.Drawing.SystemColors.Control;
                  this.lblAudioBandMsCh260.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblAudioBandMsCh260.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAudioBandMsCh260.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblAudioBandMsCh260.Location = new System.Drawing.Point(548, 177);
                  this.lblAudioBandMsCh260.Name = "lblAudioBandMsCh260";
                  this.lblAudioBandMsCh260.ReadOnly = true;
                  this.lblAudioBandMsCh260.Size = new System.Drawing.Size(225, 15);
                  this.lblAudioBandMsCh260.TabIndex = 32;
                  this.lblAudioBandMsCh260.TabStop = false;
                  this.lblAudioBandMsCh260.Text = "0.00";
                  this.lblAudioBandMsCh260.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblExpectValue50
                  // 
                  this.lblExpectValue50.AutoSize = true;
                  this.lblExpectValue50.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblExpectValue50.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblExpectValue50.Location = new System.Drawing.Point(98, 156);
                  this.lblExpectValue50.Margin = new System.Windows.Forms.Padding(3);
                  this.lblExpectValue50.Name = "lblExpectValue50";
                  this.lblExpectValue50.Size = new System.Drawing.Size(104, 14);
                  this.lblExpectValue50.TabIndex = 67;
                  this.lblExpectValue50.Tag = "20";
                  this.lblExpectValue50.Text = "50";
                  this.lblExpectValue50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAudioBandMsCh250
                  // 
                  this.lblAudioBandMsCh250.BackColor = System.Drawing.SystemColors.Control;
                  this.lblAudioBandMsCh250.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblAudioBandMsCh250.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAudioBandMsCh250.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblAudioBandMsCh250.Location = new System.Drawing.Point(548, 156);
                  this.lblAudioBandMsCh250.Name = "lblAudioBandMsCh250";
                  this.lblAudioBandMsCh250.ReadOnly = true;
                  this.lblAudioBandMsCh250.Size = new System.Drawing.Size(225, 15);
                  this.lblAudioBandMsCh250.TabIndex = 28;
                  this.lblAudioBandMsCh250.TabStop = false;
                  this.lblAudioBandMsCh250.Text = "0.00";
                  this.lblAudioBandMsCh250.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblStandardbandMsCh260
                  // 
                  this.lblStandardbandMsCh260.BackColor = System.Drawing.SystemColors.Control;
                  this.lblStandardbandMsCh260.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblStandardbandMsCh260.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblStandardbandMsCh260.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblStandardbandMsCh260.Location = new System.Drawing.Point(209, 177);
                  this.lblStandardbandMsCh260.Name = "lblStandardbandMsCh260";
                  this.lblStandardbandMsCh260.ReadOnly = true;
                  this.lblStandardbandMsCh260.Size = new System.Drawing.Size(225, 15);
                  this.lblStandardbandMsCh260.TabIndex = 30;
                  this.lblStandardbandMsCh260.TabStop = false;
                  this.lblStandardbandMsCh260.Tag = "10";
                  this.lblStandardbandMsCh260.Text = "0.00";
                  this.lblStandardbandMsCh260.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblExpectValue40
                  // 
                  this.lblExpectValue40.AutoSize = true;
                  this.lblExpectValue40.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblExpectValue40.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblExpectValue40.Location = new System.Drawing.Point(98, 135);
                  this.lblExpectValue40.Margin = new System.Windows.Forms.Padding(3);
                  this.lblExpectValue40.Name = "lblExpectValue40";
                  this.lblExpectValue40.Size = new System.Drawing.Size(104, 14);
                  this.lblExpectValue40.TabIndex = 66;
                  this.lblExpectValue40.Tag = "30";
                  this.lblExpectValue40.Text = "40";
                  this.lblExpectValue40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblStandardbandMsCh250
                  // 
                  this.lblStandardbandMsCh250.BackColor = System.Drawing.SystemColors.Control;
                  this.lblStandardbandMsCh250.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblStandardbandMsCh250.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblStandardbandMsCh250.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblStandardbandMsCh250.Location = new System.Drawing.Point(209, 156);
                  this.lblStandardbandMsCh250.Name = "lblStandardbandMsCh250";
                  this.lblStandardbandMsCh250.ReadOnly = true;
                  this.lblStandardbandMsCh250.Size = new System.Drawing.Size(225, 15);
                  this.lblStandardbandMsCh250.TabIndex = 26;
                  this.lblStandardbandMsCh250.TabStop = false;
                  this.lblStandardbandMsCh250.Tag = "20";
                  this.lblStandardbandMsCh250.Text = "0.00";
                  this.lblStandardbandMsCh250.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblExpectValue30
                  // 
                  this.lblExpectValue30.AutoSize = true;
                  this.lblExpectValue30.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblExpectValue30.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblExpectValue30.Location = new System.Drawing.Point(98, 114);
                  this.lblExpectValue30.Margin = new System.Windows.Forms.Padding(3);
                  this.lblExpectValue30.Name = "lblExpectValue30";
                  this.lblExpectValue30.Size = new System.Drawing.Size(104, 14);
                  this.lblExpectValue30.TabIndex = 65;
                  this.lblExpectValue30.Tag = "40";
                  this.lblExpectValue30.Text = "30";
                  this.lblExpectValue30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAudioBandMsCh230
                  // 
                  this.lblAudioBandMsCh230.BackColor = System.Drawing.SystemColors.Control;
                  this.lblAudioBandMsCh230.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblAudioBandMsCh230.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAudioBandMsCh230.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblAudioBandMsCh230.Location = new System.Drawing.Point(548, 114);
                  this.lblAudioBandMsCh230.Name = "lblAudioBandMsCh230";
                  this.lblAudioBandMsCh230.ReadOnly = true;
                  this.lblAudioBandMsCh230.Size = new System.Drawing.Size(225, 15);
                  this.lblAudioBandMsCh230.TabIndex = 20;
                  this.lblAudioBandMsCh230.TabStop = false;
                  this.lblAudioBandMsCh230.Text = "0.00";
                  this.lblAudioBandMsCh230.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblStandardbandMsCh240
                  // 
                  this.lblStandardbandMsCh240.BackColor = System.Drawing.SystemColors.Control;
                  this.lblStandardbandMsCh240.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblStandardbandMsCh240.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblStandardbandMsCh240.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblStandardbandMsCh240.Location = new System.Drawing.Point(209, 135);
                  this.lblStandardbandMsCh240.Name = "lblStandardbandMsCh240";
                  this.lblStandardbandMsCh240.ReadOnly = true;
                  this.lblStandardbandMsCh240.Size = new System.Drawing.Size(225, 15);
                  this.lblStandardbandMsCh240.TabIndex = 22;
                  this.lblStandardbandMsCh240.TabStop = false;
                  this.lblStandardbandMsCh240.Tag = "30";
                  this.lblStandardbandMsCh240.Text = "0.00";
                  this.lblStandardbandMsCh240.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblExpectValue20
                  // 
                  this.lblExpectValue20.AutoSize = true;
                  this.lblExpectValue20.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblExpectValue20.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblExpectValue20.Location = new System.Drawing.Point(98, 93);
                  this.lblExpectValue20.Margin = new System.Windows.Forms.Padding(3);
                  this.lblExpectValue20.Name = "lblExpectValue20";
                  this.lblExpectValue20.Size = new System.Drawing.Size(104, 14);
                  this.lblExpectValue20.TabIndex = 64;
                  this.lblExpectValue20.Tag = "50";
                  this.lblExpectValue20.Text = "20";
                  this.lblExpectValue20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAudioBandMsCh220
                  // 
                  this.lblAudioBandMsCh220.BackColor = System.Drawing.SystemColors.Control;
                  this.lblAudioBandMsCh220.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblAudioBandMsCh220.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAudioBandMsCh220.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblAudioBandMsCh220.Location = new System.Drawing.Point(548, 93);
                  this.lblAudioBandMsCh220.Name = "lblAudioBandMsCh220";
                  this.lblAudioBandMsCh220.ReadOnly = true;
                  this.lblAudioBandMsCh220.Size = new System.Drawing.Size(225, 15);
                  this.lblAudioBandMsCh220.TabIndex = 16;
                  this.lblAudioBandMsCh220.TabStop = false;
                  this.lblAudioBandMsCh220.Text = "0.00";
                  this.lblAudioBandMsCh220.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblExpectValue10
                  // 
                  this.lblExpectValue10.AutoSize = true;
                  this.lblExpectValue10.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblExpectValue10.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblExpectValue10.Location = new System.Drawing.Point(98, 72);
                  this.lblExpectValue10.Margin = new System.Windows.Forms.Padding(3);
                  this.lblExpectValue10.Name = "lblExpectValue10";
                  this.lblExpectValue10.Size = new System.Drawing.Size(104, 14);
                  this.lblExpectValue10.TabIndex = 63;
                  this.lblExpectValue10.Tag = "60";
                  this.lblExpectValue10.Text = "10";
                  this.lblExpectValue10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblGainCh210
                  // 
                  this.lblGainCh210.AutoSize = true;
                  this.lblGainCh210.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblGainCh210.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblGainCh210.Location = new System.Drawing.Point(4, 72);
                  this.lblGainCh210.Margin = new System.Windows.Forms.Padding(3);
                  this.lblGainCh210.Name = "lblGainCh210";
                  this.lblGainCh210.Size = new System.Drawing.Size(35, 14);
                  this.lblGainCh210.TabIndex = 0;
                  this.lblGainCh210.Tag = "60";
                  this.lblGainCh210.Text = "10";
                  this.lblGainCh210.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAudioBandMsCh210
                  // 
                  this.lblAudioBandMsCh210.BackColor = System.Drawing.SystemColors.Control;
                  this.lblAudioBandMsCh210.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblAudioBandMsCh210.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAudioBandMsCh210.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblAudioBandMsCh210.Location = new System.Drawing.Point(548, 72);
                  this.lblAudioBandMsCh210.Name = "lblAudioBandMsCh210";
                  this.lblAudioBandMsCh210.ReadOnly = true;
                  this.lblAudioBandMsCh210.Size = new System.Drawing.Size(225, 15);
                  this.lblAudioBandMsCh210.TabIndex = 10;
                  this.lblAudioBandMsCh210.TabStop = false;
                  this.lblAudioBandMsCh210.Text = "0.00";
                  this.lblAudioBandMsCh210.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblStandardbandMsCh220
                  // 
                  this.lblStandardbandMsCh220.BackColor = System.Drawing.SystemColors.Control;
                  this.lblStandardbandMsCh220.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblStandardbandMsCh220.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblStandardbandMsCh220.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblStandardbandMsCh220.Location = new System.Drawing.Point(209, 93);
                  this.lblStandardbandMsCh220.Name = "lblStandardbandMsCh220";
                  this.lblStandardbandMsCh220.ReadOnly = true;
                  this.lblStandardbandMsCh220.Size = new System.Drawing.Size(225, 15);
                  this.lblStandardbandMsCh220.TabIndex = 14;
                  this.lblStandardbandMsCh220.TabStop = false;
                  this.lblStandardbandMsCh220.Tag = "50";
                  this.lblStandardbandMsCh220.Text = "0.00";
                  this.lblStandardbandMsCh220.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblStandardbandMsCh230
                  // 
                  this.lblStandardbandMsCh230.BackColor = System.Drawing.SystemColors.Control;
                  this.lblStandardbandMsCh230.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblStandardbandMsCh230.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblStandardbandMsCh230.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblStandardbandMsCh230.Location = new System.Drawing.Point(209, 114);
                  this.lblStandardbandMsCh230.Name = "lblStandardbandMsCh230";
                  this.lblStandardbandMsCh230.ReadOnly = true;
                  this.lblStandardbandMsCh230.Size = new System.Drawing.Size(225, 15);
                  this.lblStandardbandMsCh230.TabIndex = 18;
                  this.lblStandardbandMsCh230.TabStop = false;
                  this.lblStandardbandMsCh230.Tag = "40";
                  this.lblStandardbandMsCh230.Text = "0.00";
                  this.lblStandardbandMsCh230.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblGainCh220
                  // 
                  this.lblGainCh220.AutoSize = true;
                  this.lblGainCh220.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblGainCh220.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblGainCh220.Location = new System.Drawing.Point(4, 93);
                  this.lblGainCh220.Margin = new System.Windows.Forms.Padding(3);
                  this.lblGainCh220.Name = "lblGainCh220";
                  this.lblGainCh220.Size = new System.Drawing.Size(35, 14);
                  this.lblGainCh220.TabIndex = 1;
                  this.lblGainCh220.Tag = "50";
                  this.lblGainCh220.Text = "20";
                  this.lblGainCh220.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblStandardbandMsCh210
                  // 
                  this.lblStandardbandMsCh210.BackColor = System.Drawing.SystemColors.Control;
                  this.lblStandardbandMsCh210.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblStandardbandMsCh210.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblStandardbandMsCh210.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblStandardbandMsCh210.Location = new System.Drawing.Point(209, 72);
                  this.lblStandardbandMsCh210.Name = "lblStandardbandMsCh210";
                  this.lblStandardbandMsCh210.ReadOnly = true;
                  this.lblStandardbandMsCh210.Size = new System.Drawing.Size(225, 15);
                  this.lblStandardbandMsCh210.TabIndex = 8;
                  this.lblStandardbandMsCh210.TabStop = false;
                  this.lblStandardbandMsCh210.Tag = "60";
                  this.lblStandardbandMsCh210.Text = "0.00";
                  this.lblStandardbandMsCh210.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblGainCh230
                  // 
                  this.lblGainCh230.AutoSize = true;
                  this.lblGainCh230.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblGainCh230.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblGainCh230.Location = new System.Drawing.Point(4, 114);
                  this.lblGainCh230.Margin = new System.Windows.Forms.Padding(3);
                  this.lblGainCh230.Name = "lblGainCh230";
                  this.lblGainCh230.Size = new System.Drawing.Size(35, 14);
                  this.lblGainCh230.TabIndex = 2;
                  this.lblGainCh230.Tag = "40";
                  this.lblGainCh230.Text = "30";
                  this.lblGainCh230.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblGainCh240
                  // 
                  this.lblGainCh240.AutoSize = true;
                  this.lblGainCh240.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblGainCh240.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblGainCh240.Location = new System.Drawing.Point(4, 135);
                  this.lblGainCh240.Margin = new System.Windows.Forms.Padding(3);
                  this.lblGainCh240.Name = "lblGainCh240";
                  this.lblGainCh240.Size = new System.Drawing.Size(35, 14);
                  this.lblGainCh240.TabIndex = 3;
                  this.lblGainCh240.Tag = "30";
                  this.lblGainCh240.Text = "40";
                  this.lblGainCh240.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblGainCh250
                  // 
                  this.lblGainCh250.AutoSize = true;
                  this.lblGainCh250.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblGainCh250.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblGainCh250.Location = new System.Drawing.Point(4, 156);
                  this.lblGainCh250.Margin = new System.Windows.Forms.Padding(3);
                  this.lblGainCh250.Name = "lblGainCh250";
                  this.lblGainCh250.Size = new System.Drawing.Size(35, 14);
                  this.lblGainCh250.TabIndex = 4;
                  this.lblGainCh250.Tag = "20";
                  this.lblGainCh250.Text = "50";
                  this.lblGainCh250.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblGainCh260
                  // 
                  this.lblGainCh260.AutoSize = true;
                  this.lblGainCh260.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblGainCh260.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblGainCh260.Location = new System.Drawing.Point(4, 177);
                  this.lblGainCh260.Margin = new System.Windows.Forms.Padding(3);
                  this.lblGainCh260.Name = "lblGainCh260";
                  this.lblGainCh260.Size = new System.Drawing.Size(35, 14);
                  this.lblGainCh260.TabIndex = 5;
                  this.lblGainCh260.Tag = "10";
                  this.lblGainCh260.Text = "60";
                  this.lblGainCh260.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblGainCh270
                  // 
                  this.lblGainCh270.AutoSize = true;
                  this.lblGainCh270.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblGainCh270.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblGainCh270.Location = new System.Drawing.Point(4, 198);
                  this.lblGainCh270.Margin = new System.Windows.Forms.Padding(3);
                  this.lblGainCh270.Name = "lblGainCh270";
                  this.lblGainCh270.Size = new System.Drawing.Size(35, 14);
                  this.lblGainCh270.TabIndex = 6;
                  this.lblGainCh270.Tag = "0";
                  this.lblGainCh270.Text = "70";
                  this.lblGainCh270.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAudioBandMsCh240
                  // 
                  this.lblAudioBandMsCh240.BackColor = System.Drawing.SystemColors.Control;
                  this.lblAudioBandMsCh240.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblAudioBandMsCh240.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAudioBandMsCh240.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblAudioBandMsCh240.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblAudioBandMsCh240.Location = new System.Drawing.Point(548, 135);
                  this.lblAudioBandMsCh240.Name = "lblAudioBandMsCh240";
                  this.lblAudioBandMsCh240.ReadOnly = true;
                  this.lblAudioBandMsCh240.Size = new System.Drawing.Size(225, 15);
                  this.lblAudioBandMsCh240.TabIndex = 24;
                  this.lblAudioBandMsCh240.TabStop = false;
                  this.lblAudioBandMsCh240.Text = "0.00";
                  this.lblAudioBandMsCh240.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblGainCh280
                  // 
                  this.lblGainCh280.AutoSize = true;
                  this.lblGainCh280.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblGainCh280.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblGainCh280.Location = new System.Drawing.Point(4, 216);
                  this.lblGainCh280.Name = "lblGainCh280";
                  this.lblGainCh280.Size = new System.Drawing.Size(35, 20);
                  this.lblGainCh280.TabIndex = 70;
                  this.lblGainCh280.Text = "80";
                  this.lblGainCh280.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblExpectValue80
                  // 
                  this.lblExpectValue80.AutoSize = true;
                  this.lblExpectValue80.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblExpectValue80.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblExpectValue80.Location = new System.Drawing.Point(98, 216);
                  this.lblExpectValue80.Name = "lblExpectValue80";
                  this.lblExpectValue80.Size = new System.Drawing.Size(104, 20);
                  this.lblExpectValue80.TabIndex = 71;
                  this.lblExpectValue80.Text = "80";
                  this.lblExpectValue80.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblExpectValue90
                  // 
                  this.lblExpectValue90.AutoSize = true;
                  this.lblExpectValue90.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblExpectValue90.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblExpectValue90.Location = new System.Drawing.Point(98, 237);
                  this.lblExpectValue90.Name = "lblExpectValue90";
                  this.lblExpectValue90.Size = new System.Drawing.Size(104, 20);
                  this.lblExpectValue90.TabIndex = 79;
                  this.lblExpectValue90.Text = "90";
                  this.lblExpectValue90.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblGainCh290
                  // 
                  this.lblGainCh290.AutoSize = true;
                  this.lblGainCh290.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblGainCh290.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblGainCh290.Location = new System.Drawing.Point(4, 237);
                  this.lblGainCh290.Name = "lblGainCh290";
                  this.lblGainCh290.Size = new System.Drawing.Size(35, 20);
                  this.lblGainCh290.TabIndex = 80;
                  this.lblGainCh290.Text = "90";
                  this.lblGainCh290.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblGainCh2100
                  // 
                  this.lblGainCh2100.AutoSize = true;
                  this.lblGainCh2100.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblGainCh2100.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblGainCh2100.Location = new System.Drawing.Point(4, 258);
                  this.lblGainCh2100.Name = "lblGainCh2100";
                  this.lblGainCh2100.Size = new System.Drawing.Size(35, 22);
                  this.lblGainCh2100.TabIndex = 81;
                  this.lblGainCh2100.Text = "100";
                  this.lblGainCh2100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblExpectValue100
                  // 
                  this.lblExpectValue100.AutoSize = true;
                  this.lblExpectValue100.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblExpectValue100.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblExpectValue100.Location = new System.Drawing.Point(98, 258);
                  this.lblExpectValue100.Name = "lblExpectValue100";
                  this.lblExpectValue100.Size = new System.Drawing.Size(104, 22);
                  this.lblExpectValue100.TabIndex = 87;
                  this.lblExpectValue100.Text = "100";
                  this.lblExpectValue100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAmpliCh2
                  // 
                  this.lblAmpliCh2.AutoSize = true;
                  this.lblAmpliCh2.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAmpliCh2.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblAmpliCh2.Location = new System.Drawing.Point(46, 20);
                  this.lblAmpliCh2.Name = "lblAmpliCh2";
                  this.lblAmpliCh2.Size = new System.Drawing.Size(45, 48);
                  this.lblAmpliCh2.TabIndex = 88;
                  this.lblAmpliCh2.Text = "Ampli.\r\ndbµV";
                  this.lblAmpliCh2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAmpliCh290
                  // 
                  this.lblAmpliCh290.AutoSize = true;
                  this.lblAmpliCh290.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAmpliCh290.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblAmpliCh290.Location = new System.Drawing.Point(46, 69);
                  this.lblAmpliCh290.Name = "lblAmpliCh290";
                  this.lblAmpliCh290.Size = new System.Drawing.Size(45, 20);
                  this.lblAmpliCh290.TabIndex = 89;
                  this.lblAmpliCh290.Text = "90";
                  this.lblAmpliCh290.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAmpliCh280
                  // 
                  this.lblAmpliCh280.AutoSize = true;
                  this.lblAmpliCh280.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAmpliCh280.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblAmpliCh280.Location = new System.Drawing.Point(46, 90);
                  this.lblAmpliCh280.Name = "lblAmpliCh280";
                  this.lblAmpliCh280.Size = new System.Drawing.Size(45, 20);
                  this.lblAmpliCh280.TabIndex = 90;
                  this.lblAmpliCh280.Text = "80";
                  this.lblAmpliCh280.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAmpliCh270
                  // 
                  this.lblAmpliCh270.AutoSize = true;
                  this.lblAmpliCh270.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAmpliCh270.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblAmpliCh270.Location = new System.Drawing.Point(46, 111);
                  this.lblAmpliCh270.Name = "lblAmpliCh270";
                  this.lblAmpliCh270.Size = new System.Drawing.Size(45, 20);
                  this.lblAmpliCh270.TabIndex = 91;
                  this.lblAmpliCh270.Text = "70";
                  this.lblAmpliCh270.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAmpliCh260
                  // 
                  this.lblAmpliCh260.AutoSize = true;
                  this.lblAmpliCh260.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAmpliCh260.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblAmpliCh260.Location = new System.Drawing.Point(46, 132);
                  this.lblAmpliCh260.Name = "lblAmpliCh260";
                  this.lblAmpliCh260.Size = new System.Drawing.Size(45, 20);
                  this.lblAmpliCh260.TabIndex = 92;
                  this.lblAmpliCh260.Text = "60";
                  this.lblAmpliCh260.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAmpliCh250
                  // 
                  this.lblAmpliCh250.AutoSize = true;
                  this.lblAmpliCh250.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAmpliCh250.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblAmpliCh250.Location = new System.Drawing.Point(46, 153);
                  this.lblAmpliCh250.Name = "lblAmpliCh250";
                  this.lblAmpliCh250.Size = new System.Drawing.Size(45, 20);
                  this.lblAmpliCh250.TabIndex = 93;
                  this.lblAmpliCh250.Text = "50";
                  this.lblAmpliCh250.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAmpliCh240
                  // 
                  this.lblAmpliCh240.AutoSize = true;
                  this.lblAmpliCh240.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAmpliCh240.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblAmpliCh240.Location = new System.Drawing.Point(46, 174);
                  this.lblAmpliCh240.Name = "lblAmpliCh240";
                  this.lblAmpliCh240.Size = new System.Drawing.Size(45, 20);
                  this.lblAmpliCh240.TabIndex = 94;
                  this.lblAmpliCh240.Text = "40";
                  this.lblAmpliCh240.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAmpliCh230
                  // 
                  this.lblAmpliCh230.AutoSize = true;
                  this.lblAmpliCh230.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAmpliCh230.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblAmpliCh230.Location = new System.Drawing.Point(46, 195);
                  this.lblAmpliCh230.Name = "lblAmpliCh230";
                  this.lblAmpliCh230.Size = new System.Drawing.Size(45, 20);
                  this.lblAmpliCh230.TabIndex = 95;
                  this.lblAmpliCh230.Text = "30";
                  this.lblAmpliCh230.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAmpliCh220
                  // 
                  this.lblAmpliCh220.AutoSize = true;
                  this.lblAmpliCh220.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAmpliCh220.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblAmpliCh220.Location = new System.Drawing.Point(46, 216);
                  this.lblAmpliCh220.Name = "lblAmpliCh220";
                  this.lblAmpliCh220.Size = new System.Drawing.Size(45, 20);
                  this.lblAmpliCh220.TabIndex = 96;
                  this.lblAmpliCh220.Text = "20";
                  this.lblAmpliCh220.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAmpliCh210
                  // 
                  this.lblAmpliCh210.AutoSize = true;
                  this.lblAmpliCh210.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAmpliCh210.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblAmpliCh210.Location = new System.Drawing.Point(46, 237);
                  this.lblAmpliCh210.Name = "lblAmpliCh210";
                  this.lblAmpliCh210.Size = new System.Drawing.Size(45, 20);
                  this.lblAmpliCh210.TabIndex = 97;
                  this.lblAmpliCh210.Text = "10";
                  this.lblAmpliCh210.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblAmpliCh20
                  // 
                  this.lblAmpliCh20.AutoSize = true;
                  this.lblAmpliCh20.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblAmpliCh20.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblAmpliCh20.Location = new System.Drawing.Point(46, 258);
                  this.lblAmpliCh20.Name = "lblAmpliCh20";
                  this.lblAmpliCh20.Size = new System.Drawing.Size(45, 22);
                  this.lblAmpliCh20.TabIndex = 98;
                  this.lblAmpliCh20.Text = "00";
                  this.lblAmpliCh20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblCompStandardBandCh210
                  // 
                  this.lblCompStandardBandCh210.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompStandardBandCh210.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompStandardBandCh210.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompStandardBandCh210.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompStandardBandCh210.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompStandardBandCh210.Location = new System.Drawing.Point(441, 72);
                  this.lblCompStandardBandCh210.Name = "lblCompStandardBandCh210";
                  this.lblCompStandardBandCh210.ReadOnly = true;
                  this.lblCompStandardBandCh210.Size = new System.Drawing.Size(100, 15);
                  this.lblCompStandardBandCh210.TabIndex = 106;
                  this.lblCompStandardBandCh210.TabStop = false;
                  this.lblCompStandardBandCh210.Text = "0.000";
                  this.lblCompStandardBandCh210.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompStandardBandCh220
                  // 
                  this.lblCompStandardBandCh220.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompStandardBandCh220.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompStandardBandCh220.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompStandardBandCh220.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompStandardBandCh220.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompStandardBandCh220.Location = new System.Drawing.Point(441, 93);
                  this.lblCompStandardBandCh220.Name = "lblCompStandardBandCh220";
                  this.lblCompStandardBandCh220.ReadOnly = true;
                  this.lblCompStandardBandCh220.Size = new System.Drawing.Size(100, 15);
                  this.lblCompStandardBandCh220.TabIndex = 107;
                  this.lblCompStandardBandCh220.TabStop = false;
                  this.lblCompStandardBandCh220.Text = "0.000";
                  this.lblCompStandardBandCh220.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompStandardBandCh240
                  // 
                  this.lblCompStandardBandCh240.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompStandardBandCh240.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompStandardBandCh240.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompStandardBandCh240.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompStandardBandCh240.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompStandardBandCh240.Location = new System.Drawing.Point(441, 135);
                  this.lblCompStandardBandCh240.Name = "lblCompStandardBandCh240";
                  this.lblCompStandardBandCh240.ReadOnly = true;
                  this.lblCompStandardBandCh240.Size = new System.Drawing.Size(100, 15);
                  this.lblCompStandardBandCh240.TabIndex = 108;
                  this.lblCompStandardBandCh240.TabStop = false;
                  this.lblCompStandardBandCh240.Text = "0.000";
                  this.lblCompStandardBandCh240.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompStandardBandCh230
                  // 
                  this.lblCompStandardBandCh230.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompStandardBandCh230.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompStandardBandCh230.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompStandardBandCh230.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompStandardBandCh230.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompStandardBandCh230.Location = new System.Drawing.Point(441, 114);
                  this.lblCompStandardBandCh230.Name = "lblCompStandardBandCh230";
                  this.lblCompStandardBandCh230.ReadOnly = true;
                  this.lblCompStandardBandCh230.Size = new System.Drawing.Size(100, 15);
                  this.lblCompStandardBandCh230.TabIndex = 109;
                  this.lblCompStandardBandCh230.TabStop = false;
                  this.lblCompStandardBandCh230.Text = "0.000";
                  this.lblCompStandardBandCh230.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompStandardBandCh250
                  // 
                  this.lblCompStandardBandCh250.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompStandardBandCh250.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompStandardBandCh250.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompStandardBandCh250.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompStandardBandCh250.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompStandardBandCh250.Location = new System.Drawing.Point(441, 156);
                  this.lblCompStandardBandCh250.Name = "lblCompStandardBandCh250";
                  this.lblCompStandardBandCh250.ReadOnly = true;
                  this.lblCompStandardBandCh250.Size = new System.Drawing.Size(100, 15);
                  this.lblCompStandardBandCh250.TabIndex = 110;
                  this.lblCompStandardBandCh250.TabStop = false;
                  this.lblCompStandardBandCh250.Text = "0.000";
                  this.lblCompStandardBandCh250.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompStandardBandCh260
                  // 
                  this.lblCompStandardBandCh260.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompStandardBandCh260.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompStandardBandCh260.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompStandardBandCh260.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompStandardBandCh260.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompStandardBandCh260.Location = new System.Drawing.Point(441, 177);
                  this.lblCompStandardBandCh260.Name = "lblCompStandardBandCh260";
                  this.lblCompStandardBandCh260.ReadOnly = true;
                  this.lblCompStandardBandCh260.Size = new System.Drawing.Size(100, 15);
                  this.lblCompStandardBandCh260.TabIndex = 111;
                  this.lblCompStandardBandCh260.TabStop = false;
                  this.lblCompStandardBandCh260.Text = "0.000";
                  this.lblCompStandardBandCh260.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompStandardBandCh280
                  // 
                  this.lblCompStandardBandCh280.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompStandardBandCh280.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompStandardBandCh280.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompStandardBandCh280.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompStandardBandCh280.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompStandardBandCh280.Location = new System.Drawing.Point(441, 219);
                  this.lblCompStandardBandCh280.Name = "lblCompStandardBandCh280";
                  this.lblCompStandardBandCh280.ReadOnly = true;
                  this.lblCompStandardBandCh280.Size = new System.Drawing.Size(100, 15);
                  this.lblCompStandardBandCh280.TabIndex = 112;
                  this.lblCompStandardBandCh280.TabStop = false;
                  this.lblCompStandardBandCh280.Text = "0.000";
                  this.lblCompStandardBandCh280.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompStandardBandCh270
                  // 
                  this.lblCompStandardBandCh270.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompStandardBandCh270.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompStandardBandCh270.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompStandardBandCh270.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompStandardBandCh270.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompStandardBandCh270.Location = new System.Drawing.Point(441, 198);
                  this.lblCompStandardBandCh270.Name = "lblCompStandardBandCh270";
                  this.lblCompStandardBandCh270.ReadOnly = true;
                  this.lblCompStandardBandCh270.Size = new System.Drawing.Size(100, 15);
                  this.lblCompStandardBandCh270.TabIndex = 113;
                  this.lblCompStandardBandCh270.TabStop = false;
                  this.lblCompStandardBandCh270.Text = "0.000";
                  this.lblCompStandardBandCh270.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompStandardBandCh290
                  // 
                  this.lblCompStandardBandCh290.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompStandardBandCh290.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompStandardBandCh290.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompStandardBandCh290.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompStandardBandCh290.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompStandardBandCh290.Location = new System.Drawing.Point(441, 240);
                  this.lblCompStandardBandCh290.Name = "lblCompStandardBandCh290";
                  this.lblCompStandardBandCh290.ReadOnly = true;
                  this.lblCompStandardBandCh290.Size = new System.Drawing.Size(100, 15);
                  this.lblCompStandardBandCh290.TabIndex = 114;
                  this.lblCompStandardBandCh290.TabStop = false;
                  this.lblCompStandardBandCh290.Text = "0.000";
                  this.lblCompStandardBandCh290.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompStandardBandCh2100
                  // 
                  this.lblCompStandardBandCh2100.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompStandardBandCh2100.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompStandardBandCh2100.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompStandardBandCh2100.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompStandardBandCh2100.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompStandardBandCh2100.Location = new System.Drawing.Point(441, 261);
                  this.lblCompStandardBandCh2100.Name = "lblCompStandardBandCh2100";
                  this.lblCompStandardBandCh2100.ReadOnly = true;
                  this.lblCompStandardBandCh2100.Size = new System.Drawing.Size(100, 15);
                  this.lblCompStandardBandCh2100.TabIndex = 115;
                  this.lblCompStandardBandCh2100.TabStop = false;
                  this.lblCompStandardBandCh2100.Text = "0.000";
                  this.lblCompStandardBandCh2100.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompAudioBandCh210
                  // 
                  this.lblCompAudioBandCh210.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompAudioBandCh210.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompAudioBandCh210.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompAudioBandCh210.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompAudioBandCh210.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompAudioBandCh210.Location = new System.Drawing.Point(780, 72);
                  this.lblCompAudioBandCh210.Name = "lblCompAudioBandCh210";
                  this.lblCompAudioBandCh210.ReadOnly = true;
                  this.lblCompAudioBandCh210.Size = new System.Drawing.Size(103, 15);
                  this.lblCompAudioBandCh210.TabIndex = 117;
                  this.lblCompAudioBandCh210.TabStop = false;
                  this.lblCompAudioBandCh210.Text = "0.000";
                  this.lblCompAudioBandCh210.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompAudioBandCh220
                  // 
                  this.lblCompAudioBandCh220.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompAudioBandCh220.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompAudioBandCh220.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompAudioBandCh220.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompAudioBandCh220.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompAudioBandCh220.Location = new System.Drawing.Point(780, 93);
                  this.lblCompAudioBandCh220.Name = "lblCompAudioBandCh220";
                  this.lblCompAudioBandCh220.ReadOnly = true;
                  this.lblCompAudioBandCh220.Size = new System.Drawing.Size(103, 15);
                  this.lblCompAudioBandCh220.TabIndex = 118;
                  this.lblCompAudioBandCh220.TabStop = false;
                  this.lblCompAudioBandCh220.Text = "0.000";
                  this.lblCompAudioBandCh220.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompAudioBandCh230
                  // 
                  this.lblCompAudioBandCh230.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompAudioBandCh230.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompAudioBandCh230.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompAudioBandCh230.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompAudioBandCh230.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompAudioBandCh230.Location = new System.Drawing.Point(780, 114);
                  this.lblCompAudioBandCh230.Name = "lblCompAudioBandCh230";
                  this.lblCompAudioBandCh230.ReadOnly = true;
                  this.lblCompAudioBandCh230.Size = new System.Drawing.Size(103, 15);
                  this.lblCompAudioBandCh230.TabIndex = 119;
                  this.lblCompAudioBandCh230.TabStop = false;
                  this.lblCompAudioBandCh230.Text = "0.000";
                  this.lblCompAudioBandCh230.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompAudioBandCh240
                  // 
                  this.lblCompAudioBandCh240.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompAudioBandCh240.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompAudioBandCh240.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompAudioBandCh240.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompAudioBandCh240.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompAudioBandCh240.Location = new System.Drawing.Point(780, 135);
                  this.lblCompAudioBandCh240.Name = "lblCompAudioBandCh240";
                  this.lblCompAudioBandCh240.ReadOnly = true;
                  this.lblCompAudioBandCh240.Size = new System.Drawing.Size(103, 15);
                  this.lblCompAudioBandCh240.TabIndex = 120;
                  this.lblCompAudioBandCh240.TabStop = false;
                  this.lblCompAudioBandCh240.Text = "0.000";
                  this.lblCompAudioBandCh240.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompAudioBandCh250
                  // 
                  this.lblCompAudioBandCh250.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompAudioBandCh250.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompAudioBandCh250.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompAudioBandCh250.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompAudioBandCh250.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompAudioBandCh250.Location = new System.Drawing.Point(780, 156);
                  this.lblCompAudioBandCh250.Name = "lblCompAudioBandCh250";
                  this.lblCompAudioBandCh250.ReadOnly = true;
                  this.lblCompAudioBandCh250.Size = new System.Drawing.Size(103, 15);
                  this.lblCompAudioBandCh250.TabIndex = 121;
                  this.lblCompAudioBandCh250.TabStop = false;
                  this.lblCompAudioBandCh250.Text = "0.000";
                  this.lblCompAudioBandCh250.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompAudioBandCh260
                  // 
                  this.lblCompAudioBandCh260.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompAudioBandCh260.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompAudioBandCh260.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompAudioBandCh260.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompAudioBandCh260.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompAudioBandCh260.Location = new System.Drawing.Point(780, 177);
                  this.lblCompAudioBandCh260.Name = "lblCompAudioBandCh260";
                  this.lblCompAudioBandCh260.ReadOnly = true;
                  this.lblCompAudioBandCh260.Size = new System.Drawing.Size(103, 15);
                  this.lblCompAudioBandCh260.TabIndex = 122;
                  this.lblCompAudioBandCh260.TabStop = false;
                  this.lblCompAudioBandCh260.Text = "0.000";
                  this.lblCompAudioBandCh260.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompAudioBandCh270
                  // 
                  this.lblCompAudioBandCh270.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompAudioBandCh270.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompAudioBandCh270.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompAudioBandCh270.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompAudioBandCh270.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompAudioBandCh270.Location = new System.Drawing.Point(780, 198);
                  this.lblCompAudioBandCh270.Name = "lblCompAudioBandCh270";
                  this.lblCompAudioBandCh270.ReadOnly = true;
                  this.lblCompAudioBandCh270.Size = new System.Drawing.Size(103, 15);
                  this.lblCompAudioBandCh270.TabIndex = 123;
                  this.lblCompAudioBandCh270.TabStop = false;
                  this.lblCompAudioBandCh270.Text = "0.000";
                  this.lblCompAudioBandCh270.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompAudioBandCh280
                  // 
                  this.lblCompAudioBandCh280.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompAudioBandCh280.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompAudioBandCh280.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompAudioBandCh280.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompAudioBandCh280.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompAudioBandCh280.Location = new System.Drawing.Point(780, 219);
                  this.lblCompAudioBandCh280.Name = "lblCompAudioBandCh280";
                  this.lblCompAudioBandCh280.ReadOnly = true;
                  this.lblCompAudioBandCh280.Size = new System.Drawing.Size(103, 15);
                  this.lblCompAudioBandCh280.TabIndex = 124;
                  this.lblCompAudioBandCh280.TabStop = false;
                  this.lblCompAudioBandCh280.Text = "0.000";
                  this.lblCompAudioBandCh280.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompAudioBandCh290
                  // 
                  this.lblCompAudioBandCh290.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompAudioBandCh290.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompAudioBandCh290.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompAudioBandCh290.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompAudioBandCh290.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompAudioBandCh290.Location = new System.Drawing.Point(780, 240);
                  this.lblCompAudioBandCh290.Name = "lblCompAudioBandCh290";
                  this.lblCompAudioBandCh290.ReadOnly = true;
                  this.lblCompAudioBandCh290.Size = new System.Drawing.Size(103, 15);
                  this.lblCompAudioBandCh290.TabIndex = 125;
                  this.lblCompAudioBandCh290.TabStop = false;
                  this.lblCompAudioBandCh290.Text = "0.000";
                  this.lblCompAudioBandCh290.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompAudioBandCh2100
                  // 
                  this.lblCompAudioBandCh2100.BackColor = System.Drawing.SystemColors.Control;
                  this.lblCompAudioBandCh2100.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.lblCompAudioBandCh2100.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompAudioBandCh2100.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.lblCompAudioBandCh2100.ForeColor = System.Drawing.SystemColors.WindowText;
                  this.lblCompAudioBandCh2100.Location = new System.Drawing.Point(780, 261);
                  this.lblCompAudioBandCh2100.Name = "lblCompAudioBandCh2100";
                  this.lblCompAudioBandCh2100.ReadOnly = true;
                  this.lblCompAudioBandCh2100.Size = new System.Drawing.Size(103, 15);
                  this.lblCompAudioBandCh2100.TabIndex = 126;
                  this.lblCompAudioBandCh2100.TabStop = false;
                  this.lblCompAudioBandCh2100.Text = "0.000";
                  this.lblCompAudioBandCh2100.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                  // 
                  // lblCompStandardBandCh2
                  // 
                  this.lblCompStandardBandCh2.AutoSize = true;
                  this.lblCompStandardBandCh2.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompStandardBandCh2.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblCompStandardBandCh2.Location = new System.Drawing.Point(441, 20);
                  this.lblCompStandardBandCh2.Name = "lblCompStandardBandCh2";
                  this.lblCompStandardBandCh2.Size = new System.Drawing.Size(100, 48);
                  this.lblCompStandardBandCh2.TabIndex = 127;
                  this.lblCompStandardBandCh2.Text = "Comp.\r\nStandard Band\r\ndbµV";
                  this.lblCompStandardBandCh2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblCompAudioBandCh2
                  // 
                  this.lblCompAudioBandCh2.AutoSize = true;
                  this.lblCompAudioBandCh2.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblCompAudioBandCh2.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                  this.lblCompAudioBandCh2.Location = new System.Drawing.Point(780, 20);
                  this.lblCompAudioBandCh2.Name = "lblCompAudioBandCh2";
                  this.lblCompAudioBandCh2.Size = new System.Drawing.Size(103, 48);
                  this.lblCompAudioBandCh2.TabIndex = 128;
                  this.lblCompAudioBandCh2.Text = "Comp.\r\nAudio Band\r\ndbµV";
                  this.lblCompAudioBandCh2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // lblChannel2
                  // 
                  this.lblChannel2.AutoSize = true;
                  tableLayoutPnlCalibrationCh2.SetColumnSpan(this.lblChannel2, 7);
                  this.lblChannel2.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.lblChannel2.Font = new System.Drawing.Font("Century Gothic", 11.25f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                  this.lblChannel2.Location = new System.Drawing.Point(4, 1);
                  this.lblChannel2.Name = "lblChannel2";
                  this.lblChannel2.Size = new System.Drawing.Size(879, 18);
                  this.lblChannel2.TabIndex = 129;
                  this.lblChannel2.Text = "Channel 2";
                  this.lblChannel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  // 
                  // btnInit
                  // 
                  this.btnInit.Anchor = System.Windows.Forms.AnchorStyles.None;
                  this.btnInit.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
                  this.btnInit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                  this.btnInit.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.btnInit.ForeColor = System.Drawing.Color.White;
                  this.btnInit.Location = new System.Drawing.Point(558, 495);
                  this.btnInit.Name = "btnInit";
                  this.btnInit.Size = new System.Drawing.Size(150, 30);
                  this.btnInit.TabIndex = 145;
                  this.btnInit.Text = "Functional test";
                  this.btnInit.UseVisualStyleBackColor = false;
                  this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
                  // 
                  // btnShowAdvancedFormCalib
                  // 
                  this.btnShowAdvancedFormCalib.Anchor = System.Windows.Forms.AnchorStyles.None;
                  this.btnShowAdvancedFormCalib.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
                  this.btnShowAdvancedFormCalib.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                  this.btnShowAdvancedFormCalib.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.btnShowAdvancedFormCalib.ForeColor = System.Drawing.Color.White;
                  this.btnShowAdvancedFormCalib.Location = new System.Drawing.Point(14, 495);
                  this.btnShowAdvancedFormCalib.Name = "btnShowAdvancedFormCalib";
                  this.btnShowAdvancedFormCalib.Size = new System.Drawing.Size(150, 30);
                  this.btnShowAdvancedFormCalib.TabIndex = 434;
                  this.btnShowAdvancedFormCalib.Text = "Show advanced form";
                  this.btnShowAdvancedFormCalib.UseVisualStyleBackColor = false;
                  this.btnShowAdvancedFormCalib.Click += new System.EventHandler(this.btnShowAdvancedForm_Click);
                  // 
                  // lineCalibrationTable
                  // 
                  this.lineCalibrationTable.BorderStyle = BorderStyle.FixedSingle;
                  this.lineCalibrationTable.Location = new System.Drawing.Point(16, 488);
                  this.lineCalibrationTable.Margin = new System.Windows.Forms.Padding(0);
                  this.lineCalibrationTable.Name = "lineCalibrationTable";
                  this.lineCalibrationTable.Size = new System.Drawing.Size(884, 1);
                  this.lineCalibrationTable.TabIndex = 430;
                  // 
                  // btnInitCalibrate
                  // 
                  this.btnInitCalibrate.Anchor = System.Windows.Forms.AnchorStyles.None;
                  this.btnInitCalibrate.BackColor = System.Drawing.Color.FromArgb(0, 99, 176);
                  this.btnInitCalibrate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                  this.btnInitCalibrate.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.btnInitCalibrate.ForeColor = System.Drawing.Color.White;
                  this.btnInitCalibrate.Location = new System.Drawing.Point(751, 495);
                  this.btnInitCalibrate.Name = "btnInitCalibrate";
                  this.btnInitCalibrate.Size = new System.Drawing.Size(150, 30);
                  this.btnInitCalibrate.TabIndex = 148;
                  this.btnInitCalibrate.Text = "Calibrate + FuncTest";
                  this.btnInitCalibrate.UseVisualStyleBackColor = false;
                  this.btnInitCalibrate.Click += new System.EventHandler(this.btnInitCalibration_Click);
                  // 
                  // ultraTabPageLog
                  // 
                  this.ultraTabPageLog.Controls.Add(this.txtLogBox);
                  this.ultraTabPageLog.Location = new System.Drawing.Point(1, 27);
                  this.ultraTabPageLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                  this.ultraTabPageLog.Name = "ultraTabPageLog";
                  this.ultraTabPageLog.Padding = new System.Windows.Forms.Padding(5);
                  this.ultraTabPageLog.Size = new System.Drawing.Size(1358, 166);
                  // 
                  // txtLogBox
                  // 
                  this.txtLogBox.BackColor = System.Drawing.Color.White;
                  this.txtLogBox.BorderStyle = BorderStyle.None;
                  this.txtLogBox.Dock = DockStyle.Fill;
                  this.txtLogBox.Font = new System.Drawing.Font("Century Gothic", 9F);
                  this.txtLogBox.Location = new System.Drawing.Point(5, 5);
                  this.txtLogBox.Margin = new System.Windows.Forms.Padding(6);
                  this.txtLogBox.Name = "txtLogBox";
                  this.txtLogBox.ReadOnly = true;
                  this.txtLogBox.Size = new System.Drawing.Size(1348, 156);
                  this.txtLogBox.TabIndex = 0;
                  this.txtLogBox.Text = "";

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
                  this.splitContainer1.Size = new System.Drawing.Size(1362, 770);
            }
    }
}
