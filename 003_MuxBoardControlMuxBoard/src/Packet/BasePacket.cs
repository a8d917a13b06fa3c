using System;
using System.Collections.Generic;
using System.Linq;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Base packet class for packets to be sent.
    /// </summary>
    public class BasePacket
    {
        private byte m_slaveId;
        private byte m_function;
        private byte m_length;
        private UInt16 m_crc;
        private bool m_validcrc;

        /// <summary>
        /// Smallest buffer the byte-array constructor accepts: slave id, function code, length and
        /// the byte after them, which it reads.
        /// </summary>
        private const int MINSIZE = 4;

        /// <summary>
        /// Constructor
        /// </summary>
        public BasePacket()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="slaveId">the slaveId</param>
        public BasePacket(byte slaveId)
        {
            m_slaveId = slaveId;
            m_function = 10;
            m_crc = 0;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p">the basepacket</param>
        public BasePacket(BasePacket p)
        {
            m_slaveId = p.m_slaveId;
            m_function = p.m_function;
            p_length = p.p_length;
            m_crc = p.p_crc;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">byte data</param>
        public BasePacket(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            p_crc = data[3];
        }

        /// <summary>
        /// The byte version.
        /// </summary>
        /// <returns></returns>
        public virtual byte[] ToByte()
        {
            // Every outgoing packet starts with slave id, function code and payload length; the
            // checksum covers exactly these bytes.
            List<byte> bytes = new List<byte> { m_slaveId, m_function, m_length };
            byte[] packet = bytes.ToArray();
            m_crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length);
            // The checksum goes out high byte first. For 0x1234 the packet ends 0x12, 0x34.
            bytes.Add(p_crc_high);
            bytes.Add(p_crc_low);
            return bytes.ToArray();
        }

        /// <summary>
        /// The string version.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            string s = "";
            s += string.Format("{0:x2}", m_slaveId);
            s += string.Format("{0:x2}", m_function);
            s += string.Format("{0:x2}", m_length);
            // The checksum prints with as many digits as it needs: 0x1234 gives "1234", 0x0012
            // gives "12".
            s += string.Format("{0:x2}", m_crc);
            return s;
        }

        /// <summary>
        /// Calculate the crc vlaue of byte packet
        /// </summary>
        public virtual void ValidateCrc()
        {
            // The checksum covers everything except the last two bytes, which hold the checksum
            // itself.
            UInt16 storedCrc = m_crc;
            byte[] packet = ToByte();
            m_crc = storedCrc;
            UInt16 crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length - 2);
            byte low = (byte)(crc & 0xff);
            byte high = (byte)((crc & 0xff00) >> 8);
            // Both bytes must match for the checksum to count as valid. Any mismatch clears
            // p_validcrc.
            if (p_crc_high == high)
            {
                if (p_crc_low == low)
                {
                    p_validcrc = true;
                }
                else
                {
                    p_validcrc = false;
                }
            }
            else
            {
                p_validcrc = false;
            }
        }

        /// <summary>
        /// update crc value
        /// </summary>
        public virtual void UpdateCrc()
        {
            byte[] packet = ToByte();
            byte crc = MuxBoard.Packet.Crc8.Crc8CITT(packet, packet.Length - 1);
            p_crc = crc;
        }

        /// <summary>
        /// the function of Function
        /// </summary>
        public byte p_function
        {
            set { m_function = value;}
            get { return m_function;}
        }

        /// <summary>
        /// the function of crc
        /// </summary>
        public UInt16 p_crc
        {
            set { m_crc = value;}
            get { return m_crc;}
        }

        /// <summary>
        /// the function of Crc_high
        /// </summary>
        public byte p_crc_high
        {
            // Upper 8 bits of the checksum. For 0x1234 this gives 0x12.
            get { return (byte)(m_crc >> 8);}
            set
            {
                // Clears the old high byte and keeps the low byte, so the two halves can be set in
                // either order.
                m_crc &= 0xff;
                m_crc |= (UInt16)(value << 8);
            }
        }

        /// <summary>
        /// the function of Crc_Low
        /// </summary>
        public byte p_crc_low
        {
            // Lower 8 bits of the checksum. For 0x1234 this gives 0x34.
            get { return (byte)(m_crc & 0xff);}
            set
            {
                // Clears the old low byte and keeps the high byte.
                m_crc &= 0xff00;
                m_crc |= value;
            }
        }

        /// <summary>
        /// the function of Length
        /// </summary>
        public byte p_length
        {
            get { return m_length;}
            set { m_length = value;}
        }

        /// <summary>
        /// the function of SlaveId
        /// </summary>
        public byte p_slaveId
        {
            set { m_slaveId = value;}
            get { return m_slaveId;}
        }

        /// <summary>
        /// the function of ValidCrc
        /// </summary>
        public bool p_validcrc
        {
            set { m_validcrc = value;}
            get { return m_validcrc;}
        }
    }
}
