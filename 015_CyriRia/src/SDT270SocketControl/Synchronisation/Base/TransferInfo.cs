namespace CyriRia.SDT270SocketControl.Synchronisation.Base
{
    /// <summary>
    /// One queued job of a transfer run: a process to stop, a file to copy or a command to run.
    /// For commands and processes the name travels in the local path.
    /// </summary>
    internal class TransferInfo
    {
        public enum Direction { StopProcess, Copy, Command, StopProcessScp, CopyScp, CommandScp, SystemCommandScp, UploadScp, DownloadScp }

        private string m_localPath;
        private string m_remotePath;
        private int m_filesize;
        private Direction m_direction;

        public TransferInfo(string localPath, string remotePath, int size, Direction dir)
        {
            m_localPath = localPath;
            m_remotePath = remotePath;
            m_filesize = size;
            m_direction = dir;
        }

        public string p_localPath
        {
            get { return m_localPath; }
            set { m_localPath = value; }
        }

        public string p_remotePath
        {
            get { return m_remotePath; }
            set { m_remotePath = value; }
        }

        public int p_filesize
        {
            get { return m_filesize; }
            set { m_filesize = value; }
        }

        public Direction p_direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        /// <summary>
        /// Only set for the Scp command kinds: run the command in the background.
        /// </summary>
        public bool p_background;
    }
}
