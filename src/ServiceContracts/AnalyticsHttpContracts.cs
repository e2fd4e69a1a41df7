[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "AnalyticsAddInstallHttp", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class AnalyticsAddInstallHttp
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    public AnalyticsAddInstallHttp()
    {
    }

    public AnalyticsAddInstallHttp(LoginSettings header)
    {
        this.Header = header;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "AnalyticsAddInstallHttpResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class AnalyticsAddInstallHttpResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string AnalyticsAddInstallHttpResult;

    public AnalyticsAddInstallHttpResponse()
    {
    }

    public AnalyticsAddInstallHttpResponse(string analyticsAddInstallHttpResult)
    {
        this.AnalyticsAddInstallHttpResult = analyticsAddInstallHttpResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "AnalyticsRemoveInstallHttp", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class AnalyticsRemoveInstallHttp
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    public AnalyticsRemoveInstallHttp()
    {
    }

    public AnalyticsRemoveInstallHttp(LoginSettings header)
    {
        this.Header = header;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "AnalyticsRemoveInstallHttpResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class AnalyticsRemoveInstallHttpResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string AnalyticsRemoveInstallHttpResult;

    public AnalyticsRemoveInstallHttpResponse()
    {
    }

    public AnalyticsRemoveInstallHttpResponse(string analyticsRemoveInstallHttpResult)
    {
        this.AnalyticsRemoveInstallHttpResult = analyticsRemoveInstallHttpResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "AnalyticsUpdateInstallHttp", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class AnalyticsUpdateInstallHttp
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    public AnalyticsUpdateInstallHttp()
    {
    }

    public AnalyticsUpdateInstallHttp(LoginSettings header)
    {
        this.Header = header;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "AnalyticsUpdateInstallHttpResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class AnalyticsUpdateInstallHttpResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string AnalyticsUpdateInstallHttpResult;

    public AnalyticsUpdateInstallHttpResponse()
    {
    }

    public AnalyticsUpdateInstallHttpResponse(string analyticsUpdateInstallHttpResult)
    {
        this.AnalyticsUpdateInstallHttpResult = analyticsUpdateInstallHttpResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "AnalyticsUpdateLastAccessedDateHttp", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class AnalyticsUpdateLastAccessedDateHttp
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    public AnalyticsUpdateLastAccessedDateHttp()
    {
    }

    public AnalyticsUpdateLastAccessedDateHttp(LoginSettings header)
    {
        this.Header = header;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "AnalyticsUpdateLastAccessedDateHttpResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class AnalyticsUpdateLastAccessedDateHttpResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string AnalyticsUpdateLastAccessedDateHttpResult;

    public AnalyticsUpdateLastAccessedDateHttpResponse()
    {
    }

    public AnalyticsUpdateLastAccessedDateHttpResponse(string analyticsUpdateLastAccessedDateHttpResult)
    {
        this.AnalyticsUpdateLastAccessedDateHttpResult = analyticsUpdateLastAccessedDateHttpResult;
    }
}
