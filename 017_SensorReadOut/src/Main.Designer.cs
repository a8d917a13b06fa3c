namespace SensorReadout
{
    partial class Main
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSensor = new System.Windows.Forms.TabPage();
            this.tabTSonic1 = new System.Windows.Forms.TabPage();
            this.tabTSonic9 = new System.Windows.Forms.TabPage();
            this.tabCONMONSense = new System.Windows.Forms.TabPage();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabSensor);
            this.tabControl.Controls.Add(this.tabTSonic1);
            this.tabControl.Controls.Add(this.tabTSonic9);
            this.tabControl.Controls.Add(this.tabCONMONSense);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1008, 729);
            this.tabControl.TabIndex = 49;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabSensor
            // 
            this.tabSensor.BackColor = System.Drawing.Color.White;
            this.tabSensor.Location = new System.Drawing.Point(4, 22);
            this.tabSensor.Name = "tabSensor";
            this.tabSensor.Padding = new System.Windows.Forms.Padding(3);
            this.tabSensor.Size = new System.Drawing.Size(1000, 703);
            this.tabSensor.TabIndex = 2;
            this.tabSensor.Text = "Sensor";
            // 
            // tabTSonic1
            // 
            this.tabTSonic1.Location = new System.Drawing.Point(4, 22);
            this.tabTSonic1.Name = "tabTSonic1";
            this.tabTSonic1.Padding = new System.Windows.Forms.Padding(3);
            this.tabTSonic1.Size = new System.Drawing.Size(1000, 703);
            this.tabTSonic1.TabIndex = 3;
            this.tabTSonic1.Text = "T-Sonic1";
            this.tabTSonic1.UseVisualStyleBackColor = true;
            // 
            // tabTSonic9
            // 
            this.tabTSonic9.Location = new System.Drawing.Point(4, 22);
            this.tabTSonic9.Name = "tabTSonic9";
            this.tabTSonic9.Padding = new System.Windows.Forms.Padding(3);
            this.tabTSonic9.Size = new System.Drawing.Size(1000, 703);
            this.tabTSonic9.TabIndex = 4;
            this.tabTSonic9.Text = "T-Sonic9";
            this.tabTSonic9.UseVisualStyleBackColor = true;
            // 
            // tabCONMONSense
            // 
            this.tabCONMONSense.Location = new System.Drawing.Point(4, 22);
            this.tabCONMONSense.Name = "tabCONMONSense";
            this.tabCONMONSense.Padding = new System.Windows.Forms.Padding(3);
            this.tabCONMONSense.Size = new System.Drawing.Size(1000, 703);
            this.tabCONMONSense.TabIndex = 5;
            this.tabCONMONSense.Text = "CONMONSense";
            this.tabCONMONSense.UseVisualStyleBackColor = true;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.tabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "Main";
            this.Text = "Sensor Config";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Shown += new System.EventHandler(this.Main_Shown);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabSensor;
        private System.Windows.Forms.TabPage tabTSonic1;
        private System.Windows.Forms.TabPage tabTSonic9;
        private System.Windows.Forms.TabPage tabCONMONSense;
    }
}
