namespace CyriRia.GARRALIA270SocketControl.ObmeRexCommunication
{
    /// <summary>The RMS thread stopped (006's older form of the measurement-finished call).</summary>
    public delegate void GARRALIA270RMSThreadFinished();
    /// <summary>An RMS value read by the RMS thread (006's older form of the measurement update).</summary>
    public delegate void GARRALIA270RMSUpdate(float rms);
}
