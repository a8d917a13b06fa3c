using CyriRia.SDT270SocketControl.SDT270UpdateCommunication;

namespace CyriRia.GARRALIA270SocketControl.GARRALIA270UpdateCommunication
{
    /// <summary>
    /// The SDT270 update controller under its newer GARRALIA270 name.
    /// </summary>
    public class GARRALIA270UpdateController : SDT270UpdateController
    {
        public GARRALIA270UpdateController(string ipAddress, bool backupChannel)
            : base(ipAddress, backupChannel)
        {
        }
    }
}
