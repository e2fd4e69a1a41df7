[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "DownloadServerProperties", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class DownloadServerPropertiesRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string Filter;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public string Properties;

    public DownloadServerPropertiesRequest()
    {
    }

    public DownloadServerPropertiesRequest(LoginSettings header, string filter, string properties)
    {
        this.Header = header;
        this.Filter = filter;
        this.Properties = properties;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "DownloadServerPropertiesResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class DownloadServerPropertiesResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string Status;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public string Properties;

    public DownloadServerPropertiesResponse()
    {
    }

    public DownloadServerPropertiesResponse(string status, string properties)
    {
        this.Status = status;
        this.Properties = properties;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "SetServerProperties", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class SetServerPropertiesRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings SetPropertiesSession;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string Properties;

    public SetServerPropertiesRequest()
    {
    }

    public SetServerPropertiesRequest(LoginSettings setPropertiesSession, string properties)
    {
        this.SetPropertiesSession = setPropertiesSession;
        this.Properties = properties;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "SetServerPropertiesResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class SetServerPropertiesResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string SetServerPropertiesResult;

    public SetServerPropertiesResponse()
    {
    }

    public SetServerPropertiesResponse(string setServerPropertiesResult)
    {
        this.SetServerPropertiesResult = setServerPropertiesResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "SetServerProperty", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class SetServerPropertyRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings SessionHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string PropertyName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public string PropertyValue;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 2)]
    public string ServerName;

    public SetServerPropertyRequest()
    {
    }

    public SetServerPropertyRequest(LoginSettings sessionHeader, string propertyName, string propertyValue, string serverName)
    {
        this.SessionHeader = sessionHeader;
        this.PropertyName = propertyName;
        this.PropertyValue = propertyValue;
        this.ServerName = serverName;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "SetServerPropertyResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class SetServerPropertyResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string SetServerPropertyResult;

    public SetServerPropertyResponse()
    {
    }

    public SetServerPropertyResponse(string setServerPropertyResult)
    {
        this.SetServerPropertyResult = setServerPropertyResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadServerProperties", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadServerPropertiesRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings UploadPropertiesSession;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string Properties;

    public UploadServerPropertiesRequest()
    {
    }

    public UploadServerPropertiesRequest(LoginSettings uploadPropertiesSession, string properties)
    {
        this.UploadPropertiesSession = uploadPropertiesSession;
        this.Properties = properties;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadServerPropertiesResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadServerPropertiesResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UploadServerPropertiesResult;

    public UploadServerPropertiesResponse()
    {
    }

    public UploadServerPropertiesResponse(string uploadServerPropertiesResult)
    {
        this.UploadServerPropertiesResult = uploadServerPropertiesResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadServerPropertiesEx", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadServerPropertiesExRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings UploadPropertiesExSession;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string Properties;

    public UploadServerPropertiesExRequest()
    {
    }

    public UploadServerPropertiesExRequest(LoginSettings uploadPropertiesExSession, string properties)
    {
        this.UploadPropertiesExSession = uploadPropertiesExSession;
        this.Properties = properties;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadServerPropertiesExResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadServerPropertiesExResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UploadServerPropertiesExResult;

    public UploadServerPropertiesExResponse()
    {
    }

    public UploadServerPropertiesExResponse(string uploadServerPropertiesExResult)
    {
        this.UploadServerPropertiesExResult = uploadServerPropertiesExResult;
    }
}
