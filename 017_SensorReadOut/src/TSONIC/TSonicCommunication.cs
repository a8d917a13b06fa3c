/*
 * Declares delegate types used in this namespace for log output with a log level, stopping a
 * calibration thread, passing raw message and response bytes, and setting a test LED colour.
 */
using System.Windows.Forms;
using WebserviceInterface;
using SensorReadOut.Comm;
using System.Drawing;
using System.Reflection.Emit;
using SDT.SharedClasses.TR2;
using GARRALIA.SharedClasses.Enums;
using SDT.SharedClasses;
using SDT.SharedClasses.PreContainer;

namespace SensorReadOut.TSONIC
{
    public delegate void DelegateDisplayLog(string text, LogLevel loglevel, bool bold = false);
    public delegate void DelegateStopCalibrationThread();

    public delegate void OnNewMessage(byte[] message);
    public delegate void OnSDTTResponse(byte[] response);
    public delegate void TSonicTestLed(Color color);
}
