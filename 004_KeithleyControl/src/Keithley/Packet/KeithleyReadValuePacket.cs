/*
 * Builds a packet carrying the ":READ?" query; ToString shows the class name and that command.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadValuePacket : BasePacket
    {
		public KeithleyReadValuePacket()
			: base()
		{
			p_command = ":READ?";
		}

		public override string ToString()
		{
			return "" + String.Format("KeithleyReadValuePacket: {0}", p_command);
		}

    }
}
