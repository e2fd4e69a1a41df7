public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Builds a ReleaseKeyEx4 message and calls ReleaseKeyEx4Async, so the reply is a
    /// ReleaseKeyEx4Response. RenewMaintenancePlanEx is the method that sends the renewal message.
    /// </summary>
    public System.Threading.Tasks.Task<ReleaseKeyEx4Response> ReleaseLicenseKeyEx4Async(LoginSettings header, string licenseKey, string productName, string machineId, string version, bool force, bool notify, bool silent) {
        // Every field is copied from the parameters without checks, so a null licenseKey or header
        // goes into the message as null; the three flags pass through as given, for example force
        // true, notify false, silent true.
        ReleaseKeyEx4 inValue = new ReleaseKeyEx4();
        inValue.Header = header;
        inValue.LicenseKey = licenseKey;
        inValue.ProductName = productName;
        inValue.MachineId = machineId;
        inValue.Version = version;
        inValue.Force = force;
        inValue.Notify = notify;
        inValue.Silent = silent;
        // The cast to the service interface lets this call reach an interface member from inside
        // the class; the task is returned unawaited, so the caller observes the reply or any
        // fault.
        return ((QlmAspService.QlmServiceSoap)(this)).ReleaseKeyEx4Async(inValue);
    }
    
    /// <summary>
    /// Hiding the raw interface member from ordinary editor lists steers callers to the parameter
    /// overloads, which assemble the request for them.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<RenewMaintenancePlanExResponse> QlmAspService.QlmServiceSoap.RenewMaintenancePlanExAsync(RenewMaintenancePlanEx request) {
        // Forwards the prepared request unchanged to the channel held by ClientBase; nothing here
        // adds fields, validates or retries.
        return base.Channel.RenewMaintenancePlanExAsync(request);
    }
    
    /// <summary>
    /// PlanExpiry is passed through as is, so its DateTime Kind (local, UTC or unspecified) is
    /// whatever the caller supplied.
    /// </summary>
    public System.Threading.Tasks.Task<RenewMaintenancePlanExResponse> RenewMaintenancePlanEx(LoginSettings header, string planId, System.DateTime planExpiry) {
        RenewMaintenancePlanEx inValue = new RenewMaintenancePlanEx();
        inValue.Header = header;
        inValue.PlanId = planId;
        inValue.PlanExpiry = planExpiry;
        // Same route as the other overloads: the interface cast reaches the explicit member above,
        // which hands the request to the channel.
        return ((QlmAspService.QlmServiceSoap)(this)).RenewMaintenancePlanExAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SubscribeToMailListResponse> QlmAspService.QlmServiceSoap.SubscribeToMailListAsync(SubscribeToMailList request) {
        return base.Channel.SubscribeToMailListAsync(request);
    }
    
    /// <summary>
    /// An optIn of false still produces a call; the address and flag are copied into the message
    /// and nothing here decides whether to send.
    /// </summary>
    public System.Threading.Tasks.Task<SubscribeToMailListResponse> SubscribeToMailList(LoginSettings header, string emailAddress, bool optIn) {
        SubscribeToMailList inValue = new SubscribeToMailList();
        inValue.Header = header;
        inValue.EmailAddress = emailAddress;
        inValue.OptIn = optIn;
        return ((QlmAspService.QlmServiceSoap)(this)).SubscribeToMailListAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsAddInstallHttpResponse> QlmAspService.QlmServiceSoap.AnalyticsAddInstallHttpAsync(AnalyticsAddInstallHttp request) {
        // Like every explicit member in this class, this is a plain pass-through to the channel,
        // so behaviour on failure is the channel's.
        return base.Channel.AnalyticsAddInstallHttpAsync(request);
    }
    
    /// <summary>
    /// The four analytics overloads each set only Header, so every other member of their request
    /// objects keeps its default value.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsAddInstallHttpResponse> AnalyticsAddInstallHttp(LoginSettings header) {
        AnalyticsAddInstallHttp inValue = new AnalyticsAddInstallHttp();
        inValue.Header = header;
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsAddInstallHttpAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsUpdateInstallHttpResponse> QlmAspService.QlmServiceSoap.AnalyticsUpdateInstallHttpAsync(AnalyticsUpdateInstallHttp request) {
        return base.Channel.AnalyticsUpdateInstallHttpAsync(request);
    }
    
    /// <summary>
    /// Builds the update message the same way as the add call, differing only in the message type
    /// and the operation it reaches.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsUpdateInstallHttpResponse> AnalyticsUpdateInstallHttp(LoginSettings header) {
        AnalyticsUpdateInstallHttp inValue = new AnalyticsUpdateInstallHttp();
        inValue.Header = header;
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsUpdateInstallHttpAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsUpdateLastAccessedDateHttpResponse> QlmAspService.QlmServiceSoap.AnalyticsUpdateLastAccessedDateHttpAsync(AnalyticsUpdateLastAccessedDateHttp request) {
        return base.Channel.AnalyticsUpdateLastAccessedDateHttpAsync(request);
    }
    
    /// <summary>
    /// Only the header identifies what is being updated; no date is set here, so any date comes
    /// from wherever the request is handled.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsUpdateLastAccessedDateHttpResponse> AnalyticsUpdateLastAccessedDateHttp(LoginSettings header) {
        AnalyticsUpdateLastAccessedDateHttp inValue = new AnalyticsUpdateLastAccessedDateHttp();
        inValue.Header = header;
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsUpdateLastAccessedDateHttpAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsRemoveInstallHttpResponse> QlmAspService.QlmServiceSoap.AnalyticsRemoveInstallHttpAsync(AnalyticsRemoveInstallHttp request) {
        return base.Channel.AnalyticsRemoveInstallHttpAsync(request);
    }
    
    /// <summary>
    /// Mirrors the add call with the remove message; as with the others, the header is attached
    /// unchanged.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsRemoveInstallHttpResponse> AnalyticsRemoveInstallHttp(LoginSettings header) {
        AnalyticsRemoveInstallHttp inValue = new AnalyticsRemoveInstallHttp();
        inValue.Header = header;
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsRemoveInstallHttpAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AddInstallResponse> QlmAspService.QlmServiceSoap.AddInstallAsync(AddInstallRequest request) {
        // The request type here carries a Request suffix, unlike the other operations, whose
        // message types are named after the operation alone.
        return base.Channel.AddInstallAsync(request);
    }
    
    /// <summary>
    /// Unlike the other overloads, the login settings go into a member named Credentials rather
    /// than Header.
    /// </summary>
    public System.Threading.Tasks.Task<AddInstallResponse> AddInstall(
                LoginSettings credentials, 
                string name, 
                string version, 
                string publisher, 
                string path, 
                string url, 
                string language, 
                bool enabled, 
                string id, 
                int quantity, int rating) {
        AddInstallRequest inValue = new AddInstallRequest();
        inValue.Credentials = credentials;
        inValue.Name = name;
        inValue.Version = version;
        inValue.Publisher = publisher;
        inValue.Path = path;
        inValue.Url = url;
        inValue.Language = language;
        inValue.Enabled = enabled;
        inValue.Id = id;
        // quantity and rating are copied verbatim; for example a quantity of 3 and a rating of 5
        // arrive in the message as 3 and 5, with no range check.
        inValue.Quantity = quantity;
        inValue.Rating = rating;
        // Returns the pending task from the explicit member above, so awaiting it is what waits
        // for the install reply.
        return ((QlmAspService.QlmServiceSoap)(this)).AddInstallAsync(inValue);
    }
}
