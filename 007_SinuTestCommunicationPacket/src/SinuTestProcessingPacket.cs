/*
 * Builds the packet with function code 3, whose one-byte payload is a bit field made from a
 * SinuTestProcessingInfo. The constructor ORs one bit into p_data for each true flag. ToByte
 * frames that byte between the header and a CRC. The byte-array constructor reads the raw byte
 * back without splitting it into flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SinuTestCommunication.Packet
{
    //**********************************
    //* Class SinuTestProcessingPacket *
    //**********************************   
    public class SinuTestProcessingPacket : BasePacket
    {
        //Fixed part of packet is 6 bytes long.
        //Message contains  slaveId, function, length, data, crc
        private byte m_data;
        private const int MINSIZE = 6;

        //SinuTestProcessingPacket extends BasePacket
        //BasePacket members to be set by SinuTestProcessingPacket:  
        //constructor uses base(slaveId)
        //ToByte, ToString, De-serialization constructor are overridden  

        //Other SinuTestProcessingPacket members   
        
        public SinuTestProcessingPacket(byte slaveId, SinuTestProcessingInfo info): base(slaveId)
        {
            p_function = 3;
            p_slaveId = slaveId;
            // Starts from zero so that only true flags set bits. The bits used are 0x01 S2SAB,
            // 0x04 bypass, 0x08 filter, 0x10 external generator, 0x20 bus Lemo 2, 0x40 analog
            // signal B and 0x80 1k2 resistor. No flag here sets bit 0x02, and the 10/50 Ohm flags
            // are not read.
            p_data = 0;
            if (info.p_S2SAB == true)
            {
                this.p_data = (byte)(this.p_data | 0x01);
            }
            if (info.p_bypass == true)
            {
                this.p_data = (byte)(this.p_data | 0x04);
            }
            if (info.p_filter == true)
            {
                this.p_data = (byte)(this.p_data | 0x08);
            }
            if (info.p_externalGenerator == true)
            {
                this.p_data = (byte)(this.p_data | 0x10);
            }
            if (info.p_busLemo2 == true)
            {
                this.p_data = (byte)(this.p_data | 0x20);
            }
            if (info.p_analogSignalB == true)
            {
                this.p_data = (byte)(this.p_data | 0x40);
            }
            if (info.p_resistor1k2 == true)
            {
                // Example: with bypass and filter true and all else false, the byte is 0x04 | 0x08
                // = 0x0C; with all seven flags true it is 0xFD.
                this.p_data = (byte)(this.p_data | 0x80);
            }
            // One payload byte, which gives a six-byte frame once the CRC is appended.
            p_length = 1;
        }
        //*********************************
        //** Constructor to de-serialize **
        //*********************************

        public SinuTestProcessingPacket(byte[] data)
        {
            // A buffer shorter than six bytes throws, and extra trailing bytes are ignored.
            if (data.Length < MINSIZE)
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            p_data = data[3];
            // The CRC is taken high byte first from the last two of the six bytes.
            p_crc = (ushort)((data[4] << 8) | data[5]);
        }

        public override string ToString()
        {
            String pack = "";
            UpdateCrc();
            pack += String.Format("{0:X2}", p_slaveId);
            pack += String.Format("{0:X2}", p_function);
            pack += String.Format("{0:X2}", p_length);
            pack += String.Format("{0:X2}", p_data);
            pack += String.Format("{0:X2}", p_crc_high);
            pack += String.Format("{0:X2}", p_crc_low);
            return pack;
        }

        public override byte[] ToByte()
        {
            var block = new List<byte> { p_slaveId, p_function, p_length, p_data };
            var blockarray = block.ToArray();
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
