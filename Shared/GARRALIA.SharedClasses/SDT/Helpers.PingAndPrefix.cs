namespace SDT.SharedClasses.Helpers
{
    /// <summary>Device and network checks under the library's older name (the GARRALIA ones).</summary>
    public static partial class SharedMethods
    {
        public static bool PingDevice(string address, int timeout)
        { return GARRALIA.SharedClasses.Helpers.SharedMethods.PingDevice(address, timeout); }

        public static bool IsDevicePrefixCorrect(long equipmentNr, Enums.DeviceFamilyType family)
        { return GARRALIA.SharedClasses.Helpers.SharedMethods.IsDevicePrefixCorrect(equipmentNr, (GARRALIA.SharedClasses.Enums.DeviceFamilyType)(int)family); }
    }
}

namespace SDT.SharedClasses
{
    /// <summary>Constants of the library (named by `using static` lines).</summary>
    public static partial class SharedConstants
    {
    }
}
