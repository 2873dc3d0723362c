namespace EmailScraper.Properties {
    
    
    /// <summary>
    ///   User settings of a run, kept between starts by Save.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int numberOfThreads {
            get {
                return ((int)(this["numberOfThreads"]));
            }
            set {
                this["numberOfThreads"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int bingRequestPauseFrequency {
            get {
                return ((int)(this["bingRequestPauseFrequency"]));
            }
            set {
                this["bingRequestPauseFrequency"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int websiteRequestPauseFrequency {
            get {
                return ((int)(this["websiteRequestPauseFrequency"]));
            }
            set {
                this["websiteRequestPauseFrequency"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DalmeVia.com")]
        public string WebsiteAddress {
            get {
                return ((string)(this["WebsiteAddress"]));
            }
            set {
                this["WebsiteAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.bing.com")]
        public string bingAddress {
            get {
                return ((string)(this["bingAddress"]));
            }
            set {
                this["bingAddress"] = value;
            }
        }
    }
}
