/*
 * Serves Word report templates by resource name. GetObject answers only names that begin with
 * "ReportTemplate_", and each call builds a new minimal .docx in memory and returns its bytes.
 * Docx writes the three package parts through Add: the content types, the root relationship and
 * the main document, whose body has one paragraph per placeholder line.
 */
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace MisaRel.Properties
{
    /// <summary>
    /// The resources looked up by name: the Word report templates ("ReportTemplate_..."). Each is
    /// a plain .docx made here, holding the placeholders the report generator fills (no binary
    /// template is shipped).
    /// </summary>
    internal class ReportTemplates : System.Resources.ResourceManager
    {
        public override object GetObject(string name, CultureInfo culture)
        {
            // Every underscore becomes a space, including the one in the prefix, so
            // "ReportTemplate_Calibration_Sheet" appears in the document as "ReportTemplate
            // Calibration Sheet". The culture is ignored.
            if (name != null && name.StartsWith("ReportTemplate_"))
                return Docx(name.Replace('_', ' '));
            // A null name or any other name gives null rather than an exception.
            return null;
        }

        public override object GetObject(string name)
        {
            return GetObject(name, null);
        }

        private static byte[] Docx(string templateName)
        {
            const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            StringBuilder body = new StringBuilder();
            foreach (string line in new[] { "«Title»", templateName, "Report no: «ReportNo»", "Date: «Date»", "Device: «Device»", "Operator: «Operator»", "Result: «Result»", "«Body»" })
                body.Append("<w:p><w:r><w:t xml:space=\"preserve\">" + System.Security.SecurityElement.Escape(line) + "</w:t></w:r></w:p>");
            MemoryStream ms = new MemoryStream();
            // The archive leaves ms open, so its bytes can still be read after disposing the
            // archive has written the zip directory. ToArray must therefore come after this block.
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                Add(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                Add(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                Add(zip, "word/document.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><w:document xmlns:w=\"" + W + "\"><w:body>" + body + "</w:body></w:document>");
            }
            return ms.ToArray();
        }

        private static void Add(ZipArchive zip, string entry, string content)
        {
            // UTF-8 without a byte-order mark. Disposing the writer closes the entry, which must
            // happen before the next CreateEntry in Create mode.
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(entry).Open(), new UTF8Encoding(false)))
                w.Write(content);
        }
    }
}
