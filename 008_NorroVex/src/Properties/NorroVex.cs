/*
 * Gives typed access to the program's stored settings. Each property reads, and if user-scoped
 * writes, the base class indexer under a key equal to its own name, then casts the result.
 * Defaults are written as strings in the attributes and converted to the property type, so "420"
 * becomes the int 420 and "False" becomes false. Application-scoped values have only getters and
 * come from the application configuration. User-scoped values, mostly the last inputs of the PCB
 * and device forms, can be set and are kept per user once the base class Save is called. Default
 * is the single shared instance.
 */
namespace NorroVex.Properties
{
    /// <summary>
    /// Settings of the program: its name, the address of the RAPsodyBox (its IP address and SSH
    /// port), the log panel size and the last inputs of the PCB and device registration.
    /// </summary>
    internal sealed partial class NorroVex : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so the indexer can be used from several threads. It is
        /// created once, when the type is first used.
        /// </summary>
        private static NorroVex defaultInstance = ((NorroVex)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new NorroVex())));

        public static NorroVex Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NorroVex")]
        public string APPNAME
        {
            // The key string must match the property name, because the base class looks the
            // setting up by that name. Renaming one without the other breaks the lookup.
            get { return ((string)(this["APPNAME"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10.10.10.10")]
        public string RAPsodyBox_IP
        {
            // Read-only at run time: the address can only be changed in the application
            // configuration.
            get { return ((string)(this["RAPsodyBox_IP"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("22")]
        public int RAPsodyBox_SSHPort
        {
            // The default "22" is converted to the int 22.
            get { return ((int)(this["RAPsodyBox_SSHPort"])); }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("420")]
        public int Size_Log_RAPsodyBox
        {
            get { return ((int)(this["Size_Log_RAPsodyBox"])); }
            // Assigning changes only the in-memory value until Save persists it.
            set { this["Size_Log_RAPsodyBox"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_OpenWordDoc
        {
            get { return ((bool)(this["Input_OpenWordDoc"])); }
            set { this["Input_OpenWordDoc"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_PrintWordDocCalib
        {
            get { return ((bool)(this["Input_PrintWordDocCalib"])); }
            set { this["Input_PrintWordDocCalib"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_Printer
        {
            // An empty default means no printer has been chosen yet.
            get { return ((string)(this["Input_Printer"])); }
            set { this["Input_Printer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_ReportPath
        {
            // Stays empty until a report folder is stored.
            get { return ((string)(this["Input_ReportPath"])); }
            set { this["Input_ReportPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_AssignedCompanyID
        {
            // Numeric inputs default to 0, so a fresh user profile shows 0 rather than a blank.
            get { return ((int)(this["Input_AssignedCompanyID"])); }
            set { this["Input_AssignedCompanyID"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_GARRALIAOrderNo
        {
            get { return ((int)(this["Input_GARRALIAOrderNo"])); }
            set { this["Input_GARRALIAOrderNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_POno
        {
            get { return ((string)(this["Input_POno"])); }
            set { this["Input_POno"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_DeviceCalibKeyPO
        {
            get { return ((string)(this["Input_DeviceCalibKeyPO"])); }
            set { this["Input_DeviceCalibKeyPO"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_PcbNo
        {
            get { return ((int)(this["Input_PcbNo"])); }
            set { this["Input_PcbNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_BatchNo
        {
            get { return ((int)(this["Input_BatchNo"])); }
            set { this["Input_BatchNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public short Input_BatchMonth
        {
            // The stored value is a boxed short, so this cast must stay (short). Unboxing it as
            // int would throw an InvalidCastException.
            get { return ((short)(this["Input_BatchMonth"])); }
            set { this["Input_BatchMonth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public short Input_BatchYear
        {
            // Same rule as the month: a short with default 0.
            get { return ((short)(this["Input_BatchYear"])); }
            set { this["Input_BatchYear"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_EqNo
        {
            get { return ((int)(this["Input_EqNo"])); }
            set { this["Input_EqNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_PcbComment
        {
            get { return ((string)(this["Input_PcbComment"])); }
            set { this["Input_PcbComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_DeviceComment
        {
            get { return ((string)(this["Input_DeviceComment"])); }
            set { this["Input_DeviceComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_DemoCb
        {
            // The demo flag starts false until the user's choice is set and saved.
            get { return ((bool)(this["Input_DemoCb"])); }
            set { this["Input_DemoCb"] = value; }
        }
    }
}
