[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyByAuthorizationCodeResponse", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class ActivateKeyByCodeResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string ActivationKeyResult;
    
    public ActivateKeyByCodeResponse() {
    }
    
    public ActivateKeyByCodeResponse(string ActivateKeyByAuthorizationCodeResult) {
        this.ActivationKeyResult = ActivateKeyByAuthorizationCodeResult;
    }
}
