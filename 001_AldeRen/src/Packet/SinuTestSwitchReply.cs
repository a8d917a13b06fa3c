/*
 * Parses the answer to a switch packet into p_ack. It is true only for function byte 0x82, length
 * byte 1 and payload byte 1, and any mismatch clears p_ack without throwing.
 */
using System;
namespace AldeRen.Packet
{
	internal class SinuTestSwitchReply : BasePacket
	{
		public SinuTestSwitchReply(byte[] data)
			: base(data)
		{
			// The base constructor already threw for fewer than 5 bytes, and this check also
			// refuses exactly 5.
			if (data.Length < m_MINSIZE)
			{
				throw new Exception(string.Format("Data length %d too small to be a packet.",data.Length));
			}
			p_ack = true;                                                           // check ack/nack
			if(data[1]!=(int)Type.SinuTestSwitchPacketReply)
				p_ack = false;
			if(data[2]!=1)
				p_ack = false;
			if(data[3]!=1)
				p_ack = false;
		}
		const int m_MINSIZE = 6;
		bool m_ack;
		public bool p_ack
		{
			get { return m_ack; }
			set { m_ack = value; }
		}
		static public int p_MINSIZE
		{
			get 
			{ 
				return (int)m_MINSIZE; 
			}
		}
	}
}
