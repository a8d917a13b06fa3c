namespace SensorReadout
{
    public partial class ReportGenerator
    {
        /// <summary>Called when the report can't be saved where asked (it is then saved in the storage folder).</summary>
        public DelegateInvalidPath m_delegateInvalidPath;
    }
}
