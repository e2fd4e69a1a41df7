[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="RequestAuthorizationCodeForActivationResponse", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class ActivationCodeResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string AuthorizationCodeResult;
    
    public ActivationCodeResponse() {
    }
    
    public ActivationCodeResponse(string RequestAuthorizationCodeForActivationResult) {
        this.AuthorizationCodeResult = RequestAuthorizationCodeForActivationResult;
    }
}
