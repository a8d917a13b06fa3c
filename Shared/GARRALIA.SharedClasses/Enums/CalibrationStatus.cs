namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Result of a calibration session as stored on the Extranet (p_calibrationStatus).</summary>
    public enum CalibrationStatus
    {
        NONE = 0,
        OK = 1,
        FAILED = 2,
    }
}
