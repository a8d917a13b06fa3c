/*
 * Builds the six-byte attenuation request: slave ID, function code, length 1 and the attenuation
 * byte, then a CRC-16 over those four bytes, with p_crc_high written before p_crc_low.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SinuTestCommunication.Packet
{
    //***************************************
    //* Class SinuTestAttenuationPacket *
    //***************************************
    public class SinuTestAttenuationPacket : BasePacket
    {
        //Message contains  slaveId, function, length, attenuation, crc
        private byte m_data;

        public SinuTestAttenuationPacket(byte slaveId, byte attenuation) : base(slaveId)
        {
            p_function = (int)Type.SinuTestAttenuationPacket;
            p_slaveId = slaveId;
            p_data = attenuation;
            // One data byte follows the three header bytes.
            p_length = 1;
        }

        public override byte[] ToByte()
        {
            var block = new List<byte> { p_slaveId, p_function, p_length, p_data };
            var blockarray = block.ToArray();
            // The CRC covers only the four bytes already in the block, never itself. p_crc is set
            // here, before its two bytes are appended.
            p_crc = Crc16.Crc16CITT(blockarray, blockarray.Length);
            block.Add(p_crc_high);
            block.Add(p_crc_low);
            return block.ToArray();
        }

        public byte p_data
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }
}
