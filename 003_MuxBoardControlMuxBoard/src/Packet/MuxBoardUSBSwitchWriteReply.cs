/*
 * Parses the reply to a USB switch write into an ack flag; base(data) parses the header and needs
 * four bytes, and this constructor needs six.
 */
using System;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// USB Hub switch write operate reply packet
    /// </summary>
    public class MuxBoardUSBSwitchWriteReply : BasePacket
    {
        private const int m_MINSIZE = 6;
        private bool m_ack;

        /// <summary>
        /// construct
        /// </summary>
        /// <param name="data">reply data</param>
        public MuxBoardUSBSwitchWriteReply(byte[] data) : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_ack = true;
            // The checks run in order, and each one after the first runs only while p_ack is still
            // true: function 136 (8 plus 0x80), then length 1, then a status byte of 0 or 1.
            if ( data[1] != 136)
            {
                p_ack = false;
            }
            if (p_ack && data[2] != 1)
            {
                p_ack = false;
            }

            if(p_ack)
            {
                // Either state value counts as an ack; any other byte clears it.
                if (data[3] == 1 || data[3] == 0)
                {
                    p_ack = true;
                }
                else
                {
                    p_ack = false;
                }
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
