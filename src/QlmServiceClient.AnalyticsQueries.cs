public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Hands the caller's request object to the channel that ClientBase opens for the
    /// QlmServiceSoap contract and returns its task unchanged, with no local checks or retries. The
    /// task completes when the service replies.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsGetAllInstallsResponse> AnalyticsGetAllInstallsAsync(AnalyticsGetAllInstallsRequest request) {
        return base.Channel.AnalyticsGetAllInstallsAsync(request);
    }
    
    /// <summary>
    /// Like the call above, this passes the request straight to the channel. Any shaping of the
    /// by-day query happens in the request object the caller builds.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsGetInstallsByDayResponse> AnalyticsGetInstallsByDayAsync(AnalyticsGetInstallsByDayRequest request) {
        return base.Channel.AnalyticsGetInstallsByDayAsync(request);
    }
    
    /// <summary>
    /// The request type here is AnalyticsGetUsersPerDay, with no Request suffix, unlike the two
    /// calls above. It is still passed to the channel as is.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsGetUsersPerDayResponse> AnalyticsGetUsersPerDayAsync(AnalyticsGetUsersPerDay request) {
        return base.Channel.AnalyticsGetUsersPerDayAsync(request);
    }
    
    /// <summary>
    /// This is an explicit interface implementation, so it can only be reached through a
    /// QlmServiceSoap reference. The Advanced browsable state keeps it out of the usual member
    /// lists, leaving the parameter-list overload below as the visible entry point.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsDeleteInstallResponse> QlmAspService.QlmServiceSoap.AnalyticsDeleteInstallAsync(AnalyticsDeleteInstall request) {
        return base.Channel.AnalyticsDeleteInstallAsync(request);
    }
    
    /// <summary>
    /// Packs the session and install id into an AnalyticsDeleteInstall message. The cast to
    /// QlmServiceSoap is required: the explicit member above is not visible on the class type, and
    /// without the cast the call would not bind to it.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsDeleteInstallResponse> AnalyticsDeleteInstallAsync(LoginSettings session, string installId) {
        AnalyticsDeleteInstall inValue = new AnalyticsDeleteInstall();
        inValue.Session = session;
        inValue.InstallId = installId;
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsDeleteInstallAsync(inValue);
    }
    
    /// <summary>
    /// This explicit implementation serves the bulk delete and forwards the message object
    /// untouched to the channel.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsDeleteInstallsResponse> QlmAspService.QlmServiceSoap.AnalyticsDeleteInstallsAsync(AnalyticsDeleteInstalls request) {
        return base.Channel.AnalyticsDeleteInstallsAsync(request);
    }
    
    /// <summary>
    /// installIds is one string, and it is stored on the message exactly as given. Any splitting or
    /// validation of several ids is left to the service.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsDeleteInstallsResponse> AnalyticsDeleteInstallsAsync(LoginSettings session, string installIds) {
        AnalyticsDeleteInstalls inValue = new AnalyticsDeleteInstalls();
        inValue.Session = session;
        inValue.InstallIds = installIds;
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsDeleteInstallsAsync(inValue);
    }
    
    /// <summary>
    /// The remote logging message goes through the same explicit-implementation pattern as the
    /// delete calls.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<RemoteLogEventResponse> QlmAspService.QlmServiceSoap.RemoteLogEventAsync(RemoteLogEvent request) {
        return base.Channel.RemoteLogEventAsync(request);
    }
    
    /// <summary>
    /// Copies all six arguments one-to-one into a RemoteLogEvent, then sends it through the
    /// interface cast. Null strings are stored as null, not replaced.
    /// </summary>
    public System.Threading.Tasks.Task<RemoteLogEventResponse> RemoteLogEventAsync(LoginSettings session, string category, int eventId, LogSeverity severity, string message, string details) {
        RemoteLogEvent inValue = new RemoteLogEvent();
        inValue.Session = session;
        inValue.Category = category;
        inValue.EventId = eventId;
        inValue.Severity = severity;
        inValue.Message = message;
        inValue.Details = details;
        return ((QlmAspService.QlmServiceSoap)(this)).RemoteLogEventAsync(inValue);
    }

    /// <summary>
    /// This call takes no request message and returns the service's string reply directly, with no
    /// response wrapper type.
    /// </summary>
    public System.Threading.Tasks.Task<string> TestUrlAsync() {
        return base.Channel.TestUrlAsync();
    }

    /// <summary>
    /// Activation key creation is reached only via the interface, and the message is built by the
    /// overload below.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CreateActivationKeyResponse> QlmAspService.QlmServiceSoap.CreateActivationKeyAsync(CreateActivationKey request) {
        return base.Channel.CreateActivationKeyAsync(request);
    }

    /// <summary>
    /// Each of the twelve arguments is assigned to the matching CreateActivationKey property, in
    /// the same order as the parameter list. Nothing is defaulted or range-checked before sending.
    /// </summary>
    public System.Threading.Tasks.Task<CreateActivationKeyResponse> CreateActivationKeyAsync(LoginSettings session, string productName, int quantity, int version, int edition, int[] featureIds, int seats, bool trial, string email, string companyName, string notes, string region) {
        CreateActivationKey inValue = new CreateActivationKey();
        inValue.Session = session;
        inValue.ProductName = productName;
        inValue.Quantity = quantity;
        inValue.Version = version;
        inValue.Edition = edition;
        inValue.FeatureIds = featureIds;
        inValue.Seats = seats;
        inValue.Trial = trial;
        inValue.Email = email;
        inValue.CompanyName = companyName;
        inValue.Notes = notes;
        inValue.Region = region;
        return ((QlmAspService.QlmServiceSoap)(this)).CreateActivationKeyAsync(inValue);
    }
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CreateOrderResponse> QlmAspService.QlmServiceSoap.CreateOrderAsync(CreateOrderRequest request) {
        return base.Channel.CreateOrderAsync(request);
    }
    
    /// <summary>
    /// This order message carries credentials in AuthHeader rather than Session. All sixteen
    /// values, including the DateTime orderDate, are set on the message before the single call
    /// through the interface.
    /// </summary>
    public System.Threading.Tasks.Task<CreateOrderResponse> CreateOrderAsync(LoginSettings authHeader, string productName, int quantity, int seatCount, int licenseCount, int[] features, int duration, bool isActive, string orderId, string email, string companyName, string address, System.DateTime orderDate, int version, string notes, int priority) {
        CreateOrderRequest inValue = new CreateOrderRequest();
        inValue.AuthHeader = authHeader;
        inValue.ProductName = productName;
        inValue.Quantity = quantity;
        inValue.SeatCount = seatCount;
        inValue.LicenseCount = licenseCount;
        inValue.Features = features;
        inValue.Duration = duration;
        inValue.IsActive = isActive;
        inValue.OrderId = orderId;
        inValue.Email = email;
        inValue.CompanyName = companyName;
        inValue.Address = address;
        inValue.OrderDate = orderDate;
        inValue.Version = version;
        inValue.Notes = notes;
        inValue.Priority = priority;
        return ((QlmAspService.QlmServiceSoap)(this)).CreateOrderAsync(inValue);
    }
    
    /// <summary>
    /// Callers must build the CreateComputerBoundTrialKeyRequest themselves. They then invoke this
    /// method through a QlmServiceSoap reference.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CreateComputerBoundTrialKeyResponse> QlmAspService.QlmServiceSoap.CreateComputerBoundTrialKeyAsync(CreateComputerBoundTrialKeyRequest request) {
        return base.Channel.CreateComputerBoundTrialKeyAsync(request);
    }
}
