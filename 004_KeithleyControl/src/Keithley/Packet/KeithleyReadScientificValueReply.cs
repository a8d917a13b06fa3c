/*
 * Parses an ASCII reply as a single-precision number and marks it acknowledged. Replies shorter
 * than 15 bytes are rejected with an exception before any parsing.
 */
using System;
using System.Text;
using System.Globalization;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadScientificValueReply 
    {
		private const int SIZE=15;
		private float m_value;
		private bool m_ack;

		public KeithleyReadScientificValueReply(byte[] data)
        {
			if(data.Length<KeithleyReadScientificValueReply.SIZE)	
				throw new Exception(String.Format("Data length {0} bad size to be a packet.", data.Length));

			string sResponse="";
			sResponse = (new System.Text.ASCIIEncoding()).GetString(data);
            
			System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
			provider.NumberGroupSeparator = ".";

            // Exponent form and surrounding white space such as CR LF are accepted, so
            // "+1.234E-02" becomes 0.01234; text that is not a number throws.
            m_value =  Single.Parse(sResponse, provider);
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
		public float p_value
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
