/*
 * Builds and parses the 8-byte frame that writes a potmeter. It holds a header with length 3, the
 * value as two bytes most significant first, and one byte with the potmeter number in its low
 * nibble and a store marker 0xF in its high nibble, then a big-endian CRC16. p_data splits and
 * joins the value through m_data_msb and m_data_lsb, which the constructor, the parser and ToByte
 * all use.
 */
using System;
using AldeRen.Packet;
using System.Collections.Generic;
namespace AldeRen.Packet
{
	public class SinuTestPotmeterWritePacket : BasePacket
	{
		public SinuTestPotmeterWritePacket(byte slaveId, byte potmeter, bool store, int value)
			: base(slaveId)
		{
			p_function = (byte)Type.SinuTestPotmeterWritePacket;
			p_slaveId = slaveId;
			p_data = value;
			m_store = store;
			p_potmeter = potmeter;
			p_length = 3;
		}
		public SinuTestPotmeterWritePacket(byte[] data)
		{
			if (data.Length < MINSIZE)
			{
				throw new Exception(string.Format("Data length %d too small to be a packet.",data.Length));
			}
			p_slaveId = data[0];
			p_function = data[1];
			p_length = data[2];
			m_data_msb = data[3];
			m_data_lsb = data[4];
			// The low nibble is the potmeter number. A high nibble of 0xF means store, and any
			// other high nibble means no store. Example: 0xF3 is potmeter 3 with store.
			p_potmeter = (byte)(data[5] & 0xf);
			if (((data[5] >> 4) & 0x0f) == 0x0f)
				m_store = true;
			else
				m_store = false;
			p_crc = (ushort)((data[6] << 8) | data[7]);
		}
		public override string ToString()
		{
			string s = "";
			UpdateCrc();
			s += string.Format("{0:X2}", p_slaveId);
			s += string.Format("{0:X2}", p_function);
			s += string.Format("{0:X2}", p_length);
			s += string.Format("{0:X2}", p_data);
			s += string.Format("{0:X2}", p_potmeter);
			s += string.Format("{0:X2}", p_crc_high);
			s += string.Format("{0:X2}", p_crc_low);
			return s;
		}
		public override byte[] ToByte()
		{
			List<byte> data = new List<byte>();
			data.Add(p_slaveId);
			data.Add(p_function);
			data.Add(p_length);
			data.Add((byte)((p_data >> 8) & 0xff));
			data.Add((byte)(p_data & 0xff));
			// The parser can only recover the potmeter number when it fits in four bits, because
			// it shares this byte with the store marker.
			if (m_store==true)
				data.Add((byte)(p_potmeter|0xF0));        // store command inside 1 byte with potmeter number
			else
				data.Add(p_potmeter);
			byte[] bytes = data.ToArray();
			p_crc = Crc16.Crc16CITT(bytes, bytes.Length);
			data.Add(p_crc_high);
			data.Add(p_crc_low);
			return data.ToArray();
		}
		byte m_data_lsb;
		public int p_data
		{
			// Only the low 16 bits are kept: 0x12345 is stored as 0x23 and 0x45, so reading it
			// back gives 0x2345.
			set { m_data_msb = (byte)((value >> 8) & 0xff); m_data_lsb = (byte)(value & 0xff); }
			get { return m_data_msb << 8 | m_data_lsb; }
		}
		public byte p_data_lsb
		{
			set { m_data_lsb = value; }
			get { return m_data_lsb; }
		}
		public byte p_potmeter
		{
			get { return m_potmeter; }
			set { m_potmeter = value; }
		}
		byte m_potmeter;
		byte m_data_msb;
		bool m_store;
		const int MINSIZE = 8;
	}
}
