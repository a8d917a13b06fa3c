using System.Drawing;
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
    }
}
