/*
 * Builds and parses the 6-byte request for one potmeter's value: slave id, function 0x05, length
 * 1, the potmeter number, then a big-endian CRC16 over those four bytes. ToByte recomputes p_crc
 * on each call.
 */
using System;
using AldeRen.Packet;
using System.Collections.Generic;
namespace AldeRen.Packet
{
	public class SinuTestPotmeterReadPacket : BasePacket
	{
		public SinuTestPotmeterReadPacket(byte slaveId, byte potmeter)
			: base(slaveId)
		{
			p_function = (byte)Type.SinuTestPotmeterReadPacket;
			p_slaveId = slaveId;
			p_potmeter = potmeter;
			p_length = 1;
		}
		/// <summary>
		/// Parses by hand because the potmeter number sits at byte 3, where base(data) would read a
		/// CRC byte.
		/// </summary>
		public SinuTestPotmeterReadPacket(byte[] data)
		{
			if (data.Length < MINSIZE)
			{
				throw new Exception(string.Format("Data length %d too small to be a packet.", data.Length));
			}
			p_slaveId = data[0];
			p_function = data[1];
			p_length = data[2];
			p_potmeter = data[3];
			p_crc = (ushort)((data[4] << 8) | data[5]);
		}
		public override string ToString()
		{
			string s = "";
			// Recomputes p_crc from the current fields before printing.
			UpdateCrc();
			s += string.Format("{0:X2}", p_slaveId);
			s += string.Format("{0:X2}", p_function);
			s += string.Format("{0:X2}", p_length);
			s += string.Format("{0:X2}", p_potmeter);
			s += string.Format("{0:X2}", p_crc_high);
			s += string.Format("{0:X2}", p_crc_low);
			return s;
		}
		/// <summary>
		/// Example for slave 1, potmeter 2: 01 05 01 02 followed by the two CRC bytes.
		/// </summary>
		public override byte[] ToByte()
		{
			List<byte> data = new List<byte>()
			 { p_slaveId, p_function, p_length, p_potmeter };
			byte[] bytes = data.ToArray();
			p_crc = Crc16.Crc16CITT(bytes, bytes.Length);
			data.Add(p_crc_high);
			data.Add(p_crc_low);
			return data.ToArray();
		}
		byte m_potmeter;
		public byte p_potmeter
		{
			get { return m_potmeter; }
			set { m_potmeter = value; }
		}
		const int MINSIZE = 6;
	}
}
