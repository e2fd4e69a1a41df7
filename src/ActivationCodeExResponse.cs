[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="RequestAuthorizationCodeForActivationExResponse", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class ActivationCodeExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string AuthorizationCodeExResult;
    
    public ActivationCodeExResponse() {
    }
    
    public ActivationCodeExResponse(string RequestAuthorizationCodeForActivationExResult) {
        this.AuthorizationCodeExResult = RequestAuthorizationCodeForActivationExResult;
    }
}
