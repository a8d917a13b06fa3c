/*
 * Plain data object for one verification session: integer identifiers and counters, a temperature,
 * an active flag and three timestamps. Each is exposed through a p_ read-write property with no
 * checks. The static ClassName is the key under which the MySQL persistence layer registers this
 * type's mapper. It matches the type name, which AbstractPersistenceLayer uses when an instance is
 * saved or removed.
 */
using System;

using WebserviceInterface;

namespace RenlaLix.Persistency.Model
{
    public class VerificationSession
    {
        #region attributes

		private int m_id;

		private int m_operatorId;

		private int m_equipmentNr;

		private int m_pcbNr;
	
		private int m_pcbId;

		private int m_batchNr;
	
		private int m_batchMonth;
	
		private int m_batchYear;
		
		private int m_uptime;
	
		private int m_sinutestId;
	
		private int m_nrMeasurements;
	
		private int m_bootup;

		private int m_statusId;

		private float m_temperature;

		private bool m_active;
	
		private DateTime m_timestamp;
	
        private DateTime m_lastCalibration;

        private DateTime m_nextCalibration;

        /// <summary>
        /// Changing this text, or renaming the class, breaks the match between the registered
        /// mapper key and GetType().Name, and Set and Remove then throw for an unhandled class
        /// type.
        /// </summary>
        public static string ClassName { get { return "VerificationSession"; } }
        #endregion attributes

        #region properties

        public int p_id { get { return m_id; } set { this.m_id = value; } }

        public int p_operatorId { get { return m_operatorId; } set { this.m_operatorId = value; } }

        public int p_equipmentNr { get { return m_equipmentNr; } set { this.m_equipmentNr = value; } }

        public int p_pcbNr { get { return m_pcbNr; } set { this.m_pcbNr = value; } }
    
        public int p_pcbId { get { return m_pcbId; } set { this.m_pcbId = value; } }

        public int p_batchNr { get { return m_batchNr; } set { this.m_batchNr = value; } }
    
        public int p_batchMonth { get { return m_batchMonth; } set { this.m_batchMonth = value; } }
    
        public int p_batchYear { get { return m_batchYear; } set { this.m_batchYear = value; } }
        
        public int p_uptime { get { return m_uptime; } set { this.m_uptime = value; } }
    
        public int p_nrMeasurements { get { return m_nrMeasurements; } set { this.m_nrMeasurements = value; } }
    
        public int p_bootup { get { return m_bootup; } set { this.m_bootup = value; } }
    
        public int p_sinutestId { get { return m_sinutestId; } set { this.m_sinutestId = value; } }

        public bool p_active { get { return m_active; } set { m_active = value; } }

        public int p_statusId { get { return m_statusId; } set { m_statusId = value; } }

        public DateTime p_timestamp { get { return m_timestamp; } set { this.m_timestamp = value; } }

        public float p_temperature { get { return m_temperature; } set { this.m_temperature = value; } }

        public DateTime p_lastCalibration { get { return m_lastCalibration; } set { this.m_lastCalibration = value; } }

        public DateTime p_nextCalibration { get { return m_nextCalibration; } set { this.m_nextCalibration = value; } }

        #endregion properties

        #region constructors

        /// <summary>
        /// Leaves every field at its default: numbers 0, p_active false and the three dates
        /// DateTime.MinValue.
        /// </summary>
        public VerificationSession()
        { }
        #endregion consturctors
    }
}
