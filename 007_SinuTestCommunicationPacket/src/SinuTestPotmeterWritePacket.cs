/*
 * Builds the packet with function code 4 that writes a 16-bit value to one potmeter on a slave.
 * The payload is three bytes: the value's high byte, then its low byte, then one byte holding the
 * potmeter number in its low nibble and a store marker in its high nibble. The field constructor
 * and the byte-array constructor both fill the same private bytes. ToByte reassembles the wire
 * frame from those bytes and records its CRC.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SinuTestCommunication.Packet
{
    //**************************************
    //* Class SinuTestPotmeterWritePacket *
    //**************************************   
    public class SinuTestPotmeterWritePacket : BasePacket
    {
        //Fixed part of packet is 8 bytes long.
        //Message contains  slaveId, function, length, 
        //DATA[2], STORE[4]:POTMETERNUMBER[4], CRC, CRC
        private byte m_potmeter;
        /// <summary>
        /// The value is held as two bytes, so only its low 16 bits survive.
        /// </summary>
        private byte m_data_msb;
        private byte m_data_lsb;
        private bool m_store;

        private const int MINSIZE = 8;

        //SinuTestPotmeterWritePacket extends BasePacket
        //BasePacket members to be set by SinuTestPotmeterWritePacket:  
        //constructor uses base(slaveId)
        //ToByte, ToString, De-serialization constructor are overridden  

        //Other SinuTestPotmeterWritePacket members   
        public SinuTestPotmeterWritePacket(byte slaveId, byte potmeter, bool store, int value): base(slaveId)
        {
            p_function = 4;
            p_slaveId = slaveId;
            p_data = value;
            m_store = store;
            p_potmeter = potmeter;
            // Length 3 counts the two value bytes plus the combined potmeter and store byte.
            p_length = 3;
        }

        //*********************************
        //** Constructor to de-serialize **
        //*********************************

        public SinuTestPotmeterWritePacket(byte[] data)
        {
            if (data.Length < MINSIZE)
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_data_msb = data[3];
            m_data_lsb = data[4];
            // Only the low nibble is the potmeter number. A high nibble of 0xF means store, and
            // any other high nibble means not store, so 0xF3 parses as potmeter 3 with store set.
            p_potmeter = (byte)(data[5] & 0x0F);
            if( ((data[5] >> 4) & 0x0F) == 0x0F )
            {
                m_store = true;
            }
            else
            {
                m_store = false;
            }
            p_crc = (ushort)((data[6] << 8) | data[7]);
        }

        public override string ToString()
        {
            string pack = "";
            UpdateCrc();
            pack += String.Format("{0:X2}", p_slaveId);
            pack += String.Format("{0:X2}", p_function);
            pack += String.Format("{0:X2}", p_length);
            pack += String.Format("{0:X2}", p_data);
            pack += String.Format("{0:X2}", p_potmeter);

            pack += String.Format("{0:X2}", p_crc_high);
            pack += String.Format("{0:X2}", p_crc_low);
            return pack;
        }

        public override byte[] ToByte()
        {
            var block = new List<byte>();
            block.Add(p_slaveId);
            block.Add(p_function);
            block.Add(p_length);
            block.Add((byte)((p_data >> 8) & 0xFF));
            block.Add((byte)(p_data & 0xFF));
            if (m_store == true)
            {
                // Setting all four high bits marks store: potmeter 3 becomes 0xF3, and without
                // store the byte is 0x03.
                block.Add((byte)(p_potmeter | 0xF0));
            }
            else
            {
                block.Add(p_potmeter);
            }
            var blockarray = block.ToArray();
            p_crc = Crc16.Crc16CITT(blockarray, blockarray.Length);
            block.Add(p_crc_high);
            block.Add(p_crc_low);
            return block.ToArray();
        }

        public int p_data
        {
            // Rebuilds the value from the two bytes, for example 0x12 and 0x34 give 0x1234, so the
            // result is always between 0 and 65535.
            get { return ((m_data_msb << 8) + m_data_lsb); }
            set
            {
                // Negative values or values above 0xFFFF lose their upper bits: -1 is stored as
                // 0xFF, 0xFF and reads back as 65535.
                m_data_msb = (byte)((value >> 8) & 0XFF);
                m_data_lsb = (byte)(value & 0xFF);
            }
        }

        public byte p_data_lsb
        {
            get { return m_data_lsb; }
            set
            {
                m_data_lsb = value;
            }
        }

        public byte p_potmeter
        {
            get { return m_potmeter; }
            set
            {
                m_potmeter = value;
            }
        }
    } //end class SinuTestPotmeterWritePacket
} //end namespace
