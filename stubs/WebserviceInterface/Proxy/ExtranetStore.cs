// Stand-in for the Extranet server's database: the records live in one local XML data file (one
// element per table, one child element per record, fields as attributes). Every call loads the
// file, works on it and saves it, under one lock, so several proxies share the data.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WebserviceInterface
{
    internal static class ExtranetStore
    {
        private static readonly object s_lock = new object();

        /// <summary>
        /// Path of the data file: the environment variable EXTRANET_DATA_FILE, else the program's
        /// appSetting "ExtranetDataFile" (relative to the program's folder), else extranet-data.xml
        /// beside the program.
        /// </summary>
        public static string DataFilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("EXTRANET_DATA_FILE");
                if (string.IsNullOrEmpty(path)) path = ConfigurationManager.AppSettings["ExtranetDataFile"];
                if (string.IsNullOrEmpty(path)) path = "extranet-data.xml";
                if (!Path.IsPathRooted(path)) path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
                return path;
            }
        }

        /// <summary>Runs a function on the loaded data; saves the data afterwards when save is true.</summary>
        public static T Use<T>(bool save, Func<XElement, T> work)
        {
            lock (s_lock)
            {
                string path = DataFilePath;
                XDocument doc = Load(path);
                T result = work(doc.Root);
                if (save) doc.Save(path);
                return result;
            }
        }

        private static XDocument Load(string path)
        {
            if (!File.Exists(path))
            {
                string seed = Path.Combine(Path.GetDirectoryName(typeof(ExtranetStore).Assembly.Location), "extranet-seed.xml");
                if (!File.Exists(seed)) seed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "extranet-seed.xml");
                XDocument fresh = File.Exists(seed) ? XDocument.Load(seed) : new XDocument(new XElement("extranet"));
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                fresh.Save(path);
            }
            return XDocument.Load(path);
        }

        /// <summary>The table element of that name (created if missing).</summary>
        public static XElement Table(XElement root, string name)
        {
            XElement t = root.Element(name);
            if (t == null) { t = new XElement(name); root.Add(t); }
            return t;
        }

        /// <summary>Next free id of a table.</summary>
        public static int NextId(XElement table)
        {
            return table.Elements().Select(e => (int?)e.Attribute("id") ?? 0).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>The record with that id, or null.</summary>
        public static XElement ById(XElement root, string table, int id)
        {
            return Table(root, table).Elements().FirstOrDefault(e => (int?)e.Attribute("id") == id);
        }

        public static string Str(XElement e, string name) { return e == null ? string.Empty : ((string)e.Attribute(name) ?? string.Empty); }
        public static int Int(XElement e, string name, int def = 0) { int v; return e != null && int.TryParse((string)e.Attribute(name), out v) ? v : def; }
        public static long Long(XElement e, string name) { long v; return e != null && long.TryParse((string)e.Attribute(name), out v) ? v : 0; }
        public static bool Bool(XElement e, string name) { bool v; return e != null && bool.TryParse((string)e.Attribute(name), out v) && v; }
        public static DateTime Date(XElement e, string name)
        {
            DateTime v;
            return e != null && DateTime.TryParse((string)e.Attribute(name), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out v) ? v : DateTime.MinValue;
        }
        public static string DateText(DateTime d) { return d.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture); }
    }
}
