namespace Menu
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed class Mode : global::System.Configuration.ApplicationSettingsBase
    {
        private static Mode defaultInstance = ((Mode)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Mode())));

        public static Mode Default
        {
            get
            {
                return defaultInstance;
            }
        }

        public Mode()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<IS_DEBUG_VALUE>")]
        public string IsDebug
        {
            get
            {
                return ((string)(this["IsDebug"]));
            }
        }
    }
}
