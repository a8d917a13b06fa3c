/*
 * Carries a battery's version, serial number and capacity as plain integers, with a readable form
 * for logs.
 */
namespace CyriRia.GARRALIA270SocketControl.Entity
{
    public class BatteryInfo
    {
        private int m_version;
        private int m_serialNr;
        private int m_capacity;

        public BatteryInfo() { }

        public int p_version
        {
            set { m_version = value; }
            get { return m_version; }
        }

        public int p_serialNr
        {
            set { m_serialNr = value; }
            get { return m_serialNr; }
        }

        public int p_capacity
        {
            set { m_capacity = value; }
            get { return m_capacity; }
        }

        /// <summary>
        /// Gives text such as "m_version 2, m_serialNr 1001, m_capacity 1800." using the raw field
        /// names.
        /// </summary>
        public override string ToString() {
            return string.Format(@"m_version {0}, m_serialNr {1}, m_capacity {2}.",m_version,m_serialNr,m_capacity);
        }
    }
}
