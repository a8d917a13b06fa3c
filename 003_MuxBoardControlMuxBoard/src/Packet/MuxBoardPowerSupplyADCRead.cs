/*
 * Builds and parses the request for the power supply ADC readings of one device: slave id,
 * function code 10, length 1, a device byte and a CRC16, six bytes. The reply is parsed by
 * MuxBoardPowerSupplyADCReadReply, which takes a device number of its own to pick its result type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Read power supply of ADC
    /// </summary>
    public class MuxBoardPowerSupplyADCRead : BasePacket
    {
        /// <summary>
        /// Header, device byte and two CRC bytes.
        /// </summary>
        private const int MINSIZE = 6;
        private byte m_device;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="slaveId">the slaveId</param>
        public MuxBoardPowerSupplyADCRead(byte slaveId, short deviceNo) : base(slaveId)
        {
            // The function code here is 10. The reply to it is 138.
            p_function = 10;
            p_slaveId = slaveId;
            p_length = 1;
            // The short is cast to a byte, so 256 becomes 0 and -1 becomes 0xFF.
            m_device = (byte)deviceNo;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">byte data</param>
        public MuxBoardPowerSupplyADCRead(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_device = data[3];
            // CRC taken big-endian from bytes 4 and 5 and not checked here.
            p_crc = (ushort)((data[4] << 8) | data[5]);
        }

        /// <summary>
        /// The string version.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            string s = "";
            // Reassigns p_crc before printing, so the shown CRC is from UpdateCrc.
            UpdateCrc();
            s += string.Format("{0:X2}", p_slaveId);
            s += string.Format("{0:X2}", p_function);
            s += string.Format("{0:X2}", p_length);
            s += string.Format("{0:X2}", m_device);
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
            List<byte> bytes = new List<byte> { p_slaveId, p_function, p_length, m_device };
            byte[] packet = bytes.ToArray();
            // CRC16 over the four bytes before it, replacing p_crc.
            p_crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length);
            bytes.Add(p_crc_high);
            bytes.Add(p_crc_low);
            return bytes.ToArray();
        }
    }
}
