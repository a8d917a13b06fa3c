/*
 * Plain field holder for one verification row. Each public field matches a column the mapper reads
 * and writes; m_type is the inputTypeId column, and m_output0dB to m_output90dB are the ten output
 * columns.
 */
using System;

namespace RenlaLix.Persistency.Model
{
    class VerificationData
    {       
        public int m_id;
        public int m_sessionId;
        public int m_inputChannel;
        public int m_type; 
        public float m_inputLevel;
        public float m_inputFreqDown;
        public float m_inputFreqTop;
        public float m_temperature;
        public float m_output0dB;
        public float m_output10dB;
        public float m_output20dB;
        public float m_output30dB;
        public float m_output40dB;
        public float m_output50dB;
        public float m_output60dB;
        public float m_output70dB;
        public float m_output80dB;
        public float m_output90dB;
        public bool m_active;
        /// <summary>
        /// While left at DateTime.MinValue, Get(object) in the mapper returns no items without
        /// querying.
        /// </summary>
        public System.DateTime m_timestamp;

        public static string ClassName
        {
            get { return "VerificationData"; }
        }
    }
}
