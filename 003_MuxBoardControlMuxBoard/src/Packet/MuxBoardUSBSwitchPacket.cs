/*
 * Builds and parses the USB switch request: slave id, function code 8, length 1, an on byte and a
 * CRC16, six bytes in all. From a slave id the flag becomes 1 or 0; from received bytes m_on is
 * copied as is. ToByte and ToString serialize the same fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// USB switch on/off packet
    /// </summary>
    public class MuxBoardUSBSwitchPacket : BasePacket
    {
        private byte m_on;
        /// <summary>
        /// Header, on byte and two CRC bytes.
        /// </summary>
        private const int MINSIZE = 6;

        /// <summary>
        /// construct
        /// </summary>
        /// <param name="slaveId">the slaveId</param>
        /// <param name="on">true: power on</param>
        public MuxBoardUSBSwitchPacket(byte slaveId, bool on) : base(slaveId)
        {
            p_function = 8;
            p_slaveId = slaveId;
            if (on)
            {
                m_on = 1;
            }
            else
            {
                m_on = 0;
            }
            p_length = 1;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">byte data</param>
        public MuxBoardUSBSwitchPacket(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_on = data[3];
            // CRC read high byte first and not checked here.
            p_crc = (ushort)((data[4] << 8) | data[5]);
        }

        /// <summary>
        /// The string version.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            string s = "";
            // UpdateCrc replaces p_crc before printing, so the shown CRC is not one parsed from
            // data.
            UpdateCrc();
            s += string.Format("{0:X2}", p_slaveId);
            s += string.Format("{0:X2}", p_function);
            s += string.Format("{0:X2}", p_length);
            s += string.Format("{0:X2}", m_on);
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
            List<byte> bytes = new List<byte> { p_slaveId, p_function, p_length, m_on };
            byte[] packet = bytes.ToArray();
            // CRC16 over the four bytes before it, replacing p_crc; BasePacket.ValidateCrc saves
            // and restores p_crc around its call here.
            p_crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length);
            bytes.Add(p_crc_high);
            bytes.Add(p_crc_low);
            return bytes.ToArray();
        }
    }
}
