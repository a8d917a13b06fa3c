/*
 * Ignores the reply bytes and marks the reply acknowledged on construction, whatever was received.
 */
namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyVoltageFunctionReply 
    {
		private bool m_ack;

		public KeithleyVoltageFunctionReply(byte[] data)
        {
			p_ack = true;
        }
		
		public bool p_ack
		{
			get
			{
				return m_ack;
			}
			set
			{
				m_ack = value;
			}
		}
    }
}
