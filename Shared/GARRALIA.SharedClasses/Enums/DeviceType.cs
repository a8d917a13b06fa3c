namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Kind of device registered on the Extranet.</summary>
    public enum DeviceType
    {
        UNKNOWN = 0,
        SonaVu = 1,
        VIGILANT = 2,
        MIDATRO_22_0_NTAS_7_ARC = 101,
        MIDATRO_23_ARC = 102,
        MIDATRO_24_ARC = 103,
        DT_TRANSMITTER = 201,
        SensorReadOut = 202,
        GARRALIA_GR8RA = 180,
        Dummy_0xFF = 0xFF,
        SDT270 = 270,
        DEVICE_SDT270 = SDT270,
        SDT271 = 271,
        SDT275 = 275,
        SDT276 = 276,
        SDT277 = 277,
        DEVICE_MK3 = 278,
        SDT2xxUsb = 279,
        SPM439 = 439,
        SPM440 = 440,
        TEDS = 300,
        NORMAL = 301,
        LINETESTER = 302,
        ARGOX_PRINTER = 303,
    }
}
