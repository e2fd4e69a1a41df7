public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Copies each argument unchanged into a new request message, with no checks, and passes it to
    /// the explicit interface member below. The channel's task is returned without awaiting, so the
    /// caller awaits the service reply.
    /// </summary>
    public System.Threading.Tasks.Task<ActivateKeyByAuthorizationCodeEx2Response> ActivateKeyByAuthorizationCodeEx2Async(LoginSettings header, string authorizationCode, string productName, string contactEmail, int productId, int licenseCount, int licenseType, string machineId, string sessionId, string clientAddress, int expiryDays, string culture, string notes, bool isTrial) {
        ActivateKeyByAuthorizationCodeEx2Request inValue = new ActivateKeyByAuthorizationCodeEx2Request();
        inValue.Header = header;
        inValue.AuthorizationCode = authorizationCode;
        inValue.ProductName = productName;
        inValue.ContactEmail = contactEmail;
        inValue.ProductId = productId;
        inValue.LicenseCount = licenseCount;
        inValue.LicenseType = licenseType;
        inValue.MachineId = machineId;
        inValue.SessionId = sessionId;
        inValue.ClientAddress = clientAddress;
        inValue.ExpiryDays = expiryDays;
        inValue.Culture = culture;
        inValue.Notes = notes;
        inValue.IsTrial = isTrial;
        // The cast is needed because the interface member is implemented explicitly and cannot be
        // called through the class type. It routes the request to the explicit member, which
        // forwards it to the channel.
        return ((QlmAspService.QlmServiceSoap)(this)).ActivateKeyByAuthorizationCodeEx2Async(inValue);
    }
    
    /// <summary>
    /// EditorBrowsable Advanced hides this message-level overload from default IntelliSense, so
    /// callers see the flat-argument wrapper instead. Each explicit member in this class follows
    /// the same pattern.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivateKeyByBasicAuthenticationResponse> QlmAspService.QlmServiceSoap.ActivateKeyByBasicAuthenticationAsync(ActivateKeyByBasicAuthenticationRequest request) {
        // Channel is the typed proxy that ClientBase builds from the endpoint configuration. The
        // request object is serialized as the SOAP message for this operation.
        return base.Channel.ActivateKeyByBasicAuthenticationAsync(request);
    }
    
    /// <summary>
    /// Same flow as ActivateKeyByAuthorizationCodeEx2Async but authenticates with a user name and password instead of an
    /// authorization code. The password is placed in the request as given, so the binding's
    /// transport decides how it travels.
    /// </summary>
    public System.Threading.Tasks.Task<ActivateKeyByBasicAuthenticationResponse> ActivateKeyWithCredentials(LoginSettings header, string userName, string password, string applicationName, string edition, int productId, int licenseCount, int licenseType, string sessionId, string clientAddress, string culture, int expiryDays, string notes, bool isTrial) {
        // Unlike the authorization-code request, this one carries ApplicationName and Edition and
        // has no ProductName, ContactEmail or MachineId. Culture is taken before expiryDays in
        // this signature, so callers must match argument order with care.
        ActivateKeyByBasicAuthenticationRequest inValue = new ActivateKeyByBasicAuthenticationRequest();
        inValue.Header = header;
        inValue.UserName = userName;
        inValue.Password = password;
        inValue.ApplicationName = applicationName;
        inValue.Edition = edition;
        inValue.ProductId = productId;
        inValue.LicenseCount = licenseCount;
        inValue.LicenseType = licenseType;
        inValue.SessionId = sessionId;
        inValue.ClientAddress = clientAddress;
        inValue.Culture = culture;
        inValue.ExpiryDays = expiryDays;
        inValue.Notes = notes;
        inValue.IsTrial = isTrial;
        return ((QlmAspService.QlmServiceSoap)(this)).ActivateKeyByBasicAuthenticationAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AuthenticateUserResponse> QlmAspService.QlmServiceSoap.AuthenticateUserAsync(AuthenticateUserRequest request) {
        return base.Channel.AuthenticateUserAsync(request);
    }
    
    /// <summary>
    /// Sends only the header and the two credential strings to the AuthenticateUser operation. The
    /// returned task carries the service's response object, which the caller must inspect.
    /// </summary>
    public System.Threading.Tasks.Task<AuthenticateUserResponse> LoginUserAsync(LoginSettings header, string userName, string password) {
        AuthenticateUserRequest inValue = new AuthenticateUserRequest();
        inValue.Header = header;
        inValue.UserName = userName;
        inValue.Password = password;
        return ((QlmAspService.QlmServiceSoap)(this)).AuthenticateUserAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IsLicenseKeyValidResponse> QlmAspService.QlmServiceSoap.IsLicenseKeyValidAsync(IsLicenseKeyValidRequest request) {
        return base.Channel.IsLicenseKeyValidAsync(request);
    }
    
    /// <summary>
    /// Despite lacking the Async suffix, this returns a pending Task, so the caller must await it
    /// to get the validity result. Only the key and header are sent.
    /// </summary>
    public System.Threading.Tasks.Task<IsLicenseKeyValidResponse> CheckLicenseKey(LoginSettings header, string licenseKey) {
        IsLicenseKeyValidRequest inValue = new IsLicenseKeyValidRequest();
        inValue.Header = header;
        inValue.LicenseKey = licenseKey;
        return ((QlmAspService.QlmServiceSoap)(this)).IsLicenseKeyValidAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IsLicenseKeyActivatedResponse> QlmAspService.QlmServiceSoap.IsLicenseKeyActivatedAsync(IsLicenseKeyActivatedRequest request) {
        return base.Channel.IsLicenseKeyActivatedAsync(request);
    }
    
    /// <summary>
    /// Adds ProductCode to the key, so the activation check is scoped to that product code rather
    /// than to the key alone.
    /// </summary>
    public System.Threading.Tasks.Task<IsLicenseKeyActivatedResponse> CheckLicenseKeyActivated(LoginSettings header, string licenseKey, string productCode) {
        IsLicenseKeyActivatedRequest inValue = new IsLicenseKeyActivatedRequest();
        inValue.Header = header;
        inValue.LicenseKey = licenseKey;
        inValue.ProductCode = productCode;
        return ((QlmAspService.QlmServiceSoap)(this)).IsLicenseKeyActivatedAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetRemainingActivationsResponse> QlmAspService.QlmServiceSoap.GetRemainingActivationsAsync(GetRemainingActivationsRequest request) {
        return base.Channel.GetRemainingActivationsAsync(request);
    }
    
    /// <summary>
    /// The LoginSettings value goes into a member named Session here rather than Header, as the
    /// request type defines it. requestId is passed through unchecked.
    /// </summary>
    public System.Threading.Tasks.Task<GetRemainingActivationsResponse> FetchRemainingActivations(LoginSettings session, string requestId) {
        GetRemainingActivationsRequest inValue = new GetRemainingActivationsRequest();
        inValue.Session = session;
        inValue.RequestId = requestId;
        return ((QlmAspService.QlmServiceSoap)(this)).GetRemainingActivationsAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetOrderStatusResponse> QlmAspService.QlmServiceSoap.GetOrderStatusAsync(GetOrderStatusRequest request) {
        return base.Channel.GetOrderStatusAsync(request);
    }
    
    /// <summary>
    /// This request type names its LoginSettings member Credential, and the order number is
    /// forwarded as given.
    /// </summary>
    public System.Threading.Tasks.Task<GetOrderStatusResponse> FetchOrderStatus(LoginSettings credential, string orderNumber) {
        GetOrderStatusRequest inValue = new GetOrderStatusRequest();
        inValue.Credential = credential;
        inValue.OrderNumber = orderNumber;
        return ((QlmAspService.QlmServiceSoap)(this)).GetOrderStatusAsync(inValue);
    }

    /// <summary>
    /// FromAsync adapts the Begin/End pair of ICommunicationObject to a Task. The callback and
    /// state are null because FromAsync supplies its own completion, and any failure that EndOpen
    /// reports faults the returned task. The method is virtual, so a subclass can replace how
    /// opening is done.
    /// </summary>
    public virtual System.Threading.Tasks.Task OpenAsync() {
        return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
    }
}
