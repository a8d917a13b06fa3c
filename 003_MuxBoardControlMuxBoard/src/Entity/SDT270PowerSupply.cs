/*
 * Serves as the base for power-supply readings that arrive as eight msb/lsb byte pairs, each
 * turned into a voltage by BytesToVoltage. Subclasses name the first six inputs and implement
 * Validate, while inputs 7 and 8 are named here for every device.
 */
using System.Collections.Generic;

namespace MuxBoardControl.MuxBoard.Entity
{
   /* Class SDT270PowerSupply */

    public abstract class SDT270PowerSupply
    {
        public const double c_byteToVoltIx = 7.32;
        /// <summary>
        /// Placeholders are filled with the description, the measured value and the expected value,
        /// in that order.
        /// </summary>
        public const string c_invalidMessage = "{0}: value of {1} is beyond the expected value ({2}).";

        public byte m_input1_msb;
        public byte m_input1_lsb;
        
        public byte m_input2_msb;
        public byte m_input2_lsb;
        
        public byte m_input3_msb;
        public byte m_input3_lsb;
        
        public byte m_input4_msb;
        public byte m_input4_lsb;
        
        public byte m_input5_msb;
        public byte m_input5_lsb;
        
        public byte m_input6_msb;
        public byte m_input6_lsb;
        
        public byte m_input7_msb;
        public byte m_input7_lsb;
        
        public byte m_input8_msb;
        public byte m_input8_lsb;

        protected SDT270PowerSupply()
        {
        }

        public abstract List<string> Validate(bool _ATEX);

        /// <summary>
        /// Joins all of msb with the two low bits of lsb into a 10-bit count, then multiplies by
        /// 7.32 and divides by 1000. For example, msb 128 and lsb 1 give a count of 513, which
        /// becomes 3755.16 and then 3.75516. The largest count, 1023, gives 7.48836.
        /// </summary>
        public double BytesToVoltage(byte _msb, byte _lsb)
        {
            return (_msb << 2 | _lsb & 0x03) * c_byteToVoltIx / 1000;
        }

        public double p_AuxIn
        {
            get
            {
                return BytesToVoltage(m_input7_msb, m_input7_lsb);
            }
        }
        
        public double p_VCC
        {
            get
            {
                return BytesToVoltage(m_input8_msb, m_input8_lsb);
            }
        }
    }

    /* Class SDT270PowerSupply */
}
