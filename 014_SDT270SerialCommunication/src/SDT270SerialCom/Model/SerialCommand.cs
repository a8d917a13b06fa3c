/*
 * Holds one serial command's text, the reply substrings that accept or reject it, and its timing
 * limits in milliseconds. SerialAction.Run reads these values and writes p_Ack, setting it true
 * when an accepted string is found and false when a rejected one is. The lists are exposed
 * directly, so callers may also replace or edit them through p_Reply and p_BadReply.
 */
using System.Collections.Generic;

namespace SDT270SerialCommunication.SDT270SerialCom.Model
{
    public class SerialCommand
    {
        private string m_command;
        private List<string> m_reply;          // Expected replies
        private List<string> m_badReply;       // Rejected replies
        private int m_maxTimeBetweenChars;     // Maximum time between received chars
        private int m_maxTimeReply;            // Maximum time to wait for reply.
        private int m_maxReplyChars;
        private bool m_ack;

        /// <summary>
        /// Each list starts with the one string given here, and further alternatives are added with
        /// AddReplyString and AddBadReplyString. Any single entry in a list is enough to match.
        /// </summary>
        public SerialCommand(string command, string reply, string badReply, int maxTimeBetweenChars, int maxTimeReply)
        {
            m_command = command;
            m_reply = new List<string>();
            m_reply.Add(reply);
            m_badReply = new List<string>();
            m_badReply.Add(badReply);
            m_maxTimeBetweenChars = maxTimeBetweenChars;
            m_maxTimeReply = maxTimeReply;            
        }

        public void AddBadReplyString(string badReply)
        {
            m_badReply.Add(badReply);
        }
        public void AddReplyString(string badReply)
        {
            m_reply.Add(badReply);
        }

        public string p_Command
        {
            get { return m_command; }
            set { m_command = value; }
        }
        public int p_MaxTimeBetweenChars
        {
            get { return m_maxTimeBetweenChars; }
            set { m_maxTimeBetweenChars = value; }
        }
        
        public int p_MaxReplyChars
        {
            get { return m_maxReplyChars; }
            set { m_maxReplyChars = value; }
        }
        public int p_MaxTimeReply
        {
            get { return m_maxTimeReply; }
            set { m_maxTimeReply = value; }
        }
        public List<string> p_Reply
        {
            get { return m_reply; }
            set { m_reply = value; }
        }
        public List<string> p_BadReply
        {
            get { return m_badReply; }
            set { m_badReply = value; }
        }
        public bool p_Ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }
    }
}
