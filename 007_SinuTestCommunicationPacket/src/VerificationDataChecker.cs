using System;

namespace SinuTestCommunication
{
    /// <summary>One amplification level of a Checker calibration verification (the signal put in, the value read before and after).</summary>
    public partial class VerificationDataChecker
    {
        public int Id { get; set; } = -1;
        public int SessionId { get; set; } = -1;
        public float Frequency { get; set; }
        public float InputSignal { get; set; }
        public float Amplifcation { get; set; }
        public float BeforeIntervention { get; set; }
        public float AfterIntervention { get; set; }
    }
}
