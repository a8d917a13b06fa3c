/*
 * Builds and parses the current register read request. Its function code is 2, the same as the
 * current write, and its length is 2, so a request carries two data bytes and a CRC, seven bytes
 * in all. ToByte and ToString serialize slave id, function, length, both data bytes and the CRC.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Read current register
    /// </summary>
    public class MuxBoardCurrentRegReadPacket : BasePacket
    {
        private const int MINSIZE = 7;
        /// <summary>
        /// Both data bytes start at 0xff, so a request made from a slave id sends FF FF as its
        /// data.
        /// </summary>
        private byte m_data_msb = 0xff;
        private byte m_data_lsb = 0xff;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="slaveId">the slaveId</param>
        public MuxBoardCurrentRegReadPacket(byte slaveId) : base(slaveId)
        {
            p_function = 2;
            p_slaveId = slaveId;
            p_length = 2;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">byte data</param>
        public MuxBoardCurrentRegReadPacket(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_data_msb = data[3];
            m_data_lsb = data[4];
            // The CRC sits in bytes 5 and 6, high byte first, and is kept without verifying it.
            p_crc = (ushort)((data[5] << 8) | data[6]);
        }
        
        /// <summary>
        /// The string version.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            string s = "";
            // UpdateCrc reassigns p_crc before printing, so the shown CRC comes from that call.
            UpdateCrc();
            s += string.Format("{0:X2}", p_slaveId);
            s += string.Format("{0:X2}", p_function);
            s += string.Format("{0:X2}", p_length);
            s += string.Format("{0:X2}", m_data_msb);
            s += string.Format("{0:X2}", m_data_lsb);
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
            List<byte> bytes = new List<byte> { p_slaveId, p_function, p_length, m_data_msb, m_data_lsb};
            byte[] packet = bytes.ToArray();
            // Computed over the five bytes before it, and the new value replaces p_crc. Example
            // frame from slave 1: 01 02 02 FF FF followed by the two CRC bytes.
            p_crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length);
            bytes.Add(p_crc_high);
            bytes.Add(p_crc_low);
            return bytes.ToArray();
        }

    }

}
