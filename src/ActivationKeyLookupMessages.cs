#pragma warning disable 1591

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetGenericEmailProviders", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetGenericEmailProvidersRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string[] Names;

    public GetGenericEmailProvidersRequest()
    {
    }

    public GetGenericEmailProvidersRequest(LoginSettings header, string[] names)
    {
        this.Header = header;
        this.Names = names;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetGenericEmailProvidersResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetGenericEmailProvidersResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string[] Providers;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string Source;

    public GetGenericEmailProvidersResponse()
    {
    }

    public GetGenericEmailProvidersResponse(string[] providers, string source)
    {
        this.Providers = providers;
        this.Source = source;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetBannedEmailProviders", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetBannedEmailProvidersRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string[] Names;

    public GetBannedEmailProvidersRequest()
    {
    }

    public GetBannedEmailProvidersRequest(LoginSettings header, string[] names)
    {
        this.Header = header;
        this.Names = names;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetBannedEmailProvidersResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetBannedEmailProvidersResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string[] Providers;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string Source;

    public GetBannedEmailProvidersResponse()
    {
    }

    public GetBannedEmailProvidersResponse(string[] providers, string source)
    {
        this.Providers = providers;
        this.Source = source;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationKeyFromOrder", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetActivationKeyFromOrderRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string OrderId;

    public GetActivationKeyFromOrderRequest()
    {
    }

    public GetActivationKeyFromOrderRequest(LoginSettings header, string orderId)
    {
        this.Header = header;
        this.OrderId = orderId;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationKeyFromOrderResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetActivationKeyFromOrderResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ActivationKey;

    public GetActivationKeyFromOrderResponse()
    {
    }

    public GetActivationKeyFromOrderResponse(string activationKey)
    {
        this.ActivationKey = activationKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationKeyFromUserData", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetActivationKeyFromUserDataRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string UserData;

    public GetActivationKeyFromUserDataRequest()
    {
    }

    public GetActivationKeyFromUserDataRequest(LoginSettings header, string userData)
    {
        this.Header = header;
        this.UserData = userData;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationKeyFromUserDataResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetActivationKeyFromUserDataResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ActivationKey;

    public GetActivationKeyFromUserDataResponse()
    {
    }

    public GetActivationKeyFromUserDataResponse(string activationKey)
    {
        this.ActivationKey = activationKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationKeyFromLegacyKey", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetActivationKeyFromLegacyKeyRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string LegacyKey;

    public GetActivationKeyFromLegacyKeyRequest()
    {
    }

    public GetActivationKeyFromLegacyKeyRequest(LoginSettings header, string legacyKey)
    {
        this.Header = header;
        this.LegacyKey = legacyKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationKeyFromLegacyKeyResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetActivationKeyFromLegacyKeyResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ActivationKey;

    public GetActivationKeyFromLegacyKeyResponse()
    {
    }

    public GetActivationKeyFromLegacyKeyResponse(string activationKey)
    {
        this.ActivationKey = activationKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestEligibleVersion", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetLatestEligibleVersionRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ProductCode;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string Channel;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public int MajorVersion;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public int MinorVersion;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
    public int BuildNumber;

    public GetLatestEligibleVersionRequest()
    {
    }

    public GetLatestEligibleVersionRequest(LoginSettings header, string productCode, string channel, int majorVersion, int minorVersion, int buildNumber)
    {
        this.Header = header;
        this.ProductCode = productCode;
        this.Channel = channel;
        this.MajorVersion = majorVersion;
        this.MinorVersion = minorVersion;
        this.BuildNumber = buildNumber;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestEligibleVersionResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class GetLatestEligibleVersionResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string Version;

    public GetLatestEligibleVersionResponse()
    {
    }

    public GetLatestEligibleVersionResponse(string version)
    {
        this.Version = version;
    }
}

#pragma warning restore 1591
