/*
 * Holds one calibration session: ids of the session, PCB and device, the results of
 * pre-verification, calibration, post-verification and functional test as ints, an active flag and
 * a timestamp.
 */
using System;

namespace GARRALIA.SharedClasses
{
    /// <summary>A calibration session of a device, stored on the Extranet.</summary>
    public partial class CalibrationSession
    {
        public int p_id { get; set; }
        public int p_pcbId { get; set; }
        public int p_deviceId { get; set; }
        public int p_verificationPreStatus { get; set; }
        public int p_calibrationStatus { get; set; }
        public int p_verificationPostStatus { get; set; }
        public int p_functionaltestStatus { get; set; }
        public bool p_active { get; set; }
        public DateTime p_timestamp { get; set; }
    }
}
