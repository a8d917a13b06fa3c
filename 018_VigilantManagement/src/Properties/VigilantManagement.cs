/*
 * Holds the program's configuration through the standard settings framework: each property reads
 * or writes the base class indexer under its own key and casts the stored object to its type.
 * Application-scoped values have only getters and come from the configuration file or the default
 * attribute. User-scoped values have setters and are written back when Save is called on the
 * shared instance. The form reads the device address list at start-up and loads the Input_ and
 * CheckBox_ values into its own fields. It stores them again, with the log splitter position, when
 * it saves user settings.
 */
namespace VigilantManagement.Properties
{
    /// <summary>
    /// Settings of the program: its name, the log panel size, the last inputs of the device
    /// registration, and the addresses of the Vigilant device and of the calibration file server.
    /// </summary>
    internal sealed partial class VigilantManagement : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so the form's UI thread and its worker threads share one
        /// settings object whose reads and writes are serialized.
        /// </summary>
        private static VigilantManagement defaultInstance = ((VigilantManagement)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new VigilantManagement())));

        public static VigilantManagement Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Vigilant Management")]
        public string App_Name
        {
            get { return ((string)(this["App_Name"])); }
        }

        /// <summary>
        /// Splitter distance of the log panel in pixels, taken from the form each time the user
        /// settings are saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("510")]
        public int Size_Log_Vigilant
        {
            get { return ((int)(this["Size_Log_Vigilant"])); }
            set { this["Size_Log_Vigilant"] = value; }
        }

        /// <summary>
        /// Semicolon-separated list; the form splits it and drops empty entries, so a trailing ';'
        /// adds no blank address.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10.8.2.150;192.168.0.150")]
        public string Vigilant_IPAddresses
        {
            get { return ((string)(this["Vigilant_IPAddresses"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ftp.vendor.example")]
        public string Vigilant_CalibrationServer
        {
            get { return ((string)(this["Vigilant_CalibrationServer"])); }
        }

        /// <summary>
        /// Zero is the stored value when no company was entered; the form shows it as an empty box,
        /// and a non-numeric entry is also saved as zero.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_AssignedCompanyID
        {
            get { return ((int)(this["Input_AssignedCompanyID"])); }
            set { this["Input_AssignedCompanyID"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_PONo
        {
            get { return ((string)(this["Input_PONo"])); }
            set { this["Input_PONo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_GARRALIAOrderNo
        {
            get { return ((int)(this["Input_GARRALIAOrderNo"])); }
            set { this["Input_GARRALIAOrderNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CheckBox_Demo
        {
            get { return ((bool)(this["CheckBox_Demo"])); }
            set { this["CheckBox_Demo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_DeviceComment
        {
            get { return ((string)(this["Input_DeviceComment"])); }
            set { this["Input_DeviceComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_PCBComment
        {
            get { return ((string)(this["Input_PCBComment"])); }
            set { this["Input_PCBComment"] = value; }
        }
    }
}
