namespace SDT.SharedClasses
{
    /// <summary>
    /// Kind of measuring device (the older SDT.SharedClasses name; every spelling the callers use,
    /// one value per device).
    /// </summary>
    public enum MeasuringDeviceType
    {
        Multimeter = 0,
        MULTIMETER = Multimeter,
        FLUKE117_MULTIMETER = Multimeter,
        Microphone = 1,
        DAQ35 = 2,
        DAQManager = 3,
        IR2DB = 4,
        MDT_TS_PROBE = 5,
        Stalker = 6,
        SinuTest = 7,
        Sinutest = SinuTest,
        SINUTEST = SinuTest,
        SinutestDevice = SinuTest,
        Controller = 8,
        Multimeter34401A = 9,
        SIM_Module = 10,
    }

    /// <summary>A measuring device of a given type, known by its device id (e.g. the SinuTest serial ID).</summary>
    public partial class MeasuringDevice
    {
        public MeasuringDevice(MeasuringDeviceType type)
        {
            Type = type;
        }

        public MeasuringDeviceType Type { get; set; }
        public int DeviceId { get; set; }
    }
}
