/*
 * Lays out the top bar's SinuTest and device selectors, status fields and connect buttons, then
 * sets form properties and resumes suspended layouts.
 */
using Infragistics.Win.UltraWinTabControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using Infragistics.Win;

namespace SelbeNor
{
    public partial class CheckerCalibrationForm : Form
    {
        private void InitializeComponentPart5()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CheckerCalibrationForm));
            // 
            // ultraPanelTop
            // 
            appearance1.BorderColor = Color.Gainsboro;
            this.ultraPanelTop.Appearance = appearance1;
            this.ultraPanelTop.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // ultraPanelTop.ClientArea
            // 
            this.ultraPanelTop.ClientArea.Controls.Add(this.panelPortCom);
            this.ultraPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanelTop.Location = new Point(1, 1);
            this.ultraPanelTop.Name = "ultraPanelTop";
            this.ultraPanelTop.Size = new Size(1360, 57);
            this.ultraPanelTop.TabIndex = 144;
            // 
            // panelPortCom
            // 
            this.panelPortCom.AutoScroll = true;
            this.panelPortCom.BackColor = Color.White;
            this.panelPortCom.Controls.Add(this.flowLayoutPanel1);
            this.panelPortCom.Controls.Add(this.flowLayoutPanel2);
            this.panelPortCom.Controls.Add(this.flowLayoutPanel3);
            this.panelPortCom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPortCom.Location = new Point(0, 0);
            this.panelPortCom.Name = "panelPortCom";
            this.panelPortCom.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelPortCom.Size = new Size(1358, 55);
            this.panelPortCom.TabIndex = 0;
            this.panelPortCom.WrapContents = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.lblTopPanelSinutest);
            this.flowLayoutPanel1.Controls.Add(this.cbSinuTest);
            this.flowLayoutPanel1.Controls.Add(this.labelSinutestConnected);
            this.flowLayoutPanel1.Controls.Add(this.pbTopPanelSinutestStatus);
            this.flowLayoutPanel1.Controls.Add(this.lblTopPanelSinuNotReco);
            this.flowLayoutPanel1.Controls.Add(this.lblCalibTillTopPanel);
            this.flowLayoutPanel1.Controls.Add(this.txtLblTopPanelSinutestCalibEndDt);
            this.flowLayoutPanel1.Controls.Add(this.pbTopPanelWarningSinuCalib);
            this.flowLayoutPanel1.Controls.Add(this.lblTopPanelEquipNoSinuTest);
            this.flowLayoutPanel1.Controls.Add(this.txtLblTopPanelSinutestEquNo);
            this.flowLayoutPanel1.Location = new Point(10, 10);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(918, 31);
            this.flowLayoutPanel1.TabIndex = 413;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // lblTopPanelSinutest
            // 
            this.lblTopPanelSinutest.AutoSize = true;
            this.lblTopPanelSinutest.Font = new Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTopPanelSinutest.Location = new Point(0, 6);
            this.lblTopPanelSinutest.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblTopPanelSinutest.Name = "lblTopPanelSinutest";
            this.lblTopPanelSinutest.Size = new Size(56, 17);
            this.lblTopPanelSinutest.TabIndex = 423;
            this.lblTopPanelSinutest.Text = "SinuTest";
            // 
            // cbSinuTest
            // 
            this.cbSinuTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSinuTest.Font = new Font("Century Gothic", 9F);
            this.cbSinuTest.FormattingEnabled = true;
            this.cbSinuTest.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cbSinuTest.Location = new Point(59, 3);
            this.cbSinuTest.Name = "cbSinuTest";
            this.cbSinuTest.Size = new Size(80, 25);
            this.cbSinuTest.TabIndex = 420;
            this.cbSinuTest.SelectionChangeCommitted += new EventHandler(this.cbSinuTest_SelectionChangeCommitted);
            // 
            // labelSinutestConnected
            // 
            this.labelSinutestConnected.AutoSize = true;
            this.labelSinutestConnected.Font = new Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinutestConnected.Location = new Point(145, 6);
            this.labelSinutestConnected.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.labelSinutestConnected.Name = "labelSinutestConnected";
            this.labelSinutestConnected.Size = new Size(105, 17);
            this.labelSinutestConnected.TabIndex = 424;
            this.labelSinutestConnected.Text = "not connected";
            // 
            // pbTopPanelSinutestStatus
            // 
            this.pbTopPanelSinutestStatus.BackColor = Color.Transparent;
            this.pbTopPanelSinutestStatus.Image = global::SelbeNor.Properties.Resources.status_unchecked;
            this.pbTopPanelSinutestStatus.Location = new Point(250, 6);
            this.pbTopPanelSinutestStatus.Margin = new System.Windows.Forms.Padding(0, 6, 20, 0);
            this.pbTopPanelSinutestStatus.Name = "pbTopPanelSinutestStatus";
            this.pbTopPanelSinutestStatus.Size = new Size(16, 16);
            this.pbTopPanelSinutestStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbTopPanelSinutestStatus.TabIndex = 421;
            this.pbTopPanelSinutestStatus.TabStop = false;
            // 
            // lblTopPanelSinuNotReco
            // 
            this.lblTopPanelSinuNotReco.AutoSize = true;
            this.lblTopPanelSinuNotReco.Font = new Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTopPanelSinuNotReco.ForeColor = Color.Black;
            this.lblTopPanelSinuNotReco.Location = new Point(291, 6);
            this.lblTopPanelSinuNotReco.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.lblTopPanelSinuNotReco.Name = "lblTopPanelSinuNotReco";
            this.lblTopPanelSinuNotReco.Size = new Size(265, 17);
            this.lblTopPanelSinuNotReco.TabIndex = 428;
            this.lblTopPanelSinuNotReco.Text = " Sinutest not recognized or not assigned";
            this.lblTopPanelSinuNotReco.Visible = false;
            // 
            // lblCalibTillTopPanel
            // 
            this.lblCalibTillTopPanel.AutoSize = true;
            this.lblCalibTillTopPanel.Font = new Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalibTillTopPanel.ForeColor = Color.Black;
            this.lblCalibTillTopPanel.Location = new Point(561, 6);
            this.lblCalibTillTopPanel.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.lblCalibTillTopPanel.Name = "lblCalibTillTopPanel";
            this.lblCalibTillTopPanel.Size = new Size(69, 17);
            this.lblCalibTillTopPanel.TabIndex = 425;
            this.lblCalibTillTopPanel.Text = "Calib. till:";
            this.lblCalibTillTopPanel.Visible = false;
            // 
            // txtLblTopPanelSinutestCalibEndDt
            // 
            this.txtLblTopPanelSinutestCalibEndDt.BackColor = Color.White;
            this.txtLblTopPanelSinutestCalibEndDt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblTopPanelSinutestCalibEndDt.Font = new Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblTopPanelSinutestCalibEndDt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblTopPanelSinutestCalibEndDt.Location = new Point(630, 6);
            this.txtLblTopPanelSinutestCalibEndDt.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.txtLblTopPanelSinutestCalibEndDt.Name = "txtLblTopPanelSinutestCalibEndDt";
            this.txtLblTopPanelSinutestCalibEndDt.ReadOnly = true;
            this.txtLblTopPanelSinutestCalibEndDt.Size = new Size(75, 15);
            this.txtLblTopPanelSinutestCalibEndDt.TabIndex = 427;
            this.txtLblTopPanelSinutestCalibEndDt.TabStop = false;
            this.txtLblTopPanelSinutestCalibEndDt.Text = "-";
            this.txtLblTopPanelSinutestCalibEndDt.Visible = false;
            // 
            // pbTopPanelWarningSinuCalib
            // 
            this.pbTopPanelWarningSinuCalib.BackColor = Color.Transparent;
            this.pbTopPanelWarningSinuCalib.Image = global::SelbeNor.Properties.Resources.warning;
            this.pbTopPanelWarningSinuCalib.Location = new Point(705, 6);
            this.pbTopPanelWarningSinuCalib.Margin = new System.Windows.Forms.Padding(0, 6, 20, 0);
            this.pbTopPanelWarningSinuCalib.Name = "pbTopPanelWarningSinuCalib";
            this.pbTopPanelWarningSinuCalib.Size = new Size(16, 16);
            this.pbTopPanelWarningSinuCalib.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbTopPanelWarningSinuCalib.TabIndex = 429;
            this.pbTopPanelWarningSinuCalib.TabStop = false;
            this.pbTopPanelWarningSinuCalib.Visible = false;
            // 
            // lblTopPanelEquipNoSinuTest
            // 
            this.lblTopPanelEquipNoSinuTest.AutoSize = true;
            this.lblTopPanelEquipNoSinuTest.Font = new Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTopPanelEquipNoSinuTest.ForeColor = Color.Black;
            this.lblTopPanelEquipNoSinuTest.Location = new Point(744, 6);
            this.lblTopPanelEquipNoSinuTest.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblTopPanelEquipNoSinuTest.Name = "lblTopPanelEquipNoSinuTest";
            this.lblTopPanelEquipNoSinuTest.Size = new Size(99, 17);
            this.lblTopPanelEquipNoSinuTest.TabIndex = 422;
            this.lblTopPanelEquipNoSinuTest.Text = "Equipment n°:";
            this.lblTopPanelEquipNoSinuTest.Visible = false;
            // 
            // txtLblTopPanelSinutestEquNo
            // 
            this.txtLblTopPanelSinutestEquNo.BackColor = Color.White;
            this.txtLblTopPanelSinutestEquNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblTopPanelSinutestEquNo.Font = new Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblTopPanelSinutestEquNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblTopPanelSinutestEquNo.Location = new Point(843, 6);
            this.txtLblTopPanelSinutestEquNo.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.txtLblTopPanelSinutestEquNo.Name = "txtLblTopPanelSinutestEquNo";
            this.txtLblTopPanelSinutestEquNo.ReadOnly = true;
            this.txtLblTopPanelSinutestEquNo.Size = new Size(75, 15);
            this.txtLblTopPanelSinutestEquNo.TabIndex = 426;
            this.txtLblTopPanelSinutestEquNo.TabStop = false;
            this.txtLblTopPanelSinutestEquNo.Text = "-";
            this.txtLblTopPanelSinutestEquNo.Visible = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.buttonDisconnect);
            this.flowLayoutPanel2.Controls.Add(this.buttonScan);
            this.flowLayoutPanel2.Controls.Add(this.buttonConnect);
            this.flowLayoutPanel2.Location = new Point(928, 10);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(340, 27);
            this.flowLayoutPanel2.TabIndex = 414;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.buttonDisconnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDisconnect.Font = new Font("Century Gothic", 9.75F);
            this.buttonDisconnect.ForeColor = Color.White;
            this.buttonDisconnect.Location = new Point(7, 1);
            this.buttonDisconnect.Margin = new System.Windows.Forms.Padding(7, 1, 15, 0);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new Size(94, 26);
            this.buttonDisconnect.TabIndex = 6;
            this.buttonDisconnect.Text = "Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = false;
            this.buttonDisconnect.Visible = false;
            this.buttonDisconnect.Click += new EventHandler(this.buttonDisconnect_Click);
            // 
            // buttonScan
            // 
            this.buttonScan.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.buttonScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonScan.Font = new Font("Century Gothic", 9.75F);
            this.buttonScan.ForeColor = Color.White;
            this.buttonScan.Location = new Point(131, 1);
            this.buttonScan.Margin = new System.Windows.Forms.Padding(15, 1, 7, 0);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new Size(94, 26);
            this.buttonScan.TabIndex = 5;
            this.buttonScan.Text = "Scan";
            this.buttonScan.UseVisualStyleBackColor = false;
            this.buttonScan.Visible = false;
            this.buttonScan.Click += new EventHandler(this.bScan_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.buttonConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConnect.Font = new Font("Century Gothic", 9.75F);
            this.buttonConnect.ForeColor = Color.White;
            this.buttonConnect.Location = new Point(247, 1);
            this.buttonConnect.Margin = new System.Windows.Forms.Padding(15, 1, 15, 0);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new Size(78, 26);
            this.buttonConnect.TabIndex = 4;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = false;
            this.buttonConnect.Click += new EventHandler(this.buttonConnect_Click);
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.Controls.Add(this.lblTopPanelGARRALIADevice);
            this.flowLayoutPanel3.Controls.Add(this.cbChecker);
            this.flowLayoutPanel3.Controls.Add(this.labelDeviceConnected);
            this.flowLayoutPanel3.Controls.Add(this.pbTopPanelDeviceStatus);
            this.flowLayoutPanel3.Controls.Add(this.lblTopPanelPcbNo);
            this.flowLayoutPanel3.Controls.Add(this.txtLblTopPanelPcbNoDevice);
            this.flowLayoutPanel3.Controls.Add(this.lblTopPanelEquipNo);
            this.flowLayoutPanel3.Controls.Add(this.txtLblTopPanelEquipmentNo);
            this.flowLayoutPanel3.Location = new Point(1268, 10);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new Size(623, 31);
            this.flowLayoutPanel3.TabIndex = 415;
            // 
            // lblTopPanelGARRALIADevice
            // 
            this.lblTopPanelGARRALIADevice.AutoSize = true;
            this.lblTopPanelGARRALIADevice.Font = new Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTopPanelGARRALIADevice.Location = new Point(3, 6);
            this.lblTopPanelGARRALIADevice.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblTopPanelGARRALIADevice.Name = "lblTopPanelGARRALIADevice";
            this.lblTopPanelGARRALIADevice.Size = new Size(78, 17);
            this.lblTopPanelGARRALIADevice.TabIndex = 417;
            this.lblTopPanelGARRALIADevice.Text = "GARRALIA Device";
            // 
            // cbChecker
            // 
            this.cbChecker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChecker.Font = new Font("Century Gothic", 9F);
            this.cbChecker.FormattingEnabled = true;
            this.cbChecker.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cbChecker.Location = new Point(84, 3);
            this.cbChecker.Name = "cbChecker";
            this.cbChecker.Size = new Size(80, 25);
            this.cbChecker.TabIndex = 413;
            this.cbChecker.SelectionChangeCommitted += new EventHandler(this.cbChecker_SelectionChangeCommitted);
            // 
            // labelDeviceConnected
            // 
            this.labelDeviceConnected.AutoSize = true;
            this.labelDeviceConnected.Font = new Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceConnected.Location = new Point(170, 6);
            this.labelDeviceConnected.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.labelDeviceConnected.Name = "labelDeviceConnected";
            this.labelDeviceConnected.Size = new Size(105, 17);
            this.labelDeviceConnected.TabIndex = 418;
            this.labelDeviceConnected.Text = "not connected";
            // 
            // pbTopPanelDeviceStatus
            // 
            this.pbTopPanelDeviceStatus.BackColor = Color.Transparent;
            this.pbTopPanelDeviceStatus.Image = global::SelbeNor.Properties.Resources.status_unchecked;
            this.pbTopPanelDeviceStatus.Location = new Point(275, 6);
            this.pbTopPanelDeviceStatus.Margin = new System.Windows.Forms.Padding(0, 6, 20, 0);
            this.pbTopPanelDeviceStatus.Name = "pbTopPanelDeviceStatus";
            this.pbTopPanelDeviceStatus.Size = new Size(16, 16);
            this.pbTopPanelDeviceStatus.TabIndex = 420;
            this.pbTopPanelDeviceStatus.TabStop = false;
            // 
            // lblTopPanelPcbNo
            // 
            this.lblTopPanelPcbNo.AutoSize = true;
            this.lblTopPanelPcbNo.Font = new Font("Century Gothic", 9.75F);
            this.lblTopPanelPcbNo.ForeColor = Color.Black;
            this.lblTopPanelPcbNo.Location = new Point(314, 6);
            this.lblTopPanelPcbNo.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblTopPanelPcbNo.Name = "lblTopPanelPcbNo";
            this.lblTopPanelPcbNo.Size = new Size(55, 17);
            this.lblTopPanelPcbNo.TabIndex = 416;
            this.lblTopPanelPcbNo.Text = "PCB n°:";
            this.lblTopPanelPcbNo.Visible = false;
            // 
            // txtLblTopPanelPcbNoDevice
            // 
            this.txtLblTopPanelPcbNoDevice.BackColor = Color.White;
            this.txtLblTopPanelPcbNoDevice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblTopPanelPcbNoDevice.Font = new Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblTopPanelPcbNoDevice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblTopPanelPcbNoDevice.Location = new Point(369, 6);
            this.txtLblTopPanelPcbNoDevice.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.txtLblTopPanelPcbNoDevice.Name = "txtLblTopPanelPcbNoDevice";
            this.txtLblTopPanelPcbNoDevice.ReadOnly = true;
            this.txtLblTopPanelPcbNoDevice.Size = new Size(75, 15);
            this.txtLblTopPanelPcbNoDevice.TabIndex = 414;
            this.txtLblTopPanelPcbNoDevice.TabStop = false;
            this.txtLblTopPanelPcbNoDevice.Text = "-";
            this.txtLblTopPanelPcbNoDevice.Visible = false;
            // 
            // lblTopPanelEquipNo
            // 
            this.lblTopPanelEquipNo.AutoSize = true;
            this.lblTopPanelEquipNo.Font = new Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTopPanelEquipNo.ForeColor = Color.Black;
            this.lblTopPanelEquipNo.Location = new Point(449, 6);
            this.lblTopPanelEquipNo.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.lblTopPanelEquipNo.Name = "lblTopPanelEquipNo";
            this.lblTopPanelEquipNo.Size = new Size(99, 17);
            this.lblTopPanelEquipNo.TabIndex = 419;
            this.lblTopPanelEquipNo.Text = "Equipment n°:";
            this.lblTopPanelEquipNo.Visible = false;
            // 
            // txtLblTopPanelEquipmentNo
            // 
            this.txtLblTopPanelEquipmentNo.BackColor = Color.White;
            this.txtLblTopPanelEquipmentNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLblTopPanelEquipmentNo.Font = new Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLblTopPanelEquipmentNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLblTopPanelEquipmentNo.Location = new Point(548, 6);
            this.txtLblTopPanelEquipmentNo.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.txtLblTopPanelEquipmentNo.Name = "txtLblTopPanelEquipmentNo";
            this.txtLblTopPanelEquipmentNo.ReadOnly = true;
            this.txtLblTopPanelEquipmentNo.Size = new Size(75, 15);
            this.txtLblTopPanelEquipmentNo.TabIndex = 415;
            this.txtLblTopPanelEquipmentNo.TabStop = false;
            this.txtLblTopPanelEquipmentNo.Text = "-";
            this.txtLblTopPanelEquipmentNo.Visible = false;
            // 
            // CheckerCalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new Size(1362, 827);
            this.Controls.Add(this.splitContainerCenterLog);
            this.Controls.Add(this.ultraPanelTop);
            this.Controls.Add(this.progressBar1);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CheckerCalibrationForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Text = "CheckerCalibration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CheckerCalibrationForm_FormClosed);
            this.Shown += new EventHandler(this.CheckerCalibrationForm_Shown);
            this.ultraTabPageControlConnection.ResumeLayout(false);
            this.ultraTabPageControlConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLemoConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSinutestConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheckerDeviceConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadingSinutest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadingChecker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picComSinutestDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picComDevicePC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picComPCWWW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picComSinutestPC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSinutestCheckerConnection)).EndInit();
            this.ultraTabPageControlEquInfo.ResumeLayout(false);
            this.tableLayoutEquipInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbInitCompanyInfo)).EndInit();
            this.gbInitCompanyInfo.ResumeLayout(false);
            this.gbInitCompanyInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitStatusInfo)).EndInit();
            this.gbInitStatusInfo.ResumeLayout(false);
            this.gbInitStatusInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLifetimeWarrantyStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSinutestCalibrationStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceCalibratedStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceRegisteredStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPcbRegisteredStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitExtranetInfo)).EndInit();
            this.gbInitExtranetInfo.ResumeLayout(false);
            this.gbInitExtranetInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitInfo)).EndInit();
            this.gbInitInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbInitPcbInfo)).EndInit();
            this.gbInitPcbInfo.ResumeLayout(false);
            this.gbInitPcbInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitDeviceInfo)).EndInit();
            this.gbInitDeviceInfo.ResumeLayout(false);
            this.gbInitDeviceInfo.PerformLayout();
            this.ultraTabPageControlCalibration.ResumeLayout(false);
            this.tableLayoutCalibration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbDealerActions)).EndInit();
            this.gbDealerActions.ResumeLayout(false);
            this.gbDealerActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCalibration)).EndInit();
            this.gbCalibration.ResumeLayout(false);
            this.gbCalibration.PerformLayout();
            this.tableLayoutPnlCalibration.ResumeLayout(false);
            this.tableLayoutPnlCalibration.PerformLayout();
            this.ultraTabPageActions.ResumeLayout(false);
            this.tableLayoutAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbGARRALIAActions)).EndInit();
            this.gbGARRALIAActions.ResumeLayout(false);
            this.gbGARRALIAActions.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.splitContainerCenterLog.Panel1.ResumeLayout(false);
            this.splitContainerCenterLog.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerCenterLog)).EndInit();
            this.splitContainerCenterLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCenter)).EndInit();
            this.ultraTabControlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLog)).EndInit();
            this.tabControlLog.ResumeLayout(false);
            this.ultraPanelTop.ClientArea.ResumeLayout(false);
            this.ultraPanelTop.ResumeLayout(false);
            this.panelPortCom.ResumeLayout(false);
            this.panelPortCom.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelSinutestStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelWarningSinuCalib)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelDeviceStatus)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
