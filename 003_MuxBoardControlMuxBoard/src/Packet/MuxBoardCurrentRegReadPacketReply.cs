/*
 * Parses the reply to a current register read into an ack flag and a 16-bit value. The base
 * constructor handles the header and the four-byte minimum; this one requires seven bytes.
 */
using System;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Read current register reply
    /// </summary>
    public class MuxBoardCurrentRegReadPacketReply : BasePacket
    {
        private const int m_MINSIZE = 7;
        private bool m_ack;
        private int m_value;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">reply data</param>
        public MuxBoardCurrentRegReadPacketReply(byte[] data) : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_ack = true;
            // 130 is function code 2 plus 0x80, and the length byte must be 2.
            if (data[1] != 130)
            {
                p_ack = false;
            }

            if (data[2] != 2)
            {
                p_ack = false;
            }

            // Both data bytes at 0xff clears p_ack, yet m_value below is still set, to 65535.
            if(data[3] == 0xff && data[4] == 0xff)
            {
                p_ack = false;
            }

            m_value = data[3];
            // Big-endian: data[3] = 0x01 and data[4] = 0x2C give 0x012C, which is 300.
            m_value = m_value << 8 | data[4];
        }

        /// <summary>
        /// the device ACKED this packet
        /// </summary>
        /// <returns></returns>
        public bool p_ack
        {
            set { m_ack = value; }
            get { return m_ack; }
        }

        /// <summary>
        /// the function of value
        /// </summary>
        public int p_value
        {
            get { return m_value; }
        }

        new public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }
    }
}
