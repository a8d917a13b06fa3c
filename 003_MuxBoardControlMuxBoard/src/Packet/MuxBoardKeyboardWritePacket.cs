/*
 * Builds and parses the keyboard write request: slave id, function code 6, length 1, one keyboard
 * value byte and a CRC16, six bytes in all. It is made from a slave id and an int, or rebuilt from
 * received bytes. ToByte and ToString emit the same fields in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MuxBoardControl.MuxBoard.Entity;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Keyboard SDT422 write
    /// </summary>
    public class MuxBoardKeyboardWritePacket : BasePacket
    {
        private byte m_keyboard;
        private const int MINSIZE = 6;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="slaveId">the slaveId</param>
        /// <param name="keyboard">SDT422 light level</param>
        public MuxBoardKeyboardWritePacket(byte slaveId, int keyboard) : base(slaveId)
        {
            p_function = 6;
            p_slaveId = slaveId;
            // Only the low byte is kept: 300 (0x12C) is sent as 0x2C, which is 44.
            m_keyboard = (byte)(keyboard & 0xff);
            p_length = 1;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">byte data</param>
        public MuxBoardKeyboardWritePacket(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_keyboard = data[3];
            // CRC is read high byte first and is not verified here.
            p_crc = (ushort)((data[4] << 8) | data[5]);
        }

        /// <summary>
        /// The string version.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            string s = "";
            // UpdateCrc replaces p_crc, so the printed CRC comes from that call and not from
            // parsed bytes.
            UpdateCrc();
            s += string.Format("{0:X2}", p_slaveId);
            s += string.Format("{0:X2}", p_function);
            s += string.Format("{0:X2}", p_length);
            s += string.Format("{0:X2}", m_keyboard);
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
            List<byte> bytes = new List<byte> { p_slaveId, p_function, p_length, m_keyboard };
            byte[] packet = bytes.ToArray();
            // CRC16 over the four bytes before it; writing p_crc discards a CRC read from data.
            p_crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length);
            bytes.Add(p_crc_high);
            bytes.Add(p_crc_low);
            return bytes.ToArray();
        }
    }
}
