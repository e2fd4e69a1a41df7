[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyByField", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyByFieldRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings Session;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string LicenseKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string FieldName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string FieldValue;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public string SecondaryValue;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public string TertiaryValue;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=5)]
    public int Flags;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=6)]
    public int Revision;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=7)]
    public int Build;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=8)]
    public string Comment;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=9)]
    public string Reference;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=10)]
    public string Owner;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=11)]
    public int Priority;
    
    public ActivateKeyByFieldRequest() {
    }
    
    public ActivateKeyByFieldRequest(LoginSettings session, string licenseKey, string fieldName, string fieldValue, string secondaryValue, string tertiaryValue, int flags, int revision, int build, string comment, string reference, string owner, int priority) {
        this.Session = session;
        this.LicenseKey = licenseKey;
        this.FieldName = fieldName;
        this.FieldValue = fieldValue;
        this.SecondaryValue = secondaryValue;
        this.TertiaryValue = tertiaryValue;
        this.Flags = flags;
        this.Revision = revision;
        this.Build = build;
        this.Comment = comment;
        this.Reference = reference;
        this.Owner = owner;
        this.Priority = priority;
    }
}
