/*
 * Parses the reply as a number exactly as its base class does.
 */
namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyVoltageAutoRangeReadReply : KeithleyReadScientificValueReply
    {
		public KeithleyVoltageAutoRangeReadReply(byte[] data):
			base(data)
			{
			}
    }
}
