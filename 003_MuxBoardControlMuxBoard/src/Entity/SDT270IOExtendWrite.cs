/*
 * Holds nine boolean outputs for the extended I/O and can describe the three supply-connection
 * flags as text.
 */
namespace MuxBoardControl.MuxBoard.Entity
{
    /* Class SDT270IOExtendWrite */

    public class SDT270IOExtendWrite
    {
        public bool m_ConnectIdealDiode1ToVBat;
        public bool m_ConnectIdealDiode2ToVBat;
        public bool m_ConnectChargerToVBat;
        public bool m_ActivateCrowbar1;
        public bool m_ActivateCrowbar2;
        public bool m_ActivateCrowbar3;
        public bool m_ActivateExternalPowerOn;
        public bool m_ActivateCPUReset;
        public bool m_ActivateExternalPowerOff;

        /// <summary>
        /// Appends one phrase for each connection flag that is set, in the order diode 1, diode 2,
        /// charger. With none set, the result is only the fixed prefix. The crowbar, power-on,
        /// power-off and reset flags never appear in the text.
        /// </summary>
        public override string ToString()
        {
            string l_ret = string.Empty;
            l_ret += "Power supply connected to ";
            if (m_ConnectIdealDiode1ToVBat)
            {
                l_ret += "ideal Diode1 ";
            }
            if (m_ConnectIdealDiode2ToVBat)
            {
                l_ret += "Diode2 power ";
            }
            if (m_ConnectChargerToVBat)
            {
                l_ret += "Charger input ";
            }
            return l_ret;
        }
    }

    /* Class SDT270IOExtendWrite */
}
