/*
 * Parses the reply to a sensor power read. p_ack needs byte 1 to be 0x8A and length byte 1. The
 * single status byte at index 3 is kept in m_value and feeds the two power flags.
 */
using System;

namespace AldeRen.Packet
{
    public class SinuTestSensorPowerReadPacketReply : BasePacket
    {
        /// <summary>
        /// Three header bytes, one status byte and two CRC bytes.
        /// </summary>
        const int m_MINSIZE = 6;
        bool m_ack;
        int m_value;
        #region Constructor
        public SinuTestSensorPowerReadPacketReply(byte[] data)
            : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            }
                        
            p_ack = true;
            if (data[1] != 0x8a) p_ack = false;
            if (data[2] != 1) p_ack = false;

            // The status is stored even when p_ack is false.
            m_value  = data[3];
           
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
        /// <summary>
        /// Reads bit 0 of the status byte, so a status of 1 or 3 gives true.
        /// </summary>
        public bool p_Device2Power
        {
            get 
            {
                if ((m_value & 1) == 1) return true;
                return false; 
            }
        }
        /// <summary>
        /// Reads bit 1, so for a status of 2 this is true while p_Device2Power is false.
        /// </summary>
        public bool p_Device3Power
        {
            get
            {
                if ((m_value & 2) == 2) return true;
                return false;
            }
        }

        #endregion
    }
}
