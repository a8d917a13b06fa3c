/*
 * Parses the DDS frequency answer. The ack check needs function 0x87 and length 4, and bytes 3 to
 * 6 hold a 32-bit tuning word that p_frequency converts to hertz.
 */
using System;
namespace AldeRen.Packet
{
	public class SinuTestDDSFrequencyReadReply : BasePacket
	{
		public SinuTestDDSFrequencyReadReply(byte[] data) : base(data)
		{
			if (data.Length < m_MINSIZE)
			{
				throw new Exception(string.Format("Data length %d too small to be a packet.",data.Length));
			}
			p_ack = true;
			if(data[1]!=(int)Type.SinuTestDDSFrequencyReadPacketReply)
				p_ack = false;
			if(data[2]!=4)
				p_ack = false;
			// Assembled most significant byte first, so bytes 01 00 00 00 give 0x01000000.
			m_value = data[3];
			m_value = (m_value << 8) | data[4];
			m_value = (m_value << 8) | data[5];
			m_value = (m_value << 8) | data[6];
		}
		const int m_MINSIZE = 8;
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
		int m_value;
		public int p_frequency
		{
			get 
			{ 
				// Scales by 16384000 / 2^32, so a tuning word of 0x01000000 (16777216) gives
				// 64000.
				return (int)(m_value * ((double)16384000.0 / Math.Pow(2, 32)));
			}
		}
	}
}
