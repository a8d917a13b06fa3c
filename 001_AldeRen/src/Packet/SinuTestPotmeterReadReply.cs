/*
 * Parses a potmeter reading. p_ack needs function 0x85 and length 2, and p_value is the 16-bit
 * number from bytes 3 and 4, most significant byte first.
 */
using System;
namespace AldeRen.Packet
{
	public class SinuTestPotmeterReadReply : BasePacket
	{
		public SinuTestPotmeterReadReply(byte[] data) : base(data)
		{
			if (data.Length < m_MINSIZE)
			{
				throw new Exception(string.Format("Data length %d too small to be a packet.",data.Length));
			}
			p_ack = true;                                                           // check ack/nack
			if(data[1]!=(int)Type.SinuTestPotmeterReadPacketReply)
				p_ack = false;
			if(data[2]!=2)
				p_ack = false;
			// Bytes 0x01 0x2C give 300. The value is stored even when p_ack is false.
			m_value = (data[3] << 8) | data[4];
		}
		const int m_MINSIZE = 7;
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
		public int p_value
		{
			set { m_value = value; }
			get { return m_value; }
		}
	}
}
