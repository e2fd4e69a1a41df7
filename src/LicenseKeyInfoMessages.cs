#pragma warning disable 1591

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteIllegalComputerResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class DeleteIllegalComputerResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string Result;
    
    public DeleteIllegalComputerResponse() {
    }
    
    public DeleteIllegalComputerResponse(string Result) {
        this.Result = Result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="EnableGeneric", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class EnableGeneric {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings LicenseHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ProductKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string ProductName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public bool Enabled;
    
    public EnableGeneric() {
    }
    
    public EnableGeneric(LoginSettings LicenseHeader, string ProductKey, string ProductName, bool Enabled) {
        this.LicenseHeader = LicenseHeader;
        this.ProductKey = ProductKey;
        this.ProductName = ProductName;
        this.Enabled = Enabled;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="EnableGenericResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class EnableGenericResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string Result;
    
    public EnableGenericResponse() {
    }
    
    public EnableGenericResponse(string Result) {
        this.Result = Result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseKeyInformation", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetLicenseKeyInformation {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings LicenseHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ProductKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string ProductName;
    
    public GetLicenseKeyInformation() {
    }
    
    public GetLicenseKeyInformation(LoginSettings LicenseHeader, string ProductKey, string ProductName) {
        this.LicenseHeader = LicenseHeader;
        this.ProductKey = ProductKey;
        this.ProductName = ProductName;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseKeyInformationResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetLicenseKeyInformationResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string LicenseKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string Status;
    
    public GetLicenseKeyInformationResponse() {
    }
    
    public GetLicenseKeyInformationResponse(string LicenseKey, string Status) {
        this.LicenseKey = LicenseKey;
        this.Status = Status;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseKeyInformationEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetLicenseKeyInformationEx {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings LicenseHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ProductKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string ProductName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public int Version;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public string Edition;
    
    public GetLicenseKeyInformationEx() {
    }
    
    public GetLicenseKeyInformationEx(LoginSettings LicenseHeader, string ProductKey, string ProductName, int Version, string Edition) {
        this.LicenseHeader = LicenseHeader;
        this.ProductKey = ProductKey;
        this.ProductName = ProductName;
        this.Version = Version;
        this.Edition = Edition;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseKeyInformationExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetLicenseKeyInformationExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string LicenseKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string Status;
    
    public GetLicenseKeyInformationExResponse() {
    }
    
    public GetLicenseKeyInformationExResponse(string LicenseKey, string Status) {
        this.LicenseKey = LicenseKey;
        this.Status = Status;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseInfo", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetLicenseInfo {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings LicenseHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ProductKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string ProductName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public string Version;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public bool Activated;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
    public string ComputerName;
    
    public GetLicenseInfo() {
    }
    
    public GetLicenseInfo(LoginSettings LicenseHeader, string ProductKey, string ProductName, string Version, bool Activated, string ComputerName) {
        this.LicenseHeader = LicenseHeader;
        this.ProductKey = ProductKey;
        this.ProductName = ProductName;
        this.Version = Version;
        this.Activated = Activated;
        this.ComputerName = ComputerName;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseInfoResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetLicenseInfoResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string LicenseKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string Status;
    
    public GetLicenseInfoResponse() {
    }
    
    public GetLicenseInfoResponse(string LicenseKey, string Status) {
        this.LicenseKey = LicenseKey;
        this.Status = Status;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationLogLicenseInfo", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetActivationLogLicenseInfo {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings LicenseHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ProductKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string ProductName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public string ActivationLog;
    
    public GetActivationLogLicenseInfo() {
    }
    
    public GetActivationLogLicenseInfo(LoginSettings LicenseHeader, string ProductKey, string ProductName, string ActivationLog) {
        this.LicenseHeader = LicenseHeader;
        this.ProductKey = ProductKey;
        this.ProductName = ProductName;
        this.ActivationLog = ActivationLog;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationLogLicenseInfoResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetActivationLogLicenseInfoResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string LicenseKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string Status;
    
    public GetActivationLogLicenseInfoResponse() {
    }
    
    public GetActivationLogLicenseInfoResponse(string LicenseKey, string Status) {
        this.LicenseKey = LicenseKey;
        this.Status = Status;
    }
}
#pragma warning restore 1591
