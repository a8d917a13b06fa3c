/*
 * Marks the reply acknowledged on construction without looking at the received bytes.
 */
namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyVoltageRangeReply 
    {
		private bool m_ack;

		public KeithleyVoltageRangeReply(byte[] data)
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
