/*
 * Builds a command that sets the dB reference of the AC or DC voltage unit to 0.001. Any other
 * VoltageType value throws an exception.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyVoltageToDBMReadPacket : BasePacket
    {
		public KeithleyVoltageToDBMReadPacket(VoltageType voltage)
			: base()
		{
            if (voltage == VoltageType.AC)
            {
                // The AC text matches the DC form apart from the voltage type.
                p_command = ":UNIT:VOLTage:AC:DB:REFerence 0.001";
            }
            else if (voltage == VoltageType.DC)
                p_command = ":UNIT:VOLTage:DC:DB:REFerence 0.001";
            else
                throw new Exception("Unsupported type of voltage");

		}

		/// <summary>
		/// Shows the class name followed by whichever of the two commands was chosen.
		/// </summary>
		public override string ToString()
		{
			return "" + String.Format("KeithleyVoltageToDBMReadPacket: {0}", p_command);
		}


    }
}
