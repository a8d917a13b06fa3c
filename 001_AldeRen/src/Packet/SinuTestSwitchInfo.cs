/*
 * Holds seven independent switch and output flags that SinuTestSwitchPacket packs into one byte.
 * Unlike the processing options, no flag changes another. All start false, so an unchanged object
 * yields a data byte of 0x00.
 */
namespace AldeRen.Packet
{
	public class SinuTestSwitchInfo	
	{
		bool m_sinuTestOff;									// contains sinutest switch
		public bool p_sinuTestOff
		{
			get { return m_sinuTestOff; }
			set { m_sinuTestOff = value; }
		}
		bool m_outputUS1;									// switch to a specific output
		public bool p_outputUS1
		{
			set { m_outputUS1 = value; }
			get { return m_outputUS1; }
		}
		bool m_outputLemo17;
		public bool p_outputLemo17
		{
			set { m_outputLemo17 = value; }
			get { return m_outputLemo17; }
		}
		bool m_outputUS2;
		public bool p_outputUS2
		{
			set { m_outputUS2 = value; }
			get { return m_outputUS2; }
		}
		bool m_outputUS3;
		public bool p_outputUS3
		{
			set { m_outputUS3 = value; }
			get { return m_outputUS3; }
		}
		bool m_onewireUS1;
		public bool p_onewireUS1
		{
			set { m_onewireUS1 = value; }
			get { return m_onewireUS1; }
		}
		bool m_batteryLed;
		public bool p_batteryLed
		{
			get { return m_batteryLed; }
			set { m_batteryLed = value; }
		}
		public SinuTestSwitchInfo()
		{

		}
	}
}
