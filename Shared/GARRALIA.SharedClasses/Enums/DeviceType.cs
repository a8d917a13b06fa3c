namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Kind of device registered on the Extranet.</summary>
    public enum DeviceType
    {
        UNKNOWN = 0,
        SonaVu = 1,
        VIGILANT = 2,
        GARRALIA_GR8RA = 180,
        Dummy_0xFF = 0xFF,
    }
}
