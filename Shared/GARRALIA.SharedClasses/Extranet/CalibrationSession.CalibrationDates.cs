using System;

namespace GARRALIA.SharedClasses
{
    /// <summary>Dates of a calibration session (a third-party device's certificate date and the next due date).</summary>
    public partial class CalibrationSession
    {
        public DateTime p_lastCalibration { get; set; }
        public DateTime p_nextCalibration { get; set; }
    }
}
