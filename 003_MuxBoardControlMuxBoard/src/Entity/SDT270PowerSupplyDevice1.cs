/*
 * Names the six device-1 inputs, four ground readings and two 5V rails, and checks them against
 * stored expected values. Validate matches each "PowSup." record to a reading, choosing between
 * paired variants by the _ATEX flag, and adds a message for every reading more than c_tolerance
 * away. It then separately requires all four ground readings to be equal, whatever the stored
 * records hold.
 */
using System.Collections.Generic;

namespace MuxBoardControl.MuxBoard.Entity
{
    using System.Linq;
    using MuxBoardControl.Persistency.DAL;
    using MuxBoardControl.Persistency.Model;

    /* Class SDT270PowerSupplyDevice1 extends SDT270PowerSupply */

    public class SDT270PowerSupplyDevice1 : SDT270PowerSupply
    {
        /// <summary>
        /// Accepted distance on either side of the expected value, wider than the 0.2 used for
        /// device 0.
        /// </summary>
        public const double c_tolerance = 0.3;

        public override List<string> Validate(bool _ATEX)
        {
            List<string> l_ret = new List<string>();

            // This query returns the same records the device-0 class reads. Its codes arrive here
            // too, hit no case, stay at -1 and are skipped.
            foreach (ExpectedValue l_expectedValue in PersistenceFacade.GetInstance.Get("ExpectedValue").Cast<ExpectedValue>().Where(p => p.p_valueCode.StartsWith("PowSup.")))
            {
                // Stays -1 for unlisted codes and for the variant that does not match _ATEX; for
                // example, PowSup.VGND1.ATEX is skipped when _ATEX is false.
                double l_measured = -1;
                switch (l_expectedValue.p_valueCode)
                {
                    case "PowSup.VGND1.nATEX":
                        if (!_ATEX)
                        {
                            l_measured = p_VGND1;
                        }
                        break;
                    case "PowSup.VGND1.ATEX":
                        if (_ATEX)
                        {
                            l_measured = p_VGND1;
                        }
                        break;
                    case "PowSup.5V3B.nATEX":
                        if (!_ATEX)
                        {
                            l_measured = p_pos5V3B;
                        }
                        break;
                    case "PowSup.5V3B.ATEX":
                        if (_ATEX)
                        {
                            l_measured = p_pos5V3B;
                        }
                        break;
                    case "PowSup.5V3A.nATEX":
                        if (!_ATEX)
                        {
                            l_measured = p_pos5V3A;
                        }
                        break;
                    case "PowSup.5V3A.ATEX":
                        if (_ATEX)
                        {
                            l_measured = p_pos5V3A;
                        }
                        break;
                }

                if (l_measured != -1)
                {
                    // For example, an expected 5.0 gives the band 4.7 to 5.3. A reading of 5.35
                    // adds a message, and 5.25 does not.
                    if ((l_measured < l_expectedValue.p_expectedValue - SDT270PowerSupplyDevice1.c_tolerance) ||
                        (l_measured > l_expectedValue.p_expectedValue + SDT270PowerSupplyDevice1.c_tolerance))
                    {
                        l_ret.Add(string.Format(c_invalidMessage, l_expectedValue.p_description, l_measured, l_expectedValue.p_expectedValue));
                    }
                }
            }

            // Comparing the doubles exactly works here because equal raw counts convert to
            // identical values. A difference of a single count, 0.00732 after scaling, is enough
            // to add the message. Only VGND1 is checked against a stored value; the other three
            // grounds are checked only against it.
            if ((p_VGND1 != p_VGND2) || (p_VGND1 != p_VGND3) || (p_VGND1 != p_VGND4))
            {
                l_ret.Add(string.Format("VGND: values ({0}, {1}, {2}, {3}) are not equal!", p_VGND1, p_VGND2, p_VGND3, p_VGND4));
            }
            return l_ret;
        }

        public double p_VGND1
        {
            get
            {
                return BytesToVoltage(m_input1_msb, m_input1_lsb);
            }
        }

        public double p_VGND2
        {
            get
            {
                return BytesToVoltage(m_input2_msb, m_input2_lsb);
            }
        }
        
        public double p_VGND3
        {
            get
            {
                return BytesToVoltage(m_input3_msb, m_input3_lsb);
            }
        }

        public double p_VGND4
        {
            get
            {
                return BytesToVoltage(m_input4_msb, m_input4_lsb);
            }
        }

        public double p_pos5V3B
        {
            get
            {
                return BytesToVoltage(m_input5_msb, m_input5_lsb);
            }
        }

        public double p_pos5V3A
        {
            get
            {
                return BytesToVoltage(m_input6_msb, m_input6_lsb);
            }
        }
    }

    /* Class SDT270PowerSupplyDevice1 */
}
