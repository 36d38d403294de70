namespace Norbetec.UI.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.2.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance;
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        public Settings() {
        }

        static Settings() {
            defaultInstance = ((Settings)(GetSynchronizedSettings(new Settings())));
        }

        internal static object GetSynchronizedSettings(object settings) {
            return global::System.Configuration.SettingsBase.Synchronized(((global::System.Configuration.SettingsBase)(settings)));
        }
    }
}
