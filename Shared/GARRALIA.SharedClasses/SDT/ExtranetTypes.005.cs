using System;
using System.Collections.Generic;

namespace SDT.SharedClasses
{
    /// <summary>A measuring device (SinuTest, multimeter) under the library's older name.</summary>
    public partial class MeasuringDevice : GARRALIA.SharedClasses.MeasuringDevice
    {
        public MeasuringDevice() { }

        public MeasuringDevice(Enums.MeasuringDeviceType type)
            : base((GARRALIA.SharedClasses.Enums.MeasuringDeviceType)(int)type) { }
    }

    /// <summary>A company on the Extranet under the library's older name.</summary>
    public partial class ExtranetCompany : GARRALIA.SharedClasses.ExtranetCompany { }

    /// <summary>A functional test run under the library's older name (its TestResult is the GARRALIA one).</summary>
    public partial class FunctionalTest : GARRALIA.SharedClasses.FunctionalTest { }

    /// <summary>
    /// One level of a receiver (SDT340) calibration verification: the signal put in, the
    /// amplification, the value read before and after calibration.
    /// </summary>
    public partial class VerificationDataReceiver
    {
        public int Id { get; set; } = -1;
        public int SessionId { get; set; } = -1;
        /// <summary>Channel measured (US or Audio).</summary>
        public string Channel { get; set; } = string.Empty;
        public float Frequency { get; set; }
        public float InputSignal { get; set; }
        public float Amplification { get; set; }
        public float BeforeIntervention { get; set; }
        public float AfterIntervention { get; set; }
    }

    /// <summary>
    /// The report of a functional test: the test run (device, results per tested part) with what
    /// every report holds; Generate writes it as a Word document from the report base.
    /// </summary>
    public partial class FunctionalTestReport : FunctionalTest
    {
        private readonly GARRALIA.SharedClasses.Helpers.GenericReportGenerator m_report = new GARRALIA.SharedClasses.Helpers.GenericReportGenerator();

        public int ReportNo { get { return m_report.ReportNo; } set { m_report.ReportNo = value; } }
        public string ReportDocDir { get { return m_report.ReportDocDir; } set { m_report.ReportDocDir = value; } }
        public string ReportDocPath { get { return m_report.ReportDocPath; } set { m_report.ReportDocPath = value; } }
        public GARRALIA.SharedClasses.GARRALIADeviceInfo Device { get { return m_report.Device; } set { m_report.Device = value; } }
        public GARRALIA.SharedClasses.MeasuringDevice SinutestDevice { get { return m_report.SinutestDevice; } set { m_report.SinutestDevice = value; } }
        public GARRALIA.SharedClasses.MeasuringDevice MultimeterDevice { get { return m_report.MultimeterDevice; } set { m_report.MultimeterDevice = value; } }
        public DateTime GeneratedOn { get { return m_report.GeneratedOn; } set { m_report.GeneratedOn = value; } }
        public GARRALIA.SharedClasses.ExtranetContact Operator { get { return m_report.Operator; } set { m_report.Operator = value; } }

        /// <summary>Writes the report from the template at templatePath (nothing without one); opens it when asked.</summary>
        public string Generate(bool openDocument, string templatePath)
        {
            if (string.IsNullOrEmpty(templatePath))
                return string.Empty;
            return m_report.Generate(openDocument, false, null, ReportDocPath, templatePath);
        }
    }
}
