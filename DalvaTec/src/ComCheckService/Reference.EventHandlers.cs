#pragma warning disable 1591

namespace DalvaTec.ComCheckService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void checkCompletedEventHandler(object sender, checkCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void getAgentIDCompletedEventHandler(object sender, getAgentIDCompletedEventArgs e);
    
}

#pragma warning restore 1591
