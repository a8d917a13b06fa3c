/*
 * Builds a command that selects the AC or DC voltage measuring function. Any other VoltageType
 * value, such as a cast integer, throws.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyVoltageFunctionPacket : BasePacket
    {
		public KeithleyVoltageFunctionPacket(VoltageType type)
			: base()
		{
            if (type == VoltageType.AC)
            {
                p_command = ":sens:func 'volt:ac'";
            }
            else if (type == VoltageType.DC)
                p_command = ":sens:func 'volt:dc'";
            else
                throw new Exception("Unsupported type of voltage");
			
		}

		public override string ToString()
		{
			// Labels the packet KeithleyACVoltageReadPacket for both voltage types.
			return "" + String.Format("KeithleyACVoltageReadPacket: {0}", p_command);
		}

    }
}
