namespace RENTELIO.Selderex.Client.GameClock.Properties {
    
    
    /// <summary>
    /// The game clock's user options (read and written by Types.Settings); user-scoped, so Save
    /// writes them to the user's user.config.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.1.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Serial port of the start/stop button; empty means no button.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ButtonPort {
            get {
                return ((string)(this["ButtonPort"]));
            }
            set {
                this["ButtonPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CountDownwards {
            get {
                return ((bool)(this["CountDownwards"]));
            }
            set {
                this["CountDownwards"] = value;
            }
        }
        
        /// <summary>
        /// Clock drift correction (AccurateTimer); 0 means none.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double DiffPercents {
            get {
                return ((double)(this["DiffPercents"]));
            }
            set {
                this["DiffPercents"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EvaluateClock {
            get {
                return ((bool)(this["EvaluateClock"]));
            }
            set {
                this["EvaluateClock"] = value;
            }
        }
    }
}
