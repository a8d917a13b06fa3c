namespace AldeRen
{
    partial class StandardControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_LemoRed = new System.Windows.Forms.RadioButton();
            this.btn_LemoBlack = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_100dB = new System.Windows.Forms.RadioButton();
            this.btn_90dB = new System.Windows.Forms.RadioButton();
            this.btn_80dB = new System.Windows.Forms.RadioButton();
            this.btn_70dB = new System.Windows.Forms.RadioButton();
            this.btn_60dB = new System.Windows.Forms.RadioButton();
            this.btn_50dB = new System.Windows.Forms.RadioButton();
            this.btn_40dB = new System.Windows.Forms.RadioButton();
            this.btn_30dB = new System.Windows.Forms.RadioButton();
            this.btn_20dB = new System.Windows.Forms.RadioButton();
            this.btn_10dB = new System.Windows.Forms.RadioButton();
            this.btn_0dB = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btn_39k6Hz = new System.Windows.Forms.RadioButton();
            this.btn_1k2Hz = new System.Windows.Forms.RadioButton();
            this.btnExtended = new System.Windows.Forms.Button();
            this.btn_customFrequency = new System.Windows.Forms.RadioButton();
            this.txtCustomFrequency = new System.Windows.Forms.TextBox();
            this.Hz = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_LemoRed);
            this.groupBox1.Controls.Add(this.btn_LemoBlack);
            this.groupBox1.Location = new System.Drawing.Point(68, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(136, 115);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Output Signal";
            // 
            // btn_LemoRed
            // 
            this.btn_LemoRed.AutoSize = true;
            this.btn_LemoRed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_LemoRed.Location = new System.Drawing.Point(26, 74);
            this.btn_LemoRed.Name = "btn_LemoRed";
            this.btn_LemoRed.Size = new System.Drawing.Size(60, 24);
            this.btn_LemoRed.TabIndex = 1;
            this.btn_LemoRed.TabStop = true;
            this.btn_LemoRed.Text = "Red";
            this.btn_LemoRed.UseVisualStyleBackColor = true;
            this.btn_LemoRed.CheckedChanged += new System.EventHandler(this.btn_LemoRed_CheckedChanged);
            // 
            // btn_LemoBlack
            // 
            this.btn_LemoBlack.AutoSize = true;
            this.btn_LemoBlack.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_LemoBlack.Location = new System.Drawing.Point(26, 36);
            this.btn_LemoBlack.Name = "btn_LemoBlack";
            this.btn_LemoBlack.Size = new System.Drawing.Size(71, 24);
            this.btn_LemoBlack.TabIndex = 0;
            this.btn_LemoBlack.TabStop = true;
            this.btn_LemoBlack.Text = "Black";
            this.btn_LemoBlack.UseVisualStyleBackColor = true;
            this.btn_LemoBlack.CheckedChanged += new System.EventHandler(this.btn_LemoBlack_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_100dB);
            this.groupBox2.Controls.Add(this.btn_90dB);
            this.groupBox2.Controls.Add(this.btn_80dB);
            this.groupBox2.Controls.Add(this.btn_70dB);
            this.groupBox2.Controls.Add(this.btn_60dB);
            this.groupBox2.Controls.Add(this.btn_50dB);
            this.groupBox2.Controls.Add(this.btn_40dB);
            this.groupBox2.Controls.Add(this.btn_30dB);
            this.groupBox2.Controls.Add(this.btn_20dB);
            this.groupBox2.Controls.Add(this.btn_10dB);
            this.groupBox2.Controls.Add(this.btn_0dB);
            this.groupBox2.Location = new System.Drawing.Point(224, 38);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(136, 468);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Level";
            // 
            // btn_100dB
            // 
            this.btn_100dB.AutoSize = true;
            this.btn_100dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_100dB.Location = new System.Drawing.Point(26, 416);
            this.btn_100dB.Name = "btn_100dB";
            this.btn_100dB.Size = new System.Drawing.Size(84, 24);
            this.btn_100dB.TabIndex = 10;
            this.btn_100dB.TabStop = true;
            this.btn_100dB.Text = "100 dB";
            this.btn_100dB.UseVisualStyleBackColor = true;
            this.btn_100dB.CheckedChanged += new System.EventHandler(this.btn_100dB_CheckedChanged);
            // 
            // btn_90dB
            // 
            this.btn_90dB.AutoSize = true;
            this.btn_90dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_90dB.Location = new System.Drawing.Point(26, 378);
            this.btn_90dB.Name = "btn_90dB";
            this.btn_90dB.Size = new System.Drawing.Size(74, 24);
            this.btn_90dB.TabIndex = 9;
            this.btn_90dB.TabStop = true;
            this.btn_90dB.Text = "90 dB";
            this.btn_90dB.UseVisualStyleBackColor = true;
            this.btn_90dB.CheckedChanged += new System.EventHandler(this.btn_90dB_CheckedChanged);
            // 
            // btn_80dB
            // 
            this.btn_80dB.AutoSize = true;
            this.btn_80dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_80dB.Location = new System.Drawing.Point(26, 340);
            this.btn_80dB.Name = "btn_80dB";
            this.btn_80dB.Size = new System.Drawing.Size(74, 24);
            this.btn_80dB.TabIndex = 8;
            this.btn_80dB.TabStop = true;
            this.btn_80dB.Text = "80 dB";
            this.btn_80dB.UseVisualStyleBackColor = true;
            this.btn_80dB.CheckedChanged += new System.EventHandler(this.btn_80dB_CheckedChanged);
            // 
            // btn_70dB
            // 
            this.btn_70dB.AutoSize = true;
            this.btn_70dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_70dB.Location = new System.Drawing.Point(26, 302);
            this.btn_70dB.Name = "btn_70dB";
            this.btn_70dB.Size = new System.Drawing.Size(74, 24);
            this.btn_70dB.TabIndex = 7;
            this.btn_70dB.TabStop = true;
            this.btn_70dB.Text = "70 dB";
            this.btn_70dB.UseVisualStyleBackColor = true;
            this.btn_70dB.CheckedChanged += new System.EventHandler(this.btn_70dB_CheckedChanged);
            // 
            // btn_60dB
            // 
            this.btn_60dB.AutoSize = true;
            this.btn_60dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_60dB.Location = new System.Drawing.Point(26, 264);
            this.btn_60dB.Name = "btn_60dB";
            this.btn_60dB.Size = new System.Drawing.Size(74, 24);
            this.btn_60dB.TabIndex = 6;
            this.btn_60dB.TabStop = true;
            this.btn_60dB.Text = "60 dB";
            this.btn_60dB.UseVisualStyleBackColor = true;
            this.btn_60dB.CheckedChanged += new System.EventHandler(this.btn_60dB_CheckedChanged);
            // 
            // btn_50dB
            // 
            this.btn_50dB.AutoSize = true;
            this.btn_50dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_50dB.Location = new System.Drawing.Point(26, 226);
            this.btn_50dB.Name = "btn_50dB";
            this.btn_50dB.Size = new System.Drawing.Size(74, 24);
            this.btn_50dB.TabIndex = 5;
            this.btn_50dB.TabStop = true;
            this.btn_50dB.Text = "50 dB";
            this.btn_50dB.UseVisualStyleBackColor = true;
            this.btn_50dB.CheckedChanged += new System.EventHandler(this.btn_50dB_CheckedChanged);
            // 
            // btn_40dB
            // 
            this.btn_40dB.AutoSize = true;
            this.btn_40dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_40dB.Location = new System.Drawing.Point(26, 188);
            this.btn_40dB.Name = "btn_40dB";
            this.btn_40dB.Size = new System.Drawing.Size(74, 24);
            this.btn_40dB.TabIndex = 4;
            this.btn_40dB.TabStop = true;
            this.btn_40dB.Text = "40 dB";
            this.btn_40dB.UseVisualStyleBackColor = true;
            this.btn_40dB.CheckedChanged += new System.EventHandler(this.btn_40dB_CheckedChanged);
            // 
            // btn_30dB
            // 
            this.btn_30dB.AutoSize = true;
            this.btn_30dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_30dB.Location = new System.Drawing.Point(26, 150);
            this.btn_30dB.Name = "btn_30dB";
            this.btn_30dB.Size = new System.Drawing.Size(74, 24);
            this.btn_30dB.TabIndex = 3;
            this.btn_30dB.TabStop = true;
            this.btn_30dB.Text = "30 dB";
            this.btn_30dB.UseVisualStyleBackColor = true;
            this.btn_30dB.CheckedChanged += new System.EventHandler(this.btn_30dB_CheckedChanged);
            // 
            // btn_20dB
            // 
            this.btn_20dB.AutoSize = true;
            this.btn_20dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_20dB.Location = new System.Drawing.Point(26, 112);
            this.btn_20dB.Name = "btn_20dB";
            this.btn_20dB.Size = new System.Drawing.Size(74, 24);
            this.btn_20dB.TabIndex = 2;
            this.btn_20dB.TabStop = true;
            this.btn_20dB.Text = "20 dB";
            this.btn_20dB.UseVisualStyleBackColor = true;
            this.btn_20dB.CheckedChanged += new System.EventHandler(this.btn_20dB_CheckedChanged);
            // 
            // btn_10dB
            // 
            this.btn_10dB.AutoSize = true;
            this.btn_10dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_10dB.Location = new System.Drawing.Point(26, 74);
            this.btn_10dB.Name = "btn_10dB";
            this.btn_10dB.Size = new System.Drawing.Size(74, 24);
            this.btn_10dB.TabIndex = 1;
            this.btn_10dB.TabStop = true;
            this.btn_10dB.Text = "10 dB";
            this.btn_10dB.UseVisualStyleBackColor = true;
            this.btn_10dB.CheckedChanged += new System.EventHandler(this.btn_10dB_CheckedChanged);
            // 
            // btn_0dB
            // 
            this.btn_0dB.AutoSize = true;
            this.btn_0dB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_0dB.Location = new System.Drawing.Point(26, 36);
            this.btn_0dB.Name = "btn_0dB";
            this.btn_0dB.Size = new System.Drawing.Size(64, 24);
            this.btn_0dB.TabIndex = 0;
            this.btn_0dB.TabStop = true;
            this.btn_0dB.Text = "0 dB";
            this.btn_0dB.UseVisualStyleBackColor = true;
            this.btn_0dB.CheckedChanged += new System.EventHandler(this.btn_0dB_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.Hz);
            this.groupBox3.Controls.Add(this.txtCustomFrequency);
            this.groupBox3.Controls.Add(this.btn_customFrequency);
            this.groupBox3.Controls.Add(this.btn_39k6Hz);
            this.groupBox3.Controls.Add(this.btn_1k2Hz);
            this.groupBox3.Location = new System.Drawing.Point(378, 38);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(168, 154);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Frequency";
            // 
            // btn_39k6Hz
            // 
            this.btn_39k6Hz.AutoSize = true;
            this.btn_39k6Hz.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_39k6Hz.Location = new System.Drawing.Point(26, 74);
            this.btn_39k6Hz.Name = "btn_39k6Hz";
            this.btn_39k6Hz.Size = new System.Drawing.Size(98, 24);
            this.btn_39k6Hz.TabIndex = 1;
            this.btn_39k6Hz.TabStop = true;
            this.btn_39k6Hz.Text = "39.6 kHz";
            this.btn_39k6Hz.UseVisualStyleBackColor = true;
            this.btn_39k6Hz.CheckedChanged += new System.EventHandler(this.btn_39k6Hz_CheckedChanged);
            // 
            // btn_1k2Hz
            // 
            this.btn_1k2Hz.AutoSize = true;
            this.btn_1k2Hz.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_1k2Hz.Location = new System.Drawing.Point(26, 36);
            this.btn_1k2Hz.Name = "btn_1k2Hz";
            this.btn_1k2Hz.Size = new System.Drawing.Size(88, 24);
            this.btn_1k2Hz.TabIndex = 0;
            this.btn_1k2Hz.TabStop = true;
            this.btn_1k2Hz.Text = "1.2 kHz";
            this.btn_1k2Hz.UseVisualStyleBackColor = true;
            this.btn_1k2Hz.CheckedChanged += new System.EventHandler(this.btn_1k2Hz_CheckedChanged);
            // 
            // btnExtended
            // 
            this.btnExtended.Location = new System.Drawing.Point(600, 38);
            this.btnExtended.Name = "btnExtended";
            this.btnExtended.Size = new System.Drawing.Size(75, 23);
            this.btnExtended.TabIndex = 12;
            this.btnExtended.Text = "Extended";
            this.btnExtended.UseVisualStyleBackColor = true;
            this.btnExtended.Visible = false;
            // 
            // btn_customFrequency
            // 
            this.btn_customFrequency.AutoSize = true;
            this.btn_customFrequency.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_customFrequency.Location = new System.Drawing.Point(26, 113);
            this.btn_customFrequency.Name = "btn_customFrequency";
            this.btn_customFrequency.Size = new System.Drawing.Size(14, 13);
            this.btn_customFrequency.TabIndex = 2;
            this.btn_customFrequency.TabStop = true;
            this.btn_customFrequency.UseVisualStyleBackColor = true;
            this.btn_customFrequency.CheckedChanged += new System.EventHandler(this.btn_customFrequency_CheckedChanged);
            // 
            // txtCustomFrequency
            // 
            this.txtCustomFrequency.Location = new System.Drawing.Point(47, 110);
            this.txtCustomFrequency.Name = "txtCustomFrequency";
            this.txtCustomFrequency.Size = new System.Drawing.Size(58, 20);
            this.txtCustomFrequency.TabIndex = 3;
            this.txtCustomFrequency.Text = "1000";
            this.txtCustomFrequency.TextChanged += new System.EventHandler(this.txtCustomFrequency_TextChanged);
            // 
            // Hz
            // 
            this.Hz.AutoSize = true;
            this.Hz.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hz.Location = new System.Drawing.Point(106, 110);
            this.Hz.Name = "Hz";
            this.Hz.Size = new System.Drawing.Size(31, 20);
            this.Hz.TabIndex = 4;
            this.Hz.Text = "Hz";
            // 
            // StandardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExtended);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "StandardControl";
            this.Size = new System.Drawing.Size(800, 600);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton btn_LemoRed;
        private System.Windows.Forms.RadioButton btn_LemoBlack;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton btn_100dB;
        private System.Windows.Forms.RadioButton btn_90dB;
        private System.Windows.Forms.RadioButton btn_80dB;
        private System.Windows.Forms.RadioButton btn_70dB;
        private System.Windows.Forms.RadioButton btn_60dB;
        private System.Windows.Forms.RadioButton btn_50dB;
        private System.Windows.Forms.RadioButton btn_40dB;
        private System.Windows.Forms.RadioButton btn_30dB;
        private System.Windows.Forms.RadioButton btn_20dB;
        private System.Windows.Forms.RadioButton btn_10dB;
        private System.Windows.Forms.RadioButton btn_0dB;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton btn_39k6Hz;
        private System.Windows.Forms.RadioButton btn_1k2Hz;
        private System.Windows.Forms.Button btnExtended;
        private System.Windows.Forms.Label Hz;
        private System.Windows.Forms.TextBox txtCustomFrequency;
        private System.Windows.Forms.RadioButton btn_customFrequency;
    }
}
