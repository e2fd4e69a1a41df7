#pragma warning disable 1591

using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.ServiceModel;


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadAffiliatesResponse", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class DownloadAffiliatesResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="lastUpdated", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public System.DateTime Date;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="xAffiliates", Namespace="http://www.license-service.example/qlmweb", Order=1)]
    public string Domain;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="jsonAffiliates", Namespace="http://www.license-service.example/qlmweb", Order=2)]
    public string Region;
    
    public DownloadAffiliatesResponse() {
    }
    
    public DownloadAffiliatesResponse(System.DateTime lastUpdated, string xAffiliates, string jsonAffiliates) {
        this.Date = lastUpdated;
        this.Domain = xAffiliates;
        this.Region = jsonAffiliates;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetUserGroup", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class GetUserGroupRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Name="AuthHeader", Namespace="http://www.license-service.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="AffCode", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public string UserId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="OrgUniqueID", Namespace="http://www.license-service.example/qlmweb", Order=1)]
    public string GroupName;
    
    public GetUserGroupRequest() {
    }
    
    public GetUserGroupRequest(LoginSettings AuthHeader, string AffCode, string OrgUniqueID) {
        this.Header = AuthHeader;
        this.UserId = AffCode;
        this.GroupName = OrgUniqueID;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetUserGroupResponse", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class GetUserGroupResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUserGroupResult", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public string Result;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="SqlResponse", Namespace="http://www.license-service.example/qlmweb", Order=1)]
    public string Message;
    
    public GetUserGroupResponse() {
    }
    
    public GetUserGroupResponse(string GetUserGroupResult, string SqlResponse) {
        this.Result = GetUserGroupResult;
        this.Message = SqlResponse;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadOrganizations", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class DownloadOrganizationsRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Name="AuthHeader", Namespace="http://www.license-service.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="affiliateCode", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public string Organization;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="afterThisDate", Namespace="http://www.license-service.example/qlmweb", Order=1)]
    public System.DateTime Timestamp;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="orgUniqueID", Namespace="http://www.license-service.example/qlmweb", Order=2)]
    public string Location;
    
    public DownloadOrganizationsRequest() {
    }
    
    public DownloadOrganizationsRequest(LoginSettings AuthHeader, string affiliateCode, System.DateTime afterThisDate, string orgUniqueID) {
        this.Header = AuthHeader;
        this.Organization = affiliateCode;
        this.Timestamp = afterThisDate;
        this.Location = orgUniqueID;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadOrganizationsResponse", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class DownloadOrganizationsResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="lastUpdated", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public System.DateTime Date;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="xOrganizations", Namespace="http://www.license-service.example/qlmweb", Order=1)]
    public string Organization;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="jsonOrganizations", Namespace="http://www.license-service.example/qlmweb", Order=2)]
    public string Location;
    
    public DownloadOrganizationsResponse() {
    }
    
    public DownloadOrganizationsResponse(System.DateTime lastUpdated, string xOrganizations, string jsonOrganizations) {
        this.Date = lastUpdated;
        this.Organization = xOrganizations;
        this.Location = jsonOrganizations;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizations", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class GetOrganizationsRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Name="AuthHeader", Namespace="http://www.license-service.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="affiliateCode", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public string Filter;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="orgUniqueID", Namespace="http://www.license-service.example/qlmweb", Order=1)]
    public string Region;
    
    public GetOrganizationsRequest() {
    }
    
    public GetOrganizationsRequest(LoginSettings AuthHeader, string affiliateCode, string orgUniqueID) {
        this.Header = AuthHeader;
        this.Filter = affiliateCode;
        this.Region = orgUniqueID;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationsResponse", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class GetOrganizationsResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="GetOrganizationsResult", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public string Result;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="SqlResponse", Namespace="http://www.license-service.example/qlmweb", Order=1)]
    public string Message;
    
    public GetOrganizationsResponse() {
    }
    
    public GetOrganizationsResponse(string GetOrganizationsResult, string SqlResponse) {
        this.Result = GetOrganizationsResult;
        this.Message = SqlResponse;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateCustomersOrganizationByDomain", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class UpdateCustomersOrganizationByDomainRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Name="AuthHeader", Namespace="http://www.license-service.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="affiliateCode", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public string Domain;
    
    public UpdateCustomersOrganizationByDomainRequest() {
    }
    
    public UpdateCustomersOrganizationByDomainRequest(LoginSettings AuthHeader, string affiliateCode) {
        this.Header = AuthHeader;
        this.Domain = affiliateCode;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateCustomersOrganizationByDomainResponse", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class UpdateCustomersOrganizationByDomainResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateCustomersOrganizationByDomainResult", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public string Result;
    
    public UpdateCustomersOrganizationByDomainResponse() {
    }
    
    public UpdateCustomersOrganizationByDomainResponse(string UpdateCustomersOrganizationByDomainResult) {
        this.Result = UpdateCustomersOrganizationByDomainResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateCustomerOrganization", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class UpdateCustomerOrganizationRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Name="AuthHeader", Namespace="http://www.license-service.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="affiliateCode", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public string Organization;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="orgUniqueID", Namespace="http://www.license-service.example/qlmweb", Order=1)]
    public string Region;
    
    public UpdateCustomerOrganizationRequest() {
    }
    
    public UpdateCustomerOrganizationRequest(LoginSettings AuthHeader, string affiliateCode, string orgUniqueID) {
        this.Header = AuthHeader;
        this.Organization = affiliateCode;
        this.Region = orgUniqueID;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateCustomerOrganizationResponse", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class UpdateCustomerOrganizationResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateCustomerOrganizationResult", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public string Result;
    
    public UpdateCustomerOrganizationResponse() {
    }
    
    public UpdateCustomerOrganizationResponse(string UpdateCustomerOrganizationResult) {
        this.Result = UpdateCustomerOrganizationResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateOrganizationContacts", WrapperNamespace="http://www.license-service.example/qlmweb", IsWrapped=true)]
public class UpdateOrganizationContactsRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Name="AuthHeader", Namespace="http://www.license-service.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="affiliateCode", Namespace="http://www.license-service.example/qlmweb", Order=0)]
    public string Contact;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="principalContactID", Namespace="http://www.license-service.example/qlmweb", Order=1)]
    public int ContactType;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="agentContactID", Namespace="http://www.license-service.example/qlmweb", Order=2)]
    public int Priority;
    
    public UpdateOrganizationContactsRequest() {
    }
    
    public UpdateOrganizationContactsRequest(LoginSettings AuthHeader, string affiliateCode, int principalContactID, int agentContactID) {
        this.Header = AuthHeader;
        this.Contact = affiliateCode;
        this.ContactType = principalContactID;
        this.Priority = agentContactID;
    }
}

#pragma warning restore 1591
