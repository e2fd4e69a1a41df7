[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyByEmailResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyByEmailResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ActivateKeyByEmailResult;
    
    public ActivateKeyByEmailResponse() {
    }
    
    public ActivateKeyByEmailResponse(string activateKeyByEmailResult) {
        this.ActivateKeyByEmailResult = activateKeyByEmailResult;
    }
}
