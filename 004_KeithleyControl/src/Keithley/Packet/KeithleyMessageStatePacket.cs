/*
 * Builds a command that turns the display text state on or off, sending 1 for active and 0
 * otherwise.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyMessageStatePacket : BasePacket
    {
        public KeithleyMessageStatePacket(bool active)
            : base()
        {
            if (active == true)
                p_command = ":DISP:TEXT:STAT 1";
            else
                p_command = ":DISP:TEXT:STAT 0";
        }

        public override string ToString()
        {
            return "" + String.Format("KeithleyMessageStatePacket: {0}", p_command);
        }
    }
}
