namespace SDT.SharedClasses
{
    public partial class SDTDeviceInfo
    {
        /// <summary>Update package version of an SDT340 as the Extranet keeps it (the others are the GARRALIA info's).</summary>
        public int p_UpdatePackageVersionNo { get; set; }
        /// <summary>The device's application versions (JSON text).</summary>
        public string p_DeviceAppsVersionNo { get; set; } = string.Empty;
        /// <summary>SDT340 mode flags (16; flag 0 the tank test mode), and as the Extranet keeps them (JSON array).</summary>
        public bool[] p_SDT340Mode { get; set; } = new bool[16];
        public string p_SDT340ModeJsonFormat { get; set; } = string.Empty;
    }
}
