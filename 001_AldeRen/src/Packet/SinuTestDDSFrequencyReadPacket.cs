/*
 * Builds and parses the 5-byte frame that asks a slave for its DDS frequency: slave id, function
 * 0x07, length 0, then a big-endian CRC16 over the first three bytes. ToByte recomputes p_crc on
 * every call, so the CRC follows the current header fields.
 */
using System;
using AldeRen.Packet;
using System.Collections.Generic;
namespace AldeRen.Packet
{
	public class SinuTestDDSFrequencyReadPacket : BasePacket
	{
		public SinuTestDDSFrequencyReadPacket(byte slaveId)
			: base(slaveId)
		{
			p_function = (byte)Type.SinuTestDDSFrequencyReadPacket;
			p_slaveId = slaveId;
			p_length = 0;
		}
		/// <summary>
		/// Parses the fields by hand and reads the CRC big-endian from bytes 3 and 4.
		/// </summary>
		public SinuTestDDSFrequencyReadPacket(byte[] data)
		{
			if (data.Length < MINSIZE)
			{
				throw new Exception(string.Format("Data length %d too small to be a packet.", data.Length));
			}
			p_slaveId = data[0];
			p_function = data[1];
			p_length = data[2];
			p_crc = (ushort)((data[3] << 8) | data[4]);
		}
		public override string ToString()
		{
			string s = "";
			// Recomputes p_crc from the current fields before the CRC bytes are printed.
			UpdateCrc();
			s += string.Format("{0:X2}", p_slaveId);
			s += string.Format("{0:X2}", p_function);
			s += string.Format("{0:X2}", p_length);
			s += string.Format("{0:X2}", p_crc_high);
			s += string.Format("{0:X2}", p_crc_low);
			return s;
		}
		public override byte[] ToByte()
		{
			List<byte> data = new List<byte>()
			 { p_slaveId, p_function, p_length };
			byte[] bytes = data.ToArray();
			p_crc = Crc16.Crc16CITT(bytes, bytes.Length);
			data.Add(p_crc_high);
			data.Add(p_crc_low);
			return data.ToArray();
		}
		const int MINSIZE = 5;
	}
}
