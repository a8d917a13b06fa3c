namespace SensorReadOut.GARRALIA2xx
{
    /// <summary>
    /// Digital message channel of the GARRALIA2xx (QC) unit, under the name this part uses: the
    /// one of 015_CyriRia (device information and the other stored records, TCP 3493).
    /// </summary>
    public class DigitalMessageTransfer : CyriRia.GARRALIA270SocketControl.ObmeRexCommunication.DigitalMessageTransfer
    {
        public DigitalMessageTransfer(string ipAddress) : base(ipAddress)
        {
        }
    }
}
