/*
 * Parses the serial-ID reply into an acknowledgement flag and a six-byte id. At least eleven bytes
 * are required, or a plain Exception is thrown.
 */
using System;

namespace MuxBoardControl.MuxBoard.Packet
{
    /* Class MuxBoardSerialIDReadReply */

    public class MuxBoardSerialIDReadReply : BasePacket
    {
        private const int m_MINSIZE = 11;
        private bool m_ack;
        private long m_id;

        public MuxBoardSerialIDReadReply(byte[] data)
            : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                // We don't have enough data to be a packet */
                throw new Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            // Acknowledged only when byte 1 is 0x80 and the length byte is 6.
            p_ack = true;
            if (data[1] != (byte)MuxBoardControl.MuxBoard.Packet.Type.MuxBoardSerialIDReadPacketReply)
            {
                p_ack = false;
            }

            if (data[2] != 6)
            {
                p_ack = false;
            }

            // Build the data */
            m_id = data[3] ;
            // Bytes 3 to 8 form a 48-bit big-endian id, which fits in the long without overflow;
            // bytes 00 00 00 00 01 02 give 258. The id is built even when p_ack has been cleared.
            m_id = (m_id << 8) | data[4] ;
            m_id = (m_id << 8) | data[5] ;
            m_id = (m_id << 8) | data[6] ;
            m_id = (m_id << 8) | data[7] ;
            m_id = (m_id << 8) | data[8] ;
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }

        public long p_id
        {
            get { return m_id; }
        }
    }

    /* Class MuxBoardSerialIDReadReply */
}
