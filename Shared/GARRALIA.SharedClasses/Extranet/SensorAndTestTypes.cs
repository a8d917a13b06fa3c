using System;
using System.Collections.Generic;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    /// <summary>A sensor as registered on the Extranet: the device info plus its sensor type and verification date.</summary>
    public partial class SensorInfo : GARRALIADeviceInfo
    {
        public SensorType p_SensorType { get; set; }
        public DateTime p_VerifiedOnDate { get; set; }
        public bool p_Verified { get; set; }
    }

    /// <summary>A measuring device (multimeter, microphone, DAQ) registered on the Extranet.</summary>
    public partial class MeasuringDevice
    {
        public MeasuringDevice() { }

        public MeasuringDevice(MeasuringDeviceType type)
        {
            Type = type;
        }

        public int Id { get; set; }
        public int DeviceId { get { return Id; } set { Id = value; } }
        public MeasuringDeviceType Type { get; set; }
        public long DeviceNo { get; set; }
        public string DeviceNoString { get { return DeviceNo.ToString(); } }
        public DateTime CalibratedOn { get; set; }
        public DateTime CalibratedTill { get; set; }

        public override string ToString()
        {
            return DeviceNoString;
        }
    }

    /// <summary>
    /// Result of one functional test run of a device, per tested part. (A class of this name takes
    /// the place of the former marker namespace GARRALIA.SharedClasses.FunctionalTest.)
    /// </summary>
    public partial class FunctionalTest
    {
        public enum TestResult
        {
            False = 0,
            NOK = False,
            Fail = False,
            True = 1,
            OK = True,
            Pass = True,
            NotDone = 2,
            Ok = True,
            NotTested = NotDone,
            NotOK = False,
        }

        public int Id { get; set; }
        public int SessionId { get; set; }
        public Dictionary<string, TestResult> TestResults { get; set; } = new Dictionary<string, TestResult>();
    }

    /// <summary>One verification session of a sensor (values measured with the multimeter and microphone).</summary>
    public partial class VerificationDataSensor
    {
        public int p_SessionId { get; set; }
        public int p_SensorId { get; set; }
        public int? p_PcbId { get; set; }
        public int p_OperatorId { get; set; }
        public int p_MultimeterId { get; set; }
        public int p_MeasuringDeviceId { get; set; }
        public bool p_VerificationStatus { get; set; }
        public float p_HeterodynedResFrequency { get; set; }
        public float p_BackgroundNoise { get; set; }
        public float p_BackgroundNoiseMax { get; set; }
        public float p_MeasSignalInput { get; set; }
        public float p_MeasSignalMinValue { get; set; }
        public float p_MeasSignalMaxValue { get; set; }
    }

    /// <summary>One level of a transmitter calibration verification (before/after values).</summary>
    public partial class VerificationDataTransmitter
    {
        public int Id { get; set; } = -1;
        public int SessionId { get; set; } = -1;
        public int LevelNumber { get; set; }
        public byte LevelValue { get; set; }
        public float BeforeIntervention { get; set; }
        public float AfterIntervention { get; set; }
    }

    /// <summary>An error reported by a device or the Extranet.</summary>
    public partial class Error
    {
        public int Code { get; set; }
        public string Message { get; set; } = string.Empty;
    }
}

namespace GARRALIA.SharedClasses.Extranet
{
    /// <summary>Registration state of a device on the Extranet.</summary>
    public enum RegistrationStatus
    {
        Unknown = 0,
        NotRegistered = 1,
        Registered = 2,
    }
}
