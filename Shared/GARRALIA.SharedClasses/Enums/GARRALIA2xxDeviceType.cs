namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Kind of GARRALIA 2xx unit (by its name prefix).</summary>
    public enum GARRALIA2xxDeviceType
    {
        GARRALIA70 = 0,
        QC200 = 1,
    }
}
