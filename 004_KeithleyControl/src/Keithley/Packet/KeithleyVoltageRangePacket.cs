/*
 * Builds a command that sets the AC or DC voltage range, appending the caller's range text
 * unchanged; other VoltageType values throw.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyVoltageRangePacket : BasePacket
    {
		public KeithleyVoltageRangePacket(VoltageType type, string range)
			: base()
		{
            if (type == VoltageType.AC)
            {
                // With range "10", the AC command becomes ":sens:volt:ac:rang 10".
                p_command = ":sens:volt:ac:rang " + range;
            }
            else if (type == VoltageType.DC)
                p_command = ":sens:volt:dc:rang " + range;
            else
                throw new Exception("Unsupported type of voltage");

		}

		public override string ToString()
		{
			return "" + String.Format("KeithleyVoltageReadPacket: {0}", p_command);
		}

    }
}
