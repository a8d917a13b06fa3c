namespace CyriRia.SDT270SocketControl.Entity
{
    /// <summary>RMSResult under its older SDT270 namespace.</summary>
    public class RMSResult : CyriRia.GARRALIA270SocketControl.Entity.RMSResult
    {
    }
}
