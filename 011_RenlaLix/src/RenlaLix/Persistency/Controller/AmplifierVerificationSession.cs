namespace RenlaLix.Persistency.Controller
{
    /// <summary>
    /// An amplifier verification session: the kinds of verification rows (calibrationData.type)
    /// it records.
    /// </summary>
    public class AmplifierVerificationSession
    {
        public enum AmplifierVerificationType
        {
            /// <summary>The standard band: the signal through the mixer.</summary>
            MixerSignal
        }
    }
}
