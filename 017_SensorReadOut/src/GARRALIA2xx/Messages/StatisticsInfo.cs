/*
 * Holds a set of integer statistics (uptime, bootup count, number of measurements and a signature)
 * as a mutable holder with one read-write property per field.
 */
namespace SensorReadOut.GARRALIA2xx.Messages
{
    public class StatisticsInfo
    {
        private int m_uptime;
        private int m_bootup;
        private int m_nrMeasurements;
        /// <summary>
        /// Set only through p_signature; neither constructor assigns it, so it stays 0 until the
        /// property is set.
        /// </summary>
        private int m_signature;

        public StatisticsInfo()
        {
        }

        public StatisticsInfo(int uptime, int bootup, int nrMeasurements)
        {
            m_uptime = uptime;
            m_bootup = bootup;
            m_nrMeasurements = nrMeasurements;
        }

        public int p_uptime
        {
            get { return m_uptime; }
            set { m_uptime = value; }
        }

        public int p_signature
        {
            get { return m_signature; }
            set { m_signature = value; }
        }

        public int p_bootup
        {
            get { return m_bootup; }
            set { m_bootup = value; }
        }

        public int p_nrMeasurements
        {
            get { return m_nrMeasurements; }
            set { m_nrMeasurements = value; }
        }

        /// <summary>
        /// Formats the three counters but leaves out the signature, e.g. uptime 120, bootup 3,
        /// nrMeas 45 gives "uptime 120, bootup 3, nrMeas 45.".
        /// </summary>
        public override string ToString()
        {
            return string.Format("uptime {0}, bootup {1}, nrMeas {2}.",
                m_uptime, m_bootup, m_nrMeasurements);
        }
    }
}
