namespace JalroRio.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        public Settings() {
            UseRequestedNames();
        }
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Instance {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Configuration.DefaultSettingValueAttribute("blue")]
        public string ThemeColor {
            get {
                return ((string)(this[StringTable.een(53191)]));
            }
            set {
                this[StringTable.een(53191)] = value;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Configuration.DefaultSettingValueAttribute("NONE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string Language {
            get {
                return ((string)(this[StringTable.een(36672)]));
            }
            set {
                this[StringTable.een(36672)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public bool UploadBuildData {
            get {
                return ((bool)(this[StringTable.een(53234)]));
            }
            set {
                this[StringTable.een(53234)] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool CheckNewVersion {
            get {
                return ((bool)(this[StringTable.een(53218)]));
            }
            set {
                this[StringTable.een(53218)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8085/")]
        public string WebServiceUrl {
            get {
                return ((string)(this["WebServiceUrl"]));
            }
            set {
                this["WebServiceUrl"] = value;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LicenceAgreementAccepted {
            get {
                return ((bool)(this[StringTable.een(53138)]));
            }
            set {
                this[StringTable.een(53138)] = value;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool CheckAutoSavePrescan {
            get {
                return ((bool)(this[StringTable.een(53179)]));
            }
            set {
                this[StringTable.een(53179)] = value;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckAutoSaveProject {
            get {
                return ((bool)(this[StringTable.een(53164)]));
            }
            set {
                this[StringTable.een(53164)] = value;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection ProjectHistory {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this[StringTable.een(53073)]));
            }
            set {
                this[StringTable.een(53073)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public bool CheckWelcome_screen {
            get {
                return ((bool)(this[StringTable.een(53056)]));
            }
            set {
                this[StringTable.een(53056)] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public int ProxyConfigurationType {
            get {
                return ((int)(this[StringTable.een(53108)]));
            }
            set {
                this[StringTable.een(53108)] = value;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ProxyHostname {
            get {
                return ((string)(this[StringTable.een(53023)]));
            }
            set {
                this[StringTable.een(53023)] = value;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ProxyPort {
            get {
                return ((int)(this[StringTable.een(53001)]));
            }
            set {
                this[StringTable.een(53001)] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyUsername {
            get {
                return ((string)(this[StringTable.een(52999)]));
            }
            set {
                this[StringTable.een(52999)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ProxyPasswort {
            get {
                return ((string)(this[StringTable.een(53041)]));
            }
            set {
                this[StringTable.een(53041)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ProxyDomain {
            get {
                return ((string)(this[StringTable.een(53027)]));
            }
            set {
                this[StringTable.een(53027)] = value;
            }
        }
        
        // Each setting is stored under the name that its property asks for (a hidden string, so its
        // placeholder): the name is taken from the property's setter and the setting renamed to it.
        private string requestedName;
        
        public override object this[string propertyName] {
            get {
                return base[propertyName];
            }
            set {
                if (requestedName != null) {
                    requestedName = propertyName;
                    return;
                }
                base[propertyName] = value;
            }
        }
        
        private void UseRequestedNames() {
            foreach (global::System.Configuration.SettingsProperty property in new global::System.Collections.ArrayList(Properties)) {
                requestedName = string.Empty;
                GetType().GetProperty(property.Name).SetValue(this, null, null);
                Properties.Remove(property.Name);
                property.Name = requestedName;
                Properties.Add(property);
            }
            requestedName = null;
        }
    }
}
