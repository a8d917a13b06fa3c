using System;
using SinuTestCommunication.Packet;

using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;

namespace SinuTestCommunication
{
	/// <summary>
	/// The call forms that name types of the maker's shared classes (SDT/GARRALIA.SharedClasses).
	/// The device family does not change what is sent to the SinuTest: those forms set the same
	/// signal as the plain ones.
	/// </summary>
	public partial class SinuTestCommunicationClass
	{
		public void SetupSDT270Signal(Channel channel, float signal, SDT.SharedClasses.Enums.DeviceFamilyType deviceFamily)
		{
			SetupSDT270Signal(channel, (int)signal);
		}

		public void SetupGARRALIA270Signal(Channel channel, int signal, GARRALIA.SharedClasses.Enums.DeviceFamilyType deviceFamily)
		{
			SetupGARRALIA270Signal(channel, signal);
		}

		public void UpdateDCOutSignal(DCOutChannel channel, GARRALIA.SharedClasses.Enums.DeviceFamilyType deviceFamily)
		{
			UpdateDCOutSignal(channel);
		}

		public void ReadDeviceInformation(ref MeasuringDevice info)
		{
			SinuTestSerialIDReadPacket pckt = new SinuTestSerialIDReadPacket((byte)m_slaveId);

			int rc = m_rs485.TransmitPacket(pckt.ToByte());
			if (rc != 0)
				throw new Exception(String.Format("Transmit read serial ID packet did not succeed (rc = {0})", rc)); 

			byte[] packetReply = new byte[11];

			m_rs485.ReceivePacket(ref packetReply);

			SinuTestSerialIDReadReply reply = new SinuTestSerialIDReadReply(packetReply);

			if (reply.p_ack)
			{
				info = new MeasuringDevice(MeasuringDeviceType.SinuTest);
				// The reply id is narrowed to int for DeviceId.
				info.DeviceId = (int)reply.p_id;
			}
			else
				throw new Exception(String.Format("Error: mode error, trying to read serial id on device {0} but returned {1}.", m_slaveId, reply.p_ack.ToString()));

		}
		/// <summary>The same read for callers of the older SDT.SharedClasses measuring device.</summary>
		public void ReadDeviceInformation(ref SDT.SharedClasses.MeasuringDevice info)
		{
			MeasuringDevice device = null;
			ReadDeviceInformation(ref device);
			info = new SDT.SharedClasses.MeasuringDevice(SDT.SharedClasses.MeasuringDeviceType.SinuTest);
			info.DeviceId = device.DeviceId;
		}
	}
}
