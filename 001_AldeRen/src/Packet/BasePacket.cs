using System;
using System.Collections.Generic;

namespace AldeRen.Packet
{
	/// <summary>
	/// Each reply code is its request code with bit 0x80 set.
	/// </summary>
	public enum Type
	{
		SinuTestAttenuationPacket         = 0x01,						// set attenuation
		SinuTestAttenuationPacketReply    = 0x81,						
		SinuTestSwitchPacket              = 0x02,						// set switch
		SinuTestSwitchPacketReply         = 0x82,						
		SinuTestProcessingPacket          = 0x03,						// set processsing output
		SinuTestProcessingPacketReply     = 0x83,
		SinuTestPotmeterWritePacket       = 0x04,						// write potmeter
		SinuTestPotmeterWritePacketReply  = 0x84,
		SinuTestPotmeterReadPacket        = 0x05,						// read potmeter
		SinuTestPotmeterReadPacketReply   = 0x85,
		SinuTestDDSFrequencyWritePacket   = 0x06,						// write DDS frequency chip
		SinuTestDDSFrequencyWritePacketReply = 0x86,
		SinuTestDDSFrequencyReadPacket    = 0x07,						// read DDS frequency chip
		SinuTestDDSFrequencyReadPacketReply = 0x87,
		SinuTestSerialIDReadPacket        = 0x08,						// read DALLAS id
		SinuTestSerialIDReadPacketReply   = 0x88,
		SinuTestAnalogOutWritePacket      = 0x09,						// set analog out voltage
		SinuTestAnalogOutWritePacketReply = 0x89,
		SinuTestSensorPowerReadPacket     = 0x0a,                       // read sensor power
		SinuTestSensorPowerReadPacketReply= 0x8a,
		SinuTestKeithleyIdReadPacket      = 0x0b,						// identify keithley by id
		SinuTestKeithleyIdReadPacketReply = 0x8b,
		Unused                            = 0x0a
	}
	/// <summary>
	/// Common header for all packets: slave id, function code, length byte and a 16-bit CRC.
	/// </summary>
	public class BasePacket
	{
		private const int MINSIZE = 5;					// minimum size of packet
		public BasePacket()
		{
		}
		public BasePacket(byte slaveId)			// create simple basepacket
		{
			p_slaveId = slaveId;
			// Subclasses overwrite this default function code in their own constructors.
			p_function = 0x0a;
			p_crc = 0;
		}
		public BasePacket(BasePacket p)			// create basepacket from basepacket
		{
			p_slaveId = p.p_slaveId;
			p_function = p.p_function;
			p_length = p.p_length;
			p_crc = p.p_crc;
		}
		public BasePacket(byte[] data)					// translate to basepacket
		{
			if (data.Length < MINSIZE)
			{
				throw new Exception(string.Format("Data length %d too small to be a packet.", data.Length));
			}
			p_slaveId = data[0];
			p_function = data[1];
			p_length = data[2];
			p_crc_high = data[3];
			p_crc_low = data[4];
		}
		/// <summary>
		/// Builds the header-only frame and sends the CRC16 high byte before the low byte.
		/// </summary>
		public virtual byte[] ToByte()					// get bytes from packet
		{
			List<byte> data = new List<byte>()			// build packet
			 { m_slaveId, m_function, m_length };
			byte[] bytes = data.ToArray();
			// Calling ToByte also updates p_crc as a side effect.
			p_crc = Crc16.Crc16CITT(bytes, bytes.Length);	// update crc
			data.Add(p_crc_high);
			data.Add(p_crc_low);
			return data.ToArray();
		}
		public override string ToString()				// get packet as string
		{	
			string s = "";
			// This format string gives different output from the X2 format the subclasses use.
			s += string.Format("{0:02x}", m_slaveId);   // device id
			s += string.Format("{0:02x}", m_function);  // read/write function
			s += string.Format("{0:02x}", m_length);    // packet length
			s += string.Format("{0:02x}", m_crc);       // crc16
			return s;
		}
		/// <summary>
		/// ValidateCrc calls ToByte, which rewrites p_crc, so the stored value is kept aside and
		/// put back before it is compared with the freshly computed one.
		/// </summary>
		public virtual void ValidateCrc()			// validate CRC of packet
		{
			ushort storedcrc = p_crc;
			byte[] tocrc = ToByte();
			p_crc = storedcrc;
			ushort calccrc = Crc16.Crc16CITT(tocrc,tocrc.Length-2);
			byte xLow = (byte)(calccrc & 0xff);
			byte xHigh = (byte)((calccrc & 0xff00) >> 8);
			if (p_crc_high == xHigh)
			{
				if (p_crc_low == xLow)
					p_validcrc = true;
				else
					p_validcrc = false;
			}
			else
				p_validcrc = false;
		}
		/// <summary>
		/// UpdateCrc also goes through ToByte, then overwrites p_crc with an 8-bit CRC over all but
		/// the last byte.
		/// </summary>
		public virtual void UpdateCrc()				// recalculate CRC of packet
		{
			byte[] tocrc = ToByte();
			byte calccrc = Crc8.Crc8CITT(tocrc, tocrc.Length - 1);
			p_crc = calccrc;
		}
		byte m_slaveId;
		byte m_function;
		byte m_length;
		ushort m_crc;
		bool m_validcrc;
		public byte p_function
		{
			set { m_function = value; }
			get { return m_function; }
		}
		public ushort p_crc
		{
			set { m_crc = value; }
			get { return m_crc; }
		}
		public byte p_crc_high
		{
			// Each half setter keeps the other byte of the CRC and replaces only its own.
			set { m_crc = (ushort)((m_crc & 0xff)); m_crc = (ushort)(m_crc | (value << 8)); }
			get { return (byte)(m_crc >> 8); }
		}
		public byte p_crc_low
		{
			set { m_crc = (ushort)((m_crc & 0xff00)); m_crc = (ushort)(m_crc | value); }
			get { return (byte)(m_crc & 0xff); }
		}
		public byte p_length
		{
			get { return m_length; }
			set { m_length = value; }
		}
		public byte p_slaveId
		{
			set { m_slaveId = value; }
			get { return m_slaveId; }
		}
		public bool p_validcrc
		{
			set { m_validcrc = value; }
			get { return m_validcrc; }
		}
	}
}
