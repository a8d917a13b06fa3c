using System;

namespace KeithleyControl.Keithley.Packet
{
    /// <summary>
    /// AC sends several lines that reset the meter, set reading-only output, select volt units
    /// and the AC voltage function, then read; DC is a single measure query.
    /// </summary>
    public class KeithleyVoltageAutoRangeReadPacket : BasePacket
    {
		public KeithleyVoltageAutoRangeReadPacket(VoltageType voltage)
			: base()
		{
            if (voltage == VoltageType.AC)
            {
                // Lines are joined with Environment.NewLine and the last one gets CR LF from
                // ToByte.
                p_command = "*RST" + System.Environment.NewLine
                            + ":FORM:ELEM READ" + System.Environment.NewLine
                            + ":UNIT:VOLT:AC V" + System.Environment.NewLine
                            + ":SENSE:FUNC 'VOLT:AC'" + System.Environment.NewLine
                            + ":READ?";
            }
            else if (voltage == VoltageType.DC)
                    p_command = ":meas:volt:dc?";
            else
                throw new Exception("Unsupported type of voltage");
			
		}

		public override string ToString()
		{
			return "" + String.Format("KeithleyACVoltageAutoRangeReadPacket: {0}", p_command);
		}

    }
}
