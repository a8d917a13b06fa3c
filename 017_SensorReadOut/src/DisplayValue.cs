/*
 * Declares delegates for showing a message box with a caption, reporting an invalid path, passing
 * an RMS value and setting a transmitter potentiometer level.
 */
using System.Windows.Forms;

namespace SensorReadout
{
    public delegate void DelegateDisplayMsgBox(string text, string caption);
    public delegate void DelegateInvalidPath();
    public delegate void OnSetRMS(float rms);
    public delegate void OnSetTransmitterPotentiometer(byte level, byte potentiometer);
}
