namespace GARRALIA.SharedClasses
{
    /// <summary>An update request may name a third-party device instead of a device of the maker.</summary>
    public partial class HardwareUpdateRequest
    {
        public ThirdPartyDeviceInfo thirdPartydeviceInfo;
    }
}
