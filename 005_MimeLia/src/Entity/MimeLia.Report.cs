/*
 * Produces a calibration report document and holds the measured output and audio values, along
 * with per-test results, that feed it. Generate picks one of two embedded templates by comparing
 * the operator's company id with a configured id. It writes the chosen template into a template
 * folder under the save storage location, then passes that path and ReportDocPath to the
 * five-argument Generate overload. The current value lists start empty while the previous ones
 * start null, and GetValue reads either kind by index without failing on null or short lists.
 */
namespace MimeLia.Entity
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using static GARRALIA.SharedClasses.FunctionalTest;
    using GARRALIA.SharedClasses.Helpers;
    using MimeLia.Properties;

    public class VerificationReport : GenericReportGenerator
    {
        public DelegateDisplayLog m_delegateDisplayLog;

        private List<float> m_ValuesOut = new List<float>();
        private List<float> m_ValuesOutAudio = new List<float>();
        private DateTime m_GeneratedOn;
        private DateTime m_DueDate;
        /// <summary>
        /// Unlike the current-value lists, these stay null until assigned, so readers should go
        /// through GetValue.
        /// </summary>
        private List<float> m_PrevValuesOut;
        private List<float> m_PrevValuesOutAudio;

        public Dictionary<string, TestResult> TestResultsForReport = new Dictionary<string, TestResult>();

        #region report generation

        /// <summary>
        /// Returns an empty string when no embedded template is available. Otherwise it returns the
        /// result of the five-argument overload.
        /// </summary>
        public string Generate(bool _openDocument, bool _printDocument, string _printer)
        {
            string newFileName = ReportDocPath;
            string templateDir = Path.Combine(General.GetSaveStorageFolder(null), MimeLia.Default.ReportTemplate_Calibration_Location);
            string templateSourceName = string.Empty;
            byte[] resourceTemaplte = null;

            //if the operator's company has its own template, use it
            int companyPrisavio = MimeLia.Default.ReportTemplate_CompanyIdPrisavio;
            // A match selects the PRISAVIO template and resource. Every other company gets the
            // default calibration template.
            if (Operator.Company.Id == companyPrisavio)
            {
                templateSourceName = MimeLia.Default.ReportTemplate_Calibration_PRISAVIO_EN;
                resourceTemaplte = Resources.Calibration340ReportPRISAVIO;
            }
            else
            {
                templateSourceName = MimeLia.Default.ReportTemplate_Calibration_EN;
                resourceTemaplte = Resources.Calibration340Report;
            }

            string templateSourcePath = Path.Combine(templateDir, templateSourceName);

            // Both folders are created first so the template write and the report output have a
            // destination.
            if (!Directory.Exists(ReportDocDir))
            {
                Directory.CreateDirectory(ReportDocDir);
            }

            if (!Directory.Exists(templateDir))
            {
                Directory.CreateDirectory(templateDir);
            }
            try
            {
                // This return comes after the folders are created, so they exist even when no
                // report is produced.
                if (resourceTemaplte == null)
                {
                    return "";
                }

                // Overwrites any existing template file on each call. A write failure is
                // swallowed, and generation still proceeds with whatever file is at that path.
                File.WriteAllBytes(templateSourcePath, resourceTemaplte);
            }
            catch
            {
            }

            return Generate(_openDocument, _printDocument, _printer, newFileName, templateSourcePath);
        }

        /// <summary>
        /// Any result other than OK or NotOK is shown as "N/A".
        /// </summary>
        public string TestResultToString(TestResult _testResult)
        {
            if (_testResult == TestResult.OK)
            {
                return "OK";
            }

            if (_testResult == TestResult.NotOK)
            {
                return "NOT OK";
            }

            return "N/A";
        }

        /// <summary>
        /// Falls back to 0 for a null list or an index past the end: with Count 3, index 3 fails
        /// the check 2 &gt;= 3 and yields 0. The caller must pass a non-negative index.
        /// </summary>
        public float GetValue(List<float> _values, int _index)
        {
            float result = 0;

            if (_values != null && _values.Count - 1 >= _index)
            {
                result = _values[_index];
            }

            return result;
        }
        #endregion

        public List<float> ValuesOut
        {
            get
            {
                return m_ValuesOut;
            }

            set
            {
                m_ValuesOut = value;
            }
        }

        public List<float> PrevValuesOut
        {
            get
            {
                return m_PrevValuesOut;
            }

            set
            {
                m_PrevValuesOut = value;
            }
        }

        public List<float> ValuesOutAudio
        {
            get
            {
                return m_ValuesOutAudio;
            }

            set
            {
                m_ValuesOutAudio = value;
            }
        }

        public List<float> PrevValuesOutAudio
        {
            get
            {
                return m_PrevValuesOutAudio;
            }

            set
            {
                m_PrevValuesOutAudio = value;
            }
        }
    }
}
