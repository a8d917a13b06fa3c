/*
 * Builds a fixed-size modal dialog entirely in code. It shows a product label and a version label
 * and closes with an OK button. Layout is suspended while the three controls are created and
 * placed, and it is resumed at the end so all positions are applied in one pass.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace nBlue_Programmer
{
    /// <summary>
    /// The About entry of the system menu (WndProc): product name and version, closed with OK.
    /// </summary>
    public class AboutBox : Form
    {
        private Label labelProduct;
        private Label labelVersion;
        private Button okButton;

        public AboutBox()
        {
            labelProduct = new Label();
            labelVersion = new Label();
            okButton = new Button();
            SuspendLayout();
            labelProduct.AutoSize = true;
            labelProduct.Location = new Point(12, 12);
            labelProduct.Name = "labelProduct";
            labelProduct.Text = "MelmeZa nBlue Programmer";
            labelVersion.AutoSize = true;
            labelVersion.Location = new Point(12, 36);
            labelVersion.Name = "labelVersion";
            labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // With DialogResult.OK a click ends ShowDialog with OK and needs no click handler;
            // AcceptButton below also maps the Enter key to this button.
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(182, 64);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.Text = "&OK";
            AcceptButton = okButton;
            ClientSize = new Size(269, 99);
            Controls.Add(labelProduct);
            Controls.Add(labelVersion);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutBox";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About nBlue Programmer";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
