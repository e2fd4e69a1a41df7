using System.Diagnostics;
using System.ServiceModel;
using System.ComponentModel;
using System.CodeDom.Compiler;

[MessageContractAttribute(WrapperName="UpdateOrganizationContactsResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class UpdateOrganizationContactsResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ResponseText;
    
    public UpdateOrganizationContactsResponse() {
    }
    
    public UpdateOrganizationContactsResponse(string ResponseText) {
        this.ResponseText = ResponseText;
    }
}

[MessageContractAttribute(WrapperName="DownloadUserAccounts", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class DownloadUserAccountsRequest {
    
    [MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings Session;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string AccountFilter;
    
    public DownloadUserAccountsRequest() {
    }
    
    public DownloadUserAccountsRequest(LoginSettings Session, string AccountFilter) {
        this.Session = Session;
        this.AccountFilter = AccountFilter;
    }
}

[MessageContractAttribute(WrapperName="DownloadUserAccountsResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class DownloadUserAccountsResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string Accounts;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string Message;
    
    public DownloadUserAccountsResponse() {
    }
    
    public DownloadUserAccountsResponse(string Accounts, string Message) {
        this.Accounts = Accounts;
        this.Message = Message;
    }
}

[MessageContractAttribute(WrapperName="DownloadQueries", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class DownloadQueriesRequest {
    
    [MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings Session;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string QueryFilter;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string Folder;
    
    public DownloadQueriesRequest() {
    }
    
    public DownloadQueriesRequest(LoginSettings Session, string QueryFilter, string Folder) {
        this.Session = Session;
        this.QueryFilter = QueryFilter;
        this.Folder = Folder;
    }
}

[MessageContractAttribute(WrapperName="DownloadQueriesResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class DownloadQueriesResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string QueryList;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string Status;
    
    public DownloadQueriesResponse() {
    }
    
    public DownloadQueriesResponse(string QueryList, string Status) {
        this.QueryList = QueryList;
        this.Status = Status;
    }
}

[MessageContractAttribute(WrapperName="DownloadQueriesEx", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class DownloadQueriesExRequest {
    
    [MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings Session;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string QueryFilter;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public System.DateTime SinceDate;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string Folder;
    
    public DownloadQueriesExRequest() {
    }
    
    public DownloadQueriesExRequest(LoginSettings Session, string QueryFilter, System.DateTime SinceDate, string Folder) {
        this.Session = Session;
        this.QueryFilter = QueryFilter;
        this.SinceDate = SinceDate;
        this.Folder = Folder;
    }
}

[MessageContractAttribute(WrapperName="DownloadQueriesExResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class DownloadQueriesExResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public System.DateTime LastUpdated;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string QueryList;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string Status;
    
    public DownloadQueriesExResponse() {
    }
    
    public DownloadQueriesExResponse(System.DateTime LastUpdated, string QueryList, string Status) {
        this.LastUpdated = LastUpdated;
        this.QueryList = QueryList;
        this.Status = Status;
    }
}

[MessageContractAttribute(WrapperName="GetVendorID", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class GetVendorIDRequest {
    
    [MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings Session;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string VendorKey;
    
    public GetVendorIDRequest() {
    }
    
    public GetVendorIDRequest(LoginSettings Session, string VendorKey) {
        this.Session = Session;
        this.VendorKey = VendorKey;
    }
}

[MessageContractAttribute(WrapperName="GetVendorIDResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class GetVendorIDResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string VendorId;
    
    public GetVendorIDResponse() {
    }
    
    public GetVendorIDResponse(string VendorId) {
        this.VendorId = VendorId;
    }
}

[MessageContractAttribute(WrapperName="GetServerProperty", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class GetServerPropertyRequest {
    
    [MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings Session;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string PropertyName;
    
    public GetServerPropertyRequest() {
    }
    
    public GetServerPropertyRequest(LoginSettings Session, string PropertyName) {
        this.Session = Session;
        this.PropertyName = PropertyName;
    }
}

[MessageContractAttribute(WrapperName="GetServerPropertyResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class GetServerPropertyResponse {
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string PropertyValue;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string Status;
    
    public GetServerPropertyResponse() {
    }
    
    public GetServerPropertyResponse(string PropertyValue, string Status) {
        this.PropertyValue = PropertyValue;
        this.Status = Status;
    }
}

[MessageContractAttribute(WrapperName="GetServerPropertyEx", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
[DebuggerStepThroughAttribute()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public class GetServerPropertyExRequest {
    
    [MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings Session;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string PropertyName;
    
    [MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string Scope;
    
    public GetServerPropertyExRequest() {
    }
    
    public GetServerPropertyExRequest(LoginSettings Session, string PropertyName, string Scope) {
        this.Session = Session;
        this.PropertyName = PropertyName;
        this.Scope = Scope;
    }
}
