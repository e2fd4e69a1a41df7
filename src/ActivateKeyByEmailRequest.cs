[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyByEmail", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyByEmailRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings Session;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string LicenseKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string Email;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public int MajorVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public int MinorVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public int BuildNumber;
    
    public ActivateKeyByEmailRequest() {
    }
    
    public ActivateKeyByEmailRequest(LoginSettings session, string licenseKey, string email, int majorVersion, int minorVersion, int buildNumber) {
        this.Session = session;
        this.LicenseKey = licenseKey;
        this.Email = email;
        this.MajorVersion = majorVersion;
        this.MinorVersion = minorVersion;
        this.BuildNumber = buildNumber;
    }
}
