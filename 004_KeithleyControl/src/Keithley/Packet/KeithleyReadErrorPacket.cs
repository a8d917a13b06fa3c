/*
 * Builds a packet carrying the error query ":SYST:ERR?"; ToString shows the class name with that
 * text.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadErrorPacket : BasePacket
    {
		public KeithleyReadErrorPacket()
			: base()
		{
			p_command = ":SYST:ERR?";
		}

		public override string ToString()
		{
			return "" + String.Format("KeithleyReadErrorPacket: {0}", p_command);
		}

    }
}
