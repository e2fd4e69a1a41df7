#pragma warning disable 1591

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetMaintenancePlanRenewalDateByComputerKey", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetMaintenancePlanRenewalDateByComputerKeyRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ComputerKey;
    
    public GetMaintenancePlanRenewalDateByComputerKeyRequest()
    {
    }
    
    public GetMaintenancePlanRenewalDateByComputerKeyRequest(LoginSettings SessionHeader, string ComputerKey)
    {
        this.SessionHeader = SessionHeader;
        this.ComputerKey = ComputerKey;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetMaintenancePlanRenewalDateByComputerKeyResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetMaintenancePlanRenewalDateByComputerKeyResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public System.DateTime RenewalDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string ResponseMessage;
    
    public GetMaintenancePlanRenewalDateByComputerKeyResponse()
    {
    }
    
    public GetMaintenancePlanRenewalDateByComputerKeyResponse(System.DateTime RenewalDate, string ResponseMessage)
    {
        this.RenewalDate = RenewalDate;
        this.ResponseMessage = ResponseMessage;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetMaintenancePlanRenewalDate", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class SetMaintenancePlanRenewalDateRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ComputerKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public System.DateTime RenewalDate;
    
    public SetMaintenancePlanRenewalDateRequest()
    {
    }
    
    public SetMaintenancePlanRenewalDateRequest(LoginSettings SessionHeader, string ComputerKey, System.DateTime RenewalDate)
    {
        this.SessionHeader = SessionHeader;
        this.ComputerKey = ComputerKey;
        this.RenewalDate = RenewalDate;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetMaintenancePlanRenewalDateResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class SetMaintenancePlanRenewalDateResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Result;
    
    public SetMaintenancePlanRenewalDateResponse()
    {
    }
    
    public SetMaintenancePlanRenewalDateResponse(string Result)
    {
        this.Result = Result;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CancelMaintenancePlan", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class CancelMaintenancePlanRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string PlanId;
    
    public CancelMaintenancePlanRequest()
    {
    }
    
    public CancelMaintenancePlanRequest(LoginSettings SessionHeader, string PlanId)
    {
        this.SessionHeader = SessionHeader;
        this.PlanId = PlanId;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CancelMaintenancePlanResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class CancelMaintenancePlanResponse
{
    
    public CancelMaintenancePlanResponse()
    {
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CancelMaintenancePlanByFilter", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class CancelMaintenancePlanByFilterRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Filter;
    
    public CancelMaintenancePlanByFilterRequest()
    {
    }
    
    public CancelMaintenancePlanByFilterRequest(LoginSettings SessionHeader, string Filter)
    {
        this.SessionHeader = SessionHeader;
        this.Filter = Filter;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CancelMaintenancePlanByFilterResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class CancelMaintenancePlanByFilterResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Result;
    
    public CancelMaintenancePlanByFilterResponse()
    {
    }
    
    public CancelMaintenancePlanByFilterResponse(string Result)
    {
        this.Result = Result;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetSubscriptionExpiryDate", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetSubscriptionExpiryDateRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ComputerKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Region;
    
    public GetSubscriptionExpiryDateRequest()
    {
    }
    
    public GetSubscriptionExpiryDateRequest(LoginSettings SessionHeader, string ComputerKey, string Region)
    {
        this.SessionHeader = SessionHeader;
        this.ComputerKey = ComputerKey;
        this.Region = Region;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetSubscriptionExpiryDateResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetSubscriptionExpiryDateResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public System.DateTime ExpiryDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Status;
    
    public GetSubscriptionExpiryDateResponse()
    {
    }
    
    public GetSubscriptionExpiryDateResponse(System.DateTime ExpiryDate, string Status)
    {
        this.ExpiryDate = ExpiryDate;
        this.Status = Status;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadProducts", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class DownloadProductsRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Channel;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public System.DateTime LastUpdated;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public string Culture;
    
    public DownloadProductsRequest()
    {
    }
    
    public DownloadProductsRequest(LoginSettings SessionHeader, string Channel, System.DateTime LastUpdated, string Culture)
    {
        this.SessionHeader = SessionHeader;
        this.Channel = Channel;
        this.LastUpdated = LastUpdated;
        this.Culture = Culture;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadProductsResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class DownloadProductsResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public System.DateTime Timestamp;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string NextToken;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public string Locale;
    
    public DownloadProductsResponse()
    {
    }
    
    public DownloadProductsResponse(System.DateTime Timestamp, string NextToken, string Locale)
    {
        this.Timestamp = Timestamp;
        this.NextToken = NextToken;
        this.Locale = Locale;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadAffiliates", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class DownloadAffiliatesRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Channel;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public System.DateTime Since;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public string Culture;
    
    public DownloadAffiliatesRequest()
    {
    }
    
    public DownloadAffiliatesRequest(LoginSettings SessionHeader, string Channel, System.DateTime Since, string Culture)
    {
        this.SessionHeader = SessionHeader;
        this.Channel = Channel;
        this.Since = Since;
        this.Culture = Culture;
    }
}
