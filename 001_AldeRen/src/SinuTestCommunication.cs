/*
 * Drives a SinuTest device over an RS485 serial link. Each operation builds a request packet,
 * sends it with TransmitPacket, reads a reply into a buffer sized for that reply type, and checks
 * the reply's acknowledge flag. It throws if the transmit code is nonzero or the acknowledge is
 * missing. A port must first be opened through an OpenPort overload, and every packet is addressed
 * with the slave id stored by that open. AutoDetectSerialPorts closes the port again once it has
 * searched. Signal setups turn a channel and level into processing and switch settings and push
 * them through UpdateStatus.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;

using SDT.SharedClasses;
using AldeRen.Packet;
using SingletonLogger.Logger;

namespace AldeRen
{
	public class SinuTestCommunication
	{    
		/// <summary>
		/// Serial link used by every command; OpenPort(string) may replace it with a fresh instance
		/// while the port is closed.
		/// </summary>
		RS485 m_rs485;

		/// <summary>
		/// Attempt limit for the acknowledge retry loops in UpdateStatus and UpdateFrequency.
		/// </summary>
		int max_retries = 3;
		/// <summary>
		/// Bus address of the device, cast to a byte in every packet; set by OpenPort, either to
		/// 0xAA or to the caller's value.
		/// </summary>
		int m_slaveId;
		/// <summary>
		/// Incremented on each retried attempt in UpdateStatus and UpdateFrequency; never reset in
		/// this class.
		/// </summary>
		int total_retries;

		/// <summary>
		/// Remembered with m_lastPort so the voltage overload of UpdateDCOutSignal can reopen the
		/// port with the same settings.
		/// </summary>
		bool m_showComLogOnError;

		string m_lastPort;

		/// <summary>
		/// Port on which AutoDetectSerialPorts found the device; empty after a failed search.
		/// </summary>
		string m_sinutestPort;
		MeasuringDevice m_sinutestInfo;

		public SinuTestCommunication()
		{
			m_rs485 = new RS485(true);
		}

		/// <summary>
		/// Probes each port by opening it and asking for the serial id; the first port that
		/// acknowledges is stored in m_sinutestPort and m_sinutestInfo. The finally block also runs
		/// after the break, so the port is closed on success too, and the caller must reopen it
		/// before sending commands. If no port answers, the method throws.
		/// </summary>
		public void AutoDetectSerialPorts()
		{
			m_sinutestPort = String.Empty;

			foreach( string port in AvailableSystemPorts )
			{
				try
				{
					// OpenPort(string) only acts when the link is closed; ClosePort in the finally
					// block ensures that is so for the next port.
					OpenPort(port);

					ReadDeviceInformation(ref m_sinutestInfo);
					Log.Instance.LogMsg(String.Format("Found sinutest on port {0} : {1}", port, m_sinutestInfo.DeviceId), Log.Level.Info);

					m_sinutestPort = port;

					break;
				}
				catch (Exception ex)
				{
					Log.Instance.LogMsg(string.Format("Could not find sinutest on port {0} : {1}", port, ex.Message), Log.Level.Info);

					continue;
				}
				finally
				{
					ClosePort();
				}
			}

			// Reached with an empty port only when every probe threw, or when there were no ports
			// at all.
			if (m_sinutestPort == string.Empty)
				throw new Exception("Could not detect sinutest device.");
		}

		/// <summary>
		/// Returns 0 without doing anything if the link is already open, so slave id and port are
		/// then left unchanged. Otherwise it rebuilds the link, uses the fixed slave address 0xAA
		/// at 19200 baud, and returns the code from RS485.OpenPort.
		/// </summary>
		public int OpenPort(string port)
		{
			int rc = 0;

			if (!m_rs485.PortState)
			{
                // somtimes previous commands have failed, reset the port, sometimes a second 
                // attempt can work!
                m_rs485 = null;
                m_rs485 = new RS485(true);

                m_slaveId = 0xAA;

				Log.Instance.LogMsg("Opening serial sinutest port " + port, Log.Level.Info);
				
                rc = m_rs485.OpenPort( port, 19200 );

				m_showComLogOnError = true;

				m_lastPort = port;

                Log.Instance.LogMsg("Opening serial sinutest port rc = " + rc.ToString(), Log.Level.Info);
            }

			return rc;
		}

		public int OpenPort(string port, int slaveId)
		{
			return OpenPort(port, slaveId, true);
		}

		/// <summary>
		/// Unlike the one-argument overload, this reuses the existing RS485 instance and takes the
		/// caller's slave id. It also returns 0 and changes nothing when the link is already open.
		/// </summary>
		public int OpenPort(string port, int slaveId, bool _showComLogOnError)
		{
			int rc = 0;

			if (!m_rs485.PortState)
			{
				m_slaveId = slaveId;
			
				rc = m_rs485.OpenPort( port, 19200, _showComLogOnError);

				m_showComLogOnError = _showComLogOnError;

				m_lastPort = port;
			}

			return rc;
		}

		public void ClosePort()
		{
			Log.Instance.LogMsg("Closing serial sinutest port ", Log.Level.Info);
			m_rs485.ClosePort();
		}

		/// <summary>
		/// Sends three commands in a fixed order: attenuation, then processing info, then switch
		/// info. Each reply is read before the next command goes out. A transmit failure, or a
		/// missing acknowledge on the first two, throws at once. Only a missing switch acknowledge
		/// is retried, and a retry resends all three commands. With max_retries 3, retry is 1 on
		/// the first pass, so a NACK there gives 2 &gt;= 3 false and the method logs and loops. On
		/// the second pass 3 &gt;= 3 throws, so at most two passes are made.
		/// </summary>
		public void UpdateStatus(int attenuation, SinuTestProcessingInfo proc_info, SinuTestSwitchInfo switch_info)
		{
			int retry = 0;

			while (retry++ < max_retries)
			{
				// Attenuation command
				SinuTestAttenuationPacket attPckt = new SinuTestAttenuationPacket((byte)m_slaveId, (byte)attenuation);

				int rc = m_rs485.TransmitPacket(attPckt.ToByte());
				if (rc != 0)
					throw new Exception(String.Format("Transmit set attenuation packet did not succeed (rc = {0})", rc)); 

				byte[] packetReply = new byte[SinuTestAttentuationReply.p_MINSIZE];

				m_rs485.ReceivePacket(ref packetReply);

				SinuTestAttentuationReply attReply = new SinuTestAttentuationReply(packetReply);

				if (!attReply.p_ack) 
					throw new Exception(String.Format("Error: mode error, trying to set attenuation on device {0} but returned {1}.", m_slaveId, attReply.p_ack.ToString()));

				// Processing info command
				SinuTestProcessingPacket procPckt = new SinuTestProcessingPacket((byte)m_slaveId, proc_info);

				rc = m_rs485.TransmitPacket(procPckt.ToByte());
				if (rc != 0)
					throw new Exception(String.Format("Transmit set processing info packet did not succeed (rc = {0})", rc)); 

				packetReply = new byte[SinuTestProcessingReply.p_MINSIZE];

				m_rs485.ReceivePacket(ref packetReply);

				SinuTestProcessingReply procReply = new SinuTestProcessingReply(packetReply);

				if (!procReply.p_ack) 
					throw new Exception(String.Format("Error: mode error, trying to set processing info on device {0} but returned {1}.", m_slaveId, procReply.p_ack.ToString()));

				// Switch command
				SinuTestSwitchPacket switchPckt = new SinuTestSwitchPacket((byte)m_slaveId, switch_info);

				rc = m_rs485.TransmitPacket(switchPckt.ToByte());
				if (rc != 0)
					throw new Exception(String.Format("Transmit set switch info packet did not succeed (rc = {0})", rc)); 

				packetReply = new byte[SinuTestSwitchReply.p_MINSIZE];

				m_rs485.ReceivePacket(ref packetReply);

				SinuTestSwitchReply switchReply = new SinuTestSwitchReply(packetReply);

				// A switch acknowledge ends the loop; this is the method's only successful exit.
				if (switchReply.p_ack)
					break;

				if (retry + 1 >= max_retries)
					throw new Exception(String.Format("Error: mode error, trying to set switch info on device {0} but returned {1}.", m_slaveId, switchReply.p_ack.ToString()));

				total_retries++;
				Log.Instance.LogMsg(String.Format("Error: mode error, trying to set switch info on device {0} but returned {1}, retrying.", m_slaveId, switchReply.p_ack.ToString()), Log.Level.Warning);
			}
		}

		/// <summary>
		/// Writes the frequency, and also stores it when store is true. The retry arithmetic
		/// matches UpdateStatus: a first NACK is logged and resent, a second one throws.
		/// </summary>
		public void UpdateFrequency(bool store, int frequency)
		{
			int retry = 0;

			while (retry++ < max_retries)
			{
				SinuTestDDSFrequencyWritePacket pckt = new SinuTestDDSFrequencyWritePacket((byte)m_slaveId, store, frequency);

				int rc = m_rs485.TransmitPacket(pckt.ToByte());
				if (rc != 0)
					throw new Exception(String.Format("Transmit set attenuation packet did not succeed (rc = {0})", rc)); 

				byte[] packetReply = new byte[SinuTestDDSFrequencyWriteReply.p_MINSIZE];

				m_rs485.ReceivePacket(ref packetReply);

				SinuTestDDSFrequencyWriteReply reply = new SinuTestDDSFrequencyWriteReply(packetReply);

				if (reply.p_ack)
					break;

				if (retry + 1 >= max_retries)
					throw new Exception(String.Format("Error: mode error, trying to update frequency on device {0} but returned {1}.", m_slaveId, reply.p_ack.ToString()));

				total_retries++;
				Log.Instance.LogMsg(String.Format("Error: mode error, trying to update frequency on device {0} but returned {1}, retrying.", m_slaveId, reply.p_ack.ToString()), Log.Level.Warning);
			}
		}

		/// <summary>
		/// The reply buffer is a fixed 9 bytes instead of a p_MINSIZE constant. frequency is only
		/// assigned when the device acknowledges.
		/// </summary>
		public void ReadFrequency(ref int frequency)
		{
			SinuTestDDSFrequencyReadPacket pckt = new SinuTestDDSFrequencyReadPacket((byte)m_slaveId);

			int rc = m_rs485.TransmitPacket(pckt.ToByte());
			if (rc != 0)
				throw new Exception(String.Format("Transmit read frequency packet did not succeed (rc = {0})", rc)); 

			byte[] packetReply = new byte[9];

			m_rs485.ReceivePacket(ref packetReply);

			SinuTestDDSFrequencyReadReply reply = new SinuTestDDSFrequencyReadReply(packetReply);

			if (reply.p_ack)
				frequency = reply.p_frequency;
			else
				throw new Exception(String.Format("Error: trying to read frequency from device {0} but returned {1}.", m_slaveId, reply.p_ack.ToString()));

		}

		/// <summary>
		/// Sends a single attempt with no retry; potnr is narrowed to a byte for the packet.
		/// </summary>
		public void UpdatePotmeter(bool store, int potnr, int value)
		{
			SinuTestPotmeterWritePacket pckt = new SinuTestPotmeterWritePacket((byte)m_slaveId, (byte)potnr, store, value);

			int rc = m_rs485.TransmitPacket(pckt.ToByte());
			if (rc != 0)
				throw new Exception(String.Format("Transmit set potmeter {0} packet did not succeed (rc = {1})", potnr, rc)); 

			byte[] packetReply = new byte[SinuTestPotmeterWriteReply.p_MINSIZE];

			m_rs485.ReceivePacket(ref packetReply);

			SinuTestPotmeterWriteReply pmrp = new SinuTestPotmeterWriteReply(packetReply);

			if (!pmrp.p_ack) 
				throw new Exception(String.Format("Error: mode error, trying to update potmeter on device {0} but returned {1}.", m_slaveId, pmrp.p_ack.ToString()));

		}

		/// <summary>
		/// value is left untouched when the device does not acknowledge, because the method throws
		/// first.
		/// </summary>
		public void ReadPotmeter(int potnr, ref int value)
		{
			SinuTestPotmeterReadPacket pckt = new SinuTestPotmeterReadPacket((byte)m_slaveId, (byte)potnr);

			int rc = m_rs485.TransmitPacket(pckt.ToByte());
			if (rc != 0)
				throw new Exception(String.Format("Transmit read potmeter packet did not succeed (rc = {0})", rc)); 

			byte[] packetReply = new byte[SinuTestPotmeterReadReply.p_MINSIZE];

			m_rs485.ReceivePacket(ref packetReply);

			SinuTestPotmeterReadReply reply = new SinuTestPotmeterReadReply(packetReply);

			if (reply.p_ack)
				value = reply.p_value;
			else
				throw new Exception(String.Format("Error: mode error, trying to read potmeter on device {0} but returned {1}.", m_slaveId, reply.p_ack.ToString()));

		}


		/// <summary>
		/// On acknowledge, replaces the caller's reference with a new SinuTest MeasuringDevice
		/// holding the reply id; AutoDetectSerialPorts relies on this call throwing to reject a
		/// port.
		/// </summary>
		public void ReadDeviceInformation(ref MeasuringDevice info)
		{
			SinuTestSerialIDReadPacket pckt = new SinuTestSerialIDReadPacket((byte)m_slaveId);

			int rc = m_rs485.TransmitPacket(pckt.ToByte());
			if (rc != 0)
				throw new Exception(String.Format("Transmit read serial ID packet did not succeed (rc = {0})", rc)); 

			byte[] packetReply = new byte[SinuTestSerialIDReadReply.p_MINSIZE];

			m_rs485.ReceivePacket(ref packetReply);

			SinuTestSerialIDReadReply reply = new SinuTestSerialIDReadReply(packetReply);

			if (reply.p_ack)
			{
				info = new MeasuringDevice(MeasuringDeviceType.SinuTest);
				info.DeviceId = (int)reply.p_id;
			}
			else
				throw new Exception(String.Format("Error: mode error, trying to read serial id on device {0} but returned {1}.", m_slaveId, reply.p_ack.ToString()));

		}



		#region NEW SDT270

		/// <summary>
		/// Numeric values are not in declaration order and are sent only indirectly, as the
		/// switch/processing flags chosen in SetupSDT270Signal.
		/// </summary>
		public enum Channel : int
		{
			Default = 0,
			Black = 2,
			Red = 3,
			Internal = 1,
			S2SABInput = 4,
		}
		public void SetupSDT270Signal(Channel channel, int signal)
		{
			SetupSDT270Signal(channel, signal, true, true);
		}
		/// <summary>
		/// Derives an attenuation code from signal: below 50 the offset is 70 with bypass,
		/// otherwise it is 100 with the filter. The code is offset minus signal, then folded into
		/// the gain bits. For example, signal 20 gives 50, which is 32 or more, so 128 is added for
		/// a code of 178. Signal 0 gives 70, which becomes 6 with the three gain bits set, 230.
		/// Signal 80 gives 20, which is sent unchanged.
		/// </summary>
		public void SetupSDT270Signal(Channel channel, int signal, bool _resistor1k2, bool _analogABswitch)
		{
			SinuTestProcessingInfo proc_info = new SinuTestProcessingInfo();
			SinuTestSwitchInfo switch_info = new SinuTestSwitchInfo();

			// determine attenuation
			int attenuation = 0;
			int offset = 0;
			if (signal < 50)
			{
				offset = (int)(0.7 *100.0);
				proc_info.p_bypass = true;
				proc_info.p_filter = false;
			}
			else
			{
				offset = (int)(1.0 * 100.0);
				proc_info.p_bypass = false;
				proc_info.p_filter = true;
			}

			attenuation = offset - signal;

			proc_info.p_S2SAB = false;
			proc_info.p_analogSignalB = _analogABswitch;

			// Default and any unlisted value route like Black. Only Internal sets the one-wire
			// flag, and only S2SABInput clears it; the other cases leave its initial value.
			switch (channel)
			{
				case Channel.Black:
					proc_info.p_busLemo2 = true;
					switch_info.p_outputUS2 = true;
					switch_info.p_outputUS3 = false;
					switch_info.p_outputUS1 = false;
					proc_info.p_S2SAB = false;
					break;
				case Channel.Red:
					proc_info.p_busLemo2 = false;
					switch_info.p_outputUS2 = false;
					switch_info.p_outputUS3 = true;
					switch_info.p_outputUS1 = false;
					proc_info.p_S2SAB = false;
					break;
				case Channel.Internal:
					proc_info.p_busLemo2 = false;
					switch_info.p_outputUS2 = false;
					switch_info.p_outputUS3 = false;
					switch_info.p_outputUS1 = true;
					proc_info.p_S2SAB = false;
					switch_info.p_onewireUS1 = true;
					break;
				case Channel.S2SABInput:
					proc_info.p_busLemo2 = false;
					switch_info.p_outputUS2 = false;
					switch_info.p_outputUS3 = false;
					switch_info.p_outputUS1 = false;
					proc_info.p_S2SAB = true;
					switch_info.p_onewireUS1 = false;
					break;
				default:
					proc_info.p_busLemo2 = true;
					switch_info.p_outputUS2 = true;
					switch_info.p_outputUS3 = false;
					switch_info.p_outputUS1 = false;
					proc_info.p_S2SAB = false;
					break;
			}

			proc_info.p_externalGenerator = false;

			proc_info.p_resistor1k2 = _resistor1k2;

			switch_info.p_batteryLed = false;
			// Unlike SetupSinuTest, this setup sends the sinuTestOff flag as true.
			switch_info.p_sinuTestOff = true;

			if (attenuation >= 64)
			{
				attenuation -= 64;
				attenuation |= 0x20;				//0b00100000: Gain 1 selected (20dB)
				attenuation |= 0x40;				//0b01000000: Gain 2 selected (20dB)
				attenuation |= 0x80;				//0b10000000: Gain 3 selected (20dB + 20dB)
			}
			else if (attenuation >= 32)
			{
				attenuation += 128;
			}
				
			// Makes up to three UpdateStatus calls, and each call may itself make two passes.
			// After the third failure the error is rethrown as a plain Exception carrying only the
			// message.
			for (int i=1; i<=3; i++)
			{
				try
				{
					UpdateStatus(attenuation, proc_info, switch_info);
				}
				catch (Exception ex)
				{
					if (i >= 3)
						throw new Exception(ex.Message);
					else
						continue;
				}

				break;
			}
		}

		public enum DCOutChannel : int
		{
			Lemo2A = 0,
			Lemo2B = 1,
			Lemo3A = 2,
			Lemo3B = 3
		}

		/// <summary>
		/// Selects the Lemo bus and A/B signal for the DC output and sends only a processing
		/// command, with bypass on and filter off. It does not reopen a closed port. A value
		/// outside the four enum members leaves the bus and signal flags at their initial values.
		/// </summary>
		public void UpdateDCOutSignal(DCOutChannel channel)
		{
			SinuTestProcessingInfo proc_info = new SinuTestProcessingInfo();
			switch (channel)
			{
				case DCOutChannel.Lemo2A:
					proc_info.p_analogSignalB = false;
					proc_info.p_busLemo2 = true;
					break;
				case DCOutChannel.Lemo2B:
					proc_info.p_analogSignalB = true;
					proc_info.p_busLemo2 = true;
					break;
				case DCOutChannel.Lemo3A:
					proc_info.p_analogSignalB = false;
					proc_info.p_busLemo2 = false;
					break;
				case DCOutChannel.Lemo3B:
					proc_info.p_analogSignalB = true;
					proc_info.p_busLemo2 = false;
					break;

			}
			proc_info.p_externalGenerator = false;
			proc_info.p_filter = false;
			proc_info.p_bypass = true;
			proc_info.p_resistor1k2 = true;
		
			// Processing info command
			SinuTestProcessingPacket procPckt = new SinuTestProcessingPacket((byte)m_slaveId, proc_info);

			int rc = m_rs485.TransmitPacket(procPckt.ToByte());
			if (rc != 0)
				throw new Exception(String.Format("Transmit set processing info packet did not succeed (rc = {0})", rc)); 

			byte[] packetReply = new byte[SinuTestProcessingReply.p_MINSIZE];

			m_rs485.ReceivePacket(ref packetReply);

			SinuTestProcessingReply procReply = new SinuTestProcessingReply(packetReply);

			if (!procReply.p_ack) 
				throw new Exception(String.Format("Error: mode error, trying to set processing info on device {0} but returned {1}.", m_slaveId, procReply.p_ack.ToString()));
		}

		/// <summary>
		/// Reopens the link with the last port, slave id and log setting if it was closed, so a
		/// prior OpenPort is needed. It then sends processing info with both filter and bypass set,
		/// followed by the analog output value. That second command is sent only after the first is
		/// acknowledged.
		/// </summary>
		public void UpdateDCOutSignal(float voltage, DCOutChannel channel)
		{
			SinuTestProcessingInfo proc_info = new SinuTestProcessingInfo();

			proc_info.p_10Ohm = false;
			proc_info.p_50Ohm = true;

			switch (channel)
			{
				case DCOutChannel.Lemo2A:
					proc_info.p_analogSignalB = false;
					proc_info.p_busLemo2 = true;
					break;
				case DCOutChannel.Lemo2B:
					proc_info.p_analogSignalB = true;
					proc_info.p_busLemo2 = true;
					break;
				case DCOutChannel.Lemo3A:
					proc_info.p_analogSignalB = false;
					proc_info.p_busLemo2 = false;
					break;
				case DCOutChannel.Lemo3B:
					proc_info.p_analogSignalB = true;
					proc_info.p_busLemo2 = false;
					break;

			}
			proc_info.p_externalGenerator = false;
			proc_info.p_filter = true;
			proc_info.p_bypass = true;
			proc_info.p_resistor1k2 = true;

			if (!m_rs485.PortState)
                OpenPort(m_lastPort, m_slaveId, m_showComLogOnError);

			// Processing info command
			SinuTestProcessingPacket procPckt = new SinuTestProcessingPacket((byte)m_slaveId, proc_info);

			int rc = m_rs485.TransmitPacket(procPckt.ToByte());
			if (rc != 0)
				throw new Exception(String.Format("Transmit set processing info packet did not succeed (rc = {0})", rc)); 

			byte[] packetReply = new byte[SinuTestProcessingReply.p_MINSIZE];

			m_rs485.ReceivePacket(ref packetReply);

			SinuTestProcessingReply procReply = new SinuTestProcessingReply(packetReply);

			if (!procReply.p_ack) 
				throw new Exception(String.Format("Error: mode error, trying to set processing info on device {0} but returned {1}.", m_slaveId, procReply.p_ack.ToString()));

			// Analog out write
			SinuTestAnalogOutWritePacket outPckt = new SinuTestAnalogOutWritePacket((byte)m_slaveId, (int)voltage);

			rc = m_rs485.TransmitPacket(outPckt.ToByte());
			if (rc != 0)
				throw new Exception(String.Format("Transmit voltage output packet did not succeed (rc = {0})", rc)); 

			packetReply = new byte[SinuTestAnalogOutWriteReply.p_MINSIZE];

			m_rs485.ReceivePacket(ref packetReply);

			SinuTestAnalogOutWriteReply outReply = new SinuTestAnalogOutWriteReply(packetReply);

			if (!outReply.p_ack) 
				throw new Exception(String.Format("Error: mode error, trying to set voltage output on device {0} but returned {1}.", m_slaveId, outReply.p_ack.ToString()));
		}

		/// <summary>
		/// Both outputs are assigned together, and only when the device acknowledges.
		/// </summary>
		public void ReadSensorPowerSupply(ref bool Lemo2, ref bool Lemo3)
		{
			// Read sensor 

			SinuTestSensorPowerReadPacket pckt = new SinuTestSensorPowerReadPacket((byte)m_slaveId);

			int rc = m_rs485.TransmitPacket(pckt.ToByte());
			if (rc != 0)
				throw new Exception(String.Format("Transmit read sensor power packet did not succeed (rc = {0})", rc)); 

			byte[] packetReply = new byte[SinuTestSensorPowerReadPacketReply.p_MINSIZE];

			m_rs485.ReceivePacket(ref packetReply);

			SinuTestSensorPowerReadPacketReply reply = new SinuTestSensorPowerReadPacketReply(packetReply);

			if (reply.p_ack)
			{
				Lemo2 = reply.p_Device2Power;
				Lemo3 = reply.p_Device3Power;
			}
			else
				throw new Exception(String.Format("Error: trying to read sensor power status from device {0} but returned {1}.", m_slaveId, reply.p_ack.ToString()));

		}

        public long ReadKeithleyId()
        {
            long kId;

            SinuTestKeithleyIdReadPacket pckt = new SinuTestKeithleyIdReadPacket((byte)m_slaveId);

            int rc = m_rs485.TransmitPacket(pckt.ToByte());
            if (rc != 0)
                throw new Exception(String.Format("Transmit read keitley id packet did not succeed (rc = {0})", rc));

            byte[] packetReply = new byte[SinuTestKeithleyIdReadReply.p_MINSIZE];

            m_rs485.ReceivePacket(ref packetReply);

            SinuTestKeithleyIdReadReply reply = new SinuTestKeithleyIdReadReply(packetReply);

            if (reply.p_ack)
            {
                kId = reply.p_id;
            }
            else
                throw new Exception(String.Format("Error: mode error, trying to read keitley id on device {0} but returned {1}.", m_slaveId, reply.p_ack.ToString()));

            return kId;
        }

		/// <summary>
		/// Sets the DC output to 0 V before configuring. That call already sends processing and
		/// analog-output commands, so an unknown channel throws only after the output has been
		/// zeroed. Channel 2 selects Lemo2 and the US2 output; 1 and 3 use the other bus with US1
		/// or US3. UpdateStatus is then called once, with attenuation 0 and sinuTestOff false,
		/// without the outer retries of SetupSDT270Signal.
		/// </summary>
		public void SetupSinuTest(int channel, bool externGenerator)
		{
			// Set DC output to 0V
			UpdateDCOutSignal(0.0f, DCOutChannel.Lemo2A);

			// Setup processing for sinutest
			SinuTestProcessingInfo proc_info = new SinuTestProcessingInfo();

			proc_info.p_10Ohm = false;
			proc_info.p_50Ohm = true;

			proc_info.p_analogSignalB = true;

			if (channel == 2)
				proc_info.p_busLemo2 = true;
			else
				proc_info.p_busLemo2 = false;
			proc_info.p_externalGenerator = externGenerator;
			proc_info.p_filter = false;
			proc_info.p_resistor1k2 = true;


			// Setup switch for selected channel

			SinuTestSwitchInfo switch_info = new SinuTestSwitchInfo();

			switch_info.p_batteryLed = false;
			switch_info.p_onewireUS1 = false;
			switch_info.p_outputLemo17 = false;

			switch (channel)
			{
				case 1:
					switch_info.p_outputUS1 = true;
					switch_info.p_outputUS2 = false;
					switch_info.p_outputUS3 = false;
					break;
				case 2:
					switch_info.p_outputUS1 = false;
					switch_info.p_outputUS2 = true;
					switch_info.p_outputUS3 = false;
					break;
				case 3:
					switch_info.p_outputUS1 = false;
					switch_info.p_outputUS2 = false;
					switch_info.p_outputUS3 = true;
					break;
				default:
					throw new Exception("Unknown channel selection during setup sinutest.");
			}

			switch_info.p_sinuTestOff = false;

			UpdateStatus(0, proc_info, switch_info);
		}

		/// <summary>
		/// Changes the frequency without asking the device to store it.
		/// </summary>
		public void SetSinuTestFrequency(int frequency)
		{
			UpdateFrequency(false, frequency);
		}

		public void ShowLog()
		{
			m_rs485.ShowLog();
		}

		#endregion

		#region sinutest properties

		public StringCollection AvailableSystemPorts
		{
			get { return m_rs485.AvailableSystemPorts; }
		}

		public bool PortState
		{
			get { return m_rs485.PortState;	}
		}

		/// <summary>
		/// Holds the result of AutoDetectSerialPorts; setting it does not open a port or change the
		/// port used by commands.
		/// </summary>
		public string p_SinutestPort
		{
			get { return m_sinutestPort; }
			set { m_sinutestPort = value; }
		}

		#endregion

	}
}
