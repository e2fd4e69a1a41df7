[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyByAuthorizationCodeEx", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class ActivateKeyByCodeExRequest {
    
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
    public string Edition;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=7)]
    public string Token;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=8)]
    public string Signature;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=9)]
    public int Flags;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=10)]
    public string Comment;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=11)]
    public string Reference;
    
    public ActivateKeyByCodeExRequest() {
    }
    
    public ActivateKeyByCodeExRequest(LoginSettings context, string productKey, string machineId, string userName, int productVersion, int languageId, int regionId, string edition, string token, string signature, int flags, string comment, string reference) {
        this.Context = context;
        this.ProductKey = productKey;
        this.MachineId = machineId;
        this.UserName = userName;
        this.ProductVersion = productVersion;
        this.LanguageId = languageId;
        this.RegionId = regionId;
        this.Edition = edition;
        this.Token = token;
        this.Signature = signature;
        this.Flags = flags;
        this.Comment = comment;
        this.Reference = reference;
    }
}
