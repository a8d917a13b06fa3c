// Stand-in for Excel's COM automation (Microsoft.Office.Interop.Excel and Microsoft.Office.Core of
// office.dll), which is Windows-only and needs an installed Excel. Only what the parts call:
// an Application whose Workbooks.Open opens an .xlsx package and gives its custom document
// properties (docProps/custom.xml). An encrypted (password-protected) workbook is not a zip
// package and fails to open, as a wrong password would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Core
{
    public enum MsoDocProperties
    {
        msoPropertyTypeNumber = 1,
        msoPropertyTypeBoolean = 2,
        msoPropertyTypeDate = 3,
        msoPropertyTypeString = 4,
        msoPropertyTypeFloat = 5,
    }
}

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>The Excel application: its open workbooks.</summary>
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>Opens a workbook file; the other arguments (update links, passwords...) are not used.</summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad)
        {
            return new Workbook(Filename);
        }
    }

    /// <summary>An open workbook: its custom document properties.</summary>
    public class Workbook
    {
        static readonly XNamespace CustomNs = "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties";

        internal Workbook(string fileName)
        {
            DocumentProperties properties = new DocumentProperties();
            using (ZipArchive package = ZipFile.OpenRead(fileName))
            {
                ZipArchiveEntry entry = package.GetEntry("docProps/custom.xml");
                if (entry != null)
                {
                    using (Stream stream = entry.Open())
                    {
                        foreach (XElement property in XDocument.Load(stream).Root.Elements(CustomNs + "property"))
                        {
                            XElement value = property.Elements().FirstOrDefault();
                            if (value != null)
                                properties.Add((string)property.Attribute("name"), ToValue(value));
                        }
                    }
                }
            }
            CustomDocumentProperties = properties;
        }

        /// <summary>The custom properties (a DocumentProperties, reached by late binding as in Excel).</summary>
        public object CustomDocumentProperties { get; private set; }

        /// <summary>Closes the workbook. Nothing was changed here, so there is nothing to save.</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }

        private static object ToValue(XElement value)
        {
            switch (value.Name.LocalName)
            {
                case "i1": case "i2": case "i4": case "int": return int.Parse(value.Value, CultureInfo.InvariantCulture);
                case "r4": case "r8": return double.Parse(value.Value, CultureInfo.InvariantCulture);
                case "bool": return value.Value == "true" || value.Value == "1";
                case "filetime": return DateTime.Parse(value.Value, CultureInfo.InvariantCulture);
                default: return value.Value;
            }
        }
    }

    /// <summary>Custom document properties by name (Item throws for a missing name, as in Excel).</summary>
    public class DocumentProperties
    {
        readonly Dictionary<string, DocumentProperty> m_properties = new Dictionary<string, DocumentProperty>();

        internal void Add(string name, object value)
        {
            m_properties[name] = new DocumentProperty(name, value);
        }

        public DocumentProperty this[string name]
        {
            get
            {
                DocumentProperty property;
                if (!m_properties.TryGetValue(name, out property))
                    throw new ArgumentException("No document property named " + name);
                return property;
            }
        }

        public int Count { get { return m_properties.Count; } }
    }

    public class DocumentProperty
    {
        internal DocumentProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
