namespace AldeRen
{
    partial class StressTestControl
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
            this.listBox_Log = new System.Windows.Forms.ListBox();
            this.btn_Start = new System.Windows.Forms.Button();
            this.btn_Stop = new System.Windows.Forms.Button();
            this.chk_ID = new System.Windows.Forms.CheckBox();
            this.chk_Attenuation = new System.Windows.Forms.CheckBox();
            this.chk_DDS = new System.Windows.Forms.CheckBox();
            this.chk_Channel = new System.Windows.Forms.CheckBox();
            this.btn_StartCalibration = new System.Windows.Forms.Button();
            this.btn_StopCalibration = new System.Windows.Forms.Button();
            this.combo_Keithley = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_StorePots = new System.Windows.Forms.Button();
            this.btn_ReadPots = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox_Log
            // 
            this.listBox_Log.FormattingEnabled = true;
            this.listBox_Log.Location = new System.Drawing.Point(31, 99);
            this.listBox_Log.Name = "listBox_Log";
            this.listBox_Log.Size = new System.Drawing.Size(713, 433);
            this.listBox_Log.TabIndex = 0;
            // 
            // btn_Start
            // 
            this.btn_Start.Location = new System.Drawing.Point(31, 31);
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Size = new System.Drawing.Size(75, 23);
            this.btn_Start.TabIndex = 1;
            this.btn_Start.Text = "Start";
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // btn_Stop
            // 
            this.btn_Stop.Location = new System.Drawing.Point(31, 60);
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(75, 23);
            this.btn_Stop.TabIndex = 2;
            this.btn_Stop.Text = "Stop";
            this.btn_Stop.UseVisualStyleBackColor = true;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // chk_ID
            // 
            this.chk_ID.AutoSize = true;
            this.chk_ID.Location = new System.Drawing.Point(169, 31);
            this.chk_ID.Name = "chk_ID";
            this.chk_ID.Size = new System.Drawing.Size(37, 17);
            this.chk_ID.TabIndex = 3;
            this.chk_ID.Text = "ID";
            this.chk_ID.UseVisualStyleBackColor = true;
            // 
            // chk_Attenuation
            // 
            this.chk_Attenuation.AutoSize = true;
            this.chk_Attenuation.Location = new System.Drawing.Point(169, 54);
            this.chk_Attenuation.Name = "chk_Attenuation";
            this.chk_Attenuation.Size = new System.Drawing.Size(80, 17);
            this.chk_Attenuation.TabIndex = 4;
            this.chk_Attenuation.Text = "Attenuation";
            this.chk_Attenuation.UseVisualStyleBackColor = true;
            // 
            // chk_DDS
            // 
            this.chk_DDS.AutoSize = true;
            this.chk_DDS.Location = new System.Drawing.Point(273, 31);
            this.chk_DDS.Name = "chk_DDS";
            this.chk_DDS.Size = new System.Drawing.Size(49, 17);
            this.chk_DDS.TabIndex = 5;
            this.chk_DDS.Text = "DDS";
            this.chk_DDS.UseVisualStyleBackColor = true;
            // 
            // chk_Channel
            // 
            this.chk_Channel.AutoSize = true;
            this.chk_Channel.Location = new System.Drawing.Point(273, 54);
            this.chk_Channel.Name = "chk_Channel";
            this.chk_Channel.Size = new System.Drawing.Size(65, 17);
            this.chk_Channel.TabIndex = 6;
            this.chk_Channel.Text = "Channel";
            this.chk_Channel.UseVisualStyleBackColor = true;
            // 
            // btn_StartCalibration
            // 
            this.btn_StartCalibration.Location = new System.Drawing.Point(418, 31);
            this.btn_StartCalibration.Name = "btn_StartCalibration";
            this.btn_StartCalibration.Size = new System.Drawing.Size(75, 23);
            this.btn_StartCalibration.TabIndex = 7;
            this.btn_StartCalibration.Text = "Start";
            this.btn_StartCalibration.UseVisualStyleBackColor = true;
            this.btn_StartCalibration.Click += new System.EventHandler(this.btn_StartCalibration_Click);
            // 
            // btn_StopCalibration
            // 
            this.btn_StopCalibration.Location = new System.Drawing.Point(418, 60);
            this.btn_StopCalibration.Name = "btn_StopCalibration";
            this.btn_StopCalibration.Size = new System.Drawing.Size(75, 23);
            this.btn_StopCalibration.TabIndex = 8;
            this.btn_StopCalibration.Text = "Stop";
            this.btn_StopCalibration.UseVisualStyleBackColor = true;
            this.btn_StopCalibration.Click += new System.EventHandler(this.btn_StopCalibration_Click);
            // 
            // combo_Keithley
            // 
            this.combo_Keithley.FormattingEnabled = true;
            this.combo_Keithley.Location = new System.Drawing.Point(571, 17);
            this.combo_Keithley.Name = "combo_Keithley";
            this.combo_Keithley.Size = new System.Drawing.Size(96, 21);
            this.combo_Keithley.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(518, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Keithley:";
            // 
            // btn_StorePots
            // 
            this.btn_StorePots.Location = new System.Drawing.Point(559, 54);
            this.btn_StorePots.Name = "btn_StorePots";
            this.btn_StorePots.Size = new System.Drawing.Size(75, 23);
            this.btn_StorePots.TabIndex = 11;
            this.btn_StorePots.Text = "Store";
            this.btn_StorePots.UseVisualStyleBackColor = true;
            this.btn_StorePots.Click += new System.EventHandler(this.btn_StorePots_Click);
            // 
            // btn_ReadPots
            // 
            this.btn_ReadPots.Location = new System.Drawing.Point(640, 54);
            this.btn_ReadPots.Name = "btn_ReadPots";
            this.btn_ReadPots.Size = new System.Drawing.Size(75, 23);
            this.btn_ReadPots.TabIndex = 12;
            this.btn_ReadPots.Text = "Read";
            this.btn_ReadPots.UseVisualStyleBackColor = true;
            this.btn_ReadPots.Click += new System.EventHandler(this.btn_ReadPots_Click);
            // 
            // StressTestControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_ReadPots);
            this.Controls.Add(this.btn_StorePots);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.combo_Keithley);
            this.Controls.Add(this.btn_StopCalibration);
            this.Controls.Add(this.btn_StartCalibration);
            this.Controls.Add(this.chk_Channel);
            this.Controls.Add(this.chk_DDS);
            this.Controls.Add(this.chk_Attenuation);
            this.Controls.Add(this.chk_ID);
            this.Controls.Add(this.btn_Stop);
            this.Controls.Add(this.btn_Start);
            this.Controls.Add(this.listBox_Log);
            this.Name = "StressTestControl";
            this.Size = new System.Drawing.Size(800, 600);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox listBox_Log;
        private System.Windows.Forms.Button btn_Start;
        private System.Windows.Forms.Button btn_Stop;
        private System.Windows.Forms.CheckBox chk_ID;
        private System.Windows.Forms.CheckBox chk_Attenuation;
        private System.Windows.Forms.CheckBox chk_DDS;
        private System.Windows.Forms.CheckBox chk_Channel;
        private System.Windows.Forms.Button btn_StartCalibration;
        private System.Windows.Forms.Button btn_StopCalibration;
        private System.Windows.Forms.ComboBox combo_Keithley;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_StorePots;
        private System.Windows.Forms.Button btn_ReadPots;
    }
}
