namespace KeithleyControl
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
            this.combo_SerialPorts = new System.Windows.Forms.ComboBox();
            this.btn_Open = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.btn_ReadID = new System.Windows.Forms.Button();
            this.btnReadACVoltage = new System.Windows.Forms.Button();
            this.btnReadCalibDateFrom = new System.Windows.Forms.Button();
            this.btnReadCalibDateTill = new System.Windows.Forms.Button();
            this.grpActions = new System.Windows.Forms.GroupBox();
            this.grpActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // combo_SerialPorts
            // 
            this.combo_SerialPorts.FormattingEnabled = true;
            this.combo_SerialPorts.Location = new System.Drawing.Point(32, 30);
            this.combo_SerialPorts.Name = "combo_SerialPorts";
            this.combo_SerialPorts.Size = new System.Drawing.Size(121, 21);
            this.combo_SerialPorts.TabIndex = 0;
            // 
            // btn_Open
            // 
            this.btn_Open.Location = new System.Drawing.Point(159, 28);
            this.btn_Open.Name = "btn_Open";
            this.btn_Open.Size = new System.Drawing.Size(75, 23);
            this.btn_Open.TabIndex = 1;
            this.btn_Open.Text = "Open";
            this.btn_Open.UseVisualStyleBackColor = true;
            this.btn_Open.Click += new System.EventHandler(this.btn_Open_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Location = new System.Drawing.Point(240, 28);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 23);
            this.btn_Close.TabIndex = 2;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // btn_ReadID
            // 
            this.btn_ReadID.Location = new System.Drawing.Point(15, 19);
            this.btn_ReadID.Name = "btn_ReadID";
            this.btn_ReadID.Size = new System.Drawing.Size(75, 23);
            this.btn_ReadID.TabIndex = 3;
            this.btn_ReadID.Text = "Read ID";
            this.btn_ReadID.UseVisualStyleBackColor = true;
            this.btn_ReadID.Click += new System.EventHandler(this.btn_ReadID_Click);
            // 
            // btnReadACVoltage
            // 
            this.btnReadACVoltage.Location = new System.Drawing.Point(15, 61);
            this.btnReadACVoltage.Name = "btnReadACVoltage";
            this.btnReadACVoltage.Size = new System.Drawing.Size(75, 35);
            this.btnReadACVoltage.TabIndex = 4;
            this.btnReadACVoltage.Text = "Read AC Voltage";
            this.btnReadACVoltage.UseVisualStyleBackColor = true;
            this.btnReadACVoltage.Click += new System.EventHandler(this.btnReadACVoltage_Click);
            // 
            // btnReadCalibDateFrom
            // 
            this.btnReadCalibDateFrom.Location = new System.Drawing.Point(15, 113);
            this.btnReadCalibDateFrom.Name = "btnReadCalibDateFrom";
            this.btnReadCalibDateFrom.Size = new System.Drawing.Size(75, 35);
            this.btnReadCalibDateFrom.TabIndex = 5;
            this.btnReadCalibDateFrom.Text = "Read Calib. Date";
            this.btnReadCalibDateFrom.UseVisualStyleBackColor = true;
            this.btnReadCalibDateFrom.Click += new System.EventHandler(this.btnReadCalibDateFrom_Click);
            // 
            // btnReadCalibDateTill
            // 
            this.btnReadCalibDateTill.Location = new System.Drawing.Point(96, 113);
            this.btnReadCalibDateTill.Name = "btnReadCalibDateTill";
            this.btnReadCalibDateTill.Size = new System.Drawing.Size(75, 35);
            this.btnReadCalibDateTill.TabIndex = 6;
            this.btnReadCalibDateTill.Text = "Read Calib. Due Date";
            this.btnReadCalibDateTill.UseVisualStyleBackColor = true;
            this.btnReadCalibDateTill.Click += new System.EventHandler(this.btnReadCalibDateTill_Click);
            // 
            // grpActions
            // 
            this.grpActions.Controls.Add(this.btn_ReadID);
            this.grpActions.Controls.Add(this.btnReadCalibDateTill);
            this.grpActions.Controls.Add(this.btnReadACVoltage);
            this.grpActions.Controls.Add(this.btnReadCalibDateFrom);
            this.grpActions.Location = new System.Drawing.Point(32, 69);
            this.grpActions.Name = "grpActions";
            this.grpActions.Size = new System.Drawing.Size(283, 192);
            this.grpActions.TabIndex = 7;
            this.grpActions.TabStop = false;
            this.grpActions.Text = "Actions";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 273);
            this.Controls.Add(this.grpActions);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Open);
            this.Controls.Add(this.combo_SerialPorts);
            this.Name = "MainForm";
            this.Text = "Form1";
            this.grpActions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox combo_SerialPorts;
        private System.Windows.Forms.Button btn_Open;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Button btn_ReadID;
        private System.Windows.Forms.Button btnReadACVoltage;
        private System.Windows.Forms.Button btnReadCalibDateFrom;
        private System.Windows.Forms.Button btnReadCalibDateTill;
        private System.Windows.Forms.GroupBox grpActions;
    }
}
