namespace GARRALIA.SharedClasses
{
    /// <summary>What the Extranet tells of a measuring device (SinuTest, multimeter) beside its number and calibration.</summary>
    public partial class MeasuringDevice
    {
        public int PcbId { get; set; }
        public string FirmwareVersion { get; set; } = string.Empty;
        public string DeviceTypeDescription { get; set; } = string.Empty;
        /// <summary>Id of the measuring device this one was last calibrated with.</summary>
        public int CalibratedWith { get; set; }
    }
}
