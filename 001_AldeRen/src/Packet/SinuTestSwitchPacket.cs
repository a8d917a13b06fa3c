/*
 * Builds and parses the 6-byte frame that sets the switch board: slave id, function 0x02, length
 * 1, one byte of switch bits, then a big-endian CRC16. The SinuTestSwitchInfo flags are copied in
 * only at construction.
 */
using System;
using AldeRen.Packet;
using System.Collections.Generic;
namespace AldeRen.Packet
{
	public class SinuTestSwitchPacket : BasePacket
	{
		public SinuTestSwitchPacket(byte slaveId, SinuTestSwitchInfo info)		// store switch settings in switch packet
			: base(slaveId)
		{
			p_function = (byte)Type.SinuTestSwitchPacket;
			p_slaveId = slaveId;
			// Bit map: 0x01 sinuTestOff, 0x02 outputUS1, 0x04 outputUS2, 0x08 outputLemo17, 0x10
			// outputUS3, 0x20 onewireUS1, 0x40 batteryLed; 0x80 stays clear. Example: outputUS1
			// with batteryLed gives 0x42.
			p_data = 0x00;
			if (info.p_sinuTestOff)
				p_data |= 0x01;
			if (info.p_outputUS1)
				p_data |= 0x02;
			if (info.p_outputUS2)
				p_data |= 0x04;
			if (info.p_outputLemo17)
				p_data |= 0x08;
			if (info.p_outputUS3)
				p_data |= 0x10;
			if (info.p_onewireUS1)
				p_data |= 0x20;
			if (info.p_batteryLed)
				p_data |= 0x40;
			p_length = 0x01;
		}
		/// <summary>
		/// Parses by hand because byte 3 holds the switch bits rather than a CRC byte.
		/// </summary>
		public SinuTestSwitchPacket(byte[] data)										// translate to switch packet
		{
			if (data.Length < MINSIZE)
			{
				throw new Exception(string.Format("Data length %d too small to be a packet.", data.Length));
			}
			p_slaveId = data[0];
			p_function = data[1];
			p_length = data[2];
			p_data = data[3];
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
			s += string.Format("{0:X2}", p_data);       
			s += string.Format("{0:X2}", p_crc_high);
			s += string.Format("{0:X2}", p_crc_low);
			return s;
		}
		public override byte[] ToByte()
		{
			List<byte> data = new List<byte>()
			 { p_slaveId, p_function, p_length, p_data };
			byte[] bytes = data.ToArray();
			p_crc = Crc16.Crc16CITT(bytes, bytes.Length);
			data.Add(p_crc_high);
			data.Add(p_crc_low);
			return data.ToArray();
		}
		byte m_data;
		public byte p_data
		{
			get { return m_data; }
			set { m_data = value; }
		}
		const int MINSIZE = 6;
	}
}
