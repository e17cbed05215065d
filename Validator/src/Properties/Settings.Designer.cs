namespace Validator.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://tiponet.syvebex.gov.tw/S045/services/ComCheckService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Validator_ComCheckService_ComCheckService {
            get {
                return ((string)(this["Validator_ComCheckService_ComCheckService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://tiponet.syvebex.gov.tw/S045/services/MemberCheckService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Validator_MemberCheckService_MemberCheckService {
            get {
                return ((string)(this["Validator_MemberCheckService_MemberCheckService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://tiponet.syvebex.gov.tw/S045/services/ReceiveCaseService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Validator_ReceiveCaseService_ReceiveCaseService {
            get {
                return ((string)(this["Validator_ReceiveCaseService_ReceiveCaseService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://tiponet.syvebex.gov.tw/S045/services/ReceiveCaseCheckService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Validator_tw_gov_syvebex_tiponet_ReceiveCaseCheckService {
            get {
                return ((string)(this["Validator_tw_gov_syvebex_tiponet_ReceiveCaseCheckService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://tiponet.syvebex.gov.tw/S045/services/ClientUpdateService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Validator_UpdateService_ClientUpdateService {
            get {
                return ((string)(this["Validator_UpdateService_ClientUpdateService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing.example:443/S060DMZ/servlet/syvebex.s060.connector.I060_AP01Servlet045")]
        public string Validator_I060_AP01Servlet045 {
            get {
                return ((string)(this["Validator_I060_AP01Servlet045"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://efiling.example/S045/S045UtilServert")]
        public string Validator_S045UtilServert {
            get {
                return ((string)(this["Validator_S045UtilServert"]));
            }
        }
    }
}
