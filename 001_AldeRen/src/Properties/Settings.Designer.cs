namespace AldeRen.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.8.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\\\\fileserver.example\\Company\\Technique\\LOG\\Sinutest\\Sinutest Calibrations.xlsx")]
        public string lnkSinutestCalibrationLog {
            get {
                return ((string)(this["lnkSinutestCalibrationLog"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://extranet.example/sinutests")]
        public string lnkSinutestsAdmin {
            get {
                return ((string)(this["lnkSinutestsAdmin"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\\\\fileserver.example\\Company\\Technique\\LOG\\Sinutest\\Sinutest Calibration Procedure (for last version cf Jane Doe).docx")]
        public string lnkSinutestsProcedure {
            get {
                return ((string)(this["lnkSinutestsProcedure"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool lnkSinutestsProcedure_show {
            get {
                return ((bool)(this["lnkSinutestsProcedure_show"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool lnkSinutestCalibrationLog_show {
            get {
                return ((bool)(this["lnkSinutestCalibrationLog_show"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool lnkSinutestsAdmin_show {
            get {
                return ((bool)(this["lnkSinutestsAdmin_show"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192.168.200.1")]
        public string SDT270IpAddress {
            get {
                return ((string)(this["SDT270IpAddress"]));
            }
        }
    }
}
