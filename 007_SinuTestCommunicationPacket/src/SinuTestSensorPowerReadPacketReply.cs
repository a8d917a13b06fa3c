using System;

using GARRALIA;
using System.IO.Ports;

namespace SinuTestCommunication.Packet
{
    //*********************************
    //* Class SinuTestSensorPowerReadPacketReply *
    //*********************************   
    public class SinuTestSensorPowerReadPacketReply : BasePacket
    {
        //When top bit is set in FunctionCode, the packet is a reply

        //Fixed part of packet is 6 bytes long.
        //Message contains  slaveId, function, length, value, crc
        private const int m_MINSIZE = 6;

        //SinuTestSensorPowerReadPacketReply extends BasePacket
        //BasePacket members to be set by SinuTestSensorPowerReadPacketReply:  
        //constructor uses base(data) 

        //Other SinuTestSensorPowerReadPacketReply members
        private bool m_ack;
        private int m_value;

        //Acessor for the optional status
        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        /// <summary>
        /// Parses the sensor power reply, whose one-byte payload at index 3 is a bit field.
        /// </summary>
        public SinuTestSensorPowerReadPacketReply(byte[] data) : base(data)
        { 

            //*********************************
            //** Constructor to de-serialize **
            //*********************************

            if (data.Length < m_MINSIZE)
                    throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            
            // Function and length mismatches clear p_ack, but the bits are still read.
            p_ack = true;
            if (data[1] != (byte)(SinuTestFunctions.IDDpowerReadFunc | SinuTestFunctions.ReplyMask))
            {
                p_ack = false;
            }
            
            if (data[2] != 1)//length = 1 bytes.
            {
                p_ack = false;
            }

            // Only bits 0 and 1 are read through the properties below.
            m_value = data[3];

		}


        //Accessors are defined as static, so can be used without an instance
        public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }

        /// <summary>
        /// Bit 0 gives the power state of device 2; example: 0x03 gives true here and for device 3.
        /// </summary>
        public bool p_Device2Power
        {
            get
            {
                if( (m_value & 0x01) == 0x01)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }   
        }
        /// <summary>
        /// Bit 1 gives the power state of device 3.
        /// </summary>
        public bool p_Device3Power
        {
            get
            {
                if( (m_value & 0x02) == 0x02)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }   
        }

    } //end class SinuTestSensorPowerReadPacketReply
} //End Namespace
