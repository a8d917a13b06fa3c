/*
 * Holds the program's configuration as one typed, process-wide object. Each property reads or
 * writes a named entry through the indexer inherited from ApplicationSettingsBase, then casts the
 * stored object back to its declared type. Properties marked ApplicationScopedSettingAttribute
 * have only a getter, so code can read them but not assign them. Properties marked
 * UserScopedSettingAttribute have setters and keep a separate value for each user. When no stored
 * value exists, the text in DefaultSettingValueAttribute is converted to the property's type, so
 * "12" becomes the int 12 and "False" becomes false. Every caller reaches the values through
 * Default.
 */
namespace SelbeNor.Properties
{
    /// <summary>
    /// Settings of the program: its name, the calibration log mail and the report templates
    /// (application settings), and the last inputs of each tab (ports, PCB, equipment, order,
    /// report) and the log pane's height (user settings).
    /// </summary>
    internal sealed partial class SelbeNor : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// The single shared instance, created once when the type is first used. Synchronized wraps
        /// it so that reads and writes from several threads go through a lock and do not race on
        /// the underlying collection of values.
        /// </summary>
        private static SelbeNor defaultInstance = ((SelbeNor)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SelbeNor())));

        /// <summary>
        /// Every access returns the same synchronized object, so a value assigned through it in one
        /// part of the program is seen by any other code in the same process. User-scoped changes
        /// are written to the user's configuration store only when Save is called on this object.
        /// </summary>
        public static SelbeNor Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// This property has application scope and no setter. Its value comes from the application
        /// configuration file, or from the default text below when the file has no entry.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SelbeNor")]
        public string APPNAME
        {
            get { return ((string)(this["APPNAME"])); }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_ActionsComments
        {
            // The indexer returns object, so the getter casts it to string. The setter stores the
            // value under the same key that the getter reads, and both must keep that key text
            // identical.
            get { return ((string)(this["Input_ActionsComments"])); }
            set { this["Input_ActionsComments"] = value; }
        }

        /// <summary>
        /// Defaults to 12 when the user has no stored value. The unboxing cast to int works because
        /// the settings base has already converted the value to the property's declared type.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int Input_AdminCalibMonths
        {
            get { return ((int)(this["Input_AdminCalibMonths"])); }
            set { this["Input_AdminCalibMonths"] = value; }
        }

        /// <summary>
        /// The default is 0, so code that reads this before any value has been assigned gets 0 and
        /// not an ID that was chosen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_AssignedCompanyID
        {
            get { return ((int)(this["Input_AssignedCompanyID"])); }
            set { this["Input_AssignedCompanyID"] = value; }
        }

        /// <summary>
        /// This port entry and the one after it both start empty, so on a first run the program has
        /// no remembered port and the caller has to supply one.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_CheckerCOMPort_DefaultValue
        {
            get { return ((string)(this["Input_CheckerCOMPort_DefaultValue"])); }
            set { this["Input_CheckerCOMPort_DefaultValue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_SinutestCOMPort_DefaultValue
        {
            get { return ((string)(this["Input_SinutestCOMPort_DefaultValue"])); }
            set { this["Input_SinutestCOMPort_DefaultValue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_DeviceCalibKeyPO
        {
            get { return ((string)(this["Input_DeviceCalibKeyPO"])); }
            set { this["Input_DeviceCalibKeyPO"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_DeviceComment
        {
            get { return ((string)(this["Input_DeviceComment"])); }
            set { this["Input_DeviceComment"] = value; }
        }

        /// <summary>
        /// This value is stored as a long, unlike the other numeric inputs, so it can hold values
        /// above 2,147,483,647. The cast must stay long, because unboxing an object to a different
        /// numeric type throws InvalidCastException.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long Input_EquipmentNumber
        {
            get { return ((long)(this["Input_EquipmentNumber"])); }
            set { this["Input_EquipmentNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_GARRALIAOrderNo
        {
            get { return ((int)(this["Input_GARRALIAOrderNo"])); }
            set { this["Input_GARRALIAOrderNo"] = value; }
        }

        /// <summary>
        /// Boolean defaults come from the text "False", which is parsed to false when no user value
        /// exists.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_OpenWordDoc
        {
            get { return ((bool)(this["Input_OpenWordDoc"])); }
            set { this["Input_OpenWordDoc"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_PONoActions
        {
            get { return ((string)(this["Input_PONoActions"])); }
            set { this["Input_PONoActions"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_POno
        {
            get { return ((string)(this["Input_POno"])); }
            set { this["Input_POno"] = value; }
        }

        /// <summary>
        /// The batch month, batch number, batch year and PCB number all start at 0. Nothing here
        /// limits them to calendar or other ranges, so any int that a caller assigns is kept as
        /// given.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_PcbBatchMonth
        {
            get { return ((int)(this["Input_PcbBatchMonth"])); }
            set { this["Input_PcbBatchMonth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_PcbBatchNo
        {
            get { return ((int)(this["Input_PcbBatchNo"])); }
            set { this["Input_PcbBatchNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_PcbBatchYear
        {
            get { return ((int)(this["Input_PcbBatchYear"])); }
            set { this["Input_PcbBatchYear"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_PcbComment
        {
            get { return ((string)(this["Input_PcbComment"])); }
            set { this["Input_PcbComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_PcbNo
        {
            get { return ((int)(this["Input_PcbNo"])); }
            set { this["Input_PcbNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_PrintWordDocCalib
        {
            get { return ((bool)(this["Input_PrintWordDocCalib"])); }
            set { this["Input_PrintWordDocCalib"] = value; }
        }

        /// <summary>
        /// Like the other string inputs, this starts empty and holds whatever was last assigned
        /// once the settings are saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_Printer
        {
            get { return ((string)(this["Input_Printer"])); }
            set { this["Input_Printer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_ReportPath
        {
            get { return ((string)(this["Input_ReportPath"])); }
            set { this["Input_ReportPath"] = value; }
        }

        /// <summary>
        /// This property and the three after it hold check-box states. Each starts as false and is
        /// stored per user.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_cbCalibrationTest
        {
            get { return ((bool)(this["Input_cbCalibrationTest"])); }
            set { this["Input_cbCalibrationTest"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_cbDemo
        {
            get { return ((bool)(this["Input_cbDemo"])); }
            set { this["Input_cbDemo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_cbForceUpdate
        {
            get { return ((bool)(this["Input_cbForceUpdate"])); }
            set { this["Input_cbForceUpdate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_cbUpdate
        {
            get { return ((bool)(this["Input_cbUpdate"])); }
            set { this["Input_cbUpdate"] = value; }
        }

        /// <summary>
        /// This switch is read-only and defaults to true, so Log_Mail_Calibration_Enabled stays on
        /// unless the application configuration file sets it otherwise.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Log_Mail_Calibration_Enabled
        {
            get { return ((bool)(this["Log_Mail_Calibration_Enabled"])); }
        }

        /// <summary>
        /// The recipient has no setter, so it can be changed only through the application
        /// configuration file and not from code.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("calibration@garralia.example")]
        public string Log_Mail_Calibration_To
        {
            get { return ((string)(this["Log_Mail_Calibration_To"])); }
        }

        /// <summary>
        /// This template entry and the next hold file names without a folder. The folder is kept
        /// separately in ReportTemplate_Calibration_Location.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Calibration_Checker_EN.dot")]
        public string ReportTemplate_Calibration_Checker_EN
        {
            get { return ((string)(this["ReportTemplate_Calibration_Checker_EN"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Calibration_Checker_PRISAVIO_EN.dot")]
        public string ReportTemplate_Calibration_Checker_PRISAVIO_EN
        {
            get { return ((string)(this["ReportTemplate_Calibration_Checker_PRISAVIO_EN"])); }
        }

        /// <summary>
        /// The default is the relative name "Templates", with no drive or leading separator.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Templates")]
        public string ReportTemplate_Calibration_Location
        {
            get { return ((string)(this["ReportTemplate_Calibration_Location"])); }
        }

        /// <summary>
        /// This is a read-only int that defaults to 0, the same default as Input_AssignedCompanyID.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ReportTemplate_CompanyIdPrisavio
        {
            get { return ((int)(this["ReportTemplate_CompanyIdPrisavio"])); }
        }

        /// <summary>
        /// Defaults to 560. Because this is a user-scoped int with a setter, a value assigned at
        /// run time replaces the default for that user once the settings are saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("560")]
        public int Size_Log_Checker
        {
            get { return ((int)(this["Size_Log_Checker"])); }
            set { this["Size_Log_Checker"] = value; }
        }
    }
}
