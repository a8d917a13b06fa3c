namespace SDT270KeyUpload
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btn_USB = new System.Windows.Forms.RadioButton();
            this.btn_Custom = new System.Windows.Forms.RadioButton();
            this.txt_IPAddress = new System.Windows.Forms.TextBox();
            this.btn_UploadKey = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbl_Status = new System.Windows.Forms.Label();
            this.txt_KeyFilename = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_USB
            // 
            this.btn_USB.AutoSize = true;
            this.btn_USB.Location = new System.Drawing.Point(6, 11);
            this.btn_USB.Name = "btn_USB";
            this.btn_USB.Size = new System.Drawing.Size(47, 17);
            this.btn_USB.TabIndex = 0;
            this.btn_USB.Text = "USB";
            this.btn_USB.UseVisualStyleBackColor = true;
            // 
            // btn_Custom
            // 
            this.btn_Custom.AutoSize = true;
            this.btn_Custom.Checked = true;
            this.btn_Custom.Location = new System.Drawing.Point(6, 34);
            this.btn_Custom.Name = "btn_Custom";
            this.btn_Custom.Size = new System.Drawing.Size(60, 17);
            this.btn_Custom.TabIndex = 1;
            this.btn_Custom.TabStop = true;
            this.btn_Custom.Text = "Custom";
            this.btn_Custom.UseVisualStyleBackColor = true;
            // 
            // txt_IPAddress
            // 
            this.txt_IPAddress.Location = new System.Drawing.Point(69, 32);
            this.txt_IPAddress.Name = "txt_IPAddress";
            this.txt_IPAddress.Size = new System.Drawing.Size(100, 20);
            this.txt_IPAddress.TabIndex = 2;
            this.txt_IPAddress.Text = "192.168.1.107";
            // 
            // btn_UploadKey
            // 
            this.btn_UploadKey.Location = new System.Drawing.Point(413, 12);
            this.btn_UploadKey.Name = "btn_UploadKey";
            this.btn_UploadKey.Size = new System.Drawing.Size(87, 39);
            this.btn_UploadKey.TabIndex = 3;
            this.btn_UploadKey.Text = "Upload Key";
            this.btn_UploadKey.UseVisualStyleBackColor = true;
            this.btn_UploadKey.Click += new System.EventHandler(this.btn_UploadKey_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 125);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(507, 21);
            this.progressBar1.TabIndex = 4;
            // 
            // lbl_Status
            // 
            this.lbl_Status.AutoSize = true;
            this.lbl_Status.Location = new System.Drawing.Point(5, 109);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(40, 13);
            this.lbl_Status.TabIndex = 5;
            this.lbl_Status.Text = "Status:";
            // 
            // txt_KeyFilename
            // 
            this.txt_KeyFilename.Location = new System.Drawing.Point(40, 73);
            this.txt_KeyFilename.Name = "txt_KeyFilename";
            this.txt_KeyFilename.ReadOnly = true;
            this.txt_KeyFilename.Size = new System.Drawing.Size(367, 20);
            this.txt_KeyFilename.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Key:";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(413, 71);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(87, 23);
            this.btnBrowse.TabIndex = 8;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // MainForm
            // 
            this.AcceptButton = this.btn_UploadKey;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(507, 146);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_KeyFilename);
            this.Controls.Add(this.lbl_Status);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btn_UploadKey);
            this.Controls.Add(this.txt_IPAddress);
            this.Controls.Add(this.btn_Custom);
            this.Controls.Add(this.btn_USB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "SDT270 Key Uploader";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton btn_USB;
        private System.Windows.Forms.RadioButton btn_Custom;
        private System.Windows.Forms.TextBox txt_IPAddress;
        private System.Windows.Forms.Button btn_UploadKey;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbl_Status;
        private System.Windows.Forms.TextBox txt_KeyFilename;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrowse;
    }
}
