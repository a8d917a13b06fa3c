using System;
using System.IO;
using System.Reflection;

namespace GARRALIA.SharedClasses.Helpers
{
    /// <summary>General helpers of the applications: version number, storage folder.</summary>
    public static partial class General
    {
        /// <summary>
        /// Version of an assembly (the entry assembly when null) as one number, the version's
        /// parts written one after the other without dots (1.2.3.0 gives 1230).
        /// </summary>
        public static int GetAppVersion(Assembly assembly = null)
        {
            if (assembly == null) assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            Version v = assembly.GetName().Version;
            return Convert.ToInt32(string.Format("{0}{1}{2}{3}", v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0)));
        }

        /// <summary>
        /// Folder where the application stores its files (reports, downloads), created if missing;
        /// ends with a separator. Null: the entry assembly's name under the user's documents.
        /// </summary>
        public static string GetSaveStorageFolder(string appName = null)
        {
            if (string.IsNullOrEmpty(appName))
            {
                Assembly a = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                appName = a.GetName().Name;
            }
            string root = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (string.IsNullOrEmpty(root)) root = Path.GetTempPath();
            string folder = Path.Combine(root, "GARRALIA", appName);
            Directory.CreateDirectory(folder);
            return folder + Path.DirectorySeparatorChar;
        }
    }
}
