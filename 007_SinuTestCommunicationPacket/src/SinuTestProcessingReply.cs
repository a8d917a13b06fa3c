using System;

using GARRALIA;
using System.IO.Ports;

namespace SinuTestCommunication.Packet
{
    //*********************************
    //** Class SinuTestProcessingReply *
    //*********************************   
    class SinuTestProcessingReply : BasePacket
    {
        //When top bit is set in FunctionCode, the packet is a reply

        //Fixed part of packet is 6 bytes long.
        //Message contains  slaveId, function, length, ack, crc
        private const int m_MINSIZE = 6;

        //SinuTestProcessingReply extends BasePacket
        //BasePacket members to be set by SinuTestProcessingReply:  
        //constructor uses base(data) 

        //Other SinuTestProcessingReply members
        private bool m_ack;

 
        //Acessor for the optional status
        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }
   
        /// <summary>
        /// Parses the acknowledgement to a switch command; p_ack is true only when the function,
        /// length and ack byte all match.
        /// </summary>
        public SinuTestProcessingReply(byte[] data) : base(data)
        { 

            //*********************************
            //** Constructor to de-serialize **
            //*********************************

            if (data.Length < m_MINSIZE)
                    throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            
            // Every check starts from true and can only clear the flag, so any mismatch marks the
            // reply as failed.
            p_ack = true;
            // Matches the processing code combined with ReplyMask, which identifies it as a reply.
            if (data[1] != (byte)(SinuTestFunctions.ProcessingFunc | SinuTestFunctions.ReplyMask))
            {
                p_ack = false;
            }
            
            if (data[2] != 1)//length = 1 byte.
            {
                p_ack = false;
            }

            // A payload byte of 1 means the instrument accepted the switch settings.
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

    } //end class SinuTestProcessingReply
} //End Namespace
