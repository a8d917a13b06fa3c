using System;

namespace GARRALIA.SharedClasses.Helpers
{
    /// <summary>
    /// What every calibration report holds: where it goes, its number and date, who made it, the
    /// device, the probe and the reference (QC) device it was calibrated with, and the verdict.
    /// A report class derives from it and fills its template.
    /// </summary>
    public partial class GenericReportGenerator
    {
        public string ReportDocDir { get; set; } = string.Empty;
        /// <summary>
        /// The report's file: as set, else a file named after the report number and date in
        /// ReportDocDir (callers set the folder and read the path the report was saved to).
        /// </summary>
        public string ReportDocPath
        {
            get
            {
                if (!string.IsNullOrEmpty(m_reportDocPath) || string.IsNullOrEmpty(ReportDocDir))
                    return m_reportDocPath;
                return System.IO.Path.Combine(ReportDocDir, "Report_" + ReportNo + "_" + GeneratedOn.ToString("yyyyMMdd_HHmmss") + ".docx");
            }
            set { m_reportDocPath = value; }
        }
        private string m_reportDocPath = string.Empty;
        public int ReportNo { get; set; }
        public DateTime GeneratedOn { get; set; } = DateTime.Now;
        public DateTime DueDate { get; set; }
        public ExtranetContact Operator { get; set; } = new ExtranetContact();
        public GARRALIADeviceInfo Device { get; set; } = new GARRALIADeviceInfo();
        public MeasuringDevice Probe { get; set; } = new MeasuringDevice();
        public GARRALIADeviceInfo QCDevice { get; set; } = new GARRALIADeviceInfo();
        public bool IsConform { get; set; }
        public float Tolerance { get; set; }
    }
}
