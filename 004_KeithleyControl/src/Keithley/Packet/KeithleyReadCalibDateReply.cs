/*
 * Decodes the reply bytes as ASCII text through the string reply base and stores that text as the
 * date.
 */
namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadCalibDateReply : KeithleyReadStringValueReply
    {
        private const int SIZE = 8;
        private string m_date;

        public KeithleyReadCalibDateReply(byte[] data)
            : base(data)
        {
             m_date = p_value;

             // Overrides the base acknowledgement so that only text longer than 8 characters
             // counts: 8 characters give false and 9 give true.
             if(m_date.Length > KeithleyReadCalibDateReply.SIZE)
                p_ack = true;
             else
                p_ack = false;
        }

        public string p_Date
        {
            get 
            {
                return m_date; 
            }
            set
            {
                m_date = value;
            }
        }
    }
}
