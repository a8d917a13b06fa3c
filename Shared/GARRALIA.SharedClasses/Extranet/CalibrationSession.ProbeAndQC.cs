namespace GARRALIA.SharedClasses
{
    /// <summary>The probe and the reference (QC) device a transmitter was calibrated with.</summary>
    public partial class CalibrationSession
    {
        public int p_probeId { get; set; }
        public int p_deviceQCId { get; set; }
    }
}
