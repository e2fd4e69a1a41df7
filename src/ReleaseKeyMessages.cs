[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestVersion", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetLatestVersionRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public int VersionMajor;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public int VersionMinor;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public int VersionRevision;

    public GetLatestVersionRequest() {
    }

    public GetLatestVersionRequest(LoginSettings header, int versionMajor, int versionMinor, int versionRevision) {
        this.VersionMajor = versionMajor;
        this.VersionMinor = versionMinor;
        this.VersionRevision = versionRevision;
        this.Header = header;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestVersionResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetLatestVersionResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string LatestVersion;

    public GetLatestVersionResponse() {
    }

    public GetLatestVersionResponse(string latestVersion) {
        this.LatestVersion = latestVersion;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetProductFeatures", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetProductFeaturesRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ProductCode;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public int ClientMajor;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public int ClientMinor;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public int ClientBuild;

    public GetProductFeaturesRequest() {
    }

    public GetProductFeaturesRequest(LoginSettings header, string productCode, int clientMajor, int clientMinor, int clientBuild) {
        this.Header = header;
        this.ProductCode = productCode;
        this.ClientMajor = clientMajor;
        this.ClientMinor = clientMinor;
        this.ClientBuild = clientBuild;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetProductFeaturesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetProductFeaturesResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string FeatureList;

    public GetProductFeaturesResponse() {
    }

    public GetProductFeaturesResponse(string featureList) {
        this.FeatureList = featureList;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReleaseKey", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ReleaseKeyRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string ProductName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public string MachineId;

    public ReleaseKeyRequest() {
    }

    public ReleaseKeyRequest(LoginSettings header, string licenseKey, string productName, string machineId) {
        this.Header = header;
        this.LicenseKey = licenseKey;
        this.ProductName = productName;
        this.MachineId = machineId;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReleaseKeyResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ReleaseKeyResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ReleaseStatus;

    public ReleaseKeyResponse() {
    }

    public ReleaseKeyResponse(string releaseStatus) {
        this.ReleaseStatus = releaseStatus;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReleaseKeyEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ReleaseKeyExRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string ProductName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public string MachineId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public string ExtraData;

    public ReleaseKeyExRequest() {
    }

    public ReleaseKeyExRequest(LoginSettings header, string licenseKey, string productName, string machineId, string extraData) {
        this.LicenseKey = licenseKey;
        this.ExtraData = extraData;
        this.ProductName = productName;
        this.Header = header;
        this.MachineId = machineId;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReleaseKeyExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ReleaseKeyExResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ExReleaseStatus;

    public ReleaseKeyExResponse() {
    }

    public ReleaseKeyExResponse(string exReleaseStatus) {
        this.ExReleaseStatus = exReleaseStatus;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReleaseKeyEx2", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ReleaseKeyEx2Request {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string ProductName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public string MachineId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public string Token;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
    public bool Force;

    public ReleaseKeyEx2Request() {
    }

    public ReleaseKeyEx2Request(LoginSettings header, string licenseKey, string productName, string machineId, string token, bool force) {
        this.MachineId = machineId;
        this.Force = force;
        this.Token = token;
        this.ProductName = productName;
        this.LicenseKey = licenseKey;
        this.Header = header;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReleaseKeyEx2Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ReleaseKeyEx2Response {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ReleaseResult;

    public ReleaseKeyEx2Response() {
    }

    public ReleaseKeyEx2Response(string releaseResult) {
        this.ReleaseResult = releaseResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ReleaseKeyEx3", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ReleaseKeyEx3Request {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string ProductName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public string MachineId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public string Token;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
    public bool Force;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
    public bool Notify;

    public ReleaseKeyEx3Request() {
    }

    public ReleaseKeyEx3Request(LoginSettings header, string licenseKey, string productName, string machineId, string token, bool force, bool notify) {
        this.LicenseKey = licenseKey;
        this.ProductName = productName;
        this.Header = header;
        this.MachineId = machineId;
        this.Token = token;
        this.Force = force;
        this.Notify = notify;
    }
}
