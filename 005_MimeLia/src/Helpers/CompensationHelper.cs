namespace MimeLia.Helpers
{
    /// <summary>
    /// Judges one reading of the calibration sweep by its compensation (signal put in less the
    /// level the SDT340 read, in dBµV): within Tolerance the channel is calibrated, up to
    /// MaxCompensation it is to calibrate (the compensation corrects it), beyond that it is
    /// rejected. For example 0.3 gives csCalibrate, -1.8 csToCalibrate, 4.0 csRejected.
    /// </summary>
    public static class CompensationHelper
    {
        public enum CompensationHelperStatus
        {
            csCalibrate,
            csToCalibrate,
            csRejected,
            csFailed,
            csNothingToDo,
        }

        /// <summary>Largest compensation (dB) a calibrated channel may show.</summary>
        public const float Tolerance = 0.5f;

        /// <summary>Largest compensation (dB) calibration may apply.</summary>
        public const float MaxCompensation = 3.0f;

        public static CompensationHelperStatus Judge(float compensation)
        {
            float abs = System.Math.Abs(compensation);
            if (abs <= Tolerance)
                return CompensationHelperStatus.csCalibrate;
            if (abs <= MaxCompensation)
                return CompensationHelperStatus.csToCalibrate;
            return CompensationHelperStatus.csRejected;
        }
    }
}
