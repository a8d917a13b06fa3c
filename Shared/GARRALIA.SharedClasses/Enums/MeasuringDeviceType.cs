/*
 * Numbers the measuring device kinds 0 to 8. Multimeter and SinutestDevice each carry alias names,
 * so a switch can have a case for only one name of each.
 */
namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Kind of measuring device registered on the Extranet.</summary>
    public enum MeasuringDeviceType
    {
        Multimeter = 0,
        FLUKE117_MULTIMETER = Multimeter,
        Microphone = 1,
        DAQ35 = 2,
        DAQManager = 3,
        IR2DB = 4,
        MDT_TS_PROBE = 5,
        Stalker = 6,
        Multimeter34401A = 7,
        SinutestDevice = 8,
        SinuTest = SinutestDevice,
        SINUTEST = SinutestDevice,
        MULTIMETER = Multimeter,
    }
}
