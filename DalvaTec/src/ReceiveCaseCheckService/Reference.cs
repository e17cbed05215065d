#pragma warning disable 1591

namespace DalvaTec.ReceiveCaseCheckService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void queryReceiveCaseCheckCompletedEventHandler(object sender, queryReceiveCaseCheckCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void mainCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
}

#pragma warning restore 1591
