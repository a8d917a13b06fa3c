/*
 * Holds the processing-board options that SinuTestProcessingPacket packs into one byte. The 10 ohm
 * and 50 ohm choices are tied, so setting either one sets the other to the opposite value. Both
 * start false until one is assigned. p_S2SAB has no bit in that packet's byte.
 */
namespace AldeRen.Packet
{
	public class SinuTestProcessingInfo	
	{																		// setings from sinutest processing board
		bool m_S2SAB;
		public bool p_S2SAB
		{
			get { return m_S2SAB; }
			set { m_S2SAB = value; }
		}
		bool m_10Ohm;
		public bool p_10Ohm
		{
			get { return m_10Ohm; }
			set {
				// Example: setting p_10Ohm to false makes p_50Ohm true, and setting it to true
				// makes p_50Ohm false.
				m_10Ohm = value;
				if (value == true)
					m_50Ohm = false;
				else
					m_50Ohm = true;
				}
		}
		bool m_50Ohm;
		public bool p_50Ohm
		{
			get { return m_50Ohm; }
			set {
				m_50Ohm = value;
				if (value == true) 
					m_10Ohm = false;
				else
					m_10Ohm = true;
			}
		}
		bool m_filter;
		public bool p_filter
		{
			get { return m_filter; }
			set { m_filter = value; }
		}
		bool m_bypass;
		public bool p_bypass
		{
			get { return m_bypass; }
			set { m_bypass = value; }
		}
		bool m_externalGenerator;
		public bool p_externalGenerator
		{
			get { return m_externalGenerator; }
			set { m_externalGenerator = value; }
		}
		bool m_busLemo2;
		public bool p_busLemo2
		{
			get { return m_busLemo2; }
			set { m_busLemo2 = value; }
		}
		bool m_analogSignalB;
		public bool p_analogSignalB
		{
			get { return m_analogSignalB; }
			set { m_analogSignalB = value; }
		}
		bool m_resistor1k2;
		public bool p_resistor1k2
		{
			get { return m_resistor1k2; }
			set { m_resistor1k2 = value; }
		}
		public SinuTestProcessingInfo()
		{

		}
	}
}
