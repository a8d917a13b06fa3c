/*
 * Carries device usage counters: uptime, bootup count, number of measurements and a signature
 * value.
 */
namespace CyriRia.GARRALIA270SocketControl.Entity
{
    public class StatisticsInfo
    {
        private int m_uptime;
        private int m_bootup;
        private int m_nrMeasurements;
        private int m_signature;

        public StatisticsInfo() { }

        /// <summary>
        /// The signature is not set by this constructor, so it stays 0 until p_signature is
        /// assigned.
        /// </summary>
        public StatisticsInfo(int uptime, int bootup, int nrMeasurements)
        {
            m_uptime = uptime;
            m_bootup = bootup;
            m_nrMeasurements = nrMeasurements;
        }

        public int p_uptime
        {
            set { m_uptime = value; }
            get { return m_uptime; }
        }

        public int p_signature
        {
            set { m_signature = value; }
            get { return m_signature; }
        }

        public int p_bootup
        {
            set { m_bootup = value; }
            get { return m_bootup; }
        }

        public int p_nrMeasurements
        {
            set { m_nrMeasurements = value; }
            get { return m_nrMeasurements; }
        }

        /// <summary>
        /// Leaves the signature out; uptime 3600, bootup 12 and 40 measurements give "uptime 3600,
        /// bootup 12, nrMeas 40.".
        /// </summary>
        public override string ToString()
        {
            return string.Format(@"uptime {0}, bootup {1}, nrMeas {2}.", m_uptime, m_bootup, m_nrMeasurements);
        }
    }
}
