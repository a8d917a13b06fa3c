using System;
using AldeRen.Packet;
using System.Collections.Generic;
namespace AldeRen.Packet
{
	/// <summary>
	/// Request to set the attenuation byte; answered by SinuTestAttentuationReply (function 0x81,
	/// length 1). Frame: slave, function 0x01, length 1, attenuation, CRC high, CRC low.
	/// </summary>
	public class SinuTestAttenuationPacket : BasePacket
	{
		public SinuTestAttenuationPacket(byte slaveId, byte attenuation)
			: base(slaveId)
		{
			p_function = (byte)Type.SinuTestAttenuationPacket;
			p_slaveId = slaveId;
			p_attenuation = attenuation;
			p_length = 1;
		}
		public override byte[] ToByte()
		{
			List<byte> data = new List<byte>()
			 { p_slaveId, p_function, p_length, p_attenuation };
			byte[] bytes = data.ToArray();
			p_crc = Crc16.Crc16CITT(bytes, bytes.Length);
			data.Add(p_crc_high);
			data.Add(p_crc_low);
			return data.ToArray();
		}
		byte m_attenuation;
		public byte p_attenuation
		{
			get { return m_attenuation; }
			set { m_attenuation = value; }
		}
	}
}
