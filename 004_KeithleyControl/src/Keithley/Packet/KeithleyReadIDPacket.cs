/*
 * Builds a packet carrying the identification query "*IDN?"; ToString prefixes it with the class
 * name.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadIDPacket : BasePacket
    {
		public KeithleyReadIDPacket()
			: base()
		{
			p_command = "*IDN?";
		}

		public override string ToString()
		{
			return "" + String.Format("KeithleyReadIDPacket: {0}", p_command);
		}

    }
}
