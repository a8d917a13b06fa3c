namespace SinuTestCommunication
{
    /// <summary>
    /// What the SinuTest board tells about itself: its serial ID and firmware version.
    /// </summary>
    public class SinuTestDeviceInfo
    {
        private long m_id;
        private int m_firmwareVersion;

        public long p_id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public int p_firmwareVersion
        {
            get { return m_firmwareVersion; }
            set { m_firmwareVersion = value; }
        }
    }
}
