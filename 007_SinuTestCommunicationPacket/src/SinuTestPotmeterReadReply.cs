using System;

using GARRALIA;
using System.IO.Ports;

namespace SinuTestCommunication.Packet
{
    //*********************************
    //* Class SinuTestPotmeterReadReply *
    //*********************************   
    public class SinuTestPotmeterReadReply : BasePacket
    {
        //When top bit is set in FunctionCode, the packet is a reply

        //Fixed part of packet is 7 bytes long.
        //Message contains  slaveId, function, length, data[2], crc
        private const int m_MINSIZE = 7;

        //SinuTestPotmeterReadReply extends BasePacket
        //BasePacket members to be set by SinuTestPotmeterReadReply:  
        //constructor uses base(data) 

        //Other SinuTestPotmeterReadReply members
        private bool m_ack;
        private int m_value;

        //Acessor for the optional status
        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        /// <summary>
        /// Parses the potentiometer reply, whose two-byte payload at indices 3 and 4 is a
        /// big-endian value.
        /// </summary>
        public SinuTestPotmeterReadReply(byte[] data) : base(data)
        {
            //*********************************
            //** Constructor to de-serialize **
            //*********************************

            if (data.Length < m_MINSIZE)
                    throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            
            // Function and length mismatches clear p_ack, but the value is still decoded.
            p_ack = true;
            if (data[1] != (byte)(SinuTestFunctions.PotmeterReadFunc | SinuTestFunctions.ReplyMask))
            {
                p_ack = false;
            }
            
            // The payload must be exactly two bytes long.
            if (data[2] != 2)
            {
                p_ack = false;
            }            

            // Example: bytes 0x03 and 0xE8 give 1000.
            m_value = data[3];
            m_value = (m_value << 8) | data[4];
		}


        //Accessors are defined as static, so can be used without an instance
        public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }

        //Accessors 
        public int p_value
        {
            get { return m_value; }
            set { m_value = value; }
        }  
    } //end class SinuTestPotmeterReadReply
} //End Namespace
