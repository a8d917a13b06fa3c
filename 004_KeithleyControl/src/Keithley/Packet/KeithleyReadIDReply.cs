/*
 * Stores the ASCII-decoded reply text as the identification string.
 */
namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadIDReply : KeithleyReadStringValueReply
    {
        private const int SIZE = 15; 
        private string m_ID;
        public KeithleyReadIDReply(byte[] data)
            : base(data)
        {
            m_ID = p_value;

			// Acknowledges only text longer than 15 characters: a 15-character reply gives false
			// and a 16-character reply gives true.
			if(m_ID.Length > KeithleyReadIDReply.SIZE)
				p_ack = true;
			else
				p_ack = false;
        }

        public string p_ID
        {
            get 
            {
                return m_ID; 
            }
            set
            {
                m_ID = value;
            }
        }

    }
}
