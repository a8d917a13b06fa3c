/*
 * Holds the on/off switch settings that SinuTestProcessingPacket reads and packs into its single
 * data byte. The setters keep the 10 Ohm and 50 Ohm flags opposite to each other, and every other
 * flag is independent.
 */
using System.Linq;

namespace SinuTestCommunication.Packet
{
    public class SinuTestProcessingInfo
    {
        //Bit 0 controls Lemo 3 output. 0-output from switch 2, 1-output from switch 1
        private bool m_S2SAB;
        private bool m_bypass;
        private bool m_filter;
        private bool m_externalGenerator;
        private bool m_busLemo2;
        private bool m_analogSignalB;
        private bool m_resistor1k2;
        private bool m_10Ohm;
        private bool m_50Ohm;

        public bool p_S2SAB
        {
            get { return m_S2SAB;}
            set { m_S2SAB = value; }
        }

        public bool p_filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }
        public bool p_bypass
        {
            get { return m_bypass; }
            set { m_bypass = value; }
        }
        public bool p_externalGenerator
        {
            get { return m_externalGenerator; }
            set { m_externalGenerator = value; }
        }
        public bool p_busLemo2
        {
            get { return m_busLemo2; }
            set { m_busLemo2 = value; }
        }
        public bool p_analogSignalB
        {
            get { return m_analogSignalB; }
            set { m_analogSignalB = value; }
        }
        public bool p_resistor1k2
        {
            get { return m_resistor1k2; }
            set { m_resistor1k2 = value; }
        }

        public bool p_10Ohm
        {
            get { return m_10Ohm; }
            set
            {
                m_10Ohm = value;
                // Assigning either resistance flag forces the other to the inverse value, so after
                // p_10Ohm = false, p_50Ohm reads true.
                if(m_10Ohm==true)
                {
                    m_50Ohm = false;
                }
                else
                {
                    m_50Ohm = true;
                }
            }
        }

        public bool p_50Ohm
        {
            get { return m_50Ohm; }
            set
            {
                m_50Ohm = value;
                // Same pairing from the other side: p_50Ohm = true clears p_10Ohm.
                if(value==true)
                {
                    m_10Ohm = false;
                }
                else
                {
                    m_10Ohm = true;
                }
            }
        }

        /// <summary>
        /// All flags start false, including both 10 Ohm and 50 Ohm; they become opposites only
        /// after either setter is called.
        /// </summary>
        public SinuTestProcessingInfo()
        {

        }
    }
}
