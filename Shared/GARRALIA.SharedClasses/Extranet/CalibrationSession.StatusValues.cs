/*
 * Gives named values to the int status fields of CalibrationSession: 0 is none, 1 is passed or
 * successful, 2 is failed. The fields are plain ints, so comparing them with these values needs a
 * cast.
 */
namespace GARRALIA.SharedClasses
{
    public partial class CalibrationSession
    {
        /// <summary>Values of p_verificationPreStatus / p_verificationPostStatus.</summary>
        public enum VerificationStatus
        {
            CALIBRATION_VERIFICATION_NONE = 0,
            CALIBRATION_VERIFICATION_PASSED = 1,
            CALIBRATION_VERIFICATION_FAILED = 2,
        }

        /// <summary>Values of p_calibrationStatus.</summary>
        public enum CalibrationStatus
        {
            CALIBRATION_NONE = 0,
            CALIBRATION_SUCCESSFUL = 1,
            CALIBRATION_FAILED = 2,
        }
    }
}
