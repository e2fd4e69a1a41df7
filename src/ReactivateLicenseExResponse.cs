[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReactivateLicenseExResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ReactivateLicenseExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ReactivateLicenseExResult;
    
    public ReactivateLicenseExResponse() {
    }
    
    public ReactivateLicenseExResponse(string reactivateLicenseExResult) {
        this.ReactivateLicenseExResult = reactivateLicenseExResult;
    }
}
