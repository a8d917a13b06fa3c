/*
 * Parses the device's reply to an analog switch write and reduces it to one ack flag. The base
 * constructor first fills the header fields and rejects fewer than four bytes; this one then needs
 * six.
 */
using System;


namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Analog switch write reply.
    /// </summary>
    public class MuxBoardAnalogSwitchWritePacketReply : BasePacket
    {
        private const int m_MINSIZE = 6;
        private bool m_ack;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">reply data</param>
        public MuxBoardAnalogSwitchWritePacketReply(byte[] data) : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            // Each failed check clears p_ack and none sets it again, so all three must pass:
            // function 133 (5 plus 0x80), length 1 and status byte 1.
            p_ack = true;
            if (data[1] != 133)
            {
                p_ack = false;
            }

            if (data[2] != 1)
            {
                p_ack = false;
            }

            if (data[3] != 1)
            {
                p_ack = false;
            }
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

        new public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }
    }
}
