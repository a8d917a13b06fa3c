/*
 * Exposes the user-scoped settings as typed properties over ApplicationSettingsBase's string-keyed
 * store, with one shared instance reached through Default. Each property reads and writes the key
 * equal to its name and casts to its declared type, so a mistyped key or a changed type fails only
 * at run time, on first access. Before every save, the RecentFiles entry is reassigned so that the
 * in-place edits to it are written out.
 */
namespace nBlue_Programmer.Properties
{
    /// <summary>
    /// User settings restored in Form1_Load and saved in Form1_FormClosing.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so property access from several threads is serialized;
        /// the instance is created once, when the type is first used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Form1_FormClosing refills RecentFiles in place. Mono saves a collection that still
        /// counts as its default value only once it is assigned, so it is assigned to itself here.
        /// </summary>
        protected override void OnSettingsSaving(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            // The self-assignment comes before the base call, which raises the SettingsSaving
            // event, so handlers and the save that follows already see the entry as assigned; the
            // collection object itself stays the same.
            this["RecentFiles"] = this["RecentFiles"];
            base.OnSettingsSaving(sender, e);
        }

        /// <summary>
        /// Port is never null on a fresh profile, but it can be empty, so readers must treat an
        /// empty string as no stored port.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Port
        {
            get { return ((string)(this["Port"])); }
            set { this["Port"] = value; }
        }

        /// <summary>
        /// The default is the XML form of an empty string array, so a fresh profile yields an empty
        /// StringCollection rather than null, and Form1_FormClosing can fill it without a null
        /// check.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection RecentFiles
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["RecentFiles"])); }
            set { this["RecentFiles"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HighSpeed
        {
            get { return ((bool)(this["HighSpeed"])); }
            set { this["HighSpeed"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Verify
        {
            get { return ((bool)(this["Verify"])); }
            set { this["Verify"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WillMode
        {
            get { return ((bool)(this["WillMode"])); }
            set { this["WillMode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Leds
        {
            get { return ((bool)(this["Leds"])); }
            set { this["Leds"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EraseSettings
        {
            get { return ((bool)(this["EraseSettings"])); }
            set { this["EraseSettings"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Passkey
        {
            get { return ((string)(this["Passkey"])); }
            set { this["Passkey"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ECFE7E000001 (MelmeZa000001)")]
        public string DeviceAddress
        {
            get { return ((string)(this["DeviceAddress"])); }
            set { this["DeviceAddress"] = value; }
        }

        /// <summary>
        /// ModuleType is stored as a plain int with default 1; nothing here checks it against the
        /// values the interface offers.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ModuleType
        {
            get { return ((int)(this["ModuleType"])); }
            set { this["ModuleType"] = value; }
        }

        /// <summary>
        /// Every bool default is the text "True" or "False", which the settings provider converts
        /// to bool when the value is first read.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SerialTab
        {
            get { return ((bool)(this["SerialTab"])); }
            set { this["SerialTab"] = value; }
        }
    }
}
