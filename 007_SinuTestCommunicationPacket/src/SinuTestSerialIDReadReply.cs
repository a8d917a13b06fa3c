using System;

using GARRALIA;
using System.IO.Ports;

namespace SinuTestCommunication.Packet
{
    //*********************************
    //* Class SinuTestSerialIDReadReply *
    //*********************************   
    public class SinuTestSerialIDReadReply : BasePacket
    {
        //When top bit is set in FunctionCode, the packet is a reply

        //Fixed part of packet is 11 bytes long.
        //Message contains  slaveId, function, length, id, crc
        private const int m_MINSIZE = 11;

        //SinuTestSerialIDReadReply extends BasePacket
        //BasePacket members to be set by SinuTestSerialIDReadReply:  
        //constructor uses base(data) 

        //Other SinuTestSerialIDReply members
        private bool m_ack;
        private long m_id;

        //Acessor for the optional status
        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        /// <summary>
        /// Parses the serial number reply, whose six-byte payload at indices 3 to 8 is a big-endian
        /// number.
        /// </summary>
        public SinuTestSerialIDReadReply(byte[] data) : base(data)
        { 

            //*********************************
            //** Constructor to de-serialize **
            //*********************************

            if (data.Length < m_MINSIZE)
                    throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            
            // Function and length mismatches clear p_ack, but the serial number is still decoded.
            p_ack = true;
            if (data[1] != (byte)(SinuTestFunctions.SerialIDReadFunc | SinuTestFunctions.ReplyMask))
            {
                p_ack = false;
            }

            if (data[2] != 6)//length = 6 bytes.
            {
                p_ack = false;
            }

            // A long holds all 48 bits without overflow; example: 00 00 00 00 01 00 gives 256.
            m_id = data[3];
            m_id = (m_id << 8) | data[4];
            m_id = (m_id << 8) | data[5];
            m_id = (m_id << 8) | data[6];
            m_id = (m_id << 8) | data[7];
            m_id = (m_id << 8) | data[8];

        }


        //Accessors are defined as static, so can be used without an instance
        public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }

        public long p_id
        {
            get 
            {
                return m_id;
            }   
        }
    } //end class SinuTestSerialIDReadReply
} //End Namespace
