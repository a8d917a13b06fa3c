/*
 * Parses the reply to a current register write into an ack flag. The base constructor parses the
 * header and needs four bytes; seven are required here.
 */
using System;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Write current register
    /// </summary>
    public class MuxBoardCurrentRegWritePacketReply : BasePacket
    {
        private const int m_MINSIZE = 7;
        private bool m_ack;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">reply data</param>
        public MuxBoardCurrentRegWritePacketReply(byte[] data) : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            // Each failed check clears p_ack: function 130 (2 plus 0x80), length 2, and the two
            // data bytes must not both be 0xff. No check throws.
            p_ack = true;
            if (data[1] != 130)
            {
                p_ack = false;
            }

            if (data[2] != 2)
            {
                p_ack = false;
            }

            if (data[3] == 0xff && data[4] == 0xff)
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
