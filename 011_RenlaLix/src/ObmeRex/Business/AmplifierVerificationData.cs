/*
 * Holds one channel's verification row: input channel, type, input level and frequencies,
 * temperature, ten outputs from 0 to 90 dB, an active flag, a timestamp and the owning session id.
 */
namespace ObmeRex.Business
{
    using System;
    using RenlaLix.Persistency;

    public class AmplifierVerificationData
    {
        #region Attributes
        public static String ClassName
        {
            get { return "VerificationData"; }
        }

        /// <summary>
        /// Field names must match VerificationData's public fields, because
        /// StoreAmplifierVerifications copies them by name with reflection; m_id and m_sessionId
        /// start at 0.
        /// </summary>
        public int m_id = 0;
        public int m_sessionId = 0;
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
        public DateTime m_timestamp;

        #endregion

    }

}
