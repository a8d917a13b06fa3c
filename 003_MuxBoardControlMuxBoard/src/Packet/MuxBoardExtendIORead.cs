/*
 * Builds and parses the request that reads the extend device inputs: slave id, function code 13,
 * length 0 and a CRC16, five bytes with no payload. A request comes from a slave id or from
 * received bytes. ToByte and ToString emit the three header bytes and the CRC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// SDT270 read extend device input
    /// </summary>
    public class MuxBoardExtendIORead : BasePacket
    {
        /// <summary>
        /// Three header bytes plus two CRC bytes.
        /// </summary>
        private const int MINSIZE = 5;
        private byte m_data_msb = 0xff;
        private byte m_data_lsb = 0xff;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="slaveId">the slaveId</param>
        public MuxBoardExtendIORead(byte slaveId) : base(slaveId)
        {
            p_function = 13;
            p_slaveId = slaveId;
            // Zero length: the CRC follows the header directly.
            p_length = 0;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">byte data</param>
        public MuxBoardExtendIORead(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            // Bytes 3 and 4 are the CRC, high first, kept without checking.
            p_crc = (ushort)((data[3] << 8) | data[4]);
        }

        /// <summary>
        /// The string version.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            string s = "";
            // p_crc is recomputed before printing, so received CRC bytes are not shown.
            UpdateCrc();
            s += string.Format("{0:X2}", p_slaveId);
            s += string.Format("{0:X2}", p_function);
            s += string.Format("{0:X2}", p_length);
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
            List<byte> bytes = new List<byte> { p_slaveId, p_function, p_length};
            byte[] packet = bytes.ToArray();
            // Covers only the three header bytes; the result replaces p_crc.
            p_crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length);
            bytes.Add(p_crc_high);
            bytes.Add(p_crc_low);
            return bytes.ToArray();
        }
    }
}
