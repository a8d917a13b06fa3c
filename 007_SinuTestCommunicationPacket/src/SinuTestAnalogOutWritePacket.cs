using System;
using System.Collections.Generic;
using System.Linq;

namespace SinuTestCommunication.Packet
{
    //**********************************
    //* Class SinuTestAnalogOutWritePacket *
    //**********************************   
    public class SinuTestAnalogOutWritePacket : BasePacket
    {
        //Fixed part of packet is 7 bytes long.
        //Message contains slaveId, function, length, data[2], crc
        private const int MINSIZE = 7;

        //SinuTestAnalogOutWritePacket extends BasePacket
        //BasePacket members to be set by SinuTestAnalogOutWritePacket:  
        //constructor uses base(slaveId)
        //ToByte, ToString are overridden  
        private int m_data;


        //Other SinuTestAnalogOutWritePacket members
        public SinuTestAnalogOutWritePacket(byte slaveId, int value): base(slaveId)
        {
            p_function = 9;
            p_slaveId = slaveId;
            p_data = value;
            // The payload always holds two bytes, so only the low 16 bits of value are sent.
            p_length = 2;//length of analog value = 2 bytes.
        }

        //*********************************
        //** Constructor to de-serialize **
        //*********************************

        public SinuTestAnalogOutWritePacket(byte[] data)
        {
            if (data.Length < MINSIZE)
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            p_data = (data[3] << 8) | data[4];
            p_crc = (ushort)((data[5] << 8) | data[6]);
        }

        public override string ToString()
        {
            string pack = "";
            // UpdateCrc leaves a one-byte CRC in p_crc, so the two checksum bytes printed here can
            // differ from those ToByte produces.
            UpdateCrc();
            pack += String.Format("{0:X2}", p_slaveId);
            pack += String.Format("{0:X2}", p_function);
            pack += String.Format("{0:X2}", p_length);
            // Example: p_data 0x01F4 is printed as 01 then F4, high byte first.
            pack += String.Format("{0:X2}", (p_data >> 8) & 0xff);
            pack += String.Format("{0:X2}", p_data & 0xff);
            pack += String.Format("{0:X2}", p_crc_high);
            pack += String.Format("{0:X2}", p_crc_low);
            return pack;
        }

        /// <summary>
        /// Wire layout is slaveId, function, length, data high, data low, CRC high, CRC low, which
        /// is seven bytes.
        /// </summary>
        public override byte[] ToByte()
        {
            var block = new List<byte> { p_slaveId, p_function, p_length };

            // The value is sent big-endian; any bits above 16 are dropped by the mask.
            block.Add((byte)((p_data >> 8) & 0xff));
            block.Add((byte)(p_data & 0xff));

            var blockarray = block.ToArray();

            p_crc = Crc16.Crc16CITT(blockarray, blockarray.Length);

            block.Add(p_crc_high);
            block.Add(p_crc_low);
            return block.ToArray();
        }

        //Setters and Getters for data members ********************************
        public int p_data
        {
            get { return m_data; }
            set { m_data = value; }
        }
    } //end class SinuTestAnalogOutWritePacket
} //end namespace
