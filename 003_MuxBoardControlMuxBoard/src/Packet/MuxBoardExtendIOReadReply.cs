/*
 * Parses the reply to an extend input read, setting an ack flag and copying input bits into the
 * caller's SDT270IOExtendRead. base(data) handles the header and the four-byte minimum. Six bytes
 * are needed here: header, one input byte and CRC.
 */
using System;
using System.Runtime.CompilerServices;
using MuxBoardControl.MuxBoard.Entity;
using System.CodeDom;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Extend device input.
    /// </summary>
    public class MuxBoardExtendIOReadReply : BasePacket
    {
        private const int m_MINSIZE = 6;
        private bool m_ack;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">reply data</param>
        public MuxBoardExtendIOReadReply(byte[] data, ref SDT270IOExtendRead io) : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_ack = true;
            // 141 is function code 13 plus 0x80; the length must be 1.
            if (data[1] != 141)
            {
                p_ack = false;
            }

            if (data[2] != 1)
            {
                p_ack = false;
            }

            // Bits 0x01, 0x02, 0x04 and 0x10 set red, green, blue and the on signal; bit 0x08 is
            // not read. Flags are only set, never cleared, so one already true in io stays true.
            // Example: 0x13 sets red, green and the on signal.
            if((data[3] & 0x01) > 0)
            {
                io.m_LedRed = true;
            }
            if ((data[3] & 0x02) > 0)
            {
                io.m_LedGreen = true;
            }
            if ((data[3] & 0x04) > 0)
            {
                io.m_LedBlue = true;
            }
            if((data[3] & 0x10) > 0)
            {
                io.m_OnSignal = true;
            }
        }

        /// <summary>
        /// He device ACKED this packet.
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
