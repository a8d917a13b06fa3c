/*
 * Turns the device's reply to a buzzer write into an ack flag. base(data) parses the header and
 * throws under four bytes; the six-byte check follows.
 */
using System;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Buzzer write reply
    /// </summary>
    public class MuxBoardBuzzerWritePacketReply : BasePacket
    {
        private const int m_MINSIZE = 6;
        private bool m_ack;

        /// <summary>
        /// construct
        /// </summary>
        /// <param name="data">reply data</param>
        public MuxBoardBuzzerWritePacketReply(byte[] data) : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            // Starts true and each mismatch clears it: function 135 (7 plus 0x80), length 1 and
            // status 1 must all match. Failing checks never throw.
            p_ack = true;
            if (data[1] != 135)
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
