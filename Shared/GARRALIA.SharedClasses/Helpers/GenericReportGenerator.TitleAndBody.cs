using System;
using System.IO;

namespace GARRALIA.SharedClasses.Helpers
{
    public partial class GenericReportGenerator
    {
        /// <summary>
        /// Fills the template: the placeholders «Title», «ReportNo», «Date», «Device», «Operator»,
        /// «Result» and «Body» (BodyText), saves the report at reportDocPath and returns that path.
        /// Opening it is left to the system's viewer.
        /// </summary>
        public virtual string Generate(bool openDocument, string reportDocPath, string templateDocPath)
        {
            WordDoc doc = new WordDoc();
            doc.CreateNew(templateDocPath);
            doc.FindAndReplace("«Title»", ReportTitle);
            doc.FindAndReplace("«ReportNo»", ReportNo.ToString());
            doc.FindAndReplace("«Date»", GeneratedOn.ToString("yyyy-MM-dd HH:mm"));
            doc.FindAndReplace("«Device»", Device == null ? string.Empty : Device.p_EquipmentNr.ToString());
            doc.FindAndReplace("«Operator»", Operator == null ? string.Empty : Operator.FullName);
            doc.FindAndReplace("«Result»", IsConform ? "Conform" : "Not conform");
            doc.FindAndReplace("«Body»", BodyText());
            string dir = Path.GetDirectoryName(reportDocPath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            doc.SaveAs(reportDocPath);
            if (openDocument)
            {
                try { System.Diagnostics.Process.Start(reportDocPath); } catch (Exception) { }
            }
            ReportDocPath = reportDocPath;
            return reportDocPath;
        }

        /// <summary>The report's heading.</summary>
        public virtual string ReportTitle { get { return "Calibration report"; } }

        /// <summary>The report's results as text (a report class lists its values).</summary>
        public virtual string BodyText() { return string.Empty; }
    }
}
