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
    }
}
