[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AnalyticsUpdateInstallEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsUpdateInstallExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings CallerHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string InstallKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string ProductName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public string OsName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public string AppVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
    public string Culture;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
    public string Region;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
    public string Platform;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
    public bool IsTrial;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
    public string Source;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
    public int DaysInUse;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
    public int InstallCount;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
    public string Country;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
    public string Language;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
    public string Timestamp;
    
    public AnalyticsUpdateInstallExRequest() {
    }
    
    public AnalyticsUpdateInstallExRequest(LoginSettings CallerHeader, string InstallKey, string ProductName, string OsName, string AppVersion, string Culture, string Region, string Platform, bool IsTrial, string Source, int DaysInUse, int InstallCount, string Country, string Language, string Timestamp) {
        this.CallerHeader = CallerHeader;
        this.InstallKey = InstallKey;
        this.ProductName = ProductName;
        this.OsName = OsName;
        this.AppVersion = AppVersion;
        this.Culture = Culture;
        this.Region = Region;
        this.Platform = Platform;
        this.IsTrial = IsTrial;
        this.Source = Source;
        this.DaysInUse = DaysInUse;
        this.InstallCount = InstallCount;
        this.Country = Country;
        this.Language = Language;
        this.Timestamp = Timestamp;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AnalyticsUpdateInstallExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsUpdateInstallExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string UpdateResult;
    
    public AnalyticsUpdateInstallExResponse() {
    }
    
    public AnalyticsUpdateInstallExResponse(string UpdateResult) {
        this.UpdateResult = UpdateResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="RemoveInstall", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class RemoveInstallRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings ClientHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string InstallKey;
    
    public RemoveInstallRequest() {
    }
    
    public RemoveInstallRequest(LoginSettings ClientHeader, string InstallKey) {
        this.ClientHeader = ClientHeader;
        this.InstallKey = InstallKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="RemoveInstallResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class RemoveInstallResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string RemoveResult;
    
    public RemoveInstallResponse() {
    }
    
    public RemoveInstallResponse(string RemoveResult) {
        this.RemoveResult = RemoveResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AnalyticsUpdateLastAccessedDate", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsUpdateLastAccessedDateRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings ClientHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string AccessKey;
    
    public AnalyticsUpdateLastAccessedDateRequest() {
    }
    
    public AnalyticsUpdateLastAccessedDateRequest(LoginSettings ClientHeader, string AccessKey) {
        this.ClientHeader = ClientHeader;
        this.AccessKey = AccessKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AnalyticsUpdateLastAccessedDateResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsUpdateLastAccessedDateResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string LastAccessedResult;
    
    public AnalyticsUpdateLastAccessedDateResponse() {
    }
    
    public AnalyticsUpdateLastAccessedDateResponse(string LastAccessedResult) {
        this.LastAccessedResult = LastAccessedResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AnalyticsRemoveInstall", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsRemoveInstallRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings ClientHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string InstallKey;
    
    public AnalyticsRemoveInstallRequest() {
    }
    
    public AnalyticsRemoveInstallRequest(LoginSettings ClientHeader, string InstallKey) {
        this.ClientHeader = ClientHeader;
        this.InstallKey = InstallKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AnalyticsRemoveInstallResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsRemoveInstallResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string RemoveInstallResult;
    
    public AnalyticsRemoveInstallResponse() {
    }
    
    public AnalyticsRemoveInstallResponse(string RemoveInstallResult) {
        this.RemoveInstallResult = RemoveInstallResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AnalyticsGetAllInstalls", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsGetAllInstallsRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings ClientHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string InstallFilter;
    
    public AnalyticsGetAllInstallsRequest() {
    }
    
    public AnalyticsGetAllInstallsRequest(LoginSettings ClientHeader, string InstallFilter) {
        this.ClientHeader = ClientHeader;
        this.InstallFilter = InstallFilter;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AnalyticsGetAllInstallsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsGetAllInstallsResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string InstallRecords;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string NextPageToken;
    
    public AnalyticsGetAllInstallsResponse() {
    }
    
    public AnalyticsGetAllInstallsResponse(string InstallRecords, string NextPageToken) {
        this.InstallRecords = InstallRecords;
        this.NextPageToken = NextPageToken;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AnalyticsGetInstallsByDay", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsGetInstallsByDayRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings ClientHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string StartDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string EndDate;
    
    public AnalyticsGetInstallsByDayRequest() {
    }
    
    public AnalyticsGetInstallsByDayRequest(LoginSettings ClientHeader, string StartDate, string EndDate) {
        this.ClientHeader = ClientHeader;
        this.StartDate = StartDate;
        this.EndDate = EndDate;
    }
}
