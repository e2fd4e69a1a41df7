public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Returns the channel's task directly, so the response and any service fault come from the
    /// proxy built by ClientBase, with no local processing. The other schema calls below follow the
    /// same pattern.
    /// </summary>
    public System.Threading.Tasks.Task<ActivationLogSchemaResponse> GetActivationLogSchemaAsync(ActivationLogSchemaRequest request) {
        return base.Channel.GetActivationLogSchemaAsync(request);
    }
    
    public System.Threading.Tasks.Task<AuditTrailSchemaResponse> GetAuditTrailSchemaAsync(AuditTrailSchemaRequest request) {
        return base.Channel.GetAuditTrailSchemaAsync(request);
    }
    
    public System.Threading.Tasks.Task<LicenseHistoryInfoSchemaResponse> GetLicenseHistoryInfoSchemaAsync(LicenseHistoryInfoSchemaRequest request) {
        return base.Channel.GetLicenseHistoryInfoSchemaAsync(request);
    }
    
    public System.Threading.Tasks.Task<IllegalComputersSchemaResponse> GetIllegalComputersSchemaAsync(IllegalComputersSchemaRequest request) {
        return base.Channel.GetIllegalComputersSchemaAsync(request);
    }
    
    public System.Threading.Tasks.Task<AnalyticsInstallsSchemaResponse> GetAnalyticsInstallsSchemaAsync(AnalyticsInstallsSchemaRequest request) {
        return base.Channel.GetAnalyticsInstallsSchemaAsync(request);
    }
    
    /// <summary>
    /// The request type is DataSetSchemaRequest and the response type is GetDataSetSchemaResponse;
    /// the call is still a plain pass-through to the channel.
    /// </summary>
    public System.Threading.Tasks.Task<GetDataSetSchemaResponse> GetDataSetSchemaAsync(DataSetSchemaRequest request) {
        return base.Channel.GetDataSetSchemaAsync(request);
    }

    /// <summary>
    /// This is an explicit interface implementation, so it can only be reached through a
    /// QlmServiceSoap reference. The Advanced browsable state hides it from ordinary IntelliSense
    /// listings, leaving the LoginSettings overload below as the visible entry point.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ValidateDbConnectionResponse> QlmAspService.QlmServiceSoap.ValidateDbConnectionAsync(ValidateDbConnectionRequest request) {
        return base.Channel.ValidateDbConnectionAsync(request);
    }
    
    /// <summary>
    /// Wraps the single header into a fresh request object and nothing else. The cast to the
    /// interface is required because the request-taking member is explicit; without the cast, this
    /// call would not resolve to it. A null header is copied into the request as is.
    /// </summary>
    public System.Threading.Tasks.Task<ValidateDbConnectionResponse> ValidateDbConnectionAsync(LoginSettings dbConnectionHeader) {
        ValidateDbConnectionRequest request = new ValidateDbConnectionRequest();
        request.DbConnectionHeader = dbConnectionHeader;
        return ((QlmAspService.QlmServiceSoap)(this)).ValidateDbConnectionAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ValidateQlmDllResponse> QlmAspService.QlmServiceSoap.ValidateQlmDllAsync(ValidateQlmDllRequest request) {
        return base.Channel.ValidateQlmDllAsync(request);
    }
    
    /// <summary>
    /// Same wrapping pattern as the database check, but the header goes into the DllHeader property
    /// instead.
    /// </summary>
    public System.Threading.Tasks.Task<ValidateQlmDllResponse> ValidateQlmDllAsync(LoginSettings dllHeader) {
        ValidateQlmDllRequest request = new ValidateQlmDllRequest();
        request.DllHeader = dllHeader;
        return ((QlmAspService.QlmServiceSoap)(this)).ValidateQlmDllAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ValidateProductsXmlResponse> QlmAspService.QlmServiceSoap.ValidateProductsXmlAsync(ValidateProductsXmlRequest request) {
        return base.Channel.ValidateProductsXmlAsync(request);
    }
    
    /// <summary>
    /// The header is stored in ProductsXmlHeader before dispatch through the explicit interface
    /// member.
    /// </summary>
    public System.Threading.Tasks.Task<ValidateProductsXmlResponse> ValidateProductsXmlAsync(LoginSettings productsXmlHeader) {
        ValidateProductsXmlRequest request = new ValidateProductsXmlRequest();
        request.ProductsXmlHeader = productsXmlHeader;
        return ((QlmAspService.QlmServiceSoap)(this)).ValidateProductsXmlAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ValidateQlmProvidersResponse> QlmAspService.QlmServiceSoap.ValidateQlmProvidersAsync(ValidateQlmProvidersRequest request) {
        return base.Channel.ValidateQlmProvidersAsync(request);
    }
    
    /// <summary>
    /// The header is assigned to ProvidersHeader; each Validate operation uses its own header
    /// property name, so the assignment must match the request type.
    /// </summary>
    public System.Threading.Tasks.Task<ValidateQlmProvidersResponse> ValidateQlmProvidersAsync(LoginSettings providersHeader) {
        ValidateQlmProvidersRequest request = new ValidateQlmProvidersRequest();
        request.ProvidersHeader = providersHeader;
        return ((QlmAspService.QlmServiceSoap)(this)).ValidateQlmProvidersAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ValidateEncryptionResponse> QlmAspService.QlmServiceSoap.ValidateEncryptionAsync(ValidateEncryptionRequest request) {
        return base.Channel.ValidateEncryptionAsync(request);
    }
    
    /// <summary>
    /// Unlike the other Validate wrappers, this one also carries a key and a value. Both strings
    /// are assigned unchanged, so empty or null values go to the service exactly as given.
    /// </summary>
    public System.Threading.Tasks.Task<ValidateEncryptionResponse> ValidateEncryptionAsync(LoginSettings encryptionHeader, string encryptionKey, string encryptionValue) {
        ValidateEncryptionRequest request = new ValidateEncryptionRequest();
        request.EncryptionHeader = encryptionHeader;
        request.EncryptionKey = encryptionKey;
        request.EncryptionValue = encryptionValue;
        return ((QlmAspService.QlmServiceSoap)(this)).ValidateEncryptionAsync(request);
    }
}
