using System;
using System.Collections.Generic;

namespace MisaRel.Entity
{
    /// <summary>
    /// One verification measurement: the signal put on a channel (level in dBµV, band, frequency),
    /// the amplification the device measured it at, and the level the device read back.
    /// </summary>
    public class VerificationData
    {
        public DateTime m_timestamp = DateTime.Now;
        public bool m_standardBand = true;
        public int m_inputChannel;
        public int m_inputFreqDown;
        public int m_retry;
        public int m_inputLevel;
        public int OptimateAmp { get; set; }
        public float OutputAtOptimateAmp { get; set; }

        /// <summary>The output matches the input level within the criteria (dB).</summary>
        public bool IsConform(float outputCriteria)
        {
            return Math.Abs(OutputAtOptimateAmp - m_inputLevel) <= outputCriteria;
        }
    }

    /// <summary>The measurements of a verification run.</summary>
    public class VerificationDataCollection : List<VerificationData>
    {
    }
}
