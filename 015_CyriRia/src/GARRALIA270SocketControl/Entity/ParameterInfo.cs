/*
 * Describes one parameter block by address and length, whether it is to be read or written, the
 * bytes involved and whether they are valid.
 */
namespace CyriRia.GARRALIA270SocketControl.Entity
{
    public class ParameterInfo
    {
        private int m_address;
        private int m_length;
        private byte[] m_data;
        private bool m_readAction;
        private bool m_valid;

        /// <summary>
        /// Only address, length and direction are set here; p_data stays null and p_valid false
        /// until a caller fills them in.
        /// </summary>
        public ParameterInfo(int address, int length, bool readAction)
        {
            m_address = address;
            m_length = length;
            m_readAction = readAction;
        }

        public int p_address
        {
            get { return m_address; }
            set { m_address = value; }
        }

        public int p_length
        {
            get { return m_length; }
            set { m_length = value; }
        }

        public byte[] p_data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        public bool p_valid
        {
            get { return m_valid; }
            set { m_valid = value; }
        }

        public bool p_readAction
        {
            get { return m_readAction; }
            set { m_readAction = value; }
        }
    }
}
