[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFloatingLicenseLocation", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class SetFloatingLicenseLocationRequest
{

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string FloatingLicenseServer;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string FloatingLicensePath;

    public SetFloatingLicenseLocationRequest()
    {
    }

    public SetFloatingLicenseLocationRequest(LoginSettings wsqlm, string KeyLocation, string ActivationKeys)
    {
        this.Header = wsqlm;
        this.FloatingLicenseServer = KeyLocation;
        this.FloatingLicensePath = ActivationKeys;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFloatingLicenseLocationResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class SetFloatingLicenseLocationResponse
{

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string SetLocationResult;

    public SetFloatingLicenseLocationResponse()
    {
    }

    public SetFloatingLicenseLocationResponse(string hpv)
    {
        this.SetLocationResult = hpv;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ArchiveLicenses", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ArchiveLicensesRequest
{

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ArchiveLicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public bool KeepHistory;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public bool PurgeExisting;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public int LicenseCount;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
    public System.DateTime StartDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
    public System.DateTime EndDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
    public bool Enabled;

    public ArchiveLicensesRequest()
    {
    }

    public ArchiveLicensesRequest(LoginSettings wsqlm, string FloatingLicensesFilePath, bool IsArchive, bool ForceDelete, int ArchivedKeyID, System.DateTime DateFrom, System.DateTime DateTo, bool CloneKeyValues)
    {
        this.Header = wsqlm;
        this.ArchiveLicenseKey = FloatingLicensesFilePath;
        this.KeepHistory = IsArchive;
        this.PurgeExisting = ForceDelete;
        this.LicenseCount = ArchivedKeyID;
        this.StartDate = DateFrom;
        this.EndDate = DateTo;
        this.Enabled = CloneKeyValues;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ArchiveLicensesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ArchiveLicensesResponse
{

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ArchiveLicensesResult;

    public ArchiveLicensesResponse()
    {
    }

    public ArchiveLicensesResponse(string ArchiveLicensesResult)
    {
        this.ArchiveLicensesResult = ArchiveLicensesResult;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UnacrhiveLicenses", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class UnarchiveLicensesRequest
{

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string UnarchiveLicenseKey;

    public UnarchiveLicensesRequest()
    {
    }

    public UnarchiveLicensesRequest(LoginSettings wsqlm, string FloatingLicensesArchiveFile)
    {
        this.Header = wsqlm;
        this.UnarchiveLicenseKey = FloatingLicensesArchiveFile;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UnacrhiveLicensesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class UnarchiveLicensesResponse
{

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string UnarchiveLicensesResult;

    public UnarchiveLicensesResponse()
    {
    }

    public UnarchiveLicensesResponse(string UnacrhiveLicensesResult)
    {
        this.UnarchiveLicensesResult = UnacrhiveLicensesResult;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadComputerProperties", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class DownloadComputerPropertiesRequest
{

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ComputerName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string PropertiesFilter;

    public DownloadComputerPropertiesRequest()
    {
    }

    public DownloadComputerPropertiesRequest(LoginSettings wsqlm, string ComputerNames, string ComputerPropertiesFilePath)
    {
        this.Header = wsqlm;
        this.ComputerName = ComputerNames;
        this.PropertiesFilter = ComputerPropertiesFilePath;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadComputerPropertiesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class DownloadComputerPropertiesResponse
{

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ComputerPropertiesResult;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string ComputerPropertiesStatus;

    public DownloadComputerPropertiesResponse()
    {
    }

    public DownloadComputerPropertiesResponse(string DownloadComputerPropertiesResult, string UploadedComputerPropertiesFile)
    {
        this.ComputerPropertiesResult = DownloadComputerPropertiesResult;
        this.ComputerPropertiesStatus = UploadedComputerPropertiesFile;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UploadComputerProperties", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class UploadComputerPropertiesRequest
{

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ComputerProperties;

    public UploadComputerPropertiesRequest()
    {
    }

    public UploadComputerPropertiesRequest(LoginSettings wsqlm, string ComputerProperites)
    {
        this.Header = wsqlm;
        this.ComputerProperties = ComputerProperites;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UploadComputerPropertiesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class UploadComputerPropertiesResponse
{

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string UploadComputerPropertiesResult;

    public UploadComputerPropertiesResponse()
    {
    }

    public UploadComputerPropertiesResponse(string UploadComputerPropertiesResult)
    {
        this.UploadComputerPropertiesResult = UploadComputerPropertiesResult;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetNonInstalledOrdersCount", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetNonInstalledOrdersCountRequest
{

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public LicenseModelCode OrderFilter;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public System.DateTime FromDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public System.DateTime ToDate;

    public GetNonInstalledOrdersCountRequest()
    {
    }

    public GetNonInstalledOrdersCountRequest(LoginSettings wsqlm, LicenseModelCode ordersFilter, System.DateTime DateFrom, System.DateTime DateTo)
    {
        this.Header = wsqlm;
        this.OrderFilter = ordersFilter;
        this.FromDate = DateFrom;
        this.ToDate = DateTo;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetNonInstalledOrdersCountResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetNonInstalledOrdersCountResponse
{

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string NonInstalledOrdersCountResult;

    public GetNonInstalledOrdersCountResponse()
    {
    }

    public GetNonInstalledOrdersCountResponse(string GetNonInstalledOrdersCountResult)
    {
        this.NonInstalledOrdersCountResult = GetNonInstalledOrdersCountResult;
    }
}
