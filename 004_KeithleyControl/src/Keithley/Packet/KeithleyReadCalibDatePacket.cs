/*
 * Builds a packet carrying the query "CAL:PROT:DATE?"; ToString shows the class name with that
 * text.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadCalibDatePacket : BasePacket
    {
		public KeithleyReadCalibDatePacket()
			: base()
		{
			p_command = "CAL:PROT:DATE?";
		}

		public override string ToString()
		{
			return "" + String.Format("KeithleyReadCalibDatePacket: {0}", p_command);
		}

    }
}
