namespace GARRALIA.SharedClasses.Enums
{
    public partial class DeviceTypeInfo
    {
        /// <summary>
        /// The device an equipment number stands for. An equipment number has nine digits; its
        /// first two name the device family (see GetEquipmentPrefix).
        /// </summary>
        public DeviceTypeInfo(long equipmentNr)
        {
            p_DeviceType = DeviceType.UNKNOWN;
            p_DeviceTypeName = "Unknown device";
            string number = equipmentNr.ToString();
            if (number.Length == 9 && number.StartsWith(GetEquipmentPrefix(DeviceFamilyType.Rapsodybox)))
            {
                p_DeviceType = DeviceType.GARRALIA_GR8RA;
                p_DeviceTypeName = "RAPsodyBox";
            }
            else if (number.Length == 9 && number.StartsWith(GetEquipmentPrefix(DeviceFamilyType.Checkers)))
            {
                p_DeviceType = DeviceType.Checker;
                p_DeviceTypeName = "Checker";
            }
        }

        public DeviceType p_DeviceType { get; private set; }

        public string p_DeviceTypeName { get; private set; }

        /// <summary>First two digits of the equipment numbers of a device family (null: none known).</summary>
        public static string GetEquipmentPrefix(DeviceFamilyType family)
        {
            switch (family)
            {
                case DeviceFamilyType.Rapsodybox: return "43";
                case DeviceFamilyType.Checkers: return "54";
                case DeviceFamilyType.SDT340: return "34";
                default: return null;
            }
        }
    }
}
