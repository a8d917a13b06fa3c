/*
 * Names the device kind of an equipment number by testing every DeviceFamilyType value with
 * IsDevicePrefixCorrect. The last match in enum order wins, and no match leaves Unknown.
 */
namespace GARRALIA.SharedClasses.Enums
{
    public partial class DeviceTypeInfo
    {
        /// <summary>Kind of device of an equipment number (by its prefix, see SharedMethods).</summary>
        public DeviceTypeInfo(long equipmentNr)
        {
            p_DeviceTypeName = "Unknown";
            // GetValues lists alias names too, so value 1 is tested three times, and ToString of
            // such a value may give any of its names.
            foreach (DeviceFamilyType family in System.Enum.GetValues(typeof(DeviceFamilyType)))
                if (global::GARRALIA.SharedClasses.Helpers.SharedMethods.IsDevicePrefixCorrect(equipmentNr, (global::GARRALIA.SharedClasses.Enums.DeviceFamilyType)(int)family))
                    p_DeviceTypeName = family == DeviceFamilyType.T_SONIC_1 ? "T-Sonic1" : family == DeviceFamilyType.TSONIC9 ? "T-Sonic9" : family == DeviceFamilyType.Rapsodybox ? "RAPsodyBox" : family == DeviceFamilyType.Checkers ? "Checker" : family.ToString();
        }

        public string p_DeviceTypeName { get; private set; }
    }
}
