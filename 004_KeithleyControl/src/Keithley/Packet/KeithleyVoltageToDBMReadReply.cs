/*
 * Reuses its base class to parse the reply as one number.
 */
namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyVoltageToDBMReadReply : KeithleyReadScientificValueReply
    {
		public KeithleyVoltageToDBMReadReply(byte[] data):
			base(data)
			{
			}
    }
}
