/*
 * Parses the reply to an extend device write into an ack flag; base(data) parses the header and
 * rejects under four bytes, and six are required here.
 */
using System;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Extend IO write reply
    /// </summary>
    public class MuxBoardIOExtendWriteReply : BasePacket
    {
        private const int m_MINSIZE = 6;
        private bool m_ack;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">reply data</param>
        public MuxBoardIOExtendWriteReply(byte[] data) : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            // Checks only function 140 (12 plus 0x80) and length 1; data[3] is not examined.
            // Mismatches clear p_ack rather than throwing.
            p_ack = true;
            if (data[1] != 140)
            {
                p_ack = false;
            }

            if (data[2] != 1)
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
