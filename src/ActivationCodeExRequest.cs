[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="RequestAuthorizationCodeForActivationEx", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class ActivationCodeExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings Context;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string ProductKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=1)]
    public string MachineId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=2)]
    public string UserName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=3)]
    public int ProductVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=4)]
    public int LanguageId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=5)]
    public int RegionId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=6)]
    public int Flags;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=7)]
    public string Token;
    
    public ActivationCodeExRequest() {
    }
    
    public ActivationCodeExRequest(LoginSettings context, string productKey, string machineId, string userName, int productVersion, int languageId, int regionId, int flags, string token) {
        this.Context = context;
        this.ProductKey = productKey;
        this.MachineId = machineId;
        this.UserName = userName;
        this.ProductVersion = productVersion;
        this.LanguageId = languageId;
        this.RegionId = regionId;
        this.Flags = flags;
        this.Token = token;
    }
}
