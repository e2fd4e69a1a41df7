[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyByFieldResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyByFieldResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ActivateKeyByFieldResult;
    
    public ActivateKeyByFieldResponse() {
    }
    
    public ActivateKeyByFieldResponse(string activateKeyByFieldResult) {
        this.ActivateKeyByFieldResult = activateKeyByFieldResult;
    }
}
