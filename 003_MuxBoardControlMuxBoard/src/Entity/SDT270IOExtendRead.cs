/*
 * Holds four independent boolean flags, three for LEDs and one on-signal, with no behaviour of its
 * own.
 */
namespace MuxBoardControl.MuxBoard.Entity
{
    /* Class SDT270IOExtendRead */

    public class SDT270IOExtendRead
    {
        public bool m_LedGreen;
        public bool m_LedRed;
        public bool m_LedBlue;
        public bool m_OnSignal;
    }

    /* Class SDT270IOExtendRead */
}
