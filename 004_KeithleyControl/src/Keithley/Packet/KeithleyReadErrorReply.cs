/*
 * Keeps the ASCII-decoded reply as the error text. Unlike the date and ID replies, it acknowledges
 * any reply without checking its length.
 */
namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadErrorReply : KeithleyReadStringValueReply
    {
        private const int SIZE = 15; 
        private string m_error;
        public KeithleyReadErrorReply(byte[] data)
            : base(data)
        {
            m_error = p_value;
            p_ack = true;
        }

        public string p_error
        {
            get 
            {
                return m_error; 
            }
            set
            {
                m_error = value;
            }
        }
    }
}
