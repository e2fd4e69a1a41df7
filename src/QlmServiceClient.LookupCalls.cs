/*
 * Passes license, order, activation-log, email-provider and activation-key lookups to the WCF
 * channel for the QlmServiceSoap contract, with warning 1591 (missing XML doc comments) turned off
 * until the end of the class. No method awaits the channel task or changes its result, so whatever
 * the channel returns or throws reaches the caller. Six parameterless "Http" methods take no
 * input, and the message-contract methods take a request object. Three key lookups also have
 * "Async2" overloads that fill in a request and send it through the explicit interface
 * implementation above them.
 */
#pragma warning disable 1591

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Passes nothing to the channel, so any input for this operation must come from something
    /// other than these arguments.
    /// </summary>
    public System.Threading.Tasks.Task GetLatestVersionHttpAsync() {
        return base.Channel.GetLatestVersionHttpAsync();
    }
    
    public System.Threading.Tasks.Task GetRecentOrdersHttpAsync() {
        return base.Channel.GetRecentOrdersHttpAsync();
    }
    
    public System.Threading.Tasks.Task GetLicensesHttpAsync() {
        return base.Channel.GetLicensesHttpAsync();
    }
    
    public System.Threading.Tasks.Task GetActivationLogHttpAsync() {
        return base.Channel.GetActivationLogHttpAsync();
    }
    
    public System.Threading.Tasks.Task GetAnalyticsInstallsHttpAsync() {
        return base.Channel.GetAnalyticsInstallsHttpAsync();
    }
    
    public System.Threading.Tasks.Task RetrieveActivationKeyHttpAsync() {
        return base.Channel.RetrieveActivationKeyHttpAsync();
    }
    
    /// <summary>
    /// Message-contract form: the caller builds the whole request, Header included, and the
    /// channel's typed response comes back unchanged.
    /// </summary>
    public System.Threading.Tasks.Task<GetActivationLogResponse> GetActivationLogAsync(GetActivationLogRequest request) {
        return base.Channel.GetActivationLogAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetActivatedSystemsResponse> GetActivatedSystemsAsync(GetActivatedSystemsRequest request) {
        return base.Channel.GetActivatedSystemsAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetGenericEmailProvidersResponse> GetGenericEmailProvidersAsync(GetGenericEmailProvidersRequest request) {
        return base.Channel.GetGenericEmailProvidersAsync(request);
    }
    
    public System.Threading.Tasks.Task<GetBannedEmailProvidersResponse> GetBannedEmailProvidersAsync(GetBannedEmailProvidersRequest request) {
        return base.Channel.GetBannedEmailProvidersAsync(request);
    }
    
    /// <summary>
    /// This explicit implementation can only be called through a QlmServiceSoap reference. The
    /// EditorBrowsable Advanced attribute can hide it from code completion, which points callers to
    /// the Async2 overload.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetActivationKeyFromOrderResponse> QlmAspService.QlmServiceSoap.GetActivationKeyFromOrderAsync(GetActivationKeyFromOrderRequest request) {
        return base.Channel.GetActivationKeyFromOrderAsync(request);
    }
    
    /// <summary>
    /// Wraps Header and OrderId into a new request. With a null Header or OrderId, the request
    /// simply carries null; nothing here checks it.
    /// </summary>
    public System.Threading.Tasks.Task<GetActivationKeyFromOrderResponse> GetActivationKeyFromOrderAsync2(LoginSettings Header, string OrderId) {
        GetActivationKeyFromOrderRequest inValue = new GetActivationKeyFromOrderRequest();
        inValue.Header = Header;
        inValue.OrderId = OrderId;
        // The cast is needed because the method above is an explicit interface member. It keeps
        // one path to the channel for both forms.
        return ((QlmAspService.QlmServiceSoap)(this)).GetActivationKeyFromOrderAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetActivationKeyFromUserDataResponse> QlmAspService.QlmServiceSoap.GetActivationKeyFromUserDataAsync(GetActivationKeyFromUserDataRequest request) {
        return base.Channel.GetActivationKeyFromUserDataAsync(request);
    }
    
    /// <summary>
    /// Same pattern as the order lookup, but it fills the UserData field instead of OrderId.
    /// </summary>
    public System.Threading.Tasks.Task<GetActivationKeyFromUserDataResponse> GetActivationKeyFromUserDataAsync2(LoginSettings Header, string UserData) {
        GetActivationKeyFromUserDataRequest inValue = new GetActivationKeyFromUserDataRequest();
        inValue.Header = Header;
        inValue.UserData = UserData;
        return ((QlmAspService.QlmServiceSoap)(this)).GetActivationKeyFromUserDataAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetActivationKeyFromLegacyKeyResponse> QlmAspService.QlmServiceSoap.GetActivationKeyFromLegacyKeyAsync(GetActivationKeyFromLegacyKeyRequest request) {
        return base.Channel.GetActivationKeyFromLegacyKeyAsync(request);
    }
    
    /// <summary>
    /// Same pattern again, with the legacy key in place of an order id. The request is built fresh
    /// on each call.
    /// </summary>
    public System.Threading.Tasks.Task<GetActivationKeyFromLegacyKeyResponse> GetActivationKeyFromLegacyKeyAsync2(LoginSettings Header, string LegacyKey) {
        GetActivationKeyFromLegacyKeyRequest inValue = new GetActivationKeyFromLegacyKeyRequest();
        inValue.Header = Header;
        inValue.LegacyKey = LegacyKey;
        return ((QlmAspService.QlmServiceSoap)(this)).GetActivationKeyFromLegacyKeyAsync(inValue);
    }
    
    /// <summary>
    /// Only an interface-typed reference can reach this lookup here, because no public overload for
    /// it appears in this class.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetLatestEligibleVersionResponse> QlmAspService.QlmServiceSoap.GetLatestEligibleVersionAsync(GetLatestEligibleVersionRequest request) {
        return base.Channel.GetLatestEligibleVersionAsync(request);
    }
}
#pragma warning restore 1591
