/*
 * Exposes asynchronous calls of a SOAP licensing service through a WCF ClientBase channel,
 * covering privacy consent, license upgrade and several key activation variants. Each operation
 * mostly comes as a pair: an explicit QlmServiceSoap member that hands a prepared request to
 * base.Channel, and a public method that copies its arguments into a new request object and calls
 * that member by casting the client to the interface. The class keeps no state of its own between
 * calls; arguments reach the request as given, with no checks or defaults.
 */
#pragma warning disable 1591

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdatePrivacyConsentHttpResponse> QlmAspService.QlmServiceSoap.UpdatePrivacyConsentHttpAsync(UpdatePrivacyConsentHttpRequest request) {
        // Passes the caller's request object to the channel as is and returns the channel's task,
        // so completion and faults come from the service call itself.
        return base.Channel.UpdatePrivacyConsentHttpAsync(request);
    }
    
    /// <summary>
    /// Only the login settings go into the request; a null authHeader is stored as null rather than
    /// rejected.
    /// </summary>
    public System.Threading.Tasks.Task<UpdatePrivacyConsentHttpResponse> UpdatePrivacyConsentAsync2(LoginSettings authHeader) {
        UpdatePrivacyConsentHttpRequest inValue = new UpdatePrivacyConsentHttpRequest();
        inValue.AuthHeader = authHeader;
        // The cast is required because the target is an explicit interface implementation, which
        // cannot be called through the class type directly.
        return ((QlmAspService.QlmServiceSoap)(this)).UpdatePrivacyConsentHttpAsync(inValue);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpgradeLicenseExResponse> QlmAspService.QlmServiceSoap.UpgradeLicenseExAsync(UpgradeLicenseExRequest request) {
        // Same pass-through as the other explicit members: nothing is added to or read from the
        // request here.
        return base.Channel.UpgradeLicenseExAsync(request);
    }
    
    /// <summary>
    /// Builds the upgrade request field by field; expiryDate, featureFlags and the numeric limits
    /// are copied without range checks, so zero, negative or empty values reach the service
    /// unchanged.
    /// </summary>
    public System.Threading.Tasks.Task<UpgradeLicenseExResponse> UpgradeLicenseAsync2(LoginSettings authHeader, string licenseKey, int licenseType, int seatCount, int termMonths, string licenseNote, int[] featureFlags, System.DateTime expiryDate, int productId, string reference) {
        UpgradeLicenseExRequest inValue = new UpgradeLicenseExRequest();
        inValue.AuthHeader = authHeader;
        inValue.LicenseKey = licenseKey;
        inValue.LicenseType = licenseType;
        inValue.SeatCount = seatCount;
        inValue.TermMonths = termMonths;
        inValue.LicenseNote = licenseNote;
        inValue.FeatureFlags = featureFlags;
        inValue.ExpiryDate = expiryDate;
        inValue.ProductId = productId;
        inValue.Reference = reference;
        // Routes through the explicit interface member above rather than base.Channel directly, so
        // both entry points share one call path.
        return ((QlmAspService.QlmServiceSoap)(this)).UpgradeLicenseExAsync(inValue);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivateKeyExResponse> QlmAspService.QlmServiceSoap.ActivateKeyExAsync(ActivateKeyExRequest request) {
        // Forwards the activation request unchanged and returns the channel's task.
        return base.Channel.ActivateKeyExAsync(request);
    }
    
    /// <summary>
    /// Unlike the neighbouring wrappers, the login settings are stored in the request's
    /// SessionHeader field, not in an AuthHeader field.
    /// </summary>
    public System.Threading.Tasks.Task<ActivateKeyExResponse> ActivateKeyAsync2(LoginSettings sessionHeader, string productKey, string computerName, string machineId, int quantity, int mode, int edition, string email, string company, string notes) {
        ActivateKeyExRequest inValue = new ActivateKeyExRequest();
        inValue.SessionHeader = sessionHeader;
        inValue.ProductKey = productKey;
        inValue.ComputerName = computerName;
        inValue.MachineId = machineId;
        inValue.Quantity = quantity;
        inValue.Mode = mode;
        inValue.Edition = edition;
        inValue.Email = email;
        inValue.Company = company;
        inValue.Notes = notes;
        // The request is sent only once the copying above is done; every field is set on the new
        // object before it is handed on.
        return ((QlmAspService.QlmServiceSoap)(this)).ActivateKeyExAsync(inValue);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivateKeyForUserResponse> QlmAspService.QlmServiceSoap.ActivateKeyForUserAsync(ActivateKeyForUserRequest request) {
        // Straight forward of the per-user activation request to the channel.
        return base.Channel.ActivateKeyForUserAsync(request);
    }
    
    /// <summary>
    /// Maps eleven arguments onto matching request fields in the same order they are declared;
    /// region is the last one set.
    /// </summary>
    public System.Threading.Tasks.Task<ActivateKeyForUserResponse> ActivateKeyForUserAsync2(LoginSettings authHeader, string productKey, string computerName, string userName, string email, int quantity, int edition, int flags, string company, string notes, string region) {
        ActivateKeyForUserRequest inValue = new ActivateKeyForUserRequest();
        inValue.AuthHeader = authHeader;
        inValue.ProductKey = productKey;
        inValue.ComputerName = computerName;
        inValue.UserName = userName;
        inValue.Email = email;
        inValue.Quantity = quantity;
        inValue.Edition = edition;
        inValue.Flags = flags;
        inValue.Company = company;
        inValue.Notes = notes;
        inValue.Region = region;
        return ((QlmAspService.QlmServiceSoap)(this)).ActivateKeyForUserAsync(inValue);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivateKeyForUserExResponse> QlmAspService.QlmServiceSoap.ActivateKeyForUserExAsync(ActivateKeyForUserExRequest request) {
        // Forwards the request as received, with no extra processing.
        return base.Channel.ActivateKeyForUserExAsync(request);
    }
    
    /// <summary>
    /// Takes the same arguments as ActivateKeyForUserAsync2 plus level, which becomes the request's
    /// Level field.
    /// </summary>
    public System.Threading.Tasks.Task<ActivateKeyForUserExResponse> ActivateKeyForUserExAsync2(LoginSettings authHeader, string productKey, string computerName, string userName, string email, int quantity, int edition, int flags, string company, string notes, string region, int level) {
        ActivateKeyForUserExRequest inValue = new ActivateKeyForUserExRequest();
        inValue.AuthHeader = authHeader;
        inValue.ProductKey = productKey;
        inValue.ComputerName = computerName;
        inValue.UserName = userName;
        inValue.Email = email;
        inValue.Quantity = quantity;
        inValue.Edition = edition;
        inValue.Flags = flags;
        inValue.Company = company;
        inValue.Notes = notes;
        inValue.Region = region;
        inValue.Level = level;
        return ((QlmAspService.QlmServiceSoap)(this)).ActivateKeyForUserExAsync(inValue);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivateKeyForUserEx2Response> QlmAspService.QlmServiceSoap.ActivateKeyForUserEx2Async(ActivateKeyForUserEx2Request request) {
        // Hands the request straight to the channel and returns its task.
        return base.Channel.ActivateKeyForUserEx2Async(request);
    }
    
    /// <summary>
    /// Extends the previous wrapper's argument list with a trial flag copied into the request's
    /// Trial field.
    /// </summary>
    public System.Threading.Tasks.Task<ActivateKeyForUserEx2Response> ActivateKeyForUserEx2Async2(LoginSettings authHeader, string productKey, string computerName, string userName, string email, int quantity, int edition, int flags, string company, string notes, string region, int level, bool trial) {
        ActivateKeyForUserEx2Request inValue = new ActivateKeyForUserEx2Request();
        inValue.AuthHeader = authHeader;
        inValue.ProductKey = productKey;
        inValue.ComputerName = computerName;
        inValue.UserName = userName;
        inValue.Email = email;
        inValue.Quantity = quantity;
        inValue.Edition = edition;
        inValue.Flags = flags;
        inValue.Company = company;
        inValue.Notes = notes;
        inValue.Region = region;
        inValue.Level = level;
        inValue.Trial = trial;
        return ((QlmAspService.QlmServiceSoap)(this)).ActivateKeyForUserEx2Async(inValue);
    }
    
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivateKeyForUserEx3Response> QlmAspService.QlmServiceSoap.ActivateKeyForUserEx3Async(ActivateKeyForUserEx3Request request) {
        // Forwards a ready-made request unchanged; no public wrapper here builds this request, so
        // callers construct it themselves.
        return base.Channel.ActivateKeyForUserEx3Async(request);
    }
}
#pragma warning restore 1591
