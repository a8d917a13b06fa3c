using System;

using GARRALIA;
using System.IO.Ports;

namespace SinuTestCommunication.Packet
{
    //*********************************
    //* Class SinuTestFirmwareVersionReadReply *
    //*********************************   
    public class SinuTestFirmwareVersionReadReply : BasePacket
    {
        //When top bit is set in FunctionCode, the packet is a reply

        //Fixed part of packet is 6 bytes long.
        //Message contains  slaveId, function, length, id, crc
        private const int m_MINSIZE = 6;

        //SinuTestFirmwareVersionReadReply extends BasePacket
        //BasePacket members to be set by SinuTestFirmwareVersionReadReply:  
        //constructor uses base(data) 

        //Other SinuTestFirmwareVersionReadReply members
        private bool m_ack;
        private long m_id;

        //Acessor for the optional status
        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        /// <summary>
        /// Parses the firmware version reply, whose two-byte payload at indices 3 and 4 is a
        /// big-endian number.
        /// </summary>
        public SinuTestFirmwareVersionReadReply(byte[] data) : base(data)
        { 

            //*********************************
            //** Constructor to de-serialize **
            //*********************************

            if (data.Length < m_MINSIZE)
                    throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            
            // Function and length mismatches clear p_ack, but the version is still decoded.
            p_ack = true;
            if (data[1] != (byte)(SinuTestFunctions.FirmwareVersionReadFunc | SinuTestFunctions.ReplyMask))
            {
                p_ack = false;
            }
            
            if (data[2] != 2)//length = 2 bytes.
            {
                p_ack = false;
            }
            // Example: bytes 0x01 and 0x02 give a version of 0x0102, which is 258.
            m_id = data[3];
            m_id = (m_id << 8) | data[4]; 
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
    } //end class SinuTestFirmwareVersionReadReply
} //End Namespace
