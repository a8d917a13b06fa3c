using System.IO;
using System.Media;
using System.Net.NetworkInformation;

namespace MisaRel
{
    /// <summary>
    /// The program's general helpers: a ping of the device, a sound, and the shared library's
    /// settings and folders (the parts call them as General.X from inside MisaRel).
    /// </summary>
    public static class General
    {
        /// <summary>One ping of 1 s to the address.</summary>
        public static PingReply Ping(string address)
        {
            using (Ping ping = new Ping())
                return ping.Send(address, 1000);
        }

        public static void PlayWaveFile(Stream wave)
        {
            try
            {
                using (SoundPlayer player = new SoundPlayer(wave))
                    player.Play();
            }
            catch (System.Exception)
            {
                // no sound device
            }
        }

        public static string GetAppSetting(string key, string configFile = null) { return GARRALIA.SharedClasses.Helpers.General.GetAppSetting(key, configFile); }
        /// <summary>A setting of the given configuration file, empty when it has none.</summary>
        public static string GetAppSetting(string key, System.Configuration.Configuration configFile)
        {
            System.Configuration.KeyValueConfigurationElement e = configFile == null ? null : configFile.AppSettings.Settings[key];
            return e == null ? GetAppSetting(key) : e.Value;
        }

        public static string GetSaveStorageFolder(string appName = null) { return GARRALIA.SharedClasses.Helpers.General.GetSaveStorageFolder(appName); }
        public static string GetSignaturesFolder() { return GARRALIA.SharedClasses.Helpers.General.GetSignaturesFolder(); }
        public static string GetDateTimeStringForFile() { return GARRALIA.SharedClasses.Helpers.General.GetDateTimeStringForFile(); }
    }
}
