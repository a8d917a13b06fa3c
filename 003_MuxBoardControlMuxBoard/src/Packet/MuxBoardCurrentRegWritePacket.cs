/*
 * Builds and parses the current register write request: slave id, function code 2, length 2, the
 * current as two bytes high first, and a CRC16, seven bytes in all. The constructor that takes a
 * slave id splits an int current into those two bytes. The byte-array constructor copies them back
 * as received, and ToByte and ToString emit them in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Write current register
    /// </summary>
    public class MuxBoardCurrentRegWritePacket : BasePacket
    {
        private byte m_current_msb;
        private byte m_current_lsb;
        private const int MINSIZE = 7;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="slaveId">the slaveId</param>
        /// <param name="current"></param>
        public MuxBoardCurrentRegWritePacket(byte slaveId, int current) : base(slaveId)
        {
            p_function = 2;
            p_slaveId = slaveId;
            // Only the low 16 bits survive: 1000 (0x03E8) gives msb 0x03 and lsb 0xE8, 70000
            // (0x11170) keeps just 0x1170, and -1 becomes FF FF.
            m_current_lsb = (byte)(current & 0xff);
            m_current_msb = (byte)((current >> 8) & 0xff);
            p_length = 2;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">byte data</param>
        public MuxBoardCurrentRegWritePacket(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_current_msb = data[3];
            m_current_lsb = data[4];
            // Big-endian CRC from the final two bytes, stored unchecked.
            p_crc = (ushort)((data[5] << 8) | data[6]);
        }

        /// <summary>
        /// The string version.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            string s = "";
            // UpdateCrc reassigns p_crc, so the shown CRC is from that call.
            UpdateCrc();
            s += string.Format("{0:X2}", p_slaveId);
            s += string.Format("{0:X2}", p_function);
            s += string.Format("{0:X2}", p_length);
            s += string.Format("{0:X2}", m_current_msb);
            s += string.Format("{0:X2}", m_current_lsb);
            s += string.Format("{0:X2}", p_crc_high);
            s += string.Format("{0:X2}", p_crc_low);
            return s;
        }

        /// <summary>
        /// The byte version.
        /// </summary>
        /// <returns></returns>
        public override byte[] ToByte()
        {
            List<byte> bytes = new List<byte> { p_slaveId, p_function, p_length, m_current_msb, m_current_lsb };
            byte[] packet = bytes.ToArray();
            // CRC16 over the first five bytes; overwriting p_crc drops any CRC read from data.
            p_crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length);
            bytes.Add(p_crc_high);
            bytes.Add(p_crc_low);
            return bytes.ToArray();
        }
    }
}
