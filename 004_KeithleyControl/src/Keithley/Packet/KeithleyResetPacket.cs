/*
 * Builds a packet carrying the reset command "*RST"; ToString adds the class name.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyResetPacket : BasePacket
    {
		public KeithleyResetPacket()
			: base()
		{
			p_command = "*RST";
		}

		public override string ToString()
		{
			return "" + String.Format("KeithleyResetPacket: {0}", p_command);
		}

    }
}
