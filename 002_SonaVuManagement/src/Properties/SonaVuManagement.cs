/*
 * Gives typed access to the program's stored settings through the ApplicationSettingsBase indexer,
 * with one property per setting key. Callers use the one shared instance exposed by Default
 * instead of constructing their own. Application-scoped properties have only getters, so their
 * values come from the configuration file or from the attribute default. User-scoped properties
 * also have setters, and their changes stay in memory until Save is called on the settings object.
 */
namespace SonaVuManagement.Properties
{
    /// <summary>
    /// Settings of the program: its name, the log panel size, the last inputs of the device
    /// registration, the addresses of the SonaVu camera and of the calibration file server, and
    /// the Extranet login used for the dealer users of the office that registers SonaVu devices.
    /// </summary>
    internal sealed partial class SonaVuManagement : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// The cast is needed because Synchronized returns the base SettingsBase type. Wrapping the
        /// instance makes access to it synchronized when several threads use it.
        /// </summary>
        private static SonaVuManagement defaultInstance = ((SonaVuManagement)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SonaVuManagement())));

        /// <summary>
        /// All code shares this one instance, so a value set through it is seen by every later
        /// reader in the same process.
        /// </summary>
        public static SonaVuManagement Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The attribute default is used only when the configuration holds no value for this key.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SonaVu Management")]
        public string App_Name
        {
            // The indexer returns object, so each getter casts or unboxes it to the property's
            // declared type.
            get { return ((string)(this["App_Name"])); }
        }

        /// <summary>
        /// This setting is user-scoped and writable, so a changed size outlasts a restart only
        /// after Save has been called.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("510")]
        public int Size_Log_SonaVu
        {
            get { return ((int)(this["Size_Log_SonaVu"])); }
            set { this["Size_Log_SonaVu"] = value; }
        }

        /// <summary>
        /// This setting is read-only at run time, so changing the camera or server address means
        /// editing the application configuration, not assigning it in code.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192.168.100.80")]
        public string SonaVu_IPAddress
        {
            get { return ((string)(this["SonaVu_IPAddress"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ftp.vendor.example")]
        public string SonaVu_CalibrationServer
        {
            get { return ((string)(this["SonaVu_CalibrationServer"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SonaVu_DealerCompanyId
        {
            get { return ((int)(this["SonaVu_DealerCompanyId"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SonaVu_DealerLogin
        {
            get { return ((string)(this["SonaVu_DealerLogin"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SonaVu_DealerPassword
        {
            get { return ((string)(this["SonaVu_DealerPassword"])); }
        }

        /// <summary>
        /// The Input_ settings are user-scoped and have setters, so values written to them can be
        /// saved per user and read back on a later run.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long Input_EqNo
        {
            get { return ((long)(this["Input_EqNo"])); }
            set { this["Input_EqNo"] = value; }
        }

        /// <summary>
        /// The short type limits the value to -32768 through 32767, so a wider number has to be
        /// range-checked before it is assigned.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public short Input_AssignedCompanyID
        {
            get { return ((short)(this["Input_AssignedCompanyID"])); }
            set { this["Input_AssignedCompanyID"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_PONo
        {
            // This number is kept as a string, unlike the numeric equipment and order numbers, so
            // any text the user types can be stored without conversion.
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

        /// <summary>
        /// The default text "False" is converted into the bool value false when no user value has
        /// been saved.
        /// </summary>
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
