/*
 * Names the six device-0 inputs and checks them, together with the shared VCC reading, against
 * expected values loaded through the persistence facade. Validate takes every ExpectedValue whose
 * code starts with "PowSup." and maps each code to a measured voltage through the input
 * properties. It adds one formatted message for each reading outside the tolerance band, so an
 * empty list means every matched reading passed.
 */
using System.Collections.Generic;

namespace MuxBoardControl.MuxBoard.Entity
{
    using System.Linq;
    using MuxBoardControl.Persistency.DAL;
    using MuxBoardControl.Persistency.Model;

    /* Class SDT270PowerSupplyDevice0 extends SDT270PowerSupply */
    public class SDT270PowerSupplyDevice0 : SDT270PowerSupply
    {
        /// <summary>
        /// Half-width of the accepted band, applied equally below and above each expected value.
        /// </summary>
        public const double c_tolerance = 0.2;

        /// <summary>
        /// The _ATEX flag picks which code of each nATEX/ATEX pair is checked. Both variants of the
        /// 5V and headphone readings map to the same input, and only one of each pair is compared.
        /// </summary>
        public override List<string> Validate(bool _ATEX)
        {
            List<string> l_ret = new List<string>();

            // Cast throws if the facade returns an element that is not an ExpectedValue. Codes
            // with the prefix that this switch does not list, including the device-1 codes, match
            // no case and are skipped.
            foreach (ExpectedValue l_expectedValue in PersistenceFacade.GetInstance.Get("ExpectedValue").Cast<ExpectedValue>().Where(p => p.p_valueCode.StartsWith("PowSup.")))
            {
                // -1 marks a record to skip. A real reading can never equal it, because
                // BytesToVoltage never returns a negative number.
                double l_measured = -1;
                switch (l_expectedValue.p_valueCode)
                {
                    case "PowSup.3V3":
                        l_measured = p_pos3V3;
                        break;
                    case "PowSup.1V2":
                        l_measured = p_pos1V2;
                        break;
                    case "PowSup.2V5":
                        l_measured = p_pos2V5;
                        break;
                    case "PowSup.Vcore":
                        l_measured = p_posVcore;
                        break;
                    case "PowSup.3V3LAN":
                        l_measured = p_pos3V3LAN;
                        break;
                    case "PowSup.5VHP.nATEX":
                        if (!_ATEX)
                        {
                            l_measured = p_pos5VHeadPhone;
                        }
                        break;
                    case "PowSup.5VHP.ATEX":
                        if (_ATEX)
                        {
                            l_measured = p_pos5VHeadPhone;
                        }
                        break;
                    case "PowSup.5V.nATEX":
                        if (!_ATEX)
                        {
                            l_measured = p_VCC;
                        }
                        break;
                    case "PowSup.5V.ATEX":
                        if (_ATEX)
                        {
                            l_measured = p_VCC;
                        }
                        break;
                }

                if (l_measured != -1)
                {
                    // The band includes both ends. For example, with an expected 3.3, a reading of
                    // 3.40 passes and 3.52 adds a message showing 3.52 against 3.3.
                    if ((l_measured < l_expectedValue.p_expectedValue - SDT270PowerSupplyDevice0.c_tolerance) ||
                        (l_measured > l_expectedValue.p_expectedValue + SDT270PowerSupplyDevice0.c_tolerance))
                    {
                        l_ret.Add(string.Format(c_invalidMessage, l_expectedValue.p_description, l_measured, l_expectedValue.p_expectedValue));
                    }
                }
            }
            return l_ret;
        }
        public double p_pos3V3
        {
            get
            {
                return BytesToVoltage(m_input1_msb, m_input1_lsb);
            }
        }

        public double p_pos1V2
        {
            get
            {
                return BytesToVoltage(m_input2_msb, m_input2_lsb);
            }
        }
        public double p_pos2V5
        {
            get
            {
                return BytesToVoltage(m_input3_msb, m_input3_lsb);
            }
        }
        
        public double p_posVcore
        {
            get
            {
                return BytesToVoltage(m_input4_msb, m_input4_lsb);
            }
        }
        
        public double p_pos3V3LAN
        {
            get
            {
                return BytesToVoltage(m_input5_msb, m_input5_lsb);
            }
        }

        public double p_pos5VHeadPhone
        {
            get
            {
                return BytesToVoltage(m_input6_msb, m_input6_lsb);
            }
        }
    }

    /* Class SDT270PowerSupplyDevice0 */
}
