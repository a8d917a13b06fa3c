/*
 * Decodes reply bytes as ASCII into a string value and marks the reply acknowledged. Derived
 * replies read that value and may reset the acknowledgement.
 */
using System.Text;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadStringValueReply 
    {
		private string m_value;
		private bool m_ack;

		public KeithleyReadStringValueReply(byte[] data)
        {
			System.Text.ASCIIEncoding encodage = new System.Text.ASCIIEncoding();
            // An empty array yields an empty string.
            m_value = encodage.GetString(data);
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
		public string p_value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
			}
		}
    }
}
