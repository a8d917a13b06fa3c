/*
 * Parses the reply that carries a six-byte serial id. p_ack needs byte 1 to be 136 (0x80 | 8) and
 * length byte 6. Bytes 3 to 8 are folded big-endian into one value whatever p_ack is.
 */
using System;

namespace AldeRen.Packet
{
    public class SinuTestSerialIDReadReply : BasePacket
    {
        /// <summary>
        /// Three header bytes, six id bytes and two CRC bytes.
        /// </summary>
        const int m_MINSIZE = 11;
        bool m_ack;
        Int64 m_id;
        #region Constructor
        public SinuTestSerialIDReadReply(byte[] data)
            : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            }
                        
            p_ack = true;
            if (data[1] != 136) p_ack = false;
            if (data[2] != 6) p_ack = false;
            // Bytes 00 00 00 00 01 00 give 256, and 48 bits fit an Int64 without reaching its sign
            // bit.
            m_id  = data[3];
            m_id = (m_id << 8) | data[4];
            m_id = (m_id << 8) | data[5];
            m_id = (m_id << 8) | data[6];
            m_id = (m_id << 8) | data[7];
            m_id = (m_id << 8) | data[8];
        }

        #endregion

        #region getter-setter
        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }
        public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }
        public Int64 p_id
        {
            get { return m_id; }
        }
        #endregion
    }
}
