/*
 * Typed access to one settings store: every property reads or writes the ApplicationSettingsBase
 * indexer under its own name and casts the stored object to the property's type, so a property and
 * its indexer key must keep the same spelling. All callers share the single instance behind
 * Default. Application-scoped values have only a getter, while user-scoped ones also have a
 * setter. User values changed through setters reach the store only when Save runs. Each default is
 * a string in DefaultSettingValueAttribute, which the settings provider converts to the property
 * type when the configuration holds no value.
 */
namespace MimeLia.Properties
{
    /// <summary>
    /// Settings of the program: the log mail, the report templates, the Extranet order numbers last used,
    /// the SDT340's address (its USB network link; runs point it at the stand-in) and the last inputs.
    /// </summary>
    internal sealed partial class MimeLia : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Built once, when the class is first touched. The cast to MimeLia holds because
        /// Synchronized marks the instance it is given as synchronized and returns that same
        /// object; after that, indexer reads and writes on it are locked.
        /// </summary>
        private static MimeLia defaultInstance = ((MimeLia)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MimeLia())));

        /// <summary>
        /// Every part of the program goes through this one instance, so a value set anywhere is
        /// seen everywhere, whether or not it has been saved yet.
        /// </summary>
        public static MimeLia Default
        {
            get { return defaultInstance; }
        }

        /// <summary>Every user setting is set again before saving: Mono's settings provider writes the unchanged ones as empty.</summary>
        public override void Save()
        {
            // Assigning each user-scoped value to itself marks it as changed, so the provider
            // writes the current value of every one of them, not only those set through a setter
            // since loading. Application-scoped values are left out of the loop.
            foreach (global::System.Configuration.SettingsProperty property in Properties)
            {
                // Attributes is keyed by attribute type, so this matches only properties that
                // carry UserScopedSettingAttribute.
                if (property.Attributes.ContainsKey(typeof(global::System.Configuration.UserScopedSettingAttribute)))
                    this[property.Name] = this[property.Name];
            }
            // The base save runs after the loop, so it sees every user value already marked.
            base.Save();
        }

        /// <summary>
        /// The default is the enum member's name. With no setter, this value can be changed only in
        /// the configuration file.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SDT340")]
        public global::GARRALIA.SharedClasses.Enums.SoftwareCode App_SoftwareCode
        {
            get { return ((global::GARRALIA.SharedClasses.Enums.SoftwareCode)(this["App_SoftwareCode"])); }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ExtranetOrderNumber
        {
            get { return ((int)(this["ExtranetOrderNumber"])); }
            set { this["ExtranetOrderNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExtranetPONumber
        {
            get { return ((string)(this["ExtranetPONumber"])); }
            set { this["ExtranetPONumber"] = value; }
        }

        /// <summary>
        /// Defaults to True, so the calibration log mail stays on until a user turns it off and
        /// saves.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Log_Mail_Calibration_Enabled
        {
            get { return ((bool)(this["Log_Mail_Calibration_Enabled"])); }
            set { this["Log_Mail_Calibration_Enabled"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("calibration@garralia.example")]
        public string Log_Mail_Calibration_To
        {
            get { return ((string)(this["Log_Mail_Calibration_To"])); }
            set { this["Log_Mail_Calibration_To"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Templates")]
        public string ReportTemplate_Calibration_Location
        {
            get { return ((string)(this["ReportTemplate_Calibration_Location"])); }
            set { this["ReportTemplate_Calibration_Location"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Calibration340_EN.dot")]
        public string ReportTemplate_Calibration_EN
        {
            get { return ((string)(this["ReportTemplate_Calibration_EN"])); }
            set { this["ReportTemplate_Calibration_EN"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Calibration340_PRISAVIO_EN.dot")]
        public string ReportTemplate_Calibration_PRISAVIO_EN
        {
            get { return ((string)(this["ReportTemplate_Calibration_PRISAVIO_EN"])); }
            set { this["ReportTemplate_Calibration_PRISAVIO_EN"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ReportTemplate_CompanyIdPrisavio
        {
            get { return ((int)(this["ReportTemplate_CompanyIdPrisavio"])); }
            set { this["ReportTemplate_CompanyIdPrisavio"] = value; }
        }

        /// <summary>Address of the SDT340 on its USB network link (its command server, port 3492).</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192.168.210.1")]
        public string SDT340_IPAddress
        {
            // Getter only: as an application-scoped value it cannot be set through this class, so
            // a different address has to come from the configuration file.
            get { return ((string)(this["SDT340_IPAddress"])); }
        }

        /// <summary>
        /// The Input_ values start at their defaults and keep whatever the user last entered once
        /// Save has run.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_ReportDir
        {
            get { return ((string)(this["Input_ReportDir"])); }
            set { this["Input_ReportDir"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_Printer
        {
            get { return ((string)(this["Input_Printer"])); }
            set { this["Input_Printer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_DocOpen
        {
            get { return ((bool)(this["Input_DocOpen"])); }
            set { this["Input_DocOpen"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_DocPrint
        {
            get { return ((bool)(this["Input_DocPrint"])); }
            set { this["Input_DocPrint"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_SinuTestPort
        {
            get { return ((string)(this["Input_SinuTestPort"])); }
            set { this["Input_SinuTestPort"] = value; }
        }
    }
}
