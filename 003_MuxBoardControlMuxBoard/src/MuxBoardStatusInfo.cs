/*
 * Decodes one status byte from the board into six booleans, one for each low bit, and formats them
 * for the log. The constructor does all of the decoding. The setters only change flags afterwards
 * and never rebuild or reread the byte.
 */
using System;

namespace MuxBoardControl.MuxBoard
{
    public class MuxBoardStatusInfo
    {
        /// <summary>
        /// Bit 0x01 is +5V, 0x02 is +12V, 0x04 is -12V, 0x08 is +1V5, 0x10 is over-voltage and 0x20
        /// is over-current; bits 0x40 and 0x80 are ignored. Example: 0x23 sets p_Pos5V, p_Pos12V
        /// and p_OverCurrent and clears the other three.
        /// </summary>
        public MuxBoardStatusInfo(byte status)
        {
            if ((status & 0x01) == 0x01)
            {
                p_Pos5V = true;
            }
            else
            {
                p_Pos5V = false;
            }

            if ((status & 0x02) == 0x02)
            {
                p_Pos12V = true;
            }
            else
            {
                p_Pos12V = false;
            }

            if ((status & 0x04) == 0x04)
            {
                p_Neg12V = true;
            }
            else
            {
                p_Neg12V = false;
            }

            if ((status & 0x08) == 0x08)
            {
                p_Pos1V5 = true;
            }
            else
            {
                p_Pos1V5 = false;
            }

            if ((status & 0x10) == 0x10)
            {
                p_OverVoltage = true;
            }
            else
            {
                p_OverVoltage = false;
            }

            if ((status & 0x20) == 0x20)
            {
                p_OverCurrent = true;
            }
            else
            {
                p_OverCurrent = false;
            }
        }
        private bool pos5V;
        public bool p_Pos5V
        {
            get { return pos5V; }
            set { pos5V = value; }
        }

        private bool pos12V;
        public bool p_Pos12V
        {
            get { return pos12V; }
            set { pos12V = value; }
        }

        private bool neg12V;
        public bool p_Neg12V
        {
            get { return neg12V; }
            set { neg12V = value; }
        }

        private bool pos1V5;
        public bool p_Pos1V5
        {
            get { return pos1V5; }
            set { pos1V5 = value; }
        }

        private bool overVoltage;
        public bool p_OverVoltage
        {
            get { return overVoltage; }
            set { overVoltage = value; }
        }

        private bool overCurrent;
        public bool p_OverCurrent
        {
            get { return overCurrent; }
            set { overCurrent = value; }
        }

        /// <summary>
        /// Joins the six flags in bit order into one comma-separated line, such as "+5V True, +12V
        /// True, -12V False, +1V5 False, overVoltage False, overCurrent True" for status 0x23.
        /// ReadStatus logs this line.
        /// </summary>
        public override string ToString()
        {
            return String.Format("+5V {0}, ", pos5V) + String.Format("+12V {0}, ", pos12V) + String.Format("-12V {0}, ", neg12V) + String.Format("+1V5 {0}, ", pos1V5) + String.Format("overVoltage {0}, ", overVoltage) + String.Format("overCurrent {0}", overCurrent);
        }
    }
}
