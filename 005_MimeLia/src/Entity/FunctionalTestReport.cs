using System;
using GARRALIA.SharedClasses.Helpers;

namespace MimeLia
{
    /// <summary>
    /// The report of a functional test: the test run (device, results per tested part) with what
    /// every report holds; Generate writes it as a Word document from the report base.
    /// </summary>
    public class FunctionalTestReport : SDT.SharedClasses.FunctionalTest
    {
        private readonly GenericReportGenerator m_report = new GenericReportGenerator();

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
