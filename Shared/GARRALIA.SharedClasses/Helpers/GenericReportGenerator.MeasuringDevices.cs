namespace GARRALIA.SharedClasses.Helpers
{
    public partial class GenericReportGenerator
    {
        /// <summary>The SinuTest and the multimeter the device was calibrated with.</summary>
        public MeasuringDevice SinutestDevice { get; set; } = new MeasuringDevice();
        public MeasuringDevice MultimeterDevice { get; set; } = new MeasuringDevice();

        /// <summary>Called when the report could not be saved where asked (it goes to the storage folder's Reports instead).</summary>
        public SDT.SharedClasses.Helpers.DelegateInvalidPath m_delegateInvalidPath;
    }
}

namespace SDT.SharedClasses.Helpers
{
    public delegate void DelegateInvalidPath();
}
