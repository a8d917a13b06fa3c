/*
 * Takes the ASCII text decoded by the string reply base and keeps it as the due date.
 */
namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyReadCalibDueDateReply : KeithleyReadStringValueReply
    {
        private const int SIZE = 8;
        private string m_date;

        public KeithleyReadCalibDueDateReply(byte[] data)
            : base(data)
        {
             m_date = p_value;

             // Replaces the acknowledgement set by the base: a reply of exactly 8 characters is
             // not acknowledged, while a 9-character one is.
             if(m_date.Length > KeithleyReadCalibDueDateReply.SIZE)
                p_ack = true;
             else
                p_ack = false;
        }

        public string p_DueDate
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
