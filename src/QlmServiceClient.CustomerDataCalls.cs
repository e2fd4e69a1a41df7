public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {

    /// <summary>
    /// Hands the request unchanged to the channel that ClientBase opens for the QlmServiceSoap
    /// contract and returns that task without awaiting it. Transport and SOAP faults therefore
    /// surface only when the caller awaits. The other public lookups in this class follow the same
    /// pass-through pattern.
    /// </summary>
    public System.Threading.Tasks.Task<CustomersInfoResponse> GetCustomersInfoAsync(CustomersInfoRequest request) {
        return base.Channel.GetCustomersInfoAsync(request);
    }

    public System.Threading.Tasks.Task<CustomerInfoResponse> GetCustomerInfoAsync(CustomerInfoRequest request) {
        return base.Channel.GetCustomerInfoAsync(request);
    }

    public System.Threading.Tasks.Task<CustomerByActivationKeyResponse> GetCustomerInfoFromActivationKeyAsync(CustomerByActivationKeyRequest request) {
        return base.Channel.GetCustomerInfoFromActivationKeyAsync(request);
    }

    public System.Threading.Tasks.Task<UserDataResponse> GetUserDataAsync(UserDataRequest request) {
        return base.Channel.GetUserDataAsync(request);
    }

    public System.Threading.Tasks.Task<UserDataFromActivationLogResponse> GetUserDataFromActivationLogAsync(UserDataFromActivationLogRequest request) {
        return base.Channel.GetUserDataFromActivationLogAsync(request);
    }

    /// <summary>
    /// As an explicit interface implementation, this is callable only through a QlmServiceSoap
    /// reference. The EditorBrowsable Advanced attribute hides it from IntelliSense, so callers
    /// normally go through the WithHeader wrapper below.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SetUserDataResponse> QlmAspService.QlmServiceSoap.SetUserDataAsync(SetUserDataRequest request) {
        return base.Channel.SetUserDataAsync(request);
    }

    /// <summary>
    /// Builds the SetUserDataRequest message from its three arguments, so callers need not
    /// construct it themselves. It then dispatches through the explicit implementation above.
    /// </summary>
    public System.Threading.Tasks.Task<SetUserDataResponse> SetUserDataWithHeaderAsync(LoginSettings authHeader, string userId, string userData) {
        SetUserDataRequest inValue = new SetUserDataRequest();
        inValue.AuthHeader = authHeader;
        inValue.AuthData = userId;
        inValue.UserData = userData;
        // Casting this to the interface selects the explicit implementation. The task returned is
        // the channel's own, passed straight back.
        return ((QlmAspService.QlmServiceSoap)(this)).SetUserDataAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SetUserDataInActivationLogResponse> QlmAspService.QlmServiceSoap.SetUserDataInActivationLogAsync(SetUserDataInActivationLogRequest request) {
        return base.Channel.SetUserDataInActivationLogAsync(request);
    }

    /// <summary>
    /// Uses the same wrapper pattern as SetUserDataWithHeaderAsync and also places the activation
    /// log string into the request before dispatch.
    /// </summary>
    public System.Threading.Tasks.Task<SetUserDataInActivationLogResponse> SetUserDataInActivationLogWithHeaderAsync(LoginSettings authHeader, string userId, string userData, string activationLog) {
        SetUserDataInActivationLogRequest inValue = new SetUserDataInActivationLogRequest();
        inValue.AuthHeader = authHeader;
        inValue.UserId = userId;
        inValue.UserData = userData;
        inValue.ActivationLog = activationLog;
        return ((QlmAspService.QlmServiceSoap)(this)).SetUserDataInActivationLogAsync(inValue);
    }

    public System.Threading.Tasks.Task<GetProductPropertiesResponse> GetProductPropertiesAsync(GetProductPropertiesRequest request) {
        return base.Channel.GetProductPropertiesAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SetProductPropertiesResponse> QlmAspService.QlmServiceSoap.SetProductPropertiesAsync(SetProductPropertiesRequest request) {
        return base.Channel.SetProductPropertiesAsync(request);
    }

    /// <summary>
    /// Copies the product id and properties string into the request verbatim. This client neither
    /// checks nor parses the properties format.
    /// </summary>
    public System.Threading.Tasks.Task<SetProductPropertiesResponse> SetProductPropertiesWithHeaderAsync(LoginSettings authHeader, string productId, string properties) {
        SetProductPropertiesRequest inValue = new SetProductPropertiesRequest();
        inValue.AuthHeader = authHeader;
        inValue.ProductId = productId;
        inValue.Properties = properties;
        return ((QlmAspService.QlmServiceSoap)(this)).SetProductPropertiesAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpgradeProductPropertiesResponse> QlmAspService.QlmServiceSoap.UpgradeProductPropertiesAsync(UpgradeProductPropertiesRequest request) {
        return base.Channel.UpgradeProductPropertiesAsync(request);
    }

    /// <summary>
    /// Only the header and product id are assigned, so every other member of the request keeps its
    /// default value.
    /// </summary>
    public System.Threading.Tasks.Task<UpgradeProductPropertiesResponse> UpgradeProductPropertiesWithHeaderAsync(LoginSettings authHeader, string productId) {
        UpgradeProductPropertiesRequest inValue = new UpgradeProductPropertiesRequest();
        inValue.AuthHeader = authHeader;
        inValue.ProductId = productId;
        return ((QlmAspService.QlmServiceSoap)(this)).UpgradeProductPropertiesAsync(inValue);
    }

    /// <summary>
    /// A plain pass-through like the lookups above, so the caller builds the GetOrderRequest
    /// itself.
    /// </summary>
    public System.Threading.Tasks.Task<GetOrderResponse> GetOrderAsync(GetOrderRequest request) {
        return base.Channel.GetOrderAsync(request);
    }

    /// <summary>
    /// As an explicit implementation, this is reached only by casting the client to QlmServiceSoap
    /// and supplying a ready-built UploadEmailTemplatesRequest.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UploadEmailTemplatesResponse> QlmAspService.QlmServiceSoap.UploadEmailTemplatesAsync(UploadEmailTemplatesRequest request) {
        return base.Channel.UploadEmailTemplatesAsync(request);
    }
}
