/*
 * Builds and parses the analog switch write request: slave id, function code 5, length 1, one pin
 * byte and a big-endian CRC16, six bytes in all. One constructor takes a slave id and a pin; the
 * other rebuilds the fields from received bytes. ToByte serializes the fields and ToString shows
 * them as hex.
 */
using System;
using MuxBoardControl.MuxBoard;
using System.Collections.Generic;
using System.Linq;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Analog switch write packet
    /// </summary>
    public class MuxBoardAnalogSwitchWritePacket : BasePacket
    {
        private byte m_pin;
        private const int MINSIZE = 6;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="slaveId">the slaveId</param>
        public MuxBoardAnalogSwitchWritePacket(byte slaveId, int pin) : base(slaveId)
        {
            p_function = 5;
            p_slaveId = slaveId;
            // Only the low byte of pin is sent, so pin 260 (0x104) becomes 4.
            m_pin = (byte)(pin & 0xff);
            p_length = 1;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">byte data</param>
        public MuxBoardAnalogSwitchWritePacket(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_pin = data[3];
            // Read big-endian from the last two bytes and not checked here; BasePacket.ValidateCrc
            // can check it later.
            p_crc = (ushort)((data[4] << 8) | data[5]);
        }

        /// <summary>
        /// The string version.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            string s = "";
            // UpdateCrc replaces p_crc first, so the printed CRC comes from that call and not from
            // received bytes.
            UpdateCrc();
            s += string.Format("{0:X2}", p_slaveId);
            s += string.Format("{0:X2}", p_function);
            s += string.Format("{0:X2}", p_length);
            s += string.Format("{0:X2}", m_pin);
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
            List<byte> bytes = new List<byte> { p_slaveId, p_function, p_length, m_pin };
            byte[] packet = bytes.ToArray();
            // The CRC covers the four bytes before it and overwrites p_crc, so any CRC parsed from
            // data is lost after this call.
            p_crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length);
            bytes.Add(p_crc_high);
            bytes.Add(p_crc_low);
            return bytes.ToArray();
        }
    }
}
