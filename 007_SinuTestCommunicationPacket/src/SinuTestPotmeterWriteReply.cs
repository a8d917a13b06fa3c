using System;

using GARRALIA;
using System.IO.Ports;

namespace SinuTestCommunication.Packet
{
    //*********************************
    //* Class SinuTestPotmeterWriteReply *
    //*********************************   
    public class SinuTestPotmeterWriteReply : BasePacket
    {
        //When top bit is set in FunctionCode, the packet is a reply

        //Fixed part of packet is 6 bytes long.
        //Message contains  slaveId, function, length, ack, crc
        private const int m_MINSIZE = 6;

        //SinuTestPotmeterWriteReply extends BasePacket
        //BasePacket members to be set by SinuTestPotmeterWriteReply:  
        //constructor uses base(data) 

        //Other SinuTestPotmeterWriteReply members
        private bool m_ack;

        //Acessor for the optional status
        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        /// <summary>
        /// Parses the acknowledgement to a potentiometer write; p_ack is true only when the
        /// function, length and ack byte all match.
        /// </summary>
        public SinuTestPotmeterWriteReply(byte[] data) : base(data)
        { 
            //*********************************
            //** Constructor to de-serialize **
            //*********************************

            if (data.Length < m_MINSIZE)
                    throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            
            // Every check starts from true and can only clear the flag, so any mismatch marks the
            // reply as failed.
            p_ack = true;
            // Matches the potentiometer write code combined with ReplyMask, which identifies it as
            // a reply.
            if (data[1] != (byte)(SinuTestFunctions.PotmeterWriteFunc | SinuTestFunctions.ReplyMask))
            {
                p_ack = false;
            }
            
            // The reply payload must be exactly one byte long.
            if (data[2] != 1)//length
            {
                p_ack = false;
            }

            // A payload byte of 1 means the instrument accepted the write.
            if (data[3] != 1)//ack
            {
                p_ack = false;
            }
        }

        //Accessors are defined as static, so can be used without an instance
        public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }

    } //end class SinuTestPotmeterWriteReply
} //End Namespace
