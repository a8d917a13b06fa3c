namespace SyviVel.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.8.0.0")]
    internal sealed partial class SyviVel : global::System.Configuration.ApplicationSettingsBase {
        
        private static SyviVel defaultInstance = ((SyviVel)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SyviVel())));
        
        public static SyviVel Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SyviVel")]
        public string App_Name {
            get {
                return ((string)(this["App_Name"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TOOLMANAGEMENT")]
        public global::SDT.SharedClasses.Enums.SoftwareCode App_SoftwareCode {
            get {
                return ((global::SDT.SharedClasses.Enums.SoftwareCode)(this["App_SoftwareCode"]));
            }
            set {
                this["App_SoftwareCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PROD")]
        public global::SDT.SharedClasses.Enums.ExtranetEnvironment App_Environment {
            get {
                return ((global::SDT.SharedClasses.Enums.ExtranetEnvironment)(this["App_Environment"]));
            }
            set {
                this["App_Environment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10.10.55.55")]
        public string Input_IPAddress {
            get {
                return ((string)(this["Input_IPAddress"]));
            }
            set {
                this["Input_IPAddress"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_Login {
            get {
                return ((string)(this["Input_Login"]));
            }
            set {
                this["Input_Login"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_PONo {
            get {
                return ((string)(this["Input_PONo"]));
            }
            set {
                this["Input_PONo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_SDTOrderNo {
            get {
                return ((int)(this["Input_SDTOrderNo"]));
            }
            set {
                this["Input_SDTOrderNo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Input_AssignedCompanyID {
            get {
                return ((int)(this["Input_AssignedCompanyID"]));
            }
            set {
                this["Input_AssignedCompanyID"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CheckBox_Demo {
            get {
                return ((bool)(this["CheckBox_Demo"]));
            }
            set {
                this["CheckBox_Demo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Input_DeviceComment {
            get {
                return ((string)(this["Input_DeviceComment"]));
            }
            set {
                this["Input_DeviceComment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_PcbBatchNo {
            get {
                return ((int)(this["Input_PcbBatchNo"]));
            }
            set {
                this["Input_PcbBatchNo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_PcbBatchMonth {
            get {
                return ((int)(this["Input_PcbBatchMonth"]));
            }
            set {
                this["Input_PcbBatchMonth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Input_PcbBatchYear {
            get {
                return ((int)(this["Input_PcbBatchYear"]));
            }
            set {
                this["Input_PcbBatchYear"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string Input_EqNo {
            get {
                return ((string)(this["Input_EqNo"]));
            }
            set {
                this["Input_EqNo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Size_LogPanel {
            get {
                return ((int)(this["Size_LogPanel"]));
            }
            set {
                this["Size_LogPanel"] = value;
            }
        }
        
        // Server of the calibration certificates (the address DownloadReport named; runs and tests point it at the stand-in).
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ftp://ftp.certificates.example")]
        public string Report_FtpUrl {
            get {
                return ((string)(this["Report_FtpUrl"]));
            }
            set {
                this["Report_FtpUrl"] = value;
            }
        }
    }
}
