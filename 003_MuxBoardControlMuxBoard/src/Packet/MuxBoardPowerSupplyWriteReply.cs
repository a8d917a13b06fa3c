/*
 * Parses the reply to a power-supply register write and reduces it to a single acknowledgement
 * flag.
 */
using System;

namespace MuxBoardControl.MuxBoard.Packet
{
    /* Class MuxBoardPowerSupplyWriteReply */

    public class MuxBoardPowerSupplyWriteReply : BasePacket
    {
        private const int m_MINSIZE = 6;
        private bool m_ack;

        public MuxBoardPowerSupplyWriteReply(byte[] data) : base(data)
        {
            // The base constructor has already received the array by this point. Fewer than six
            // bytes throws a plain Exception instead of producing a reply.
            if (data.Length < m_MINSIZE)
            {
                // We don't have enough data to be a packet */
                throw new Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            // Starts acknowledged and clears the flag on any mismatch: byte 1 must be 0x84, the
            // length byte 1 and the data byte 1. Byte 0 and the trailing bytes are not inspected
            // here.
            p_ack = true;
            if (data[1] != (byte)MuxBoardControl.MuxBoard.Packet.Type.MuxBoardPowerSupplyRegWritePacketReply)
            {
                p_ack = false;
            }

            if (data[2] != 1)
            {
                p_ack = false;
            }

            if (data[3] != 0x1)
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

    /* Class MuxBoardPowerSupplyWriteReply */
}
