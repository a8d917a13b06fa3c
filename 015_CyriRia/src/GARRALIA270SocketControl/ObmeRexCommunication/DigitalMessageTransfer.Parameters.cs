/*
 * Reads the device's "Parameters" record over one short-lived connection and wraps its text, UTF-8
 * encoded, as the byte payload of a ParameterInfo marked valid. It uses the Open and Exchange
 * helpers and the shared reply buffer of the class's other part.
 */
using System.Text;
using System.Net.Sockets;
using CyriRia.GARRALIA270SocketControl.Entity;

namespace CyriRia.GARRALIA270SocketControl.ObmeRexCommunication
{
    /// <summary>The parameter read 006 (MisaRel) calls: the device's "Parameters" record, as bytes.</summary>
    public partial class DigitalMessageTransfer
    {
        public ParameterInfo ReadAllParameters()
        {
            byte[] sData = new byte[100];
            int n;
            string content;
            using (Socket client = Open())
            {
                m_tm.CreateRecordReadMessage("Parameters", ref sData, out n);
                n = Exchange(client, sData, n);
                if (m_tm.HandleRecordReadReplyMessage(data, n, out content) != 0)
                    throw new System.Exception("No valid Parameters reply");
            }
            // A null record text becomes zero bytes, so the result is still marked valid, with
            // length 0.
            byte[] bytes = Encoding.UTF8.GetBytes(content ?? string.Empty);
            // The length is a byte count: a 12-character ASCII record gives 12, and non-ASCII
            // characters count two or more bytes each.
            ParameterInfo info = new ParameterInfo(0, bytes.Length, true);
            info.p_data = bytes;
            info.p_valid = true;
            return info;
        }
    }
}
