using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Helpers;

namespace MisaRel.Entity
{
    /// <summary>A log line of a report for the form's log box.</summary>
    public delegate void DelegateDisplayLog(string text, Color textColor, bool bold = false);

    /// <summary>
    /// The functional test of a device: the result per tested part (USB, analog inputs, supply,
    /// sensor detection, ultrasone, I2C, TEDS) and the values measured, written as a Word report
    /// on its own or appended to the calibration report.
    /// </summary>
    public class FunctionalTestReport : GenericReportGenerator
    {
        public int SessionId { get; set; }
        public Dictionary<string, FunctionalTest.TestResult> TestResults { get; set; } = new Dictionary<string, FunctionalTest.TestResult>();
        public Dictionary<string, float> TestValues { get; set; } = new Dictionary<string, float>();
        public DelegateDisplayLog delegateDisplayLog;

        /// <summary>True when every part tested is Ok (a part not tested does not count against it).</summary>
        public bool IsOk
        {
            get
            {
                foreach (FunctionalTest.TestResult r in TestResults.Values)
                    if (r != FunctionalTest.TestResult.Ok && r != FunctionalTest.TestResult.NotTested)
                        return false;
                return TestResults.Count > 0;
            }
        }

        /// <summary>The results as the Extranet stores a functional test.</summary>
        public static implicit operator FunctionalTest(FunctionalTestReport r)
        {
            return r == null ? null : new FunctionalTest { SessionId = r.SessionId, TestResults = r.TestResults };
        }

        public override string ReportTitle { get { return "Functional test report"; } }

        public override string BodyText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, FunctionalTest.TestResult> r in TestResults)
            {
                float v;
                sb.Append(r.Key + ": " + r.Value + (TestValues.TryGetValue(r.Key, out v) ? " (" + v.ToString("0.000") + ")" : string.Empty) + "; ");
            }
            return sb.ToString();
        }

        /// <summary>The report on its own, in reportDir; printed on the printer when asked.</summary>
        public string Generate(bool openDoc, string reportDir, bool print, string printer)
        {
            IsConform = IsOk;
            string path = Path.Combine(reportDir, "FunctionalTest_" + ReportNo + "_" + GeneratedOn.ToString("yyyyMMdd_HHmmss") + ".docx");
            string template = Path.Combine(Path.GetTempPath(), "ReportTemplate_FunctionalTest.docx");
            File.WriteAllBytes(template, (byte[])Properties.Resources.ResourceManager.GetObject("ReportTemplate_FunctionalTest"));
            return Finish(Generate(openDoc, path, template), print, printer);
        }

        /// <summary>The report appended to an existing report document (the calibration report).</summary>
        public string Generate(bool openDoc, string docToAppendTo, string targetPath, bool print, string printer)
        {
            IsConform = IsOk;
            string template = Path.Combine(Path.GetTempPath(), "ReportTemplate_FunctionalTestAppend.docx");
            File.Copy(docToAppendTo, template, true);
            WordDoc doc = new WordDoc();
            doc.CreateNew(template);
            doc.FindAndReplace("«Body»", BodyText() + " Functional test: " + (IsOk ? "OK" : "NOK"));
            doc.SaveAs(targetPath);
            return Finish(targetPath, print, printer);
        }

        private string Finish(string path, bool print, string printer)
        {
            if (delegateDisplayLog != null)
                delegateDisplayLog("Report saved: " + path, Color.Black);
            if (print)
            {
                WordDoc doc = new WordDoc();
                doc.CreateNew(path);
                doc.SaveAs(path);
                doc.Print(printer);
            }
            return path;
        }
    }
}
