/*
 * Builds the packet with function code 6 that carries a frequency setting for a slave, using a
 * five-byte payload: a 32-bit tuning word, most significant byte first, followed by a store flag
 * byte. Setting p_frequency keeps the requested value and, through p_frequency_value, converts it
 * into the four data bytes that ToByte and ToString emit. The byte-array constructor instead loads
 * the raw data bytes straight from a received frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SinuTestCommunication.Packet
{
    //**************************************
    //* Class SinuTestDDSFrequencyWritePacket *
    //**************************************   
    public class SinuTestDDSFrequencyWritePacket : BasePacket
    {
        //Fixed part of packet is 10 bytes long.

        //Message contains  slaveId, function, length, data[4], store, crc
        private byte m_store;
        /// <summary>
        /// Tuning word bytes, m_data3 most significant; these, not m_frequency, are what go on the
        /// wire.
        /// </summary>
        private byte m_data3;
        private byte m_data2;
        private byte m_data1;
        private byte m_data0;

        private int m_frequency;
        private const int MINSIZE = 10;

        //SinuTestDDSFrequencyWritePacket extends BasePacket
        //BasePacket members to be set by SinuTestDDSFrequencyWritePacket:  
        //constructor uses base(slaveId)
        //ToByte, ToString, De-serialization constructor are overridden  

        //Other SinuTestDDSFrequencyWritePacket members   
        public SinuTestDDSFrequencyWritePacket(byte slaveId, bool store, int frequency) : base(slaveId)
        {
            p_function = 6;
            p_slaveId = slaveId;
            p_frequency = frequency;

            if (store == true)
            {
                m_store = 0x0F;
            }
            else
            {
                m_store = 0;
            }
            // Length 5 counts the four tuning-word bytes plus the store byte.
            p_length = 5;
        }

        //*********************************
        //** Constructor to de-serialize **
        //*********************************

        public SinuTestDDSFrequencyWritePacket(byte[] data)
        {
            // Ten bytes are required: three header bytes, five payload bytes and two CRC bytes.
            if (data.Length < MINSIZE)
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_data3 = data[3];
            m_data2 = data[4];
            m_data1 = data[5];
            m_data0 = data[6];
            m_store = data[7];
            // The CRC is read high byte first, matching the order ToByte writes it.
            p_crc = (ushort)((data[8] << 8) | data[9]);
        }

        public override string ToString()
        {
            string pack = "";
            UpdateCrc();
            pack += String.Format("{0:X2}", p_slaveId);
            pack += String.Format("{0:X2}", p_function);
            pack += String.Format("{0:X2}", p_length);

            pack += String.Format("{0:X2}", m_data3);
            pack += String.Format("{0:X2}", m_data2);
            pack += String.Format("{0:X2}", m_data1);
            pack += String.Format("{0:X2}", m_data0);

            pack += String.Format("{0:X2}", m_store);
            pack += String.Format("{0:X2}", p_crc_high);
            pack += String.Format("{0:X2}", p_crc_low);
            return pack;
        }

        public override byte[] ToByte()
        {
            var block = new List<byte> { p_slaveId, p_function, p_length, m_data3, m_data2, m_data1, m_data0, m_store };
            var blockarray = block.ToArray();
            p_crc = Crc16.Crc16CITT(blockarray, blockarray.Length);
            block.Add(p_crc_high);
            block.Add(p_crc_low);
            return block.ToArray();
        }

        public int p_frequency_value
        {
            set
            {
                // Dividing by 16.384E6 / 2^32 is the same as multiplying by 262.144. An input of
                // 1000 gives 262144 = 0x00040000, so the bytes become 00 04 00 00. The cast
                // truncates toward zero.
                int scaled_value = (int)(value / (16.384E6 / Math.Pow(2, 32)));

                m_data3 = (byte)((scaled_value >> 24) & 0xFF);
                m_data2 = (byte)((scaled_value >> 16) & 0xFF);
                m_data1 = (byte)((scaled_value >> 8) & 0xFF);
                m_data0 = (byte)(scaled_value & 0xFF);
            }
        }

        public int p_frequency
        {
            get { return m_frequency; }
            set
            {
                m_frequency = value;
                // The stored value and the four data bytes are updated together, so p_frequency
                // and the serialized bytes stay in step.
                p_frequency_value = value;
            }
        }
    } //end class SinuTestDDSFrequencyWritePacket
} //end namespace
