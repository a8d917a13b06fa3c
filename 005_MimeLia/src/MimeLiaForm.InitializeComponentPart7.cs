/*
 * Configures the top-bar buttons, status labels, and form events, then ends initialization and
 * resumes layouts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MimeLia
{
    public partial class MimeLiaForm : Form
    {
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MimeLiaForm));
            this.scanBtn.TabIndex = 2;
            this.scanBtn.Text = "Scan";
            this.scanBtn.UseVisualStyleBackColor = false;
            this.scanBtn.Visible = false;
            this.scanBtn.Click += new System.EventHandler(this.scanBtn_Click);
            // 
            // connectServerBtn
            // 
            this.connectServerBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.connectServerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.connectServerBtn.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connectServerBtn.ForeColor = System.Drawing.Color.White;
            this.connectServerBtn.Location = new System.Drawing.Point(190, 1);
            this.connectServerBtn.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.connectServerBtn.Name = "connectServerBtn";
            this.connectServerBtn.Size = new System.Drawing.Size(147, 26);
            this.connectServerBtn.TabIndex = 3;
            this.connectServerBtn.Text = BUTTON_SERVER_DISCONNECTED;
            this.connectServerBtn.UseVisualStyleBackColor = false;
            this.connectServerBtn.Click += new System.EventHandler(this.connectServerBtn_click);
            // 
            // connectBtn
            // 
            this.connectBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.connectBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.connectBtn.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connectBtn.ForeColor = System.Drawing.Color.White;
            this.connectBtn.Location = new System.Drawing.Point(352, 1);
            this.connectBtn.Margin = new System.Windows.Forms.Padding(10, 1, 15, 0);
            this.connectBtn.Name = "connectBtn";
            this.connectBtn.Size = new System.Drawing.Size(78, 26);
            this.connectBtn.TabIndex = 0;
            this.connectBtn.Text = "Connect";
            this.connectBtn.UseVisualStyleBackColor = false;
            this.connectBtn.Click += new System.EventHandler(this.ConnectBtn_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.SDT340StatusConnectionLbl);
            this.flowLayoutPanel1.Controls.Add(this.pbTopPanelSdt340Status);
            this.flowLayoutPanel1.Controls.Add(this.lblSDT340PcbNr);
            this.flowLayoutPanel1.Controls.Add(this.SDT340PcbNrLbl);
            this.flowLayoutPanel1.Controls.Add(this.lblSDT340Nr);
            this.flowLayoutPanel1.Controls.Add(this.SDT340EqNrLbl);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1061, 10);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(515, 24);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // SDT340StatusConnectionLbl
            // 
            this.SDT340StatusConnectionLbl.AutoSize = true;
            this.SDT340StatusConnectionLbl.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SDT340StatusConnectionLbl.Location = new System.Drawing.Point(3, 6);
            this.SDT340StatusConnectionLbl.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.SDT340StatusConnectionLbl.Name = "SDT340StatusConnectionLbl";
            this.SDT340StatusConnectionLbl.Size = new System.Drawing.Size(151, 17);
            this.SDT340StatusConnectionLbl.TabIndex = 447;
            this.SDT340StatusConnectionLbl.Text = "SDT340 not connected";
            // 
            // pbTopPanelSdt340Status
            // 
            this.pbTopPanelSdt340Status.BackColor = System.Drawing.Color.Transparent;
            this.pbTopPanelSdt340Status.Image = global::MimeLia.Properties.Resources.status_unchecked;
            this.pbTopPanelSdt340Status.Location = new System.Drawing.Point(154, 7);
            this.pbTopPanelSdt340Status.Margin = new System.Windows.Forms.Padding(0, 7, 5, 0);
            this.pbTopPanelSdt340Status.Name = "pbTopPanelSdt340Status";
            this.pbTopPanelSdt340Status.Size = new System.Drawing.Size(16, 16);
            this.pbTopPanelSdt340Status.TabIndex = 449;
            this.pbTopPanelSdt340Status.TabStop = false;
            // 
            // lblSDT340PcbNr
            // 
            this.lblSDT340PcbNr.AutoSize = true;
            this.lblSDT340PcbNr.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSDT340PcbNr.ForeColor = System.Drawing.Color.Black;
            this.lblSDT340PcbNr.Location = new System.Drawing.Point(181, 7);
            this.lblSDT340PcbNr.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.lblSDT340PcbNr.Name = "lblSDT340PcbNr";
            this.lblSDT340PcbNr.Size = new System.Drawing.Size(55, 17);
            this.lblSDT340PcbNr.TabIndex = 450;
            this.lblSDT340PcbNr.Text = "PCB n°:";
            this.lblSDT340PcbNr.Visible = false;
            // 
            // SDT340PcbNrLbl
            // 
            this.SDT340PcbNrLbl.BackColor = System.Drawing.Color.White;
            this.SDT340PcbNrLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SDT340PcbNrLbl.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SDT340PcbNrLbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SDT340PcbNrLbl.Location = new System.Drawing.Point(236, 7);
            this.SDT340PcbNrLbl.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.SDT340PcbNrLbl.Name = "SDT340PcbNrLbl";
            this.SDT340PcbNrLbl.ReadOnly = true;
            this.SDT340PcbNrLbl.Size = new System.Drawing.Size(87, 15);
            this.SDT340PcbNrLbl.TabIndex = 451;
            this.SDT340PcbNrLbl.TabStop = false;
            this.SDT340PcbNrLbl.Text = "-";
            this.SDT340PcbNrLbl.Visible = false;
            // 
            // lblSDT340Nr
            // 
            this.lblSDT340Nr.AutoSize = true;
            this.lblSDT340Nr.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSDT340Nr.ForeColor = System.Drawing.Color.Black;
            this.lblSDT340Nr.Location = new System.Drawing.Point(329, 7);
            this.lblSDT340Nr.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
            this.lblSDT340Nr.Name = "lblSDT340Nr";
            this.lblSDT340Nr.Size = new System.Drawing.Size(99, 17);
            this.lblSDT340Nr.TabIndex = 448;
            this.lblSDT340Nr.Text = "Equipment n°:";
            this.lblSDT340Nr.Visible = false;
            // 
            // SDT340EqNrLbl
            // 
            this.SDT340EqNrLbl.BackColor = System.Drawing.Color.White;
            this.SDT340EqNrLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SDT340EqNrLbl.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SDT340EqNrLbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SDT340EqNrLbl.Location = new System.Drawing.Point(428, 7);
            this.SDT340EqNrLbl.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.SDT340EqNrLbl.Name = "SDT340EqNrLbl";
            this.SDT340EqNrLbl.ReadOnly = true;
            this.SDT340EqNrLbl.Size = new System.Drawing.Size(87, 15);
            this.SDT340EqNrLbl.TabIndex = 446;
            this.SDT340EqNrLbl.TabStop = false;
            this.SDT340EqNrLbl.Text = "-";
            this.SDT340EqNrLbl.Visible = false;
            // 
            // MimeLiaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1362, 827);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ultraPanelTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MimeLiaForm";
            this.Text = "MimeLia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MimeLiaForm_Shown);
            this.ultraTabPageConnection.ResumeLayout(false);
            this.ultraTabPageConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLemoConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSinutestConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb340ConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadingSinutest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadingSDT340)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComPCWWW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComDevicePC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComSinutestDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComSinutestPC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSDTDeviceConnection)).EndInit();
            this.ultraTabPageEquipmentInfo.ResumeLayout(false);
            this.tableLayoutEquipInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbSinutestInfo)).EndInit();
            this.gbSinutestInfo.ResumeLayout(false);
            this.gbSinutestInfo.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.gbInitDevice)).EndInit();
            this.gbInitDevice.ResumeLayout(false);
            this.gbInitDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInitStatusInfo)).EndInit();
            this.gbInitStatusInfo.ResumeLayout(false);
            this.gbInitStatusInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSinuTestCalibratedStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLifetimeWarrantyStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceCalibratedStatusValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceRegisteredStausValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPcbRegisteredStausValue)).EndInit();
            this.ultraTabPageCalibration.ResumeLayout(false);
            this.tableLayoutPanelCalibration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFunctionnalTest)).EndInit();
            this.gbFunctionnalTest.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDealerActions)).EndInit();
            this.gbDealerActions.ResumeLayout(false);
            this.gbDealerActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbVerification)).EndInit();
            this.gbVerification.ResumeLayout(false);
            this.tableLayoutPnlVerification.ResumeLayout(false);
            this.tableLayoutPnlVerification.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCalibration)).EndInit();
            this.gbCalibration.ResumeLayout(false);
            this.gbCalibration.PerformLayout();
            this.tableLayoutPnlCalibration.ResumeLayout(false);
            this.tableLayoutPnlCalibration.PerformLayout();
            this.ultraTabPageActions.ResumeLayout(false);
            this.tableLayoutPanelActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbAdvancedAndUpdate)).EndInit();
            this.gbAdvancedAndUpdate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbAdvanced)).EndInit();
            this.gbAdvanced.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbUpdate)).EndInit();
            this.gbUpdate.ResumeLayout(false);
            this.gbUpdate.PerformLayout();
            this.ultraTabPageLog.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelSinuTestStatus)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTopPanelSdt340Status)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
