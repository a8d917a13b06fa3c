/*
 * Numbers the device families; several names are aliases of one value, so SDT270, SDT2xx and
 * GARRALIA270 are all 1.
 */
namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Family of a device a program talks to.</summary>
    public enum DeviceFamilyType
    {
        ADT = 0,
        GARRALIA270 = 1,
        T_SONIC_1 = 2,
        TSONIC9 = 3,
        TSonic9 = TSONIC9,
        Rapsodybox = 4,
        Checkers = 5,
        UMUX = 6,
        SDT_FAMILY_SDT270 = 7,
        Old_Device = 8,
        SDT270 = GARRALIA270,
        SDT2xx = GARRALIA270,
        SDT340 = 9,
    }
}
