using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SensorReadout.Tsonic9Calibration.RmsControl
{
    /// <summary>
    /// Shows, during a T-Sonic9 calibration, the level being calibrated and the RMS the reference
    /// device measures; it is put into and taken out of the calibration group box.
    /// </summary>
    public class RmsControl : UserControl
    {
        private readonly Label FLevel = new Label { Dock = DockStyle.Top, Height = 22, Font = new Font("Century Gothic", 9f) };
        private readonly Label FRms = new Label { Dock = DockStyle.Fill, Font = new Font("Century Gothic", 14f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };

        public RmsControl()
        {
            Size = new Size(180, 70);
            Controls.Add(FRms);
            Controls.Add(FLevel);
        }

        public void AddTo(Control parent)
        {
            AddTo(parent, Left, Top);
        }

        public void AddTo(Control parent, int x, int y)
        {
            Location = new Point(x, y);
            parent.Controls.Add(this);
            BringToFront();
        }

        public void RemoveFrom(Control parent)
        {
            parent.Controls.Remove(this);
        }

        public void SetLevel(int level)
        {
            FLevel.Text = "Level " + level;
        }

        public void SetRMS(float rms)
        {
            FRms.Text = rms.ToString("0.0") + " dB";
        }

        /// <summary>Shows an instruction to the operator in place of the level.</summary>
        public void SetMessage(string message)
        {
            FLevel.Text = message;
        }

        /// <summary>Asks the operator to put the probe on the next piezo; false when cancelled.</summary>
        public Task<bool> NextPiezoMessage(int piezo)
        {
            SetMessage("Put Probe on Piezo# " + piezo);
            DialogResult r = MessageBox.Show(FindForm(), "Put the probe on piezo# " + piezo + ", then press OK.", "Verification", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            return Task.FromResult(r == DialogResult.OK);
        }
    }
}
