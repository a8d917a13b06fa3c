namespace CyriRia.SDT270SocketControl.Synchronisation.Base
{
    // Callback types of the SDT270 update controller and its Transfer.
    public delegate void DelegateUpdateStatus(string msg);
    public delegate void DelegateThreadFinished(string msg, int code);
    public delegate void DelegateSetupProgressBar(int min, int max, int value);
    public delegate void DelegateUpdateProgressBar(int value);
}
