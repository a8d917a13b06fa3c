using System;
using System.IO;

namespace CyriRia.Helpers
{
    /// <summary>
    /// Folders the tool saves its files in.
    /// </summary>
    public static class General
    {
        /// <summary>
        /// The all-users documents root (Public on Windows).
        /// </summary>
        public static string GetAllUsersPublicFolder()
        {
            return Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments).TrimEnd('\\', '/'));
        }

        /// <summary>
        /// The folder files read from a device are saved in; made when missing.
        /// </summary>
        public static string GetSaveStorageFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CyriRia");
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
