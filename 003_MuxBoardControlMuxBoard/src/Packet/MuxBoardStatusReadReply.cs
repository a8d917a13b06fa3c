/*
 * Parses the status read reply into an acknowledgement flag and a single status byte; fewer than
 * six bytes throws a plain Exception.
 */
using System;

namespace MuxBoardControl.MuxBoard.Packet
{
    /* Class MuxBoardStatusReadReply */

    public class MuxBoardStatusReadReply : BasePacket
    {
        private const int m_MINSIZE = 6;
        private bool m_ack;
        private int m_value;

        public MuxBoardStatusReadReply(byte[] data) : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                // We don't have enough data to be a packet */
                throw new Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            // Acknowledged only when byte 1 is 0x83 and the length byte is 1.
            p_ack = true;
            if (data[1] != (byte)MuxBoardControl.MuxBoard.Packet.Type.MuxBoardStatusReadPacketReply)
            {
                p_ack = false;
            }

            if (data[2] != 1)
            {
                p_ack = false;
            }

            // The value, 0 to 255, is taken from byte 3 even when the checks above failed, so
            // p_ack should be tested before it is used.
            m_value = data[3];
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

    /* Class MuxBoardStatusReadReply */
}
