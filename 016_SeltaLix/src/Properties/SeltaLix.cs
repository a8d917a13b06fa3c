/*
 * Gives one shared settings object through Default. Its only setting, Size_Log_SimSensor, is
 * stored per user and reads 550 until set; a changed value persists across runs only after Save.
 */
namespace SeltaLix.Properties
{
    /// <summary>Settings of the program: the log panel size.</summary>
    internal sealed partial class SeltaLix : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized.
        /// </summary>
        private static SeltaLix defaultInstance = ((SeltaLix)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SeltaLix())));

        public static SeltaLix Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("550")]
        public int Size_Log_SimSensor
        {
            get { return ((int)(this["Size_Log_SimSensor"])); }
            set { this["Size_Log_SimSensor"] = value; }
        }
    }
}
