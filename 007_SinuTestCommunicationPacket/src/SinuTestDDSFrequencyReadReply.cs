using System;

using GARRALIA;
using System.IO.Ports;

namespace SinuTestCommunication.Packet
{
    //*********************************
    //* Class SinuTestDDSFrequencyReadReply *
    //*********************************   
    public class SinuTestDDSFrequencyReadReply : BasePacket
    {
        //When top bit is set in FunctionCode, the packet is a reply

        //Fixed part of packet is 8 bytes long.
        //Message contains  slaveId, function, length, value (4 bytes), crc
        private const int m_MINSIZE = 8;

        //SinuTestDDSFrequencyReadReply extends BasePacket
        //BasePacket members to be set by SinuTestDDSFrequencyReadReply:  
        //constructor uses base(data) 

        //Other SinuTestDDSFrequencyReadReply members
        private bool m_ack;
        private int m_value;

        //Acessor for the optional status
        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }

        /// <summary>
        /// Parses the frequency reply, whose four-byte payload at indices 3 to 6 is a big-endian
        /// tuning word.
        /// </summary>
        public SinuTestDDSFrequencyReadReply(byte[] data) : base(data)
        { 

            //*********************************
            //** Constructor to de-serialize **
            //*********************************

            if (data.Length < m_MINSIZE)
                    throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            
            // Function and length mismatches clear p_ack, but the value is still decoded whatever
            // the result.
            p_ack = true;
            if (data[1] != (byte)(SinuTestFunctions.DDSFrequencyReadFunc | SinuTestFunctions.ReplyMask))
            {
                p_ack = false;
            }
            
            if (data[2] != 4)//length = 4 bytes.
            {
                p_ack = false;
            }

            // Assembles the tuning word high byte first; a top byte of 0x80 or more makes the int
            // negative.
            m_value = data[3];
            m_value = (m_value << 8) | data[4];
            m_value = (m_value << 8) | data[5];
            m_value = (m_value << 8) | data[6];
            
                }


        //Accessors are defined as static, so can be used without an instance
        public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }

        /// <summary>
        /// Converts the tuning word to hertz as word times 16.384E6 divided by 2^32, truncated.
        /// </summary>
        public int p_frequency
        {
            get
            {
                // Example: a word of 262144 gives 262144 times 0.003814697 Hz, which is 1000 Hz.
                return (int)( m_value * (16.384E6 / Math.Pow(2,32)));
            }   
        }
    } //end class SinuTestDDSFrequencyReadReply
} //End Namespace
