namespace VeltaRio.Common.My {
    
    
    /// <summary>
    /// The library's My.Settings (MySettingsProperty). The library keeps no settings of its own, so
    /// this holds only the shared instance.
    /// </summary>
    internal sealed partial class MySettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));
        
        public static MySettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
