namespace SDT270SerialCommunication.SDT270SerialCom
{
    partial class ComLogForm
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
            this.LogBox = new System.Windows.Forms.RichTextBox();
            this.LbTxSecPackets = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.LbTxMinPackets = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.LbTxPackets = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LogBox
            // 
            this.LogBox.Location = new System.Drawing.Point(12, 12);
            this.LogBox.Name = "LogBox";
            this.LogBox.Size = new System.Drawing.Size(581, 376);
            this.LogBox.TabIndex = 0;
            this.LogBox.Text = "";
            // 
            // LbTxSecPackets
            // 
            this.LbTxSecPackets.AutoSize = true;
            this.LbTxSecPackets.Location = new System.Drawing.Point(102, 403);
            this.LbTxSecPackets.Name = "LbTxSecPackets";
            this.LbTxSecPackets.Size = new System.Drawing.Size(35, 13);
            this.LbTxSecPackets.TabIndex = 1;
            this.LbTxSecPackets.Text = "label1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 403);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Tx Packets Sec:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(243, 403);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Tx Packets Min:";
            // 
            // LbTxMinPackets
            // 
            this.LbTxMinPackets.AutoSize = true;
            this.LbTxMinPackets.Location = new System.Drawing.Point(333, 403);
            this.LbTxMinPackets.Name = "LbTxMinPackets";
            this.LbTxMinPackets.Size = new System.Drawing.Size(35, 13);
            this.LbTxMinPackets.TabIndex = 3;
            this.LbTxMinPackets.Text = "label1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(468, 403);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Total Tx Packet:";
            // 
            // LbTxPackets
            // 
            this.LbTxPackets.AutoSize = true;
            this.LbTxPackets.Location = new System.Drawing.Point(558, 403);
            this.LbTxPackets.Name = "LbTxPackets";
            this.LbTxPackets.Size = new System.Drawing.Size(35, 13);
            this.LbTxPackets.TabIndex = 5;
            this.LbTxPackets.Text = "label1";
            // 
            // ComLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 425);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.LbTxPackets);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.LbTxMinPackets);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LbTxSecPackets);
            this.Controls.Add(this.LogBox);
            this.Name = "ComLogForm";
            this.Text = "ComLogForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ComLogForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox LogBox;
        private System.Windows.Forms.Label LbTxSecPackets;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label LbTxMinPackets;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label LbTxPackets;
    }
}
