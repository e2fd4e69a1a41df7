[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReactivateLicenseEx", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ReactivateLicenseExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings Session;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ProductKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string ComputerName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public int MajorVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public int MinorVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public int BuildNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=5)]
    public string ClientTag;
    
    public ReactivateLicenseExRequest() {
    }
    
    public ReactivateLicenseExRequest(LoginSettings session, string productKey, string computerName, int majorVersion, int minorVersion, int buildNumber, string clientTag) {
        this.Session = session;
        this.ProductKey = productKey;
        this.ComputerName = computerName;
        this.MajorVersion = majorVersion;
        this.MinorVersion = minorVersion;
        this.BuildNumber = buildNumber;
        this.ClientTag = clientTag;
    }
}
