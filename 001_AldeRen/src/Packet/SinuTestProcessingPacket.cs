/*
 * Builds and parses the 6-byte frame that sets the processing board: slave id, function 0x03,
 * length 1, one byte of option bits, then a big-endian CRC16. The building constructor copies the
 * SinuTestProcessingInfo flags once, so later changes to that object do not reach the packet.
 */
using System;
using AldeRen.Packet;
using System.Collections.Generic;
namespace AldeRen.Packet
{
	public class SinuTestProcessingPacket : BasePacket
	{
		public SinuTestProcessingPacket(byte slaveId, SinuTestProcessingInfo info)		// create processing packet
			: base(slaveId)
		{
			p_function = (byte)Type.SinuTestProcessingPacket;
			p_slaveId = slaveId;
			// Bit map: 0x01 10 ohm, 0x02 50 ohm, 0x04 bypass, 0x08 filter, 0x10 external
			// generator, 0x20 busLemo2, 0x40 analog signal B, 0x80 resistor 1k2. Example: 50 ohm
			// with filter gives 0x0A.
			p_data = 0x00;
			if (info.p_10Ohm)
				p_data |= 0x01;
			if (info.p_50Ohm)
				p_data |= 0x02;
			if (info.p_bypass)
				p_data |= 0x04;
			if (info.p_filter)
				p_data |= 0x08;
			if (info.p_externalGenerator)
				p_data |= 0x10;
			if (info.p_busLemo2)
				p_data |= 0x20;
			if (info.p_analogSignalB)
				p_data |= 0x40;
			if (info.p_resistor1k2)
				p_data |= 0x80;
			p_length = 0x01;
		}
		/// <summary>
		/// Parses by hand because byte 3 holds the option bits, not a CRC byte as base(data) would
		/// assume.
		/// </summary>
		public SinuTestProcessingPacket(byte[] data)										// translate processing packet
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
