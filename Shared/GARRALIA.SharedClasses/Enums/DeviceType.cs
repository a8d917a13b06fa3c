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
        Checker = 20,
        CheckerLUBE = 21,
        CheckerLEAK = 22,
        CheckerTLM = 23,
        CheckerTIGHT = 24,
        CheckerTRAP = 25,
        CheckerTKSU = 26,
        CheckerTLGU = 27,
        Hatch = 28,
        SinutestULTRA = 29,
        SDT_TYPE_265 = 30,
        SDT_TYPE_275 = 31,
        SDT_TYPE_270PREDATOR = 32,
        UPE300_MUX = 33,
        UPB9 = 34,
        UPB11 = 35,
        SDT340 = 340,
        SDT340_SAL = 341,
    }
}
