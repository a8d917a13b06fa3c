using System.Windows.Forms;

namespace SensorReadout
{
    /// <summary>
    /// Calibration information window. Only named by a using static line in
    /// TSonic1CalibrationForm.EventHandlers.cs; no member of it is used.
    /// </summary>
    public class CalibrationInfoForm : Form
    {
    }
}
