/*
 * Maps a DeviceType to the name shown to users: SonaVu and VIGILANT get fixed spellings, and every
 * other value gets its enum name.
 */
namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Display names of the device types.</summary>
    public partial class DeviceTypeInfo
    {
        public static string GetDeviceTypeName(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.SonaVu: return "SonaVu";
                case DeviceType.VIGILANT: return "Vigilant";
                default: return deviceType.ToString();
            }
        }
    }
}
