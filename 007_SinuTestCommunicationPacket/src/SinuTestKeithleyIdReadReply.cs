using System;

using GARRALIA;
using System.IO.Ports;

namespace SinuTestCommunication.Packet
{
    //*********************************
    //* Class SinuTestKeithleyIdReadReply *
    //*********************************   
    public class SinuTestKeithleyIdReadReply : BasePacket
    {
        //When top bit is set in FunctionCode, the packet is a reply

        //Fixed part of packet is 9 bytes long.
        //Message contains  slaveId, function, length, id, crc
        private const int m_MINSIZE = 9;

        //SinuTestKeithleyIdReadReply extends BasePacket
        //BasePacket members to be set by SinuTestKeithleyIdReadReply:  
        //constructor uses base(data) 

        //Other SinuTestKeithleyIdReadReply members
        private bool m_ack;
        private long m_id;

        //Acessor for the optional status
        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        /// <summary>
        /// Parses the ID reply, whose four-byte payload at indices 3 to 6 is a big-endian number.
        /// </summary>
        public SinuTestKeithleyIdReadReply(byte[] data) : base(data)
        { 

            //*********************************
            //** Constructor to de-serialize **
            //*********************************

            if (data.Length < m_MINSIZE)
                    throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            
            // Function and length mismatches clear p_ack, but the ID is still decoded.
            p_ack = true;
            if (data[1] != (byte)(SinuTestFunctions.KeithleyIdReadFunc | SinuTestFunctions.ReplyMask))
            {
                p_ack = false;
            }
            
            if (data[2] != 4)//length = 4 bytes.
            {
                p_ack = false;
            }

            // The value is held in a long, so all four bytes stay non-negative; example: bytes FF
            // 00 00 01 give 4278190081.
            m_id = data[3];
            m_id = (m_id << 8) | data[4];
            m_id = (m_id << 8) | data[5];
            m_id = (m_id << 8) | data[6];
            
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
    } //end class SinuTestKeithleyIdReadReply
} //End Namespace
