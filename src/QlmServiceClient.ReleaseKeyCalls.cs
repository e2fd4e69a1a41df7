public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Packs the product code, channel and three version numbers into a
    /// GetLatestEligibleVersionRequest and sends it through the interface's
    /// GetLatestEligibleVersionAsync, so the task carries a GetLatestEligibleVersionResponse and
    /// not an activation result of its own type.
    /// </summary>
    public System.Threading.Tasks.Task<GetLatestEligibleVersionResponse> ActivateLicenseAsync(LoginSettings header, string productCode, string channel, int majorVersion, int minorVersion, int buildNumber) {
        GetLatestEligibleVersionRequest inValue = new GetLatestEligibleVersionRequest();
        inValue.Header = header;
        inValue.ProductCode = productCode;
        inValue.Channel = channel;
        inValue.MajorVersion = majorVersion;
        inValue.MinorVersion = minorVersion;
        inValue.BuildNumber = buildNumber;
        // The cast to QlmServiceSoap is required because the interface methods are implemented
        // explicitly and cannot be called through the class type; the call then reaches the
        // channel the same way the other wrappers do.
        return ((QlmAspService.QlmServiceSoap)(this)).GetLatestEligibleVersionAsync(inValue);
    }
    
    /// <summary>
    /// Each explicit implementation like this one is a one-line pass-through to the channel that
    /// ClientBase manages, and the EditorBrowsable Advanced attribute keeps it out of ordinary
    /// member lists so callers see the flat-parameter wrappers instead.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetLatestVersionResponse> QlmAspService.QlmServiceSoap.GetLatestVersionAsync(GetLatestVersionRequest request) {
        // The returned task is the channel's own, not awaited here, so faults from the service or
        // transport surface when the caller awaits it.
        return base.Channel.GetLatestVersionAsync(request);
    }
    
    /// <summary>
    /// The three integers become VersionMajor, VersionMinor and VersionRevision; a caller on
    /// version 3.1 build 7 would pass 3, 1 and 7, and no product code is sent with this request.
    /// </summary>
    public System.Threading.Tasks.Task<GetLatestVersionResponse> CheckLatestVersionAsync(LoginSettings header, int versionMajor, int versionMinor, int versionRevision) {
        GetLatestVersionRequest inValue = new GetLatestVersionRequest();
        inValue.Header = header;
        inValue.VersionMajor = versionMajor;
        inValue.VersionMinor = versionMinor;
        inValue.VersionRevision = versionRevision;
        return ((QlmAspService.QlmServiceSoap)(this)).GetLatestVersionAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetProductFeaturesResponse> QlmAspService.QlmServiceSoap.GetProductFeaturesAsync(GetProductFeaturesRequest request) {
        return base.Channel.GetProductFeaturesAsync(request);
    }
    
    /// <summary>
    /// Unlike CheckLatestVersionAsync, this request carries a product code alongside the client's
    /// major, minor and build numbers.
    /// </summary>
    public System.Threading.Tasks.Task<GetProductFeaturesResponse> FetchProductFeaturesAsync(LoginSettings header, string productCode, int clientMajor, int clientMinor, int clientBuild) {
        GetProductFeaturesRequest inValue = new GetProductFeaturesRequest();
        inValue.Header = header;
        inValue.ProductCode = productCode;
        inValue.ClientMajor = clientMajor;
        inValue.ClientMinor = clientMinor;
        inValue.ClientBuild = clientBuild;
        return ((QlmAspService.QlmServiceSoap)(this)).GetProductFeaturesAsync(inValue);
    }
    
    /// <summary>
    /// Forwards the plain release request; the Ex, Ex2 and Ex3 variants below follow the same
    /// forwarding shape with larger messages.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ReleaseKeyResponse> QlmAspService.QlmServiceSoap.ReleaseKeyAsync(ReleaseKeyRequest request) {
        return base.Channel.ReleaseKeyAsync(request);
    }
    
    /// <summary>
    /// Sends the key, product name and machine identifier together, so the service receives all
    /// three in one message.
    /// </summary>
    public System.Threading.Tasks.Task<ReleaseKeyResponse> ReleaseLicenseKeyAsync(LoginSettings header, string licenseKey, string productName, string machineId) {
        ReleaseKeyRequest inValue = new ReleaseKeyRequest();
        inValue.Header = header;
        inValue.LicenseKey = licenseKey;
        inValue.ProductName = productName;
        inValue.MachineId = machineId;
        return ((QlmAspService.QlmServiceSoap)(this)).ReleaseKeyAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ReleaseKeyExResponse> QlmAspService.QlmServiceSoap.ReleaseKeyExAsync(ReleaseKeyExRequest request) {
        return base.Channel.ReleaseKeyExAsync(request);
    }
    
    /// <summary>
    /// Identical to ReleaseLicenseKeyAsync except for the added ExtraData string, which travels in
    /// the same request.
    /// </summary>
    public System.Threading.Tasks.Task<ReleaseKeyExResponse> ReleaseLicenseKeyExAsync(LoginSettings header, string licenseKey, string productName, string machineId, string extraData) {
        ReleaseKeyExRequest inValue = new ReleaseKeyExRequest();
        inValue.Header = header;
        inValue.LicenseKey = licenseKey;
        inValue.ProductName = productName;
        inValue.MachineId = machineId;
        inValue.ExtraData = extraData;
        return ((QlmAspService.QlmServiceSoap)(this)).ReleaseKeyExAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ReleaseKeyEx2Response> QlmAspService.QlmServiceSoap.ReleaseKeyEx2Async(ReleaseKeyEx2Request request) {
        return base.Channel.ReleaseKeyEx2Async(request);
    }
    
    /// <summary>
    /// Adds a token string and a Force flag to the release fields; both are copied into the request
    /// as given, with no checks here.
    /// </summary>
    public System.Threading.Tasks.Task<ReleaseKeyEx2Response> ReleaseLicenseKeyEx2Async(LoginSettings header, string licenseKey, string productName, string machineId, string token, bool force) {
        ReleaseKeyEx2Request inValue = new ReleaseKeyEx2Request();
        inValue.Header = header;
        inValue.LicenseKey = licenseKey;
        inValue.ProductName = productName;
        inValue.MachineId = machineId;
        inValue.Token = token;
        inValue.Force = force;
        return ((QlmAspService.QlmServiceSoap)(this)).ReleaseKeyEx2Async(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ReleaseKeyEx3Response> QlmAspService.QlmServiceSoap.ReleaseKeyEx3Async(ReleaseKeyEx3Request request) {
        return base.Channel.ReleaseKeyEx3Async(request);
    }
    
    /// <summary>
    /// Builds on the Ex2 fields with a Notify flag, so Ex3 is the widest release request that this
    /// file builds from separate parameters.
    /// </summary>
    public System.Threading.Tasks.Task<ReleaseKeyEx3Response> ReleaseLicenseKeyEx3Async(LoginSettings header, string licenseKey, string productName, string machineId, string token, bool force, bool notify) {
        ReleaseKeyEx3Request inValue = new ReleaseKeyEx3Request();
        inValue.Header = header;
        inValue.LicenseKey = licenseKey;
        inValue.ProductName = productName;
        inValue.MachineId = machineId;
        inValue.Token = token;
        inValue.Force = force;
        // Notify is set last only by the order of assignments; the request is not sent until the
        // cast call on the next line.
        inValue.Notify = notify;
        return ((QlmAspService.QlmServiceSoap)(this)).ReleaseKeyEx3Async(inValue);
    }
    
    /// <summary>
    /// This operation takes a ReleaseKeyEx4 message directly; ReleaseLicenseKeyEx4Async is its typed
    /// wrapper.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ReleaseKeyEx4Response> QlmAspService.QlmServiceSoap.ReleaseKeyEx4Async(ReleaseKeyEx4 request) {
        // Passes the ReleaseKeyEx4 message object straight through, so whatever fields the caller
        // set on it are what the service receives.
        return base.Channel.ReleaseKeyEx4Async(request);
    }
}
