/*
 * Builds and parses the power supply register write request: slave id, function code 4, length 1,
 * a flag byte and a CRC16, six bytes. The constructor that takes a slave id packs the power-on and
 * power-connect flags into that byte. The byte-array constructor copies it as received, and ToByte
 * and ToString emit the fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Write power supply register
    /// </summary>
    public class MuxBoardPowerSupplyRegWritePacket : BasePacket
    {
        private byte m_data;
        private const int MINSIZE = 6;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="slaveId">the slaveId</param>
        public MuxBoardPowerSupplyRegWritePacket(byte slaveId, bool powerOn, bool powerConnect) : base(slaveId)
        {
            p_function = 4;
            p_slaveId = slaveId;
            m_data = 0;
            if(powerOn)
            {
                // Power on is bit 4 (0x10) and connect is bit 0 (0x01); both give 0x11, neither
                // gives 0x00.
                m_data |= (1 << 4);
            }

            if(powerConnect)
            {
                m_data |= 0x01;
            }
            p_length = 1;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">byte data</param>
        public MuxBoardPowerSupplyRegWritePacket(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_data = data[3];
            // High CRC byte first, stored unchecked.
            p_crc = (ushort)((data[4] << 8) | data[5]);
        }

        /// <summary>
        /// The string version.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            string s = "";
            // UpdateCrc reassigns p_crc, so the printed CRC comes from that call.
            UpdateCrc();
            s += string.Format("{0:X2}", p_slaveId);
            s += string.Format("{0:X2}", p_function);
            s += string.Format("{0:X2}", p_length);
            s += string.Format("{0:X2}", m_data);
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
            List<byte> bytes = new List<byte> { p_slaveId, p_function, p_length, m_data };
            byte[] packet = bytes.ToArray();
            // CRC16 over the four bytes before it; the value replaces p_crc, discarding one read
            // from data.
            p_crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length);
            bytes.Add(p_crc_high);
            bytes.Add(p_crc_low);
            return bytes.ToArray();
        }
    }
}
