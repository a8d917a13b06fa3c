using System;
using G = GARRALIA.SharedClasses.Enums;

namespace SDT.SharedClasses
{
    /// <summary>
    /// The device info under the library's older name. It is the GARRALIA one; its enum-typed
    /// members are seen with the SDT.SharedClasses.Enums types, and p_SDTPoNo is p_GARRALIAPoNo.
    /// </summary>
    [Serializable]
    public partial class SDTDeviceInfo : GARRALIA.SharedClasses.GARRALIADeviceInfo
    {
        public int p_SDTPoNo
        {
            get { return p_GARRALIAPoNo; }
            set { p_GARRALIAPoNo = value; }
        }

        public new Enums.DeviceType p_DeviceType
        {
            get { return (Enums.DeviceType)(int)base.p_DeviceType; }
            set { base.p_DeviceType = (G.DeviceType)(int)value; }
        }

        public new Enums.LifetimeWarrantyStatus p_LifeTimeWarrantyStatus
        {
            get { return (Enums.LifetimeWarrantyStatus)(int)base.p_LifeTimeWarrantyStatus; }
            set { base.p_LifeTimeWarrantyStatus = (G.LifetimeWarrantyStatus)(int)value; }
        }
    }
}
