/*
 * Adds nothing to the numeric reply parsing of its base class.
 */
namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadValueReply : KeithleyReadScientificValueReply
    {
		public KeithleyReadValueReply(byte[] data):
			base(data)
			{
			}
    }
}
