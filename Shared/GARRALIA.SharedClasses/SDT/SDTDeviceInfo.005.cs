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

    /// <summary>Software named in an update request, its code under the older enum name.</summary>
    public partial class SoftwareInfo : GARRALIA.SharedClasses.SoftwareInfo
    {
        public new Enums.SoftwareCode softwareCode
        {
            get { return (Enums.SoftwareCode)(int)base.softwareCode; }
            set { base.softwareCode = (GARRALIA.SharedClasses.Enums.SoftwareCode)(int)value; }
        }
    }

    public partial class HardwareUpdateRequest
    {
        public HardwareUpdateRequest()
        {
            base.requestingSoftwareInfo = new SoftwareInfo();
            base.updatingSoftwareInfo = new SoftwareInfo();
        }

        public new Enums.ExtranetEnvironment environment
        {
            get { return (Enums.ExtranetEnvironment)(int)base.environment; }
            set { base.environment = (GARRALIA.SharedClasses.Enums.ExtranetEnvironment)(int)value; }
        }

        public new SoftwareInfo requestingSoftwareInfo
        {
            get { return base.requestingSoftwareInfo as SoftwareInfo; }
            set { base.requestingSoftwareInfo = value; }
        }

        public new SoftwareInfo updatingSoftwareInfo
        {
            get { return base.updatingSoftwareInfo as SoftwareInfo; }
            set { base.updatingSoftwareInfo = value; }
        }
    }
}
