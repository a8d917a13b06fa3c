/*
 * Builds and parses the extend device write request, which packs nine flags from an
 * SDT270IOExtendWrite into two bytes. The frame is slave id, function code 12, length 2, the
 * second flag byte, the first flag byte and a CRC16, seven bytes in all. The byte-array
 * constructor reads the flag bytes in that same wire order, so a round trip keeps them in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MuxBoardControl.MuxBoard.Entity;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// SDT270 extend device write operate
    /// </summary>
    public class MuxBoardIOExtendWrite : BasePacket
    {
        private byte m_pin;
        private const int MINSIZE = 7;

        /// <summary>
        /// m_data1 holds eight flags, bit 0 through bit 7; m_data2 holds only the external power
        /// off flag in bit 0.
        /// </summary>
        private byte m_data1;
        private byte m_data2;
        
        /// <summary>
        /// construct
        /// </summary>
        /// <param name="slaveId">the slaveId</param>
        public MuxBoardIOExtendWrite(byte slaveId, SDT270IOExtendWrite io) : base(slaveId)
        {
            p_function = 12;
            p_slaveId = slaveId;
            m_data1 = 0;
            m_data2 = 0;
            // Each set flag ORs in its bit. Example: diode 1 to VBat plus CPU reset gives m_data1
            // = 0x01 | 0x80 = 0x81.
            if (io.m_ConnectIdealDiode1ToVBat)
            {
                m_data1 |= 0x01;
            }
            if(io.m_ConnectIdealDiode2ToVBat)
            {
                m_data1 |= 0x02;
            }
            if(io.m_ConnectChargerToVBat)
            {
                m_data1 |= 0x04;
            }
            if(io.m_ActivateCrowbar1)
            {
                m_data1 |= 0x08;
            }
            if(io.m_ActivateCrowbar2)
            {
                m_data1 |= 0x10;
            }
            if(io.m_ActivateCrowbar3)
            {
                m_data1 |= 0x20;
            }
            if(io.m_ActivateExternalPowerOn)
            {
                m_data1 |= 0x40;
            }
            if(io.m_ActivateCPUReset)
            {
                m_data1 |= 0x80;
            }

            if (io.m_ActivateExternalPowerOff)
            {
                m_data2 |= 0x01;
            }
            p_length = 2;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">byte data</param>
        public MuxBoardIOExtendWrite(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            // m_data2 comes first on the wire, matching ToByte.
            m_data2 = data[3];
            m_data1 = data[4];
            p_crc = (ushort)((data[5] << 8) | data[6]);
        }

        /// <summary>
        /// The string version.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            string s = "";
            // Only header and CRC are printed; the two flag bytes still feed the CRC through
            // UpdateCrc, which replaces p_crc.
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
            List<byte> bytes = new List<byte> { p_slaveId, p_function, p_length, m_data2, m_data1 };
            byte[] packet = bytes.ToArray();
            // CRC16 over the five bytes before it, with m_data2 ahead of m_data1; the value
            // replaces p_crc.
            p_crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length);
            bytes.Add(p_crc_high);
            bytes.Add(p_crc_low);
            return bytes.ToArray();
        }
    }
}
