using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GARRALIA.SharedClasses.Helpers;

namespace GARRALIA270Updater.Detection
{
    /// <summary>Detection of the devices of the range plugged on this computer.</summary>
    public static partial class GARRALIADevicesDetection
    {
        /// <summary>The serial port detection the forms share.</summary>
        public static readonly PortComDetection portComDetection = new PortComDetection();
    }

    /// <summary>
    /// Serial ports on which a device of the range may answer: the USB serial ports (COMn on
    /// Windows, /dev/ttyUSBn and /dev/ttyACMn elsewhere), sorted. The environment variable
    /// GARRALIA_DEVICE_PORTS (a regular expression on the port name) narrows the list, so that
    /// parallel runs on one machine each keep to their own ports.
    /// </summary>
    public partial class PortComDetection
    {
        public const string PORTS_FILTER_VARIABLE = "GARRALIA_DEVICE_PORTS";

        static readonly Regex UsbSerialPort = new Regex(@"^(COM\d+|/dev/tty(USB|ACM)\d+)$", RegexOptions.IgnoreCase);

        public List<string> GetListPortComOfGARRALIADevices()
        {
            string filter = Environment.GetEnvironmentVariable(PORTS_FILTER_VARIABLE);
            return SharedMethods.GetPortsName_Sort()
                .Where(port => UsbSerialPort.IsMatch(port))
                .Where(port => string.IsNullOrEmpty(filter) || Regex.IsMatch(port, filter))
                .ToList();
        }
    }
}
