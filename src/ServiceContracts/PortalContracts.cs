[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivatePortalCALs", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ActivatePortalCALsRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings CallerHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string CalKey;

    public ActivatePortalCALsRequest()
    {
    }

    public ActivatePortalCALsRequest(LoginSettings callerHeader, string calKey)
    {
        this.CallerHeader = callerHeader;
        this.CalKey = calKey;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivatePortalCALsResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ActivatePortalCALsResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ActivatePortalCALsResult;

    public ActivatePortalCALsResponse()
    {
    }

    public ActivatePortalCALsResponse(string activatePortalCALsResult)
    {
        this.ActivatePortalCALsResult = activatePortalCALsResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivatePortalLicenseKey", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ActivatePortalLicenseKeyRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings CallerHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string LicenseKey;

    public ActivatePortalLicenseKeyRequest()
    {
    }

    public ActivatePortalLicenseKeyRequest(LoginSettings callerHeader, string licenseKey)
    {
        this.CallerHeader = callerHeader;
        this.LicenseKey = licenseKey;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivatePortalLicenseKeyResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ActivatePortalLicenseKeyResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ActivatePortalLicenseKeyResult;

    public ActivatePortalLicenseKeyResponse()
    {
    }

    public ActivatePortalLicenseKeyResponse(string activatePortalLicenseKeyResult)
    {
        this.ActivatePortalLicenseKeyResult = activatePortalLicenseKeyResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ReleasePortalCAL", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ReleasePortalCALRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings CallerHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string CalKey;

    public ReleasePortalCALRequest()
    {
    }

    public ReleasePortalCALRequest(LoginSettings callerHeader, string calKey)
    {
        this.CallerHeader = callerHeader;
        this.CalKey = calKey;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ReleasePortalCALResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ReleasePortalCALResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ReleasePortalCALResult;

    public ReleasePortalCALResponse()
    {
    }

    public ReleasePortalCALResponse(string releasePortalCALResult)
    {
        this.ReleasePortalCALResult = releasePortalCALResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ReleasePortalLicenseKey", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ReleasePortalLicenseKeyRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings CallerHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string LicenseKey;

    public ReleasePortalLicenseKeyRequest()
    {
    }

    public ReleasePortalLicenseKeyRequest(LoginSettings callerHeader, string licenseKey)
    {
        this.CallerHeader = callerHeader;
        this.LicenseKey = licenseKey;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ReleasePortalLicenseKeyResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ReleasePortalLicenseKeyResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ReleasePortalLicenseKeyResult;

    public ReleasePortalLicenseKeyResponse()
    {
    }

    public ReleasePortalLicenseKeyResponse(string releasePortalLicenseKeyResult)
    {
        this.ReleasePortalLicenseKeyResult = releasePortalLicenseKeyResult;
    }
}
