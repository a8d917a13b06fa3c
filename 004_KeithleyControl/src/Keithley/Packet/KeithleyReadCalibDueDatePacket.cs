/*
 * Builds a packet carrying the query "CAL:PROT:NDUE?"; ToString shows the class name with that
 * text.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadCalibDueDatePacket : BasePacket
    {
		public KeithleyReadCalibDueDatePacket()
			: base()
		{
			p_command = "CAL:PROT:NDUE?";
		}

		public override string ToString()
		{
			return "" + String.Format("KeithleyReadCalibDueDatePacket: {0}", p_command);
		}

    }
}
