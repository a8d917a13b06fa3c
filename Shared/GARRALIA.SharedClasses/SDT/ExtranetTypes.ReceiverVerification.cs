namespace SDT.SharedClasses
{
    /// <summary>A functional test run under the library's older name (its TestResult is the GARRALIA one).</summary>
    public partial class FunctionalTest : GARRALIA.SharedClasses.FunctionalTest { }

    /// <summary>
    /// One level of a receiver (SDT340) calibration verification: the signal put in, the
    /// amplification, the value read before and after calibration.
    /// </summary>
    public partial class VerificationDataReceiver
    {
        public int Id { get; set; } = -1;
        public int SessionId { get; set; } = -1;
        /// <summary>Channel measured (US or Audio).</summary>
        public string Channel { get; set; } = string.Empty;
        public float Frequency { get; set; }
        public float InputSignal { get; set; }
        public float Amplification { get; set; }
        public float BeforeIntervention { get; set; }
        public float AfterIntervention { get; set; }
    }
}
