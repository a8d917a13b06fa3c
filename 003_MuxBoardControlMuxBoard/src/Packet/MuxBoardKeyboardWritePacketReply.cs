using System;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Keyboard write packet reply
    /// </summary>
    public class MuxBoardKeyboardWritePacketReply : BasePacket
    {
        private const int m_MINSIZE = 6;
        private bool m_ack;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">reply data</param>
        public MuxBoardKeyboardWritePacketReply(byte[] data) : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_ack = true;
            // The reply code is the request code plus 128. Here it is 6 + 128 = 134.
            if (data[1] != 134)
            {
                p_ack = false;
            }

            if (data[2] != 1)
            {
                p_ack = false;
            }

            // The device reports success with a status byte of 1. Any other value is not an
            // acknowledgement.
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
