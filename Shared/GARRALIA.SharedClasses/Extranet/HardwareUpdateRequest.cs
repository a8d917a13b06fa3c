using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    /// <summary>Software named in an update request: its code and version number.</summary>
    public partial class SoftwareInfo
    {
        public SoftwareCode softwareCode;
        public int versionNo;
    }

    /// <summary>A request to the Extranet for an update of a device's software.</summary>
    public partial class HardwareUpdateRequest
    {
        public ExtranetEnvironment environment;
        public bool forceUpdate;
        public SoftwareInfo requestingSoftwareInfo = new SoftwareInfo();
        public SoftwareInfo updatingSoftwareInfo = new SoftwareInfo();
        public GARRALIADeviceInfo deviceInfo;
    }

    /// <summary>The Extranet's answer to an update request.</summary>
    public partial class UpdateRequestResponse
    {
        public bool updateAvailable;
        public int versionNo;
        public string statusText = string.Empty;
    }
}
