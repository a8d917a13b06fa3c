namespace SDT270SerialCommunication
{
    partial class Form1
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
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.combo_SerialPorts = new System.Windows.Forms.ComboBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbl_Status = new System.Windows.Forms.Label();
            this.btn_Start = new System.Windows.Forms.Button();
            this.btn_Stop = new System.Windows.Forms.Button();
            this.btn_HaltBootup = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btn_IPChange = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(40, 113);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(685, 407);
            this.listBox1.TabIndex = 0;
            // 
            // combo_SerialPorts
            // 
            this.combo_SerialPorts.FormattingEnabled = true;
            this.combo_SerialPorts.Location = new System.Drawing.Point(40, 33);
            this.combo_SerialPorts.Name = "combo_SerialPorts";
            this.combo_SerialPorts.Size = new System.Drawing.Size(89, 21);
            this.combo_SerialPorts.TabIndex = 12;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(40, 82);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(532, 12);
            this.progressBar1.TabIndex = 15;
            // 
            // lbl_Status
            // 
            this.lbl_Status.AutoSize = true;
            this.lbl_Status.Location = new System.Drawing.Point(37, 66);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(35, 13);
            this.lbl_Status.TabIndex = 16;
            this.lbl_Status.Text = "label1";
            // 
            // btn_Start
            // 
            this.btn_Start.Location = new System.Drawing.Point(146, 33);
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Size = new System.Drawing.Size(75, 23);
            this.btn_Start.TabIndex = 17;
            this.btn_Start.Text = "Start";
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // btn_Stop
            // 
            this.btn_Stop.Location = new System.Drawing.Point(227, 33);
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(75, 23);
            this.btn_Stop.TabIndex = 18;
            this.btn_Stop.Text = "Stop";
            this.btn_Stop.UseVisualStyleBackColor = true;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // btn_HaltBootup
            // 
            this.btn_HaltBootup.Location = new System.Drawing.Point(386, 33);
            this.btn_HaltBootup.Name = "btn_HaltBootup";
            this.btn_HaltBootup.Size = new System.Drawing.Size(85, 23);
            this.btn_HaltBootup.TabIndex = 19;
            this.btn_HaltBootup.Text = "Halt Bootup";
            this.btn_HaltBootup.UseVisualStyleBackColor = true;
            this.btn_HaltBootup.Click += new System.EventHandler(this.btn_HaltBootup_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(487, 33);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(85, 23);
            this.button1.TabIndex = 20;
            this.button1.Text = "System startup";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_IPChange
            // 
            this.btn_IPChange.Location = new System.Drawing.Point(590, 33);
            this.btn_IPChange.Name = "btn_IPChange";
            this.btn_IPChange.Size = new System.Drawing.Size(85, 23);
            this.btn_IPChange.TabIndex = 21;
            this.btn_IPChange.Text = "IP Change";
            this.btn_IPChange.UseVisualStyleBackColor = true;
            this.btn_IPChange.Click += new System.EventHandler(this.btn_IPChange_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 554);
            this.Controls.Add(this.btn_IPChange);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btn_HaltBootup);
            this.Controls.Add(this.btn_Stop);
            this.Controls.Add(this.btn_Start);
            this.Controls.Add(this.lbl_Status);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.combo_SerialPorts);
            this.Controls.Add(this.listBox1);
            this.Name = "btn_SystemStartup";
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.ComboBox combo_SerialPorts;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbl_Status;
        private System.Windows.Forms.Button btn_Start;
        private System.Windows.Forms.Button btn_Stop;
        private System.Windows.Forms.Button btn_HaltBootup;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btn_IPChange;
    }
}
