/*
 * Parses the reply that carries a four-byte id. p_ack needs byte 1 to be 0x8B (request function
 * 0x0B with bit 7 set) and length byte 4. The id is read whether or not p_ack holds.
 */
using System;

namespace AldeRen.Packet
{
    public class SinuTestKeithleyIdReadReply : BasePacket
    {
        /// <summary>
        /// Three header bytes, four id bytes and two CRC bytes.
        /// </summary>
        const int m_MINSIZE = 9;
        bool m_ack;
        Int64 m_id;
        #region Constructor
        public SinuTestKeithleyIdReadReply(byte[] data)
            : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            }
                        
            p_ack = true;
            if (data[1] != 0x8b) p_ack = false;
            if (data[2] != 4) p_ack = false;
            // Big-endian, so 00 01 02 03 gives 66051, and an Int64 keeps values up to 0xFFFFFFFF
            // positive.
            m_id  = data[3];
            m_id = (m_id << 8) | data[4];
            m_id = (m_id << 8) | data[5];
            m_id = (m_id << 8) | data[6];
            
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
