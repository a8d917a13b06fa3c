/*
 * Declares a strongly typed settings class built on ApplicationSettingsBase, in which every
 * property reads or writes one entry by key through the base indexer. Application-scoped entries
 * have getters only and come from the program's configuration. User-scoped entries also have
 * setters and hold per-user values such as the last inputs, COM ports and splitter sizes; they are
 * persisted only when Save is called on the instance. Each DefaultSettingValue string is converted
 * to the property's type whenever no stored value exists, and all callers share one synchronized
 * instance through Default.
 */
namespace SensorReadout.Properties
{
    /// <summary>
    /// Settings of the program: its name, the address of the GARRALIA270 unit running the sensor
    /// readout server (Host:Port, garralia270appPort), the sensor list, the report templates and the
    /// last inputs of each tab.
    /// </summary>
    internal sealed partial class SensorReadOut : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the new instance so that its indexer calls are locked and can be made
        /// from several threads. The static initializer runs once, on first use of the class, so
        /// every caller sees the values another one set.
        /// </summary>
        private static SensorReadOut defaultInstance = ((SensorReadOut)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SensorReadOut())));

        public static SensorReadOut Default
        {
            // Always the same object, so changes made through Default by one form are visible to
            // every other reader without reloading.
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SensorReadout")]
        public string AppName
        {
            // The key string must match the property name, because the base class registers each
            // setting under its property's name. Renaming only one of the two makes every access
            // throw SettingsPropertyNotFoundException.
            get { return ((string)(this["AppName"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192.168.200.1")]
        public string Host
        {
            // Held as plain text; nothing in this class parses or checks it as an address.
            get { return ((string)(this["Host"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int Port
        {
            // The default "5000" is converted to int when no value is stored. The cast then
            // unboxes the stored object, so a configured value that cannot be converted to a whole
            // number never reaches this getter as an int.
            get { return ((int)(this["Port"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseSocket
        {
            // Read from the text "True" or "False". As an application-scoped value, it cannot be
            // switched at run time through this class.
            get { return ((bool)(this["UseSocket"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5001")]
        public int garralia270appPort
        {
            // Defaults to 5001, one above Port's 5000; the two are independent entries, so
            // changing one leaves the other as it was.
            get { return ((int)(this["garralia270appPort"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("sensors.csv")]
        public string SensorConfigPath
        {
            // A bare file name. If it is opened as a relative path, it resolves against the
            // process's current directory, which need not be the program folder.
            get { return ((string)(this["SensorConfigPath"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SensorConfigExcelUseHeader
        {
            // Defaults to True; like the other application-scoped flags, it has no setter.
            get { return ((bool)(this["SensorConfigExcelUseHeader"])); }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_DeviceCalibKeyPO
        {
            // User-scoped entries like this one have setters. An assignment changes only the
            // in-memory value until Save is called, so values set but not saved are lost at exit.
            get { return ((string)(this["Input_DeviceCalibKeyPO"])); }
            set { this["Input_DeviceCalibKeyPO"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int Input_AdminCalibMonths
        {
            // Defaults to 12. Nothing in this class bounds it, so zero or negative values are
            // stored and returned as given.
            get { return ((int)(this["Input_AdminCalibMonths"])); }
            set { this["Input_AdminCalibMonths"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExtranetPONumber
        {
            get { return ((string)(this["ExtranetPONumber"])); }
            set { this["ExtranetPONumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ExtranetOrderNumber
        {
            // A user who never set it reads back the default 0, which is indistinguishable here
            // from a stored 0.
            get { return ((int)(this["ExtranetOrderNumber"])); }
            set { this["ExtranetOrderNumber"] = value; }
        }

        // 0: nothing saved yet, the pages get three quarters of the tab's height (GetSplitterDistance).
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Size_Log_TSonic1
        {
            get { return ((int)(this["Size_Log_TSonic1"])); }
            set { this["Size_Log_TSonic1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int Size_Log_TSonic9
        {
            // Starts at 300 rather than 0, so on a first run this tab does not take the zero case
            // that Size_Log_TSonic1 describes.
            get { return ((int)(this["Size_Log_TSonic9"])); }
            set { this["Size_Log_TSonic9"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int Size_Log_CONMONSENSE
        {
            // Same default of 300 as the TSonic9 size; each tab's splitter size is stored under
            // its own key.
            get { return ((int)(this["Size_Log_CONMONSENSE"])); }
            set { this["Size_Log_CONMONSENSE"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Templates")]
        public string ReportTemplate_Calibration_Location
        {
            // A relative folder name. Combined with a template file name such as the ones below,
            // it gives a relative path that resolves against the current directory.
            get { return ((string)(this["ReportTemplate_Calibration_Location"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CalibrationT1Report.docx")]
        public string ReportTemplate_Calibration_T1_EN
        {
            // Template entries hold a file name only, with no folder, and each of the T1, T9 and
            // CONMONSense reports has its own key.
            get { return ((string)(this["ReportTemplate_Calibration_T1_EN"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CalibrationT9Report.docx")]
        public string ReportTemplate_Calibration_T9_EN
        {
            get { return ((string)(this["ReportTemplate_Calibration_T9_EN"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CalibrationT1ReportPRISAVIO.docx")]
        public string ReportTemplate_Calibration_T1_PRISAVIO_EN
        {
            // The T1 and T9 templates each have a second variant, held in a separate key with its
            // own file name.
            get { return ((string)(this["ReportTemplate_Calibration_T1_PRISAVIO_EN"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CalibrationT9ReportPRISAVIO.docx")]
        public string ReportTemplate_Calibration_T9_PRISAVIO_EN
        {
            get { return ((string)(this["ReportTemplate_Calibration_T9_PRISAVIO_EN"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CheckingCONMONSenseReport.docx")]
        public string ReportTemplate_Calibration_CONMONSENSE_EN
        {
            // The key keeps the Calibration_ prefix although the file name starts with Checking,
            // so code must use the key as written, not one derived from the file name.
            get { return ((string)(this["ReportTemplate_Calibration_CONMONSENSE_EN"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ReportTemplate_CompanyIdPrisavio
        {
            // An application-scoped int with default 0. It has no setter, so it cannot be changed
            // at run time through this class.
            get { return ((int)(this["ReportTemplate_CompanyIdPrisavio"])); }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC1_Default_Port_Com
        {
            // Empty by default, so on a first run no COM port is remembered for this tab.
            get { return ((string)(this["TSONIC1_Default_Port_Com"])); }
            set { this["TSONIC1_Default_Port_Com"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC1_Input_pcbNo
        {
            // From here down, each TSONIC1 input is its own user-scoped entry, so the tab's last
            // values return on the next start after a Save.
            get { return ((int)(this["TSONIC1_Input_pcbNo"])); }
            set { this["TSONIC1_Input_pcbNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC1_Input_eqNo
        {
            get { return ((int)(this["TSONIC1_Input_eqNo"])); }
            set { this["TSONIC1_Input_eqNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC1_Input_companyID
        {
            // Key casing differs between tabs: companyID here, companyId for TSONIC9. Each indexer
            // key must match its own property name exactly.
            get { return ((int)(this["TSONIC1_Input_companyID"])); }
            set { this["TSONIC1_Input_companyID"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC1_Input_batchNo
        {
            get { return ((int)(this["TSONIC1_Input_batchNo"])); }
            set { this["TSONIC1_Input_batchNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC1_Input_batchMonth
        {
            // Month and year are separate ints defaulting to 0, so a never-saved tab reads month 0
            // and year 0. Nothing here limits the month to 1 to 12.
            get { return ((int)(this["TSONIC1_Input_batchMonth"])); }
            set { this["TSONIC1_Input_batchMonth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC1_Input_batchYear
        {
            get { return ((int)(this["TSONIC1_Input_batchYear"])); }
            set { this["TSONIC1_Input_batchYear"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC1_Input_GARRALIAOrder
        {
            // The order number is an int, while the PO number below is a string, so a PO may hold
            // letters and leading zeros but the order number cannot.
            get { return ((int)(this["TSONIC1_Input_GARRALIAOrder"])); }
            set { this["TSONIC1_Input_GARRALIAOrder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC1_Input_PONO
        {
            get { return ((string)(this["TSONIC1_Input_PONO"])); }
            set { this["TSONIC1_Input_PONO"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TSONIC1_Input_PrintWordDocCalib
        {
            // Print and open flags default to False, so a first report is neither printed nor left
            // open until the user ticks them.
            get { return ((bool)(this["TSONIC1_Input_PrintWordDocCalib"])); }
            set { this["TSONIC1_Input_PrintWordDocCalib"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TSONIC1_Input_OpenWordDoc
        {
            get { return ((bool)(this["TSONIC1_Input_OpenWordDoc"])); }
            set { this["TSONIC1_Input_OpenWordDoc"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TSONIC1_Input_demo
        {
            // The demo flag defaults to False and is kept separately for each tab.
            get { return ((bool)(this["TSONIC1_Input_demo"])); }
            set { this["TSONIC1_Input_demo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC1_Input_pcbComment
        {
            get { return ((string)(this["TSONIC1_Input_pcbComment"])); }
            set { this["TSONIC1_Input_pcbComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC1_Input_deviceComment
        {
            get { return ((string)(this["TSONIC1_Input_deviceComment"])); }
            set { this["TSONIC1_Input_deviceComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC1_Input_ReportPath
        {
            // Paths and printer names default to an empty string, not null, unless the
            // configuration supplies another value.
            get { return ((string)(this["TSONIC1_Input_ReportPath"])); }
            set { this["TSONIC1_Input_ReportPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC1_Input_Printer
        {
            get { return ((string)(this["TSONIC1_Input_Printer"])); }
            set { this["TSONIC1_Input_Printer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC9_Default_Port_Com
        {
            // The TSONIC9 entries below repeat the TSONIC1 set under their own keys, so the two
            // tabs never share remembered values.
            get { return ((string)(this["TSONIC9_Default_Port_Com"])); }
            set { this["TSONIC9_Default_Port_Com"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC9_Input_pcbNo
        {
            get { return ((int)(this["TSONIC9_Input_pcbNo"])); }
            set { this["TSONIC9_Input_pcbNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC9_Input_eqNo
        {
            get { return ((int)(this["TSONIC9_Input_eqNo"])); }
            set { this["TSONIC9_Input_eqNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC9_Input_companyId
        {
            get { return ((int)(this["TSONIC9_Input_companyId"])); }
            set { this["TSONIC9_Input_companyId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC9_Input_batchNo
        {
            get { return ((int)(this["TSONIC9_Input_batchNo"])); }
            set { this["TSONIC9_Input_batchNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC9_Input_batchMonth
        {
            get { return ((int)(this["TSONIC9_Input_batchMonth"])); }
            set { this["TSONIC9_Input_batchMonth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC9_Input_batchYear
        {
            get { return ((int)(this["TSONIC9_Input_batchYear"])); }
            set { this["TSONIC9_Input_batchYear"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TSONIC9_Input_garraliaPoNo
        {
            // An int like the TSONIC1 order number, though named as a PO number. The string PO
            // number is the next entry.
            get { return ((int)(this["TSONIC9_Input_garraliaPoNo"])); }
            set { this["TSONIC9_Input_garraliaPoNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC9_Input_poNo
        {
            get { return ((string)(this["TSONIC9_Input_poNo"])); }
            set { this["TSONIC9_Input_poNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TSONIC9_Input_PrintWordDocCalib
        {
            get { return ((bool)(this["TSONIC9_Input_PrintWordDocCalib"])); }
            set { this["TSONIC9_Input_PrintWordDocCalib"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TSONIC9_Input_OpenWordDoc
        {
            get { return ((bool)(this["TSONIC9_Input_OpenWordDoc"])); }
            set { this["TSONIC9_Input_OpenWordDoc"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TSONIC9_Input_demo
        {
            get { return ((bool)(this["TSONIC9_Input_demo"])); }
            set { this["TSONIC9_Input_demo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC9_Input_pcbComment
        {
            get { return ((string)(this["TSONIC9_Input_pcbComment"])); }
            set { this["TSONIC9_Input_pcbComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC9_Input_deviceComment
        {
            get { return ((string)(this["TSONIC9_Input_deviceComment"])); }
            set { this["TSONIC9_Input_deviceComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC9_Input_ReportPath
        {
            get { return ((string)(this["TSONIC9_Input_ReportPath"])); }
            set { this["TSONIC9_Input_ReportPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TSONIC9_Input_Printer
        {
            get { return ((string)(this["TSONIC9_Input_Printer"])); }
            set { this["TSONIC9_Input_Printer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CONMONSense_Input_COMPort_DefaultValue
        {
            // CONMONSense entries follow; the COM port default is empty, as for the other tabs.
            get { return ((string)(this["CONMONSense_Input_COMPort_DefaultValue"])); }
            set { this["CONMONSense_Input_COMPort_DefaultValue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CONMONSense_Input_Micro_EqNo
        {
            // The microphone and DAQ equipment numbers are strings, while the multimeter one below
            // is an int.
            get { return ((string)(this["CONMONSense_Input_Micro_EqNo"])); }
            set { this["CONMONSense_Input_Micro_EqNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CONMONSense_Input_Multimeter_EqNo
        {
            // Because this is an int, a multimeter number with letters or leading zeros cannot be
            // stored; 0 is both the default and the never-set value.
            get { return ((int)(this["CONMONSense_Input_Multimeter_EqNo"])); }
            set { this["CONMONSense_Input_Multimeter_EqNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CONMONSense_Input_Daq_EqNo
        {
            get { return ((string)(this["CONMONSense_Input_Daq_EqNo"])); }
            set { this["CONMONSense_Input_Daq_EqNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CONMONSense_Input_PrintWordDoc
        {
            get { return ((bool)(this["CONMONSense_Input_PrintWordDoc"])); }
            set { this["CONMONSense_Input_PrintWordDoc"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CONMONSense_Input_OpenWordDoc
        {
            get { return ((bool)(this["CONMONSense_Input_OpenWordDoc"])); }
            set { this["CONMONSense_Input_OpenWordDoc"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CONMONSense_Input_PcbBatchNo
        {
            // Batch number, month and year are separate ints defaulting to 0, with no range check
            // on the month in this class.
            get { return ((int)(this["CONMONSense_Input_PcbBatchNo"])); }
            set { this["CONMONSense_Input_PcbBatchNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CONMONSense_Input_PcbBatchMonth
        {
            get { return ((int)(this["CONMONSense_Input_PcbBatchMonth"])); }
            set { this["CONMONSense_Input_PcbBatchMonth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CONMONSense_Input_PcbBatchYear
        {
            get { return ((int)(this["CONMONSense_Input_PcbBatchYear"])); }
            set { this["CONMONSense_Input_PcbBatchYear"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CONMONSense_Input_GARRALIAOrderNo
        {
            get { return ((int)(this["CONMONSense_Input_GARRALIAOrderNo"])); }
            set { this["CONMONSense_Input_GARRALIAOrderNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CONMONSense_Input_EqNo
        {
            // Defaults to 0; as with the other int entries, a stored 0 cannot be told apart from
            // one that was never set.
            get { return ((int)(this["CONMONSense_Input_EqNo"])); }
            set { this["CONMONSense_Input_EqNo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CONMONSense_Input_AssignedCompanyID
        {
            get { return ((int)(this["CONMONSense_Input_AssignedCompanyID"])); }
            set { this["CONMONSense_Input_AssignedCompanyID"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CONMONSense_Input_SensorComment
        {
            // The sensor and PCB comments are free text with an empty default and no length limit
            // here.
            get { return ((string)(this["CONMONSense_Input_SensorComment"])); }
            set { this["CONMONSense_Input_SensorComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CONMONSense_Input_PcbComment
        {
            get { return ((string)(this["CONMONSense_Input_PcbComment"])); }
            set { this["CONMONSense_Input_PcbComment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CONMONSense_Input_POno
        {
            get { return ((string)(this["CONMONSense_Input_POno"])); }
            set { this["CONMONSense_Input_POno"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CONMONSense_Input_ReportPath
        {
            get { return ((string)(this["CONMONSense_Input_ReportPath"])); }
            set { this["CONMONSense_Input_ReportPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CONMONSense_Input_Printer
        {
            // The printer name is kept as typed and is not checked against installed printers
            // here.
            get { return ((string)(this["CONMONSense_Input_Printer"])); }
            set { this["CONMONSense_Input_Printer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CONMONSense_CheckBox_Demo
        {
            // The demo flag for this tab is stored under a CheckBox_ key, unlike the Input_demo
            // keys of the other tabs.
            get { return ((bool)(this["CONMONSense_CheckBox_Demo"])); }
            set { this["CONMONSense_CheckBox_Demo"] = value; }
        }

        /// <summary>
        /// The default text "Microphone" is converted to the enum by member name. Renaming or
        /// removing that member makes the default unconvertible when no value is stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microphone")]
        public global::GARRALIA.SharedClasses.Enums.MeasuringDeviceType CONMONSense_MEASURING_DEVICE_TYPE
        {
            // The cast unboxes the stored object, so it must already be a MeasuringDeviceType and
            // not its underlying number.
            get { return ((global::GARRALIA.SharedClasses.Enums.MeasuringDeviceType)(this["CONMONSense_MEASURING_DEVICE_TYPE"])); }
            set { this["CONMONSense_MEASURING_DEVICE_TYPE"] = value; }
        }
    }
}
