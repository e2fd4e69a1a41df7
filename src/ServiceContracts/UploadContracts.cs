[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpgradeDatabase", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UpgradeDatabaseRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings UpgradeHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UpgradeScript;

    public UpgradeDatabaseRequest()
    {
    }

    public UpgradeDatabaseRequest(LoginSettings upgradeHeader, string upgradeScript)
    {
        this.UpgradeHeader = upgradeHeader;
        this.UpgradeScript = upgradeScript;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpgradeDatabaseResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UpgradeDatabaseResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UpgradeDatabaseResult;

    public UpgradeDatabaseResponse()
    {
    }

    public UpgradeDatabaseResponse(string upgradeDatabaseResult)
    {
        this.UpgradeDatabaseResult = upgradeDatabaseResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadAffiliates", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadAffiliatesRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings AffiliatesAuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string AffiliatesData;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public System.DateTime AffiliatesTimestamp;

    public UploadAffiliatesRequest()
    {
    }

    public UploadAffiliatesRequest(LoginSettings affiliatesAuthHeader, string affiliatesData, System.DateTime affiliatesTimestamp)
    {
        this.AffiliatesAuthHeader = affiliatesAuthHeader;
        this.AffiliatesData = affiliatesData;
        this.AffiliatesTimestamp = affiliatesTimestamp;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadAffiliatesResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadAffiliatesResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UploadAffiliatesResult;

    public UploadAffiliatesResponse()
    {
    }

    public UploadAffiliatesResponse(string uploadAffiliatesResult)
    {
        this.UploadAffiliatesResult = uploadAffiliatesResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadECommerceProviders", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadECommerceProvidersRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings ECommerceProvidersAuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string ECommerceProvidersData;

    public UploadECommerceProvidersRequest()
    {
    }

    public UploadECommerceProvidersRequest(LoginSettings eCommerceProvidersAuthHeader, string eCommerceProvidersData)
    {
        this.ECommerceProvidersAuthHeader = eCommerceProvidersAuthHeader;
        this.ECommerceProvidersData = eCommerceProvidersData;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadECommerceProvidersResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadECommerceProvidersResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UploadECommerceProvidersResult;

    public UploadECommerceProvidersResponse()
    {
    }

    public UploadECommerceProvidersResponse(string uploadECommerceProvidersResult)
    {
        this.UploadECommerceProvidersResult = uploadECommerceProvidersResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadOrganizations", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadOrganizationsRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings OrganizationsAuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string OrganizationsData;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public System.DateTime OrganizationsTimestamp;

    public UploadOrganizationsRequest()
    {
    }

    public UploadOrganizationsRequest(LoginSettings organizationsAuthHeader, string organizationsData, System.DateTime organizationsTimestamp)
    {
        this.OrganizationsAuthHeader = organizationsAuthHeader;
        this.OrganizationsData = organizationsData;
        this.OrganizationsTimestamp = organizationsTimestamp;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadOrganizationsResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadOrganizationsResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UploadOrganizationsResult;

    public UploadOrganizationsResponse()
    {
    }

    public UploadOrganizationsResponse(string uploadOrganizationsResult)
    {
        this.UploadOrganizationsResult = uploadOrganizationsResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadProducts", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadProductsRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings ProductsSession;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string Products;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public System.DateTime Timestamp;

    public UploadProductsRequest()
    {
    }

    public UploadProductsRequest(LoginSettings productsSession, string products, System.DateTime timestamp)
    {
        this.ProductsSession = productsSession;
        this.Products = products;
        this.Timestamp = timestamp;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadProductsResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadProductsResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UploadProductsResult;

    public UploadProductsResponse()
    {
    }

    public UploadProductsResponse(string uploadProductsResult)
    {
        this.UploadProductsResult = uploadProductsResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadQueries", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadQueriesRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings QueriesSession;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string Queries;

    public UploadQueriesRequest()
    {
    }

    public UploadQueriesRequest(LoginSettings queriesSession, string queries)
    {
        this.QueriesSession = queriesSession;
        this.Queries = queries;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadQueriesResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadQueriesResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UploadQueriesResult;

    public UploadQueriesResponse()
    {
    }

    public UploadQueriesResponse(string uploadQueriesResult)
    {
        this.UploadQueriesResult = uploadQueriesResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadVendors", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadVendorsRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings VendorsAuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string VendorsData;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public System.DateTime VendorsTimestamp;

    public UploadVendorsRequest()
    {
    }

    public UploadVendorsRequest(LoginSettings vendorsAuthHeader, string vendorsData, System.DateTime vendorsTimestamp)
    {
        this.VendorsAuthHeader = vendorsAuthHeader;
        this.VendorsData = vendorsData;
        this.VendorsTimestamp = vendorsTimestamp;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadVendorsResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadVendorsResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UploadVendorsResult;

    public UploadVendorsResponse()
    {
    }

    public UploadVendorsResponse(string uploadVendorsResult)
    {
        this.UploadVendorsResult = uploadVendorsResult;
    }
}
