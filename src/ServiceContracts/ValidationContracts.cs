[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateDbConnection", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateDbConnectionRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings DbConnectionHeader;

    public ValidateDbConnectionRequest()
    {
    }

    public ValidateDbConnectionRequest(LoginSettings dbConnectionHeader)
    {
        this.DbConnectionHeader = dbConnectionHeader;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateDbConnectionResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateDbConnectionResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ValidateDbConnectionResult;

    public ValidateDbConnectionResponse()
    {
    }

    public ValidateDbConnectionResponse(string validateDbConnectionResult)
    {
        this.ValidateDbConnectionResult = validateDbConnectionResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateEncryption", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateEncryptionRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings EncryptionHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string EncryptionKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public string EncryptionValue;

    public ValidateEncryptionRequest()
    {
    }

    public ValidateEncryptionRequest(LoginSettings encryptionHeader, string encryptionKey, string encryptionValue)
    {
        this.EncryptionHeader = encryptionHeader;
        this.EncryptionKey = encryptionKey;
        this.EncryptionValue = encryptionValue;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateEncryptionResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateEncryptionResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ValidateEncryptionResult;

    public ValidateEncryptionResponse()
    {
    }

    public ValidateEncryptionResponse(string validateEncryptionResult)
    {
        this.ValidateEncryptionResult = validateEncryptionResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateExtensionLicense", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateExtensionLicenseRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings CallerHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ExtensionKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public string ExtensionName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 2)]
    public int MajorVersion;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 3)]
    public int MinorVersion;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 4)]
    public int BuildNumber;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 5)]
    public string ProductCode;

    public ValidateExtensionLicenseRequest()
    {
    }

    public ValidateExtensionLicenseRequest(LoginSettings callerHeader, string extensionKey, string extensionName, int majorVersion, int minorVersion, int buildNumber, string productCode)
    {
        this.CallerHeader = callerHeader;
        this.ExtensionKey = extensionKey;
        this.ExtensionName = extensionName;
        this.MajorVersion = majorVersion;
        this.MinorVersion = minorVersion;
        this.BuildNumber = buildNumber;
        this.ProductCode = productCode;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateExtensionLicenseResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateExtensionLicenseResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ValidateExtensionLicenseResult;

    public ValidateExtensionLicenseResponse()
    {
    }

    public ValidateExtensionLicenseResponse(string validateExtensionLicenseResult)
    {
        this.ValidateExtensionLicenseResult = validateExtensionLicenseResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateProductsXml", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateProductsXmlRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings ProductsXmlHeader;

    public ValidateProductsXmlRequest()
    {
    }

    public ValidateProductsXmlRequest(LoginSettings productsXmlHeader)
    {
        this.ProductsXmlHeader = productsXmlHeader;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateProductsXmlResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateProductsXmlResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ValidateProductsXmlResult;

    public ValidateProductsXmlResponse()
    {
    }

    public ValidateProductsXmlResponse(string validateProductsXmlResult)
    {
        this.ValidateProductsXmlResult = validateProductsXmlResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateQlmDll", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateQlmDllRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings DllHeader;

    public ValidateQlmDllRequest()
    {
    }

    public ValidateQlmDllRequest(LoginSettings dllHeader)
    {
        this.DllHeader = dllHeader;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateQlmDllResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateQlmDllResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ValidateQlmDllResult;

    public ValidateQlmDllResponse()
    {
    }

    public ValidateQlmDllResponse(string validateQlmDllResult)
    {
        this.ValidateQlmDllResult = validateQlmDllResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateQlmProviders", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateQlmProvidersRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings ProvidersHeader;

    public ValidateQlmProvidersRequest()
    {
    }

    public ValidateQlmProvidersRequest(LoginSettings providersHeader)
    {
        this.ProvidersHeader = providersHeader;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ValidateQlmProvidersResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class ValidateQlmProvidersResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ValidateQlmProvidersResult;

    public ValidateQlmProvidersResponse()
    {
    }

    public ValidateQlmProvidersResponse(string validateQlmProvidersResult)
    {
        this.ValidateQlmProvidersResult = validateQlmProvidersResult;
    }
}
