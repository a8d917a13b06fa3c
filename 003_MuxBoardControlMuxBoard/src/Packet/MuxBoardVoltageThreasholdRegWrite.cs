/*
 * Builds and parses the voltage threshold write request, which carries a store/device byte and six
 * under and six over threshold bytes. The frame is slave id, function code 9, length 13, that
 * payload and a CRC16: 3 + 13 + 2 = 18 bytes. The byte-array constructor rebuilds both threshold
 * objects from bytes 4 to 15 in the order ToByte writes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Channels;
using static MuxBoardControl.MuxBoard.Packet.MuxBoardVoltageThreasholdRegWrite;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// SDT270 voltage threshold write
    /// </summary>
    public class MuxBoardVoltageThreasholdRegWrite : BasePacket
    {
        private MuxBoardControl.MuxBoard.Entity.MuxBoardVoltageThreshold m_under;
        private MuxBoardControl.MuxBoard.Entity.MuxBoardVoltageThreshold m_over;
        private byte m_store;

        private const int MINSIZE = 18;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="slaveId">the slaveId</param>
        public MuxBoardVoltageThreasholdRegWrite(byte slaveId, bool store, MuxBoardControl.MuxBoard.Entity.MuxBoardVoltageThreshold under, MuxBoardControl.MuxBoard.Entity.MuxBoardVoltageThreshold over) : base(slaveId)
        {
            p_function = 9;
            p_slaveId = slaveId;
            m_under = under;
            m_over = over;
            // The high nibble holds the store flag: 0xF0 when storing, 0x00 otherwise.
            if(store) { 
                m_store = 0xf0;
            }
            else
            {
                m_store = 0x00;
            }

            // Only under's device is checked; device 1 sets the low nibble, so storing for device
            // 1 gives 0xFF and not storing gives 0x0F.
            if(under.p_device == 1)
            {
                m_store |= 0x0f;
            }
            // One store byte plus six under and six over bytes.
            p_length = 13;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">byte data</param>
        public MuxBoardVoltageThreasholdRegWrite(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_store = data[3];
            // Bytes 4 to 9 are the under thresholds for inputs 1 to 6; bytes 10 to 15 are the over
            // ones.
            m_under = new MuxBoardControl.MuxBoard.Entity.MuxBoardVoltageThreshold { m_input1_lsbs = data[4], m_input2_lsbs = data[5],
                m_input3_lsbs = data[6], m_input4_lsbs = data[7], m_input5_lsbs = data[8], m_input6_lsbs = data[9] };
            m_over = new MuxBoardControl.MuxBoard.Entity.MuxBoardVoltageThreshold { m_input1_lsbs = data[10], m_input2_lsbs = data[11],
                m_input3_lsbs = data[12], m_input4_lsbs = data[13], m_input5_lsbs = data[14], m_input6_lsbs = data[15] };
            // CRC taken from bytes 16 and 17, high first, without checking.
            p_crc = (ushort)((data[16] << 8) | data[17]);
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
            // The threshold bytes are shown as the literal text "data", not as hex.
            s += string.Format("data");
            s 
                += string.Format("{0:X2}", p_crc_high);
            s += string.Format("{0:X2}", p_crc_low);
            return s;
        }

        /// <summary>
        /// The byte version.
        /// </summary>
        /// <returns></returns>
        public override byte[] ToByte()
        {
            List<byte> bytes = new List<byte> { p_slaveId, p_function, p_length,
                m_store, m_under.m_input1_lsbs, m_under.m_input2_lsbs, m_under.m_input3_lsbs, m_under.m_input4_lsbs, m_under.m_input5_lsbs, m_under.m_input6_lsbs,
            m_over.m_input1_lsbs, m_over.m_input2_lsbs, m_over.m_input3_lsbs, m_over.m_input4_lsbs, m_over.m_input5_lsbs, m_over.m_input6_lsbs};
            byte[] packet = bytes.ToArray();
            // CRC16 over the sixteen bytes before it; the value replaces p_crc.
            p_crc = MuxBoard.Packet.Crc16.Crc16CITT(packet, packet.Length);
            bytes.Add(p_crc_high);
            bytes.Add(p_crc_low);
            return bytes.ToArray();
        }
    }
}
