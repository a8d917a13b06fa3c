using System.Collections.Generic;

namespace SDT270Updater.Detection
{
    /// <summary>The device detection under the library's older name (the GARRALIA one).</summary>
    public static partial class SDTDevicesDetection
    {
        public static readonly SDTPortComDetection portComDetection = new SDTPortComDetection();
    }

    public partial class SDTPortComDetection
    {
        public List<string> GetListPortComOfSDTDevices()
        {
            return GARRALIA270Updater.Detection.GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices();
        }
    }
}
