namespace MisaRel.Properties {

    /// <summary>
    /// The user settings of the calibration bench (the operator's last inputs, saved by
    /// SaveUserSettings) and the application's software code on the Extranet.
    /// </summary>
    internal sealed partial class MisaRel : global::System.Configuration.ApplicationSettingsBase {

        private static MisaRel defaultInstance = ((MisaRel)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MisaRel())));

        public static MisaRel Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int Input_AdminCalibMonths {
            get {
                return ((int)(this["Input_AdminCalibMonths"]));
            }
            set {
                this["Input_AdminCalibMonths"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_AssignedCompanyID {
            get {
                return ((int)(this["Input_AssignedCompanyID"]));
            }
            set {
                this["Input_AssignedCompanyID"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_BatchMonth {
            get {
                return ((int)(this["Input_BatchMonth"]));
            }
            set {
                this["Input_BatchMonth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_BatchNo {
            get {
                return ((int)(this["Input_BatchNo"]));
            }
            set {
                this["Input_BatchNo"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_BatchYear {
            get {
                return ((int)(this["Input_BatchYear"]));
            }
            set {
                this["Input_BatchYear"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_EqNr {
            get {
                return ((int)(this["Input_EqNr"]));
            }
            set {
                this["Input_EqNr"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_GARRALIAOrderNo {
            get {
                return ((int)(this["Input_GARRALIAOrderNo"]));
            }
            set {
                this["Input_GARRALIAOrderNo"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_PcbNo {
            get {
                return ((int)(this["Input_PcbNo"]));
            }
            set {
                this["Input_PcbNo"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Input_numVerificationMax {
            get {
                return ((int)(this["Input_numVerificationMax"]));
            }
            set {
                this["Input_numVerificationMax"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int Input_numVerificationMin {
            get {
                return ((int)(this["Input_numVerificationMin"]));
            }
            set {
                this["Input_numVerificationMin"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int Input_numVerificationRetries {
            get {
                return ((int)(this["Input_numVerificationRetries"]));
            }
            set {
                this["Input_numVerificationRetries"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Input_numVerificationRetryDelay {
            get {
                return ((int)(this["Input_numVerificationRetryDelay"]));
            }
            set {
                this["Input_numVerificationRetryDelay"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Size_Log_GARRALIA270 {
            get {
                return ((int)(this["Size_Log_GARRALIA270"]));
            }
            set {
                this["Size_Log_GARRALIA270"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_OpenWordDoc {
            get {
                return ((bool)(this["Input_OpenWordDoc"]));
            }
            set {
                this["Input_OpenWordDoc"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_PrintWordDocCalib {
            get {
                return ((bool)(this["Input_PrintWordDocCalib"]));
            }
            set {
                this["Input_PrintWordDocCalib"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_PrintWordDocFuncTest {
            get {
                return ((bool)(this["Input_PrintWordDocFuncTest"]));
            }
            set {
                this["Input_PrintWordDocFuncTest"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Input_cbDemo {
            get {
                return ((bool)(this["Input_cbDemo"]));
            }
            set {
                this["Input_cbDemo"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Input_chkVerificationAudioBand {
            get {
                return ((bool)(this["Input_chkVerificationAudioBand"]));
            }
            set {
                this["Input_chkVerificationAudioBand"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Input_chkVerificationChannel2 {
            get {
                return ((bool)(this["Input_chkVerificationChannel2"]));
            }
            set {
                this["Input_chkVerificationChannel2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Input_chkVerificationChannel3 {
            get {
                return ((bool)(this["Input_chkVerificationChannel3"]));
            }
            set {
                this["Input_chkVerificationChannel3"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Input_chkVerificationStandardBand {
            get {
                return ((bool)(this["Input_chkVerificationStandardBand"]));
            }
            set {
                this["Input_chkVerificationStandardBand"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Input_chkVerificationVGND {
            get {
                return ((bool)(this["Input_chkVerificationVGND"]));
            }
            set {
                this["Input_chkVerificationVGND"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_COMPort_DefaultValue {
            get {
                return ((string)(this["Input_COMPort_DefaultValue"]));
            }
            set {
                this["Input_COMPort_DefaultValue"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_IPAddress_DefaultValue {
            get {
                return ((string)(this["Input_IPAddress_DefaultValue"]));
            }
            set {
                this["Input_IPAddress_DefaultValue"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_PONumber_Calibration {
            get {
                return ((string)(this["Input_PONumber_Calibration"]));
            }
            set {
                this["Input_PONumber_Calibration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_POno {
            get {
                return ((string)(this["Input_POno"]));
            }
            set {
                this["Input_POno"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_Password {
            get {
                return ((string)(this["Input_Password"]));
            }
            set {
                this["Input_Password"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_PcbComment {
            get {
                return ((string)(this["Input_PcbComment"]));
            }
            set {
                this["Input_PcbComment"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_Printer {
            get {
                return ((string)(this["Input_Printer"]));
            }
            set {
                this["Input_Printer"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_ReportPath {
            get {
                return ((string)(this["Input_ReportPath"]));
            }
            set {
                this["Input_ReportPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_UserName {
            get {
                return ((string)(this["Input_UserName"]));
            }
            set {
                this["Input_UserName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_deviceComment {
            get {
                return ((string)(this["Input_deviceComment"]));
            }
            set {
                this["Input_deviceComment"] = value;
            }
        }

        /// <summary>
        /// Address of the device on the USB network (the address the code names; runs and tests
        /// point it at a stand-in on 127.0.0.x, see App.config).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192.168.200.1")]
        public string DeviceAddress {
            get {
                return ((string)(this["DeviceAddress"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UNKNOWN")]
        public global::GARRALIA.SharedClasses.Enums.SoftwareCode App_SoftwareCode {
            get {
                return ((global::GARRALIA.SharedClasses.Enums.SoftwareCode)(this["App_SoftwareCode"]));
            }
        }
    }
}
