namespace MimeLia
{
    /// <summary>
    /// Step of a sweep: verification reads the levels as the device has them (initial values),
    /// calibration reads them again with retries (final values), calculation only works out the
    /// compensations.
    /// </summary>
    public enum CalibrationStepMode
    {
        CalibrationMode,
        VerificationMode,
        CalculationMode,
    }
}
