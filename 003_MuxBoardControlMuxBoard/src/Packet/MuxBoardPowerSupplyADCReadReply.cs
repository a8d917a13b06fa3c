/*
 * Parses the reply to a power supply ADC read into an ack flag and eight two-byte input readings.
 * The caller passes the device number, which picks SDT270PowerSupplyDevice0 or Device1 to hold the
 * readings. p_powerSupply exposes the result as SDT270PowerSupply.
 */
using System;
using MuxBoardControl.MuxBoard.Entity;

namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// Power supply read adc reply
    /// </summary>
    public class MuxBoardPowerSupplyADCReadReply : BasePacket
    {
        /// <summary>
        /// Three header bytes, 16 data bytes for eight inputs and two trailing bytes not read here:
        /// 3 + 16 + 2 = 21.
        /// </summary>
        private const int m_MINSIZE = 21;
        private bool m_ack;
        /// <summary>
        /// Stored from the caller's argument, not from the reply bytes.
        /// </summary>
        private short m_deviceNo;
        private MuxBoardControl.MuxBoard.Entity.SDT270PowerSupply m_powerSupply;

        /// <summary>
        /// construct
        /// </summary>
        /// <param name="data">reply data</param>
        public MuxBoardPowerSupplyADCReadReply(byte[] data, short deviceNo) : base(data)
        {
            if (data.Length < m_MINSIZE)
            {
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }

            p_ack = true;
            m_deviceNo = deviceNo;
            // 138 is function code 10 plus 0x80 and the length must be 16; a mismatch only clears
            // p_ack, and the inputs are still copied.
            if (data[1] != 138)
            {
                p_ack = false;
            }

            if(data[2] != 16)
            {
                p_ack = false;
            }

            // Zero selects the Device0 type; every other value, including negatives, selects
            // Device1.
            if(deviceNo == 0)
            {
                m_powerSupply = new SDT270PowerSupplyDevice0();
            }
            else
            {
                m_powerSupply = new SDT270PowerSupplyDevice1();
            }

            // Input n takes its msb from data[2n+1] and its lsb from data[2n+2]: input 1 from
            // bytes 3 and 4, input 8 from bytes 17 and 18.
            m_powerSupply.m_input1_msb = data[3];
            m_powerSupply.m_input1_lsb = data[4];
            
            m_powerSupply.m_input2_msb = data[5];
            m_powerSupply.m_input2_lsb = data[6];
            
            m_powerSupply.m_input3_msb = data[7];
            m_powerSupply.m_input3_lsb = data[8];
            
            m_powerSupply.m_input4_msb = data[9];
            m_powerSupply.m_input4_lsb = data[10];
            
            m_powerSupply.m_input5_msb = data[11];
            m_powerSupply.m_input5_lsb = data[12];
            
            m_powerSupply.m_input6_msb = data[13];
            m_powerSupply.m_input6_lsb = data[14];
            
            m_powerSupply.m_input7_msb = data[15];
            m_powerSupply.m_input7_lsb = data[16];
            
            m_powerSupply.m_input8_msb = data[17];
            m_powerSupply.m_input8_lsb = data[18];
        }

        /// <summary>
        /// the device ACKED this packet
        /// </summary>
        /// <returns></returns>
        public bool p_ack
        {
            set { m_ack = value; }
            get { return m_ack; }
        }

        /// <summary>
        /// the powerSupply value
        /// </summary>
        public SDT270PowerSupply p_powerSupply
        {
            get
            {
                return m_powerSupply;
            }
        }

        new public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }
    }
}
