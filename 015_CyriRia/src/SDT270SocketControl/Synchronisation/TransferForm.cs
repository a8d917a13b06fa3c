/*
 * Lets code in the SDT270 namespace create the GARRALIA270 transfer form unchanged. Its only
 * member is a constructor that hands the address, hide flag and start, progress and end handlers
 * straight to the base form.
 */
namespace CyriRia.SDT270SocketControl.Synchronisation
{
    /// <summary>
    /// The GARRALIA270 transfer form under its older SDT270 namespace.
    /// </summary>
    public class TransferForm : GARRALIA270SocketControl.Synchronisation.TransferForm
    {
        public TransferForm(string ipAddress, bool HideMode,
                            FileTransferEvent remoteHostActionStart,
                            FileTransferEvent remoteHostActionProgress,
                            FileTransferEvent remoteHostActionEnd)
            : base(ipAddress, HideMode, remoteHostActionStart, remoteHostActionProgress, remoteHostActionEnd)
        {
        }
    }
}
