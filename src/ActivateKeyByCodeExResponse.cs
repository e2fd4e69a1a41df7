[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyByAuthorizationCodeExResponse", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class ActivateKeyByCodeExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string ActivationKeyExResult;
    
    public ActivateKeyByCodeExResponse() {
    }
    
    public ActivateKeyByCodeExResponse(string ActivateKeyByAuthorizationCodeExResult) {
        this.ActivationKeyExResult = ActivateKeyByAuthorizationCodeExResult;
    }
}
