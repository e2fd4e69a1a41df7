[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReactivateLicenseEx2", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ReactivateLicenseEx2Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings Session;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string LicenseKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string MachineId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string ComputerName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public int MajorVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public int MinorVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=5)]
    public int BuildNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=6)]
    public string ProductKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=7)]
    public string Email;
    
    public ReactivateLicenseEx2Request() {
    }
    
    public ReactivateLicenseEx2Request(LoginSettings session, string licenseKey, string machineId, string computerName, int majorVersion, int minorVersion, int buildNumber, string productKey, string email) {
        this.Session = session;
        this.LicenseKey = licenseKey;
        this.MachineId = machineId;
        this.ComputerName = computerName;
        this.MajorVersion = majorVersion;
        this.MinorVersion = minorVersion;
        this.BuildNumber = buildNumber;
        this.ProductKey = productKey;
        this.Email = email;
    }
}
