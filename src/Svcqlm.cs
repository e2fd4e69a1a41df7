[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsInfo", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsInfoRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string StartDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string EndDate;

    public AnalyticsInfoRequest()
    {
    }

    public AnalyticsInfoRequest(LoginSettings Header, string StartDate, string EndDate)
    {
        this.Header = Header;
        this.StartDate = StartDate;
        this.EndDate = EndDate;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsInfoResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsInfoResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public LicenseRecord AnalyticsResult;

    public AnalyticsInfoResponse()
    {
    }

    public AnalyticsInfoResponse(LicenseRecord AnalyticsResult)
    {
        this.AnalyticsResult = AnalyticsResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomersInfo", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class CustomersInfoRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string SearchKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string StartDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public string EndDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public string Filter;

    public CustomersInfoRequest()
    {
    }

    public CustomersInfoRequest(LoginSettings Header, string SearchKey, string StartDate, string EndDate, string Filter)
    {
        this.Header = Header;
        this.SearchKey = SearchKey;
        this.StartDate = StartDate;
        this.EndDate = EndDate;
        this.Filter = Filter;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomersInfoResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class CustomersInfoResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string CustomerName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string CustomerEmail;

    public CustomersInfoResponse()
    {
    }

    public CustomersInfoResponse(string CustomerName, string CustomerEmail)
    {
        this.CustomerName = CustomerName;
        this.CustomerEmail = CustomerEmail;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomerInfo", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class CustomerInfoRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string CustomerId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string FirstName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public string LastName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public string Email;

    public CustomerInfoRequest()
    {
    }

    public CustomerInfoRequest(LoginSettings Header, string CustomerId, string FirstName, string LastName, string Email)
    {
        this.Header = Header;
        this.CustomerId = CustomerId;
        this.FirstName = FirstName;
        this.LastName = LastName;
        this.Email = Email;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomerInfoResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class CustomerInfoResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string CustomerName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string CustomerEmail;

    public CustomerInfoResponse()
    {
    }

    public CustomerInfoResponse(string CustomerName, string CustomerEmail)
    {
        this.CustomerName = CustomerName;
        this.CustomerEmail = CustomerEmail;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomerInfoFromActivationKey", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class CustomerByActivationKeyRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ActivationKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string ProductCode;

    public CustomerByActivationKeyRequest()
    {
    }

    public CustomerByActivationKeyRequest(LoginSettings Header, string ActivationKey, string ProductCode)
    {
        this.Header = Header;
        this.ActivationKey = ActivationKey;
        this.ProductCode = ProductCode;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomerInfoFromActivationKeyResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class CustomerByActivationKeyResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string CustomerName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string CustomerEmail;

    public CustomerByActivationKeyResponse()
    {
    }

    public CustomerByActivationKeyResponse(string CustomerName, string CustomerEmail)
    {
        this.CustomerName = CustomerName;
        this.CustomerEmail = CustomerEmail;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetUserData", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class UserDataRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string UserId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string UserName;

    public UserDataRequest()
    {
    }

    public UserDataRequest(LoginSettings Header, string UserId, string UserName)
    {
        this.Header = Header;
        this.UserId = UserId;
        this.UserName = UserName;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetUserDataResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class UserDataResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string UserName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string UserEmail;

    public UserDataResponse()
    {
    }

    public UserDataResponse(string UserName, string UserEmail)
    {
        this.UserName = UserName;
        this.UserEmail = UserEmail;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetUserDataFromActivationLog", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class UserDataFromActivationLogRequest
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string UserId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string UserName;

    public UserDataFromActivationLogRequest()
    {
    }

    public UserDataFromActivationLogRequest(string UserId, string UserName)
    {
        this.UserId = UserId;
        this.UserName = UserName;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetUserDataFromActivationLogResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class UserDataFromActivationLogResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string UserName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string UserEmail;

    public UserDataFromActivationLogResponse()
    {
    }

    public UserDataFromActivationLogResponse(string UserName, string UserEmail)
    {
        this.UserName = UserName;
        this.UserEmail = UserEmail;
    }
}
