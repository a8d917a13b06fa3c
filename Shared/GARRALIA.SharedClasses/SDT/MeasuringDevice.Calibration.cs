using System;

namespace SDT.SharedClasses
{
    /// <summary>What the Extranet tells of a measuring device (011: the SinuTest looked up by its id).</summary>
    public partial class MeasuringDevice
    {
        public string DeviceTypeDescription { get; set; } = string.Empty;
        public long DeviceNo { get; set; }
        public DateTime CalibratedOn { get; set; }
        public DateTime CalibratedTill { get; set; }
        /// <summary>Id of the multimeter the device was last calibrated with.</summary>
        public int CalibratedWith { get; set; }
    }
}
