namespace FacilityInspection.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40")]
        public double RecognizeCannyTL {
            get {
                return ((double)(this["RecognizeCannyTL"]));
            }
            set {
                this["RecognizeCannyTL"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("160")]
        public double RecognizeCannyTH {
            get {
                return ((double)(this["RecognizeCannyTH"]));
            }
            set {
                this["RecognizeCannyTH"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.05")]
        public double RecognizeRateMin {
            get {
                return ((double)(this["RecognizeRateMin"]));
            }
            set {
                this["RecognizeRateMin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.95")]
        public double RecognizeRateMax {
            get {
                return ((double)(this["RecognizeRateMax"]));
            }
            set {
                this["RecognizeRateMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ComposeDamage {
            get {
                return ((bool)(this["ComposeDamage"]));
            }
            set {
                this["ComposeDamage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-10")]
        public int BrightnessMin {
            get {
                return ((int)(this["BrightnessMin"]));
            }
            set {
                this["BrightnessMin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int BrightnessMax {
            get {
                return ((int)(this["BrightnessMax"]));
            }
            set {
                this["BrightnessMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.05")]
        public float BrightnessRate {
            get {
                return ((float)(this["BrightnessRate"]));
            }
            set {
                this["BrightnessRate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int ImageExtractRange {
            get {
                return ((int)(this["ImageExtractRange"]));
            }
            set {
                this["ImageExtractRange"] = value;
            }
        }
    }
}
