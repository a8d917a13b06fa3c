using System;
using System.Configuration;
using System.IO;

namespace GARRALIA.SharedClasses.Helpers
{
    public static partial class General
    {
        /// <summary>
        /// Value of an appSetting of the program's configuration, or of the given configuration
        /// file; empty when absent.
        /// </summary>
        public static string GetAppSetting(string key, string configFile = null)
        {
            // an unset key reads as empty (006's report picks its fallback template on an empty name)
            if (string.IsNullOrEmpty(configFile)) return ConfigurationManager.AppSettings[key] ?? string.Empty;
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = configFile };
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            KeyValueConfigurationElement e = config.AppSettings.Settings[key];
            return e == null ? string.Empty : e.Value;
        }

        /// <summary>Folder of the operators' signature images (in the storage folder), created if missing.</summary>
        public static string GetSignaturesFolder()
        {
            string folder = Path.Combine(GetSaveStorageFolder(null), "Signatures");
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Date and time for a file name: yyyyMMdd_HHmmss.</summary>
        public static string GetDateTimeStringForFile()
        {
            return DateTime.Now.ToString("yyyyMMdd_HHmmss");
        }
    }
}
