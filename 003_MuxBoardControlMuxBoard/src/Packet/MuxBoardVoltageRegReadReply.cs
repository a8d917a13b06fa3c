/*
 * Parses the voltage register read reply into an acknowledgement flag and a 16-bit value; fewer
 * than seven bytes throws a plain Exception.
 */
using System;

namespace MuxBoardControl.MuxBoard.Packet
{
    /* Class MuxBoardVoltageRegReadReply */

    public class MuxBoardVoltageRegReadReply : BasePacket
    {
        private const int m_MINSIZE = 7;
        private bool m_ack;
        private int m_value;

        public MuxBoardVoltageRegReadReply(byte[] data)
            : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                // We don't have enough data to be a packet */
                throw new Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            // Byte 1 is compared with 0x81, the write-reply code in Type, and the length byte must
            // be 2.
            p_ack = true;
            if (data[1] != (byte)MuxBoardControl.MuxBoard.Packet.Type.MuxBoardVoltageRegWritePacketReply)
            {
                p_ack = false;
            }

            if (data[2] != 2)
            {
                p_ack = false;
            }

            // Both value bytes being 0xff also clears the acknowledgement.
            if ((data[3] == 0xff) && (data[4] == 0xff))
            {
                p_ack = false;
            }

            // The value is big-endian: bytes 0x01 and 0x2C give 300. A 0xFFFF reply is still
            // stored as 65535 alongside a cleared acknowledgement.
            m_value = data[3];
            m_value = (m_value << 8) | data[4];
        }

        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }
        public int p_value
        {
            get { return m_value; }
        }

        public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }
    }

    /* Class MuxBoardVoltageRegReadReply */
}
