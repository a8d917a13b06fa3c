using System;
using System.Collections.Generic;
using System.Linq;

namespace SinuTestCommunication.Packet
{
    //*************************************
    //* Class SinuTestPotmeterReadPacket *
    //*************************************   
    public class SinuTestPotmeterReadPacket : BasePacket
    {
        private byte m_potmeter;
        //Fixed part of packet is 6 bytes long.
        //Message contains slaveId, function, length, potmeter, crc
        private const int MINSIZE = 6;

        //SinuTestPotmeterReadPacket extends BasePacket
        //BasePacket members to be set by SinuTestPotmeterReadPacket:  
        //constructor uses base(slaveId)
        //ToByte, ToString, De-serialization constructor are overridden  

        //Other SinuTestPotmeterReadPacket members

        public SinuTestPotmeterReadPacket(byte slaveId, byte potmeter) : base(slaveId)
        {
            p_function = 5;
            p_slaveId = slaveId;
            p_potmeter = potmeter;
            p_length = 0x01;
        }

        //*********************************
        //** Constructor to de-serialize **
        //*********************************

        public SinuTestPotmeterReadPacket(byte[] data)
        {
            if (data.Length < MINSIZE)
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            p_potmeter = data[3];
            p_crc = (ushort)((data[4] << 8) | data[5]);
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
            pack += String.Format("{0:X2}", p_potmeter);
            pack += String.Format("{0:X2}", p_crc_high);
            pack += String.Format("{0:X2}", p_crc_low);
            return pack;
        }

        /// <summary>
        /// Wire layout is header, potentiometer number, then CRC high and low, which is six bytes.
        /// </summary>
        public override byte[] ToByte()
        {
            var block = new List<byte> { p_slaveId, p_function, p_length, p_potmeter };
            var blockarray = block.ToArray();
            // The CRC covers the header and the potentiometer number.
            p_crc = Crc16.Crc16CITT(blockarray, blockarray.Length);
            block.Add(p_crc_high);
            block.Add(p_crc_low);
            return block.ToArray();
        }


        //Setters and Getters for potmeter members ********************************
        public byte p_potmeter
        {
            get { return m_potmeter; }
            set { m_potmeter = value; }
        }
    } //end class SinuTestPotmeterReadPacket
} //end namespace
