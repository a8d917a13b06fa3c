/*
 * Builds and parses the 10-byte frame that sets a slave's DDS frequency. It holds a header with
 * length 5, a 32-bit tuning word most significant byte first, a store byte, then a big-endian
 * CRC16. Setting p_frequency keeps the requested value and also derives the tuning word bytes,
 * which ToByte and ToString then emit.
 */
using System;
using AldeRen.Packet;
using System.Collections.Generic;
namespace AldeRen.Packet
{
	public class SinuTestDDSFrequencyWritePacket : BasePacket
	{
		public SinuTestDDSFrequencyWritePacket(byte slaveId, bool store, int frequency)
			: base(slaveId)
		{
			p_function = (byte)Type.SinuTestDDSFrequencyWritePacket;
			p_slaveId = slaveId;
			p_frequency = frequency;
			// The store flag becomes the byte 0x0f; without it the byte is 0x00.
			if (store)
				m_store = 0x0f;
			else
				m_store = 0x00;
			// The length counts the four tuning word bytes plus the store byte.
			p_length = 5;
		}
		/// <summary>
		/// Loads raw bytes only, so m_frequency keeps its default of 0 and p_frequency does not
		/// reflect the parsed tuning word.
		/// </summary>
		public SinuTestDDSFrequencyWritePacket(byte[] data)
		{
			if (data.Length < MINSIZE)
			{
				throw new Exception(string.Format("Data length %d too small to be a packet.", data.Length));
			}
			p_slaveId = data[0];
			p_function = data[1];
			p_length = data[2];
			m_data3 = data[3];
			m_data2 = data[4];
			m_data1 = data[5];
			m_data0 = data[6];
			m_store = data[7];
			p_crc = (ushort)((data[8] << 8) | data[9]);
		}
		public override string ToString()
		{
			string s = "";
			UpdateCrc();
			s += string.Format("{0:X2}", p_slaveId);
			s += string.Format("{0:X2}", p_function);
			s += string.Format("{0:X2}", p_length);
			s += string.Format("{0:X2}", m_data3);
			s += string.Format("{0:X2}", m_data2);
			s += string.Format("{0:X2}", m_data1);
			s += string.Format("{0:X2}", m_data0);
			s += string.Format("{0:X2}", m_store);
			s += string.Format("{0:X2}", p_crc_high);
			s += string.Format("{0:X2}", p_crc_low);
			return s;
		}
		public override byte[] ToByte()
		{
			List<byte> data = new List<byte>()
			 { p_slaveId, p_function, p_length, m_data3, m_data2, m_data1, m_data0, m_store};
			byte[] bytes = data.ToArray();
			p_crc = Crc16.Crc16CITT(bytes, bytes.Length);
			data.Add(p_crc_high);
			data.Add(p_crc_low);
			return data.ToArray();
		}
		byte m_store;
		byte m_data3;
		byte m_data2;
		byte m_data1;
		byte m_data0;
		public int p_frequency_value
		{
			set 
			{
				// Reverses the reply's scaling: 64000 Hz times 2^32 / 16384000 gives 16777216,
				// stored as 01 00 00 00. The cast truncates any fraction toward zero.
				int s = (Int32)((double)value/((double)(16384000.0) / Math.Pow(2, 32)));
				m_data3 = (byte)((s >> 24) & 0xff);
				m_data2 = (byte)((s >> 16) & 0xff);
				m_data1 = (byte)((s >> 8) & 0xff);
				m_data0 = (byte)((s & 0xff)); 
			}
		}
		int m_frequency;
		public int p_frequency
		{
			get { return m_frequency; }
			// Writes the kept value and the four data bytes in the same step.
			set { m_frequency = value; p_frequency_value = value; }
		}
		const int MINSIZE = 10;
	}
}
