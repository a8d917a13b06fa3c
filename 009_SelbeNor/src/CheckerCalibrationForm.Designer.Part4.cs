using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using SharedFormsClasses;
using System;
using System.Windows.Forms;

namespace SelbeNor
{
    partial class CheckerCalibrationForm
    {
        private void InitializeComponentPart4()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();

            this.lblExpectedValue70.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue70.Location = new System.Drawing.Point(306, 124);
            this.lblExpectedValue70.Name = "lblExpectedValue70";
            this.lblExpectedValue70.Size = new System.Drawing.Size(144, 17);
            this.lblExpectedValue70.TabIndex = 105;
            this.lblExpectedValue70.Text = "70";
            this.lblExpectedValue70.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValue76
            // 
            this.lblExpectedValue76.AutoSize = true;
            this.lblExpectedValue76.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValue76.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue76.Location = new System.Drawing.Point(306, 106);
            this.lblExpectedValue76.Name = "lblExpectedValue76";
            this.lblExpectedValue76.Size = new System.Drawing.Size(144, 17);
            this.lblExpectedValue76.TabIndex = 104;
            this.lblExpectedValue76.Text = "76";
            this.lblExpectedValue76.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValue82
            // 
            this.lblExpectedValue82.AutoSize = true;
            this.lblExpectedValue82.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValue82.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue82.Location = new System.Drawing.Point(306, 88);
            this.lblExpectedValue82.Name = "lblExpectedValue82";
            this.lblExpectedValue82.Size = new System.Drawing.Size(144, 17);
            this.lblExpectedValue82.TabIndex = 103;
            this.lblExpectedValue82.Text = "82";
            this.lblExpectedValue82.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValue88
            // 
            this.lblExpectedValue88.AutoSize = true;
            this.lblExpectedValue88.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValue88.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue88.Location = new System.Drawing.Point(306, 70);
            this.lblExpectedValue88.Name = "lblExpectedValue88";
            this.lblExpectedValue88.Size = new System.Drawing.Size(144, 17);
            this.lblExpectedValue88.TabIndex = 102;
            this.lblExpectedValue88.Text = "88";
            this.lblExpectedValue88.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValue94
            // 
            this.lblExpectedValue94.AutoSize = true;
            this.lblExpectedValue94.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValue94.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue94.Location = new System.Drawing.Point(306, 52);
            this.lblExpectedValue94.Name = "lblExpectedValue94";
            this.lblExpectedValue94.Size = new System.Drawing.Size(144, 17);
            this.lblExpectedValue94.TabIndex = 101;
            this.lblExpectedValue94.Text = "94";
            this.lblExpectedValue94.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValue100
            // 
            this.lblExpectedValue100.AutoSize = true;
            this.lblExpectedValue100.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValue100.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue100.Location = new System.Drawing.Point(306, 34);
            this.lblExpectedValue100.Name = "lblExpectedValue100";
            this.lblExpectedValue100.Size = new System.Drawing.Size(144, 17);
            this.lblExpectedValue100.TabIndex = 100;
            this.lblExpectedValue100.Text = "100";
            this.lblExpectedValue100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExpectedValue
            // 
            this.lblExpectedValue.AutoSize = true;
            this.lblExpectedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedValue.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpectedValue.Location = new System.Drawing.Point(306, 1);
            this.lblExpectedValue.Name = "lblExpectedValue";
            this.lblExpectedValue.Size = new System.Drawing.Size(144, 32);
            this.lblExpectedValue.TabIndex = 99;
            this.lblExpectedValue.Text = "Expected values\r\ndbµV";
            this.lblExpectedValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain
            // 
            this.lblGain.AutoSize = true;
            this.lblGain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.lblGain.Location = new System.Drawing.Point(4, 1);
            this.lblGain.Name = "lblGain";
            this.lblGain.Size = new System.Drawing.Size(144, 32);
            this.lblGain.TabIndex = 0;
            this.lblGain.Text = "Gain \r\ndbµV";
            this.lblGain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli
            // 
            this.lblAmpli.AutoSize = true;
            this.lblAmpli.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.lblAmpli.Location = new System.Drawing.Point(155, 1);
            this.lblAmpli.Name = "lblAmpli";
            this.lblAmpli.Size = new System.Drawing.Size(144, 32);
            this.lblAmpli.TabIndex = 1;
            this.lblAmpli.Text = "Ampli.\r\ndbµV";
            this.lblAmpli.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt
            // 
            this.lblBeforeInt.AutoSize = true;
            this.lblBeforeInt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.lblBeforeInt.Location = new System.Drawing.Point(608, 1);
            this.lblBeforeInt.Name = "lblBeforeInt";
            this.lblBeforeInt.Size = new System.Drawing.Size(144, 32);
            this.lblBeforeInt.TabIndex = 2;
            this.lblBeforeInt.Text = "Before intervention\r\ndbµV";
            this.lblBeforeInt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt
            // 
            this.lblAfterInt.AutoSize = true;
            this.lblAfterInt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.lblAfterInt.Location = new System.Drawing.Point(759, 1);
            this.lblAfterInt.Name = "lblAfterInt";
            this.lblAfterInt.Size = new System.Drawing.Size(149, 32);
            this.lblAfterInt.TabIndex = 3;
            this.lblAfterInt.Text = "After intervention \r\ndbµV";
            this.lblAfterInt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain0
            // 
            this.lblGain0.AutoSize = true;
            this.lblGain0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain0.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain0.Location = new System.Drawing.Point(4, 34);
            this.lblGain0.Name = "lblGain0";
            this.lblGain0.Size = new System.Drawing.Size(144, 17);
            this.lblGain0.TabIndex = 6;
            this.lblGain0.Text = "00";
            this.lblGain0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli0
            // 
            this.lblAmpli0.AutoSize = true;
            this.lblAmpli0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli0.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli0.Location = new System.Drawing.Point(155, 34);
            this.lblAmpli0.Name = "lblAmpli0";
            this.lblAmpli0.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli0.TabIndex = 7;
            this.lblAmpli0.Text = "00";
            this.lblAmpli0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt0
            // 
            this.lblBeforeInt0.AutoSize = true;
            this.lblBeforeInt0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt0.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt0.Location = new System.Drawing.Point(608, 34);
            this.lblBeforeInt0.Name = "lblBeforeInt0";
            this.lblBeforeInt0.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt0.TabIndex = 8;
            this.lblBeforeInt0.Text = "0.00";
            this.lblBeforeInt0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt0
            // 
            this.lblAfterInt0.AutoSize = true;
            this.lblAfterInt0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt0.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt0.Location = new System.Drawing.Point(759, 34);
            this.lblAfterInt0.Name = "lblAfterInt0";
            this.lblAfterInt0.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt0.TabIndex = 9;
            this.lblAfterInt0.Text = "0.00";
            this.lblAfterInt0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain6
            // 
            this.lblGain6.AutoSize = true;
            this.lblGain6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain6.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain6.Location = new System.Drawing.Point(4, 52);
            this.lblGain6.Name = "lblGain6";
            this.lblGain6.Size = new System.Drawing.Size(144, 17);
            this.lblGain6.TabIndex = 12;
            this.lblGain6.Text = "00";
            this.lblGain6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli6
            // 
            this.lblAmpli6.AutoSize = true;
            this.lblAmpli6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli6.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli6.Location = new System.Drawing.Point(155, 52);
            this.lblAmpli6.Name = "lblAmpli6";
            this.lblAmpli6.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli6.TabIndex = 13;
            this.lblAmpli6.Text = "06";
            this.lblAmpli6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt6
            // 
            this.lblBeforeInt6.AutoSize = true;
            this.lblBeforeInt6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt6.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt6.Location = new System.Drawing.Point(608, 52);
            this.lblBeforeInt6.Name = "lblBeforeInt6";
            this.lblBeforeInt6.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt6.TabIndex = 14;
            this.lblBeforeInt6.Text = "0.00";
            this.lblBeforeInt6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt6
            // 
            this.lblAfterInt6.AutoSize = true;
            this.lblAfterInt6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt6.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt6.Location = new System.Drawing.Point(759, 52);
            this.lblAfterInt6.Name = "lblAfterInt6";
            this.lblAfterInt6.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt6.TabIndex = 15;
            this.lblAfterInt6.Text = "0.00";
            this.lblAfterInt6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain12
            // 
            this.lblGain12.AutoSize = true;
            this.lblGain12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain12.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain12.Location = new System.Drawing.Point(4, 70);
            this.lblGain12.Name = "lblGain12";
            this.lblGain12.Size = new System.Drawing.Size(144, 17);
            this.lblGain12.TabIndex = 18;
            this.lblGain12.Text = "00";
            this.lblGain12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli12
            // 
            this.lblAmpli12.AutoSize = true;
            this.lblAmpli12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli12.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli12.Location = new System.Drawing.Point(155, 70);
            this.lblAmpli12.Name = "lblAmpli12";
            this.lblAmpli12.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli12.TabIndex = 19;
            this.lblAmpli12.Text = "12";
            this.lblAmpli12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt12
            // 
            this.lblBeforeInt12.AutoSize = true;
            this.lblBeforeInt12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt12.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt12.Location = new System.Drawing.Point(608, 70);
            this.lblBeforeInt12.Name = "lblBeforeInt12";
            this.lblBeforeInt12.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt12.TabIndex = 20;
            this.lblBeforeInt12.Text = "0.00";
            this.lblBeforeInt12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt12
            // 
            this.lblAfterInt12.AutoSize = true;
            this.lblAfterInt12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt12.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt12.Location = new System.Drawing.Point(759, 70);
            this.lblAfterInt12.Name = "lblAfterInt12";
            this.lblAfterInt12.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt12.TabIndex = 21;
            this.lblAfterInt12.Text = "0.00";
            this.lblAfterInt12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain18
            // 
            this.lblGain18.AutoSize = true;
            this.lblGain18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain18.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain18.Location = new System.Drawing.Point(4, 88);
            this.lblGain18.Name = "lblGain18";
            this.lblGain18.Size = new System.Drawing.Size(144, 17);
            this.lblGain18.TabIndex = 24;
            this.lblGain18.Text = "00";
            this.lblGain18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli18
            // 
            this.lblAmpli18.AutoSize = true;
            this.lblAmpli18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli18.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli18.Location = new System.Drawing.Point(155, 88);
            this.lblAmpli18.Name = "lblAmpli18";
            this.lblAmpli18.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli18.TabIndex = 25;
            this.lblAmpli18.Text = "18";
            this.lblAmpli18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt18
            // 
            this.lblBeforeInt18.AutoSize = true;
            this.lblBeforeInt18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt18.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt18.Location = new System.Drawing.Point(608, 88);
            this.lblBeforeInt18.Name = "lblBeforeInt18";
            this.lblBeforeInt18.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt18.TabIndex = 26;
            this.lblBeforeInt18.Text = "0.00";
            this.lblBeforeInt18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt18
            // 
            this.lblAfterInt18.AutoSize = true;
            this.lblAfterInt18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt18.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt18.Location = new System.Drawing.Point(759, 88);
            this.lblAfterInt18.Name = "lblAfterInt18";
            this.lblAfterInt18.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt18.TabIndex = 27;
            this.lblAfterInt18.Text = "0.00";
            this.lblAfterInt18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain24
            // 
            this.lblGain24.AutoSize = true;
            this.lblGain24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain24.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain24.Location = new System.Drawing.Point(4, 106);
            this.lblGain24.Name = "lblGain24";
            this.lblGain24.Size = new System.Drawing.Size(144, 17);
            this.lblGain24.TabIndex = 30;
            this.lblGain24.Text = "00";
            this.lblGain24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli24
            // 
            this.lblAmpli24.AutoSize = true;
            this.lblAmpli24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli24.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli24.Location = new System.Drawing.Point(155, 106);
            this.lblAmpli24.Name = "lblAmpli24";
            this.lblAmpli24.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli24.TabIndex = 31;
            this.lblAmpli24.Text = "24";
            this.lblAmpli24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt24
            // 
            this.lblBeforeInt24.AutoSize = true;
            this.lblBeforeInt24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt24.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt24.Location = new System.Drawing.Point(608, 106);
            this.lblBeforeInt24.Name = "lblBeforeInt24";
            this.lblBeforeInt24.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt24.TabIndex = 32;
            this.lblBeforeInt24.Text = "0.00";
            this.lblBeforeInt24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt24
            // 
            this.lblAfterInt24.AutoSize = true;
            this.lblAfterInt24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt24.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt24.Location = new System.Drawing.Point(759, 106);
            this.lblAfterInt24.Name = "lblAfterInt24";
            this.lblAfterInt24.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt24.TabIndex = 33;
            this.lblAfterInt24.Text = "0.00";
            this.lblAfterInt24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain30
            // 
            this.lblGain30.AutoSize = true;
            this.lblGain30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain30.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain30.Location = new System.Drawing.Point(4, 124);
            this.lblGain30.Name = "lblGain30";
            this.lblGain30.Size = new System.Drawing.Size(144, 17);
            this.lblGain30.TabIndex = 36;
            this.lblGain30.Text = "00";
            this.lblGain30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli30
            // 
            this.lblAmpli30.AutoSize = true;
            this.lblAmpli30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli30.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli30.Location = new System.Drawing.Point(155, 124);
            this.lblAmpli30.Name = "lblAmpli30";
            this.lblAmpli30.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli30.TabIndex = 37;
            this.lblAmpli30.Text = "30";
            this.lblAmpli30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt30
            // 
            this.lblBeforeInt30.AutoSize = true;
            this.lblBeforeInt30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt30.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt30.Location = new System.Drawing.Point(608, 124);
            this.lblBeforeInt30.Name = "lblBeforeInt30";
            this.lblBeforeInt30.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt30.TabIndex = 38;
            this.lblBeforeInt30.Text = "0.00";
            this.lblBeforeInt30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt30
            // 
            this.lblAfterInt30.AutoSize = true;
            this.lblAfterInt30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt30.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt30.Location = new System.Drawing.Point(759, 124);
            this.lblAfterInt30.Name = "lblAfterInt30";
            this.lblAfterInt30.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt30.TabIndex = 39;
            this.lblAfterInt30.Text = "0.00";
            this.lblAfterInt30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain36
            // 
            this.lblGain36.AutoSize = true;
            this.lblGain36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain36.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain36.Location = new System.Drawing.Point(4, 142);
            this.lblGain36.Name = "lblGain36";
            this.lblGain36.Size = new System.Drawing.Size(144, 17);
            this.lblGain36.TabIndex = 42;
            this.lblGain36.Text = "00";
            this.lblGain36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli36
            // 
            this.lblAmpli36.AutoSize = true;
            this.lblAmpli36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli36.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli36.Location = new System.Drawing.Point(155, 142);
            this.lblAmpli36.Name = "lblAmpli36";
            this.lblAmpli36.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli36.TabIndex = 43;
            this.lblAmpli36.Text = "36";
            this.lblAmpli36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt36
            // 
            this.lblBeforeInt36.AutoSize = true;
            this.lblBeforeInt36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt36.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt36.Location = new System.Drawing.Point(608, 142);
            this.lblBeforeInt36.Name = "lblBeforeInt36";
            this.lblBeforeInt36.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt36.TabIndex = 44;
            this.lblBeforeInt36.Text = "0.00";
            this.lblBeforeInt36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt36
            // 
            this.lblAfterInt36.AutoSize = true;
            this.lblAfterInt36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt36.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt36.Location = new System.Drawing.Point(759, 142);
            this.lblAfterInt36.Name = "lblAfterInt36";
            this.lblAfterInt36.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt36.TabIndex = 45;
            this.lblAfterInt36.Text = "0.00";
            this.lblAfterInt36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain42
            // 
            this.lblGain42.AutoSize = true;
            this.lblGain42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain42.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain42.Location = new System.Drawing.Point(4, 160);
            this.lblGain42.Name = "lblGain42";
            this.lblGain42.Size = new System.Drawing.Size(144, 17);
            this.lblGain42.TabIndex = 48;
            this.lblGain42.Text = "00";
            this.lblGain42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli42
            // 
            this.lblAmpli42.AutoSize = true;
            this.lblAmpli42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli42.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli42.Location = new System.Drawing.Point(155, 160);
            this.lblAmpli42.Name = "lblAmpli42";
            this.lblAmpli42.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli42.TabIndex = 49;
            this.lblAmpli42.Text = "42";
            this.lblAmpli42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt42
            // 
            this.lblBeforeInt42.AutoSize = true;
            this.lblBeforeInt42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt42.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt42.Location = new System.Drawing.Point(608, 160);
            this.lblBeforeInt42.Name = "lblBeforeInt42";
            this.lblBeforeInt42.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt42.TabIndex = 50;
            this.lblBeforeInt42.Text = "0.00";
            this.lblBeforeInt42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt42
            // 
            this.lblAfterInt42.AutoSize = true;
            this.lblAfterInt42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt42.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt42.Location = new System.Drawing.Point(759, 160);
            this.lblAfterInt42.Name = "lblAfterInt42";
            this.lblAfterInt42.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt42.TabIndex = 51;
            this.lblAfterInt42.Text = "0.00";
            this.lblAfterInt42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain48
            // 
            this.lblGain48.AutoSize = true;
            this.lblGain48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain48.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain48.Location = new System.Drawing.Point(4, 178);
            this.lblGain48.Name = "lblGain48";
            this.lblGain48.Size = new System.Drawing.Size(144, 17);
            this.lblGain48.TabIndex = 54;
            this.lblGain48.Text = "00";
            this.lblGain48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli48
            // 
            this.lblAmpli48.AutoSize = true;
            this.lblAmpli48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli48.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli48.Location = new System.Drawing.Point(155, 178);
            this.lblAmpli48.Name = "lblAmpli48";
            this.lblAmpli48.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli48.TabIndex = 55;
            this.lblAmpli48.Text = "48";
            this.lblAmpli48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt48
            // 
            this.lblBeforeInt48.AutoSize = true;
            this.lblBeforeInt48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt48.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt48.Location = new System.Drawing.Point(608, 178);
            this.lblBeforeInt48.Name = "lblBeforeInt48";
            this.lblBeforeInt48.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt48.TabIndex = 56;
            this.lblBeforeInt48.Text = "0.00";
            this.lblBeforeInt48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt48
            // 
            this.lblAfterInt48.AutoSize = true;
            this.lblAfterInt48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt48.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt48.Location = new System.Drawing.Point(759, 178);
            this.lblAfterInt48.Name = "lblAfterInt48";
            this.lblAfterInt48.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt48.TabIndex = 57;
            this.lblAfterInt48.Text = "0.00";
            this.lblAfterInt48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain54
            // 
            this.lblGain54.AutoSize = true;
            this.lblGain54.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain54.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain54.Location = new System.Drawing.Point(4, 196);
            this.lblGain54.Name = "lblGain54";
            this.lblGain54.Size = new System.Drawing.Size(144, 17);
            this.lblGain54.TabIndex = 60;
            this.lblGain54.Text = "00";
            this.lblGain54.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli54
            // 
            this.lblAmpli54.AutoSize = true;
            this.lblAmpli54.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli54.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli54.Location = new System.Drawing.Point(155, 196);
            this.lblAmpli54.Name = "lblAmpli54";
            this.lblAmpli54.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli54.TabIndex = 61;
            this.lblAmpli54.Text = "54";
            this.lblAmpli54.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt54
            // 
            this.lblBeforeInt54.AutoSize = true;
            this.lblBeforeInt54.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt54.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt54.Location = new System.Drawing.Point(608, 196);
            this.lblBeforeInt54.Name = "lblBeforeInt54";
            this.lblBeforeInt54.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt54.TabIndex = 62;
            this.lblBeforeInt54.Text = "0.00";
            this.lblBeforeInt54.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt54
            // 
            this.lblAfterInt54.AutoSize = true;
            this.lblAfterInt54.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt54.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt54.Location = new System.Drawing.Point(759, 196);
            this.lblAfterInt54.Name = "lblAfterInt54";
            this.lblAfterInt54.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt54.TabIndex = 63;
            this.lblAfterInt54.Text = "0.00";
            this.lblAfterInt54.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain60
            // 
            this.lblGain60.AutoSize = true;
            this.lblGain60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain60.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain60.Location = new System.Drawing.Point(4, 214);
            this.lblGain60.Name = "lblGain60";
            this.lblGain60.Size = new System.Drawing.Size(144, 17);
            this.lblGain60.TabIndex = 66;
            this.lblGain60.Text = "00";
            this.lblGain60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli60
            // 
            this.lblAmpli60.AutoSize = true;
            this.lblAmpli60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli60.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli60.Location = new System.Drawing.Point(155, 214);
            this.lblAmpli60.Name = "lblAmpli60";
            this.lblAmpli60.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli60.TabIndex = 67;
            this.lblAmpli60.Text = "60";
            this.lblAmpli60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt60
            // 
            this.lblBeforeInt60.AutoSize = true;
            this.lblBeforeInt60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt60.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt60.Location = new System.Drawing.Point(608, 214);
            this.lblBeforeInt60.Name = "lblBeforeInt60";
            this.lblBeforeInt60.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt60.TabIndex = 68;
            this.lblBeforeInt60.Text = "0.00";
            this.lblBeforeInt60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt60
            // 
            this.lblAfterInt60.AutoSize = true;
            this.lblAfterInt60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt60.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt60.Location = new System.Drawing.Point(759, 214);
            this.lblAfterInt60.Name = "lblAfterInt60";
            this.lblAfterInt60.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt60.TabIndex = 69;
            this.lblAfterInt60.Text = "0.00";
            this.lblAfterInt60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain66
            // 
            this.lblGain66.AutoSize = true;
            this.lblGain66.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain66.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblGain66.Location = new System.Drawing.Point(4, 232);
            this.lblGain66.Name = "lblGain66";
            this.lblGain66.Size = new System.Drawing.Size(144, 17);
            this.lblGain66.TabIndex = 72;
            this.lblGain66.Text = "00";
            this.lblGain66.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli66
            // 
            this.lblAmpli66.AutoSize = true;
            this.lblAmpli66.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli66.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli66.Location = new System.Drawing.Point(155, 232);
            this.lblAmpli66.Name = "lblAmpli66";
            this.lblAmpli66.Size = new System.Drawing.Size(144, 17);
            this.lblAmpli66.TabIndex = 73;
            this.lblAmpli66.Text = "66";
            this.lblAmpli66.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt66
            // 
            this.lblBeforeInt66.AutoSize = true;
            this.lblBeforeInt66.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt66.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblBeforeInt66.Location = new System.Drawing.Point(608, 232);
            this.lblBeforeInt66.Name = "lblBeforeInt66";
            this.lblBeforeInt66.Size = new System.Drawing.Size(144, 17);
            this.lblBeforeInt66.TabIndex = 74;
            this.lblBeforeInt66.Text = "0.00";
            this.lblBeforeInt66.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt66
            // 
            this.lblAfterInt66.AutoSize = true;
            this.lblAfterInt66.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt66.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.lblAfterInt66.Location = new System.Drawing.Point(759, 232);
            this.lblAfterInt66.Name = "lblAfterInt66";
            this.lblAfterInt66.Size = new System.Drawing.Size(149, 17);
            this.lblAfterInt66.TabIndex = 75;
            this.lblAfterInt66.Text = "0.00";
            this.lblAfterInt66.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGain72
            // 
            this.lblGain72.AutoSize = true;
            this.lblGain72.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGain72.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGain72.Location = new System.Drawing.Point(4, 250);
            this.lblGain72.Name = "lblGain72";
            this.lblGain72.Size = new System.Drawing.Size(144, 19);
            this.lblGain72.TabIndex = 78;
            this.lblGain72.Text = "00";
            this.lblGain72.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmpli72
            // 
            this.lblAmpli72.AutoSize = true;
            this.lblAmpli72.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmpli72.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmpli72.Location = new System.Drawing.Point(155, 250);
            this.lblAmpli72.Name = "lblAmpli72";
            this.lblAmpli72.Size = new System.Drawing.Size(144, 19);
            this.lblAmpli72.TabIndex = 79;
            this.lblAmpli72.Text = "72";
            this.lblAmpli72.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeInt72
            // 
            this.lblBeforeInt72.AutoSize = true;
            this.lblBeforeInt72.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBeforeInt72.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBeforeInt72.Location = new System.Drawing.Point(608, 250);
            this.lblBeforeInt72.Name = "lblBeforeInt72";
            this.lblBeforeInt72.Size = new System.Drawing.Size(144, 19);
            this.lblBeforeInt72.TabIndex = 80;
            this.lblBeforeInt72.Text = "0.00";
            this.lblBeforeInt72.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterInt72
            // 
            this.lblAfterInt72.AutoSize = true;
            this.lblAfterInt72.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfterInt72.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAfterInt72.Location = new System.Drawing.Point(759, 250);
            this.lblAfterInt72.Name = "lblAfterInt72";
            this.lblAfterInt72.Size = new System.Drawing.Size(149, 19);
            this.lblAfterInt72.TabIndex = 81;
            this.lblAfterInt72.Text = "0.00";
            this.lblAfterInt72.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // lblComp
            // 
            this.lblComp.AutoSize = true;
            this.lblComp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp.Location = new System.Drawing.Point(457, 1);
            this.lblComp.Name = "lblComp";
            this.lblComp.Size = new System.Drawing.Size(144, 32);
            this.lblComp.TabIndex = 84;
            this.lblComp.Text = "Compensation\r\ndbµV";
            this.lblComp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp0
            // 
            this.lblComp0.AutoSize = true;
            this.lblComp0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp0.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp0.Location = new System.Drawing.Point(457, 34);
            this.lblComp0.Name = "lblComp0";
            this.lblComp0.Size = new System.Drawing.Size(144, 17);
            this.lblComp0.TabIndex = 85;
            this.lblComp0.Text = "0.000";
            this.lblComp0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp6
            // 
            this.lblComp6.AutoSize = true;
            this.lblComp6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp6.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp6.Location = new System.Drawing.Point(457, 52);
            this.lblComp6.Name = "lblComp6";
            this.lblComp6.Size = new System.Drawing.Size(144, 17);
            this.lblComp6.TabIndex = 86;
            this.lblComp6.Text = "0.000";
            this.lblComp6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp12
            // 
            this.lblComp12.AutoSize = true;
            this.lblComp12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp12.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp12.Location = new System.Drawing.Point(457, 70);
            this.lblComp12.Name = "lblComp12";
            this.lblComp12.Size = new System.Drawing.Size(144, 17);
            this.lblComp12.TabIndex = 87;
            this.lblComp12.Text = "0.000";
            this.lblComp12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp18
            // 
            this.lblComp18.AutoSize = true;
            this.lblComp18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp18.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp18.Location = new System.Drawing.Point(457, 88);
            this.lblComp18.Name = "lblComp18";
            this.lblComp18.Size = new System.Drawing.Size(144, 17);
            this.lblComp18.TabIndex = 88;
            this.lblComp18.Text = "0.000";
            this.lblComp18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp24
            // 
            this.lblComp24.AutoSize = true;
            this.lblComp24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp24.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp24.Location = new System.Drawing.Point(457, 106);
            this.lblComp24.Name = "lblComp24";
            this.lblComp24.Size = new System.Drawing.Size(144, 17);
            this.lblComp24.TabIndex = 89;
            this.lblComp24.Text = "0.000";
            this.lblComp24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp30
            // 
            this.lblComp30.AutoSize = true;
            this.lblComp30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp30.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp30.Location = new System.Drawing.Point(457, 124);
            this.lblComp30.Name = "lblComp30";
            this.lblComp30.Size = new System.Drawing.Size(144, 17);
            this.lblComp30.TabIndex = 90;
            this.lblComp30.Text = "0.000";
            this.lblComp30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp36
            // 
            this.lblComp36.AutoSize = true;
            this.lblComp36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp36.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp36.Location = new System.Drawing.Point(457, 142);
            this.lblComp36.Name = "lblComp36";
            this.lblComp36.Size = new System.Drawing.Size(144, 17);
            this.lblComp36.TabIndex = 91;
            this.lblComp36.Text = "0.000";
            this.lblComp36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp42
            // 
            this.lblComp42.AutoSize = true;
            this.lblComp42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp42.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp42.Location = new System.Drawing.Point(457, 160);
            this.lblComp42.Name = "lblComp42";
            this.lblComp42.Size = new System.Drawing.Size(144, 17);
            this.lblComp42.TabIndex = 92;
            this.lblComp42.Text = "0.000";
            this.lblComp42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp48
            // 
            this.lblComp48.AutoSize = true;
            this.lblComp48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp48.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp48.Location = new System.Drawing.Point(457, 178);
            this.lblComp48.Name = "lblComp48";
            this.lblComp48.Size = new System.Drawing.Size(144, 17);
            this.lblComp48.TabIndex = 93;
            this.lblComp48.Text = "0.000";
            this.lblComp48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp54
            // 
            this.lblComp54.AutoSize = true;
            this.lblComp54.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp54.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp54.Location = new System.Drawing.Point(457, 196);
            this.lblComp54.Name = "lblComp54";
            this.lblComp54.Size = new System.Drawing.Size(144, 17);
            this.lblComp54.TabIndex = 94;
            this.lblComp54.Text = "0.000";
            this.lblComp54.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp60
            // 
            this.lblComp60.AutoSize = true;
            this.lblComp60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp60.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp60.Location = new System.Drawing.Point(457, 214);
            this.lblComp60.Name = "lblComp60";
            this.lblComp60.Size = new System.Drawing.Size(144, 17);
            this.lblComp60.TabIndex = 95;
            this.lblComp60.Text = "0.000";
            this.lblComp60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp66
            // 
            this.lblComp66.AutoSize = true;
            this.lblComp66.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp66.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp66.Location = new System.Drawing.Point(457, 232);
            this.lblComp66.Name = "lblComp66";
            this.lblComp66.Size = new System.Drawing.Size(144, 17);
            this.lblComp66.TabIndex = 96;
            this.lblComp66.Text = "0.000";
            this.lblComp66.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblComp72
            // 
            this.lblComp72.AutoSize = true;
            this.lblComp72.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComp72.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComp72.Location = new System.Drawing.Point(457, 250);
            this.lblComp72.Name = "lblComp72";
            this.lblComp72.Size = new System.Drawing.Size(144, 19);
            this.lblComp72.TabIndex = 97;
            this.lblComp72.Text = "0.000";
            this.lblComp72.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // label109
            // 
            this.label109.AutoSize = true;
            this.label109.BackColor = System.Drawing.SystemColors.Control;
            this.label109.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.label109.Location = new System.Drawing.Point(13, 355);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(249, 16);
            this.label109.TabIndex = 434;
            this.label109.Text = "Calibration includes update of the device";
            // 
            // buttonCalib
            // 
            this.buttonCalib.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.buttonCalib.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonCalib.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCalib.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.buttonCalib.ForeColor = System.Drawing.Color.White;
            this.buttonCalib.Location = new System.Drawing.Point(710, 347);
            this.buttonCalib.Margin = new System.Windows.Forms.Padding(1);
            this.buttonCalib.Name = "buttonCalib";
            this.buttonCalib.Size = new System.Drawing.Size(218, 33);
            this.buttonCalib.TabIndex = 431;
            this.buttonCalib.Text = "Start Calibration";
            this.buttonCalib.UseCompatibleTextRendering = true;
            this.buttonCalib.UseVisualStyleBackColor = false;
            this.buttonCalib.Click += new System.EventHandler(this.buttonCalib_Click);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Location = new System.Drawing.Point(16, 339);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(912, 1);
            this.panel4.TabIndex = 430;
            // 
            // ultraTabPageActions
            // 
            this.ultraTabPageActions.Controls.Add(this.tableLayoutAction);
            this.ultraTabPageActions.Location = new System.Drawing.Point(1, 27);
            this.ultraTabPageActions.Name = "ultraTabPageActions";
            this.ultraTabPageActions.Size = new System.Drawing.Size(1355, 520);
            // 
            // tableLayoutAction
            // 
            this.tableLayoutAction.AutoScroll = true;
            this.tableLayoutAction.AutoScrollMinSize = new System.Drawing.Size(984, 151);
            this.tableLayoutAction.BackColor = System.Drawing.Color.White;
            this.tableLayoutAction.ColumnCount = 1;
            this.tableLayoutAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutAction.Controls.Add(this.gbGARRALIAActions, 0, 0);
            this.tableLayoutAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutAction.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutAction.Name = "tableLayoutAction";
            this.tableLayoutAction.Padding = new System.Windows.Forms.Padding(4);
            this.tableLayoutAction.RowCount = 2;
            this.tableLayoutAction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutAction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutAction.Size = new System.Drawing.Size(1355, 520);
            this.tableLayoutAction.TabIndex = 3;
            // 
            // gbGARRALIAActions
            // 
            this.gbGARRALIAActions.Anchor = System.Windows.Forms.AnchorStyles.None;

            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.Color.Red;
            appearance1.BorderColor2 = System.Drawing.Color.Red;
            appearance1.BorderColor3DBase = System.Drawing.Color.Red;
            this.gbGARRALIAActions.Appearance = appearance1;
            this.gbGARRALIAActions.BorderStyle = ((Infragistics.Win.Misc.GroupBoxBorderStyle)(12));
            appearance8.BackColor = System.Drawing.SystemColors.Control;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            this.gbGARRALIAActions.ContentAreaAppearance = appearance8;
            this.gbGARRALIAActions.Controls.Add(this.cbForceUpdate);
            this.gbGARRALIAActions.Controls.Add(this.cbUpdate);
            this.gbGARRALIAActions.Controls.Add(this.panel2);
            this.gbGARRALIAActions.Controls.Add(this.bStart);
            this.gbGARRALIAActions.Controls.Add(this.cbCalibrationTest);
            this.gbGARRALIAActions.Font = new System.Drawing.Font("Century Gothic", 12F);
            appearance48.BackColor = System.Drawing.Color.White;
            appearance48.BackColor2 = System.Drawing.Color.White;
            this.gbGARRALIAActions.HeaderAppearance = appearance48;
            this.gbGARRALIAActions.HeaderPosition = ((Infragistics.Win.Misc.GroupBoxHeaderPosition)(3));
            this.gbGARRALIAActions.Location = new System.Drawing.Point(206, 7);
            this.gbGARRALIAActions.MinimumSize = new System.Drawing.Size(943, 114);
            this.gbGARRALIAActions.Name = "gbGARRALIAActions";
            this.gbGARRALIAActions.Size = new System.Drawing.Size(943, 123);
            this.gbGARRALIAActions.TabIndex = 2;
            this.gbGARRALIAActions.Text = "Actions (GARRALIA Only)";
            // 
            // cbForceUpdate
            // 
            this.cbForceUpdate.AutoSize = true;
            this.cbForceUpdate.BackColor = System.Drawing.Color.Transparent;
            this.cbForceUpdate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.cbForceUpdate.Location = new System.Drawing.Point(174, 39);
            this.cbForceUpdate.Name = "cbForceUpdate";
            this.cbForceUpdate.Size = new System.Drawing.Size(164, 20);
            this.cbForceUpdate.TabIndex = 1;
            this.cbForceUpdate.Text = "Force Firmware Update";
            this.cbForceUpdate.UseVisualStyleBackColor = false;
            this.cbForceUpdate.CheckedChanged += new System.EventHandler(this.Update_Checked);
            // 
            // cbUpdate
            // 
            this.cbUpdate.AutoSize = true;
            this.cbUpdate.BackColor = System.Drawing.Color.Transparent;
            this.cbUpdate.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.cbUpdate.Location = new System.Drawing.Point(13, 39);
            this.cbUpdate.Name = "cbUpdate";
            this.cbUpdate.Size = new System.Drawing.Size(127, 20);
            this.cbUpdate.TabIndex = 0;
            this.cbUpdate.Text = "Firmware Update";
            this.cbUpdate.UseVisualStyleBackColor = false;
            this.cbUpdate.CheckedChanged += new System.EventHandler(this.Update_Checked);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(12, 70);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(918, 1);
            this.panel2.TabIndex = 430;
            // 
            // bStart
            // 
            this.bStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bStart.AutoSize = true;
            this.bStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.bStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bStart.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.bStart.ForeColor = System.Drawing.Color.White;
            this.bStart.Location = new System.Drawing.Point(728, 79);
            this.bStart.Name = "bStart";
            this.bStart.Size = new System.Drawing.Size(203, 32);
            this.bStart.TabIndex = 3;
            this.bStart.Text = "Start (free of charge)";
            this.bStart.UseVisualStyleBackColor = false;
            this.bStart.Click += new System.EventHandler(this.bStart_Click);
            // 
            // cbCalibrationTest
            // 
            this.cbCalibrationTest.AutoSize = true;
            this.cbCalibrationTest.BackColor = System.Drawing.Color.Transparent;
            this.cbCalibrationTest.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.cbCalibrationTest.Location = new System.Drawing.Point(372, 39);
            this.cbCalibrationTest.Name = "cbCalibrationTest";
            this.cbCalibrationTest.Size = new System.Drawing.Size(116, 20);
            this.cbCalibrationTest.TabIndex = 2;
            this.cbCalibrationTest.Text = "Calibration Test";
            this.cbCalibrationTest.UseVisualStyleBackColor = false;
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.tboxLog);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(1, 27);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Padding = new System.Windows.Forms.Padding(5);
            this.ultraTabPageControl4.Size = new System.Drawing.Size(1356, 166);
            // 
            // tboxLog
            // 
            this.tboxLog.BackColor = System.Drawing.Color.White;
            this.tboxLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tboxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tboxLog.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.tboxLog.Location = new System.Drawing.Point(5, 5);
            this.tboxLog.Margin = new System.Windows.Forms.Padding(5);
            this.tboxLog.Name = "tboxLog";
            this.tboxLog.ReadOnly = true;
            this.tboxLog.Size = new System.Drawing.Size(1346, 156);
            this.tboxLog.TabIndex = 0;
            this.tboxLog.Text = "";
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.ForeColor = System.Drawing.SystemColors.Control;
            this.progressBar1.Location = new System.Drawing.Point(1, 816);
            this.progressBar1.MarqueeAnimationSpeed = 1;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(1360, 10);
            this.progressBar1.Step = 25;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 144;
            this.progressBar1.Visible = false;
            // 
            // splitContainerCenterLog
            // 
            this.splitContainerCenterLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerCenterLog.Location = new System.Drawing.Point(1, 58);
            this.splitContainerCenterLog.Name = "splitContainerCenterLog";
            this.splitContainerCenterLog.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerCenterLog.Panel1
            // 
            this.splitContainerCenterLog.Panel1.Controls.Add(this.ultraTabControlCenter);
            this.splitContainerCenterLog.Panel1.Padding = new System.Windows.Forms.Padding(1, 7, 0, 0);
            this.splitContainerCenterLog.Panel1MinSize = 100;
            // 
            // splitContainerCenterLog.Panel2
            // 
            this.splitContainerCenterLog.Panel2.Controls.Add(this.tabControlLog);
            this.splitContainerCenterLog.Panel2MinSize = 100;
            this.splitContainerCenterLog.Size = new System.Drawing.Size(1360, 758);
            this.splitContainerCenterLog.SplitterDistance = 557;
            this.splitContainerCenterLog.SplitterWidth = 5;
            this.splitContainerCenterLog.TabIndex = 191;
            this.splitContainerCenterLog.TabStop = false;
            // 
            // ultraTabControlCenter
            // 
            this.ultraTabControlCenter.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageControlConnection);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageControlEquInfo);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageControlCalibration);
            this.ultraTabControlCenter.Controls.Add(this.ultraTabPageActions);
            this.ultraTabControlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControlCenter.Font = new System.Drawing.Font("Century Gothic", 11.25F);
            this.ultraTabControlCenter.Location = new System.Drawing.Point(1, 7);
            this.ultraTabControlCenter.Name = "ultraTabControlCenter";
            this.ultraTabControlCenter.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlCenter.Size = new System.Drawing.Size(1359, 550);
            this.ultraTabControlCenter.TabIndex = 0;
            ultraTab1.Key = "Connection";
            ultraTab1.TabPage = this.ultraTabPageControlConnection;
            ultraTab1.Text = "Connection";
            ultraTab5.Key = "Equipment Info";
            ultraTab5.TabPage = this.ultraTabPageControlEquInfo;
            ultraTab5.Text = "Equipment Info";
            ultraTab5.Visible = false;
            ultraTab3.Key = "Calibration";
            ultraTab3.TabPage = this.ultraTabPageControlCalibration;
            ultraTab3.Text = "Calibration";
            ultraTab3.Visible = false;
            ultraTab6.Key = "Actions";
            ultraTab6.TabPage = this.ultraTabPageActions;
            ultraTab6.Text = "Actions";
            ultraTab6.Visible = false;
            this.ultraTabControlCenter.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab5,
            ultraTab3,
            ultraTab6});
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1355, 520);
            // 
            // tabControlLog
            // 
            this.tabControlLog.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tabControlLog.Controls.Add(this.ultraTabPageControl4);
            this.tabControlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLog.Font = new System.Drawing.Font("Century Gothic", 11.25F);
            this.tabControlLog.Location = new System.Drawing.Point(0, 0);
            this.tabControlLog.Name = "tabControlLog";
            this.tabControlLog.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tabControlLog.Size = new System.Drawing.Size(1360, 196);
            this.tabControlLog.TabIndex = 0;
            ultraTab7.TabPage = this.ultraTabPageControl4;
            ultraTab7.Text = "Log";
            this.tabControlLog.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab7});
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(1356, 166);
        }
    }
}
