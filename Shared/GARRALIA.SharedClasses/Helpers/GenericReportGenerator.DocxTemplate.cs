using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace GARRALIA.SharedClasses.Helpers
{
    /// <summary>Shows a line of a report's progress in the caller's log.</summary>
    public delegate void DelegateDisplayLog(string text);

    public partial class GenericReportGenerator
    {
        /// <summary>
        /// Writes the report at docPath from the .docx template at templatePath: each {Name}
        /// placeholder takes the value of the report's public property or field of that name,
        /// {Name.Member} a member of it, {Name[2]} an item of a list, {Name[key]} an entry of a
        /// dictionary. Then saves it, prints it on the given printer and opens it when asked. When
        /// docPath's folder cannot be written, m_delegateInvalidPath is told and the report goes
        /// to the storage folder's Reports. Returns the path it was saved to.
        /// </summary>
        public string Generate(bool openDocument, bool printDocument, string printer, string docPath, string templatePath)
        {
            WordDoc doc = new WordDoc();
            doc.CreateNew(templatePath);
            foreach (KeyValuePair<string, object> value in Placeholders(this, GetType()))
                doc.FindAndReplace("{" + value.Key + "}", Text(value.Value));
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(docPath)));
                doc.SaveAs(docPath);
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is IOException)
            {
                m_delegateInvalidPath?.Invoke();
                ReportDocDir = Path.Combine(General.GetSaveStorageFolder(null), "Reports");
                Directory.CreateDirectory(ReportDocDir);
                docPath = Path.Combine(ReportDocDir, Path.GetFileName(docPath));
                doc.SaveAs(docPath);
            }
            ReportDocPath = docPath;
            if (printDocument)
                doc.Print(printer);
            doc.CloseDocument();
            if (openDocument)
            {
                try { System.Diagnostics.Process.Start(docPath); }
                catch (Exception) { }
            }
            return docPath;
        }

        private static IEnumerable<KeyValuePair<string, object>> Placeholders(object owner, Type type)
        {
            foreach (MemberInfo m in type.GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                object value;
                if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0 && ((PropertyInfo)m).CanRead)
                    value = ((PropertyInfo)m).GetValue(owner, null);
                else if (m is FieldInfo)
                    value = ((FieldInfo)m).GetValue(owner);
                else
                    continue;
                if (value is Delegate)
                    continue;
                yield return new KeyValuePair<string, object>(m.Name, value);
                if (value is IDictionary)
                {
                    foreach (DictionaryEntry e in (IDictionary)value)
                        yield return new KeyValuePair<string, object>(m.Name + "[" + e.Key + "]", e.Value);
                }
                else if (value is IList)
                {
                    IList list = (IList)value;
                    for (int i = 0; i < list.Count; i++)
                        yield return new KeyValuePair<string, object>(m.Name + "[" + i + "]", list[i]);
                }
                else if (value != null && value.GetType().IsClass && !(value is string))
                {
                    foreach (PropertyInfo p in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (p.GetIndexParameters().Length == 0 && p.CanRead)
                        {
                            object sub;
                            try { sub = p.GetValue(value, null); }
                            catch (Exception) { continue; }
                            yield return new KeyValuePair<string, object>(m.Name + "." + p.Name, sub);
                        }
                    }
                }
            }
        }

        private static string Text(object value)
        {
            if (value == null)
                return string.Empty;
            if (value is float || value is double)
                return Convert.ToDouble(value).ToString("0.00", CultureInfo.InvariantCulture);
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            if (value is ExtranetContact)
                return ((ExtranetContact)value).FullNameWithCompany;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
