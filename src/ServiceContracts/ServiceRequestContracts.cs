[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetDataSetSchemaResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class GetDataSetSchemaResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string SchemaName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public string Schema;

    public GetDataSetSchemaResponse()
    {
    }

    public GetDataSetSchemaResponse(string schemaName, string schema)
    {
        this.SchemaName = schemaName;
        this.Schema = schema;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetOrderStatus", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class GetOrderStatusRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Credential;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string OrderNumber;

    public GetOrderStatusRequest()
    {
    }

    public GetOrderStatusRequest(LoginSettings credential, string orderNumber)
    {
        this.Credential = credential;
        this.OrderNumber = orderNumber;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetOrderStatusResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class GetOrderStatusResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string GetOrderStatusResult;

    public GetOrderStatusResponse()
    {
    }

    public GetOrderStatusResponse(string getOrderStatusResult)
    {
        this.GetOrderStatusResult = getOrderStatusResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetRemainingActivations", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class GetRemainingActivationsRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Session;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string RequestId;

    public GetRemainingActivationsRequest()
    {
    }

    public GetRemainingActivationsRequest(LoginSettings session, string requestId)
    {
        this.Session = session;
        this.RequestId = requestId;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetRemainingActivationsResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class GetRemainingActivationsResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UtilsGetRemainingActivationsResult;

    public GetRemainingActivationsResponse()
    {
    }

    public GetRemainingActivationsResponse(string utilsGetRemainingActivationsResult)
    {
        this.UtilsGetRemainingActivationsResult = utilsGetRemainingActivationsResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "IsIllegalComputer", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class IsIllegalComputerRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UserName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public string Password;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 2)]
    public string Email;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 3)]
    public string Mobile;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 4)]
    public string VendorId;

    public IsIllegalComputerRequest()
    {
    }

    public IsIllegalComputerRequest(LoginSettings header, string userName, string password, string email, string mobile, string vendorId)
    {
        this.Header = header;
        this.UserName = userName;
        this.Password = password;
        this.Email = email;
        this.Mobile = mobile;
        this.VendorId = vendorId;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "Ping", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class PingRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    public PingRequest()
    {
    }

    public PingRequest(LoginSettings header)
    {
        this.Header = header;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "PingResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class PingResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string PingResult;

    public PingResponse()
    {
    }

    public PingResponse(string pingResult)
    {
        this.PingResult = pingResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "SubscribeToMailList", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class SubscribeToMailList
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string EmailAddress;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public bool OptIn;

    public SubscribeToMailList()
    {
    }

    public SubscribeToMailList(LoginSettings header, string emailAddress, bool optIn)
    {
        this.Header = header;
        this.EmailAddress = emailAddress;
        this.OptIn = optIn;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "SubscribeToMailListResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class SubscribeToMailListResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string SubscribeToMailListResult;

    public SubscribeToMailListResponse()
    {
    }

    public SubscribeToMailListResponse(string subscribeToMailListResult)
    {
        this.SubscribeToMailListResult = subscribeToMailListResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLoggingLevel", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UpdateLoggingLevelRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings CallerHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public int LoggingLevel;

    public UpdateLoggingLevelRequest()
    {
    }

    public UpdateLoggingLevelRequest(LoginSettings callerHeader, int loggingLevel)
    {
        this.CallerHeader = callerHeader;
        this.LoggingLevel = loggingLevel;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLoggingLevelResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UpdateLoggingLevelResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UpdateLoggingLevelResult;

    public UpdateLoggingLevelResponse()
    {
    }

    public UpdateLoggingLevelResponse(string updateLoggingLevelResult)
    {
        this.UpdateLoggingLevelResult = updateLoggingLevelResult;
    }
}
