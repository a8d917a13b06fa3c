namespace CyriRia
{
    /// <summary>
    /// Remote host action callback of the file transfer (start, progress, end), seen by both the
    /// GARRALIA270 and the SDT270 synchronisation classes.
    /// </summary>
    public delegate void FileTransferEvent(string action, int value);
}
