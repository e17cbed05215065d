namespace DalvaTec.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S045/services/ClientUpdateService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_UpdateService_ClientUpdateService {
            get {
                return ((string)(this["DalvaTec_UpdateService_ClientUpdateService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S045/services/MemberCheckService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_MemberCheckService_MemberCheckService {
            get {
                return ((string)(this["DalvaTec_MemberCheckService_MemberCheckService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S045/services/ReceiveCaseService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_ReceiveCaseService_ReceiveCaseService {
            get {
                return ((string)(this["DalvaTec_ReceiveCaseService_ReceiveCaseService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S045/services/ComCheckService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_ComCheckService_ComCheckService {
            get {
                return ((string)(this["DalvaTec_ComCheckService_ComCheckService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S045/services/ReceiveCaseCheckService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_ReceiveCaseCheckService_ReceiveCaseCheckService {
            get {
                return ((string)(this["DalvaTec_ReceiveCaseCheckService_ReceiveCaseCheckService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S045/services/SCNEC0901Service")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_SCNEC0901Service_SCNEC0901Service {
            get {
                return ((string)(this["DalvaTec_SCNEC0901Service_SCNEC0901Service"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S045/services/CaseReviewService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_CaseReviewService_CaseReviewService {
            get {
                return ((string)(this["DalvaTec_CaseReviewService_CaseReviewService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S045/services/SCNEC1001Service")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_SCNEC1001Service_SCNEC1001Service {
            get {
                return ((string)(this["DalvaTec_SCNEC1001Service_SCNEC1001Service"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S045/services/S045FeeService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_S045FeeService_S045FeeService {
            get {
                return ((string)(this["DalvaTec_S045FeeService_S045FeeService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S045/services/S080FeeService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_S080FeeService_S080FeeService {
            get {
                return ((string)(this["DalvaTec_S080FeeService_S080FeeService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S055DMZ/services/UC045H01Service")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_UC045H01Service_UC045H01ServiceImplService {
            get {
                return ((string)(this["DalvaTec_UC045H01Service_UC045H01ServiceImplService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S055DMZ/services/UC045H02Service")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_UC045H02Service_UC045H02ServiceImplService {
            get {
                return ((string)(this["DalvaTec_UC045H02Service_UC045H02ServiceImplService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://filing-portal.example/S055DMZ/services/UC045H03Service")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DalvaTec_UC045H03Service_UC045H03ServiceImplService {
            get {
                return ((string)(this["DalvaTec_UC045H03Service_UC045H03ServiceImplService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://portal.example/")]
        public string DalvaTec_Portal {
            get {
                return ((string)(this["DalvaTec_Portal"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\\edit.mdb")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string editConnectionString {
            get {
                return ((string)(this["editConnectionString"]));
            }
        }
    }
}
