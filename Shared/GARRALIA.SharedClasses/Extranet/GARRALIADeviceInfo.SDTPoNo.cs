namespace GARRALIA.SharedClasses
{
    public partial class GARRALIADeviceInfo
    {
        /// <summary>The order number under the older SDT name.</summary>
        public int p_SDTPoNo { get { return p_GARRALIAPoNo; } set { p_GARRALIAPoNo = value; } }
    }
}
