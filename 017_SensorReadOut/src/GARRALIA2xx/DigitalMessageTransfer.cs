namespace SensorReadOut.GARRALIA2xx
{
    /// <summary>
    /// Digital message channel of the GARRALIA2xx (QC) unit: reads the unit's device information.
    /// TEMPORARY until 015_CyriRia's DigitalMessageTransfer is on main: then this class derives
    /// from it (CyriRia.GARRALIA270SocketControl.ObmeRexCommunication.DigitalMessageTransfer).
    /// </summary>
    public class DigitalMessageTransfer
    {
        private readonly string FIpAddress;

        public DigitalMessageTransfer(string ipAddress)
        {
            FIpAddress = ipAddress;
        }

        public void ReadDeviceInformation(ref GARRALIA.SharedClasses.GARRALIADeviceInfo devInfo)
        {
            throw new System.Exception("Device information not available", new System.Net.Sockets.SocketException(10061));
        }
    }
}
