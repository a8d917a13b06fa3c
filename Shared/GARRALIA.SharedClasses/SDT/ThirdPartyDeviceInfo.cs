using System;

namespace SDT.SharedClasses
{
    /// <summary>
    /// The third-party device info under the library's older name. It is the GARRALIA one;
    /// p_SDTPoNo is p_GARRALIAPoNo.
    /// </summary>
    [Serializable]
    public partial class ThirdPartyDeviceInfo : GARRALIA.SharedClasses.ThirdPartyDeviceInfo
    {
        public int p_SDTPoNo
        {
            get { return p_GARRALIAPoNo; }
            set { p_GARRALIAPoNo = value; }
        }
    }
}
