/*
 * Holds one instrument command text, set by the subclasses, and encodes it as ASCII bytes for
 * sending.
 */
using System.Text;

namespace KeithleyControl.Keithley.Packet
{
    public class BasePacket
    {
        private string m_command;

        public virtual byte[] ToByte()
        {
            // Appends CR LF as the terminator.
            return new System.Text.ASCIIEncoding().GetBytes(m_command + "\r\n");
        }
        public string p_command
        {
			get
			{
				return m_command;
			}
			set
			{
				m_command = value;
			}
        }

    }
}
