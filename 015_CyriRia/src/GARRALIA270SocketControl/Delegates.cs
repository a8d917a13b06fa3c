namespace CyriRia.GARRALIA270SocketControl
{
    // Callback types of the GARRALIA270 socket control classes (transfer form, file transfer,
    // analog transfer and its measurement thread).
    public delegate void DelegateUpdateStatus(string msg);
    public delegate void DelegateThreadFinished();
    public delegate void DelegateSetupProgressBar(int min, int max, int value);
    public delegate void DelegateUpdateProgressBar(int value);
    public delegate void DelegateStatusBarText(string msg);
    public delegate void DelegateProcessInfo(string msg);
    public delegate void DelegateMeasurementUpdateStatus(object obj);
    public delegate void DelegateMeasurementThreadFinished(string msg, int code);
}
