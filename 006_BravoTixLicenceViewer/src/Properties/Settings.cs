namespace BravoTix.LicenceViewer.Properties {
    /// <summary>
    ///   The application settings; the values stand in app.config, the defaults below are used
    ///   when it lacks them.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        ///   UI language, RU or EN; any other value keeps the system one.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("EN")]
        public string LangA2 {
            get {
                return ((string)(this["LangA2"]));
            }
        }
        
        /// <summary>
        ///   Serie ids of the keys shown, separated by ';'.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string SupportedKeys {
            get {
                return ((string)(this["SupportedKeys"]));
            }
        }
        
        /// <summary>
        ///   Shows keys and products that have no feature with text.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowEmptyKPF {
            get {
                return ((bool)(this["ShowEmptyKPF"]));
            }
        }
    }
}
