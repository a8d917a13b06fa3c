/*
 * Builds a packet whose command is ":INIT"; its ToString gives the class name followed by that
 * command text.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyInitPacket : BasePacket
    {
        public KeithleyInitPacket()
            : base()
        {
            p_command = ":INIT";
        }

        public override string ToString()
        {
            return "" + String.Format("KeithleyInitPacket: {0}", p_command);
        }
    }
}
