/*
 * Parses the reply to an analog output write. p_ack stays true only when byte 1 is 137 (0x80 | 9,
 * the request function with bit 7 set) and bytes 2 and 3 are both 1.
 */
using System;

namespace AldeRen.Packet
{
    /// <summary>
    /// reply packet to set analog out values
    /// </summary>
    public class SinuTestAnalogOutWriteReply : BasePacket
    {
        const int m_MINSIZE  = 6;
        bool m_ack;
        #region Constructor
        public SinuTestAnalogOutWriteReply(byte[] data)
            : base(data)
        {
            // Runs after base(data), so a short array reaches the base constructor before this
            // check throws.
            if(data.Length <m_MINSIZE)
            {
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            }
                        
            p_ack = true;
            // Byte 0 and the CRC bytes are not checked here.
            if(data[1] != 137) p_ack = false;
            if(data[2] != 1) p_ack = false;
            if(data[3] != 1) p_ack = false;
           
        }

        #endregion

        #region getter-setter
        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }
        public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }
        #endregion
    }
}
