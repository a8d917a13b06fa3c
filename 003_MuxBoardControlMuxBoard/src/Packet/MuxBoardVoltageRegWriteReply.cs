/*
 * Parses the voltage register write reply into a single acknowledgement flag; fewer than seven
 * bytes throws a plain Exception.
 */
using System;

namespace MuxBoardControl.MuxBoard.Packet
{
    /* Class MuxBoardVoltageRegWriteReply */

    public class MuxBoardVoltageRegWriteReply : BasePacket
    {
        private const int m_MINSIZE = 7;
        private bool m_ack;

        public MuxBoardVoltageRegWriteReply(byte[] data) : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                // We don't have enough data to be a packet */
                throw new Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            // Applies the same checks as the read reply: byte 1 must be 0x81, the length byte must
            // be 2, and the two data bytes must not both be 0xff. Unlike the read reply, the data
            // bytes are not kept.
            p_ack = true;
            if (data[1] != (byte)MuxBoardControl.MuxBoard.Packet.Type.MuxBoardVoltageRegWritePacketReply)
            {
                p_ack = false;
            }

            if (data[2] != 2)
            {
                p_ack = false;
            }

            if ((data[3] == 0xff) && (data[4] == 0xff))
            {
                p_ack = false;
            }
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
    }

    /* Class MuxBoardVoltageRegWriteReply */
}
