using System;
using System.Collections.Generic;
using System.Linq;

namespace SinuTestCommunication.Packet
{
    //*************************************
    //* Class SinuTestFirmwareVersionReadPacket *
    //*************************************   
    public class SinuTestFirmwareVersionReadPacket : BasePacket
    {
        //Fixed part of packet is 5 bytes long. 
        //Message contains slaveId, function, length, crc
        private const int MINSIZE = 5;

        //SinuTestFirmwareVersionReadPacket extends BasePacket
        //BasePacket members to be set by SinuTestFirmwareVersionReadPacket:  
        //constructor uses base(slaveId)
        //ToByte, ToString, De-serialization constructor are overridden  

        //Other SinuTestFirmwareVersionReadPacket members

        public SinuTestFirmwareVersionReadPacket(byte slaveId): base(slaveId)
        {
            // The function code is 11.
            p_function = 11;
            p_slaveId = slaveId;
            p_length = 0;
        }

        //*********************************
        //** Constructor to de-serialize **
        //*********************************

        public SinuTestFirmwareVersionReadPacket(byte[] data)
        {
            if (data.Length < MINSIZE)
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            p_crc = (ushort)((data[3] << 8) | data[4]);
        }

        public override string ToString()
        {
            string pack = "";
            // UpdateCrc leaves a one-byte CRC in p_crc, so the checksum printed here can differ
            // from ToByte's.
            UpdateCrc();
            pack += String.Format("{0:X2}", p_slaveId);
            pack += String.Format("{0:X2}", p_function);
            pack += String.Format("{0:X2}", p_length);
            pack += String.Format("{0:X2}", p_crc_high);
            pack += String.Format("{0:X2}", p_crc_low);
            return pack;
        }

        /// <summary>
        /// Serialises the three header bytes followed by the CRC high and low bytes, giving five
        /// bytes.
        /// </summary>
        public override byte[] ToByte()
        {
            var block = new List<byte> { p_slaveId, p_function, p_length };
            var blockarray = block.ToArray();
            // The CRC covers the header only, before the checksum bytes are appended.
            p_crc = Crc16.Crc16CITT(blockarray, blockarray.Length);
            block.Add(p_crc_high);
            block.Add(p_crc_low);
            return block.ToArray();
        }

    } //end class SinuTestFirmwareVersionReadPacket
} //end namespace
