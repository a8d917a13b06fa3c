/*
 * Describes one file transfer: the local and remote path, the size in an int and whether it is a
 * download or an upload, all given to the only constructor and changeable later through
 * properties.
 */
namespace SensorReadOut.GARRALIA2xx.Messages
{
    class TransferInfo
    {
        private string m_localPath;
        private string m_remotePath;
        private int m_filesize;

        /// <summary>
        /// The constructor takes this as a required argument, so every instance starts with an
        /// explicitly chosen direction.
        /// </summary>
        public enum Direction { Download, Upload }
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
    }
}
