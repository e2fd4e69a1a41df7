[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "DeleteLicense", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class DeleteLicenseRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings DeleteLicenseAuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public string LicenseReference;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 2)]
    public bool IncludeHistory;

    public DeleteLicenseRequest()
    {
    }

    public DeleteLicenseRequest(LoginSettings deleteLicenseAuthHeader, string licenseKey, string licenseReference, bool includeHistory)
    {
        this.DeleteLicenseAuthHeader = deleteLicenseAuthHeader;
        this.LicenseKey = licenseKey;
        this.LicenseReference = licenseReference;
        this.IncludeHistory = includeHistory;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "DeleteLicenseResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class DeleteLicenseResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string DeleteLicenseResult;

    public DeleteLicenseResponse()
    {
    }

    public DeleteLicenseResponse(string deleteLicenseResult)
    {
        this.DeleteLicenseResult = deleteLicenseResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "DeleteLicenseFromHistoryTable", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class DeleteLicenseFromHistoryTableRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings DeleteHistoryAuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string HistoryLicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public string HistoryReason;

    public DeleteLicenseFromHistoryTableRequest()
    {
    }

    public DeleteLicenseFromHistoryTableRequest(LoginSettings deleteHistoryAuthHeader, string historyLicenseKey, string historyReason)
    {
        this.DeleteHistoryAuthHeader = deleteHistoryAuthHeader;
        this.HistoryLicenseKey = historyLicenseKey;
        this.HistoryReason = historyReason;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "DeleteLicenseFromHistoryTableResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class DeleteLicenseFromHistoryTableResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string DeleteLicenseFromHistoryTableResult;

    public DeleteLicenseFromHistoryTableResponse()
    {
    }

    public DeleteLicenseFromHistoryTableResponse(string deleteLicenseFromHistoryTableResult)
    {
        this.DeleteLicenseFromHistoryTableResult = deleteLicenseFromHistoryTableResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ReleaseKeyEx3Response", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ReleaseKeyEx3Response
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ReleaseKeyEx3Result;

    public ReleaseKeyEx3Response()
    {
    }

    public ReleaseKeyEx3Response(string releaseKeyEx3Result)
    {
        this.ReleaseKeyEx3Result = releaseKeyEx3Result;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ReleaseKeyEx4", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ReleaseKeyEx4
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public string ProductName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 2)]
    public string MachineId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 3)]
    public string Version;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 4)]
    public bool Force;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 5)]
    public bool Notify;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 6)]
    public bool Silent;

    public ReleaseKeyEx4()
    {
    }

    public ReleaseKeyEx4(LoginSettings header, string licenseKey, string productName, string machineId, string version, bool force, bool notify, bool silent)
    {
        this.Header = header;
        this.LicenseKey = licenseKey;
        this.ProductName = productName;
        this.MachineId = machineId;
        this.Version = version;
        this.Force = force;
        this.Notify = notify;
        this.Silent = silent;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ReleaseKeyEx4Response", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ReleaseKeyEx4Response
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ReleaseKeyEx4Result;

    public ReleaseKeyEx4Response()
    {
    }

    public ReleaseKeyEx4Response(string releaseKeyEx4Result)
    {
        this.ReleaseKeyEx4Result = releaseKeyEx4Result;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "RenewMaintenancePlanEx", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class RenewMaintenancePlanEx
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string PlanId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public System.DateTime PlanExpiry;

    public RenewMaintenancePlanEx()
    {
    }

    public RenewMaintenancePlanEx(LoginSettings header, string planId, System.DateTime planExpiry)
    {
        this.Header = header;
        this.PlanId = planId;
        this.PlanExpiry = planExpiry;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "RenewMaintenancePlanExResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class RenewMaintenancePlanExResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string RenewMaintenancePlanExResult;

    public RenewMaintenancePlanExResponse()
    {
    }

    public RenewMaintenancePlanExResponse(string renewMaintenancePlanExResult)
    {
        this.RenewMaintenancePlanExResult = renewMaintenancePlanExResult;
    }
}
