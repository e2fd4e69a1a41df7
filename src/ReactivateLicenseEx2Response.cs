[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReactivateLicenseEx2Response", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ReactivateLicenseEx2Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ReactivateLicenseEx2Result;
    
    public ReactivateLicenseEx2Response() {
    }
    
    public ReactivateLicenseEx2Response(string reactivateLicenseEx2Result) {
        this.ReactivateLicenseEx2Result = reactivateLicenseEx2Result;
    }
}
