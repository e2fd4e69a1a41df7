using System;


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx3Response", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoEx3Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ProductName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string ProductVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public System.DateTime LicenseIssued;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public System.DateTime LicenseExpires;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public string Edition;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public string Platform;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=6)]
    public string Region;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=7)]
    public string Build;
    
    public GetServerInfoEx3Response() {
    }
    
    public GetServerInfoEx3Response(string productName, string productVersion, System.DateTime licenseIssued, System.DateTime licenseExpires, string edition, string platform, string region, string build) {
        this.ProductName = productName;
        this.ProductVersion = productVersion;
        this.LicenseIssued = licenseIssued;
        this.LicenseExpires = licenseExpires;
        this.Edition = edition;
        this.Platform = platform;
        this.Region = region;
        this.Build = build;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx4", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoEx4Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Credentials;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ClientName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string ClientVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public string SerialNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public System.DateTime FromDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public System.DateTime ToDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public string Culture;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=6)]
    public string TimeZone;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=7)]
    public string Filter;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=8)]
    public string Scope;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=9)]
    public System.DateTime RangeStart;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=10)]
    public System.DateTime RangeEnd;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=11)]
    public System.DateTime Timestamp;
    
    public GetServerInfoEx4Request() {
    }
    
    public GetServerInfoEx4Request(LoginSettings credentials, string clientName, string clientVersion, string serialNumber, System.DateTime fromDate, System.DateTime toDate, string culture, string timeZone, string filter, string scope, System.DateTime rangeStart, System.DateTime rangeEnd, System.DateTime timestamp) {
        this.Credentials = credentials;
        this.ClientName = clientName;
        this.ClientVersion = clientVersion;
        this.SerialNumber = serialNumber;
        this.FromDate = fromDate;
        this.ToDate = toDate;
        this.Culture = culture;
        this.TimeZone = timeZone;
        this.Filter = filter;
        this.Scope = scope;
        this.RangeStart = rangeStart;
        this.RangeEnd = rangeEnd;
        this.Timestamp = timestamp;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx4Response", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoEx4Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ServerName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string ServerVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public System.DateTime ReportStart;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public System.DateTime ReportEnd;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public string EditionName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public string PlatformName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=6)]
    public string RegionName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=7)]
    public string BuildNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=8)]
    public System.DateTime Issued;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=9)]
    public System.DateTime Updated;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=10)]
    public System.DateTime Expires;
    
    public GetServerInfoEx4Response() {
    }
    
    public GetServerInfoEx4Response(string serverName, string serverVersion, System.DateTime reportStart, System.DateTime reportEnd, string editionName, string platformName, string regionName, string buildNumber, System.DateTime issued, System.DateTime updated, System.DateTime expires) {
        this.ServerName = serverName;
        this.ServerVersion = serverVersion;
        this.ReportStart = reportStart;
        this.ReportEnd = reportEnd;
        this.EditionName = editionName;
        this.PlatformName = platformName;
        this.RegionName = regionName;
        this.BuildNumber = buildNumber;
        this.Issued = issued;
        this.Updated = updated;
        this.Expires = expires;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx5", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoEx5Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Credentials;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Token;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Reference;
    
    public GetServerInfoEx5Request() {
    }
    
    public GetServerInfoEx5Request(LoginSettings credentials, string token, string reference) {
        this.Credentials = credentials;
        this.Token = token;
        this.Reference = reference;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx5Response", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoEx5Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ServerMessage;
    
    public GetServerInfoEx5Response() {
    }
    
    public GetServerInfoEx5Response(string serverMessage) {
        this.ServerMessage = serverMessage;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetNumberOfPortalCALs", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetNumberOfPortalCALsRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Credentials;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string PortalId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public int CalCount;
    
    public GetNumberOfPortalCALsRequest() {
    }
    
    public GetNumberOfPortalCALsRequest(LoginSettings credentials, string portalId, int calCount) {
        this.Credentials = credentials;
        this.PortalId = portalId;
        this.CalCount = calCount;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetNumberOfPortalCALsResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetNumberOfPortalCALsResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public int PortalCalCount;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Status;
    
    public GetNumberOfPortalCALsResponse() {
    }
    
    public GetNumberOfPortalCALsResponse(int portalCalCount, string status) {
        this.PortalCalCount = portalCalCount;
        this.Status = status;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateExtensionLicense", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class ActivateExtensionLicenseRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Credentials;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string LicenseKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string ProductCode;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public int SeatCount;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public int TermMonths;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public int ActivationLevel;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public string Email;
    
    public ActivateExtensionLicenseRequest() {
    }
    
    public ActivateExtensionLicenseRequest(LoginSettings credentials, string licenseKey, string productCode, int seatCount, int termMonths, int activationLevel, string email) {
        this.Credentials = credentials;
        this.LicenseKey = licenseKey;
        this.ProductCode = productCode;
        this.SeatCount = seatCount;
        this.TermMonths = termMonths;
        this.ActivationLevel = activationLevel;
        this.Email = email;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateExtensionLicenseResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class ActivateExtensionLicenseResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ActivationResult;
    
    public ActivateExtensionLicenseResponse() {
    }
    
    public ActivateExtensionLicenseResponse(string activationResult) {
        this.ActivationResult = activationResult;
    }
}
