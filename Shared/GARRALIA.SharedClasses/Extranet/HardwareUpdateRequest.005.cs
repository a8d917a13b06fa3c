namespace GARRALIA.SharedClasses
{
    public partial class SoftwareInfo
    {
        /// <summary>Serial and licence number of the requesting software's licence.</summary>
        public string serialNo;
        public long licenseNo;
    }
}
