namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Kind of device registered on the Extranet.</summary>
    public enum DeviceType
    {
        UNKNOWN = 0,
        SonaVu = 1,
        VIGILANT = 2,
        DT_TRANSMITTER = 201,
        SensorReadOut = 202,
    }
}
