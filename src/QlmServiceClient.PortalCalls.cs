public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {

    public System.Threading.Tasks.Task<ActivatePortalLicenseKeyResponse> ActivatePortalLicenseKeyAsync2(LoginSettings callerHeader, string licenseKey) {
        // No argument is checked here, so a null header or key goes into the request message as
        // is.
        ActivatePortalLicenseKeyRequest request = new ActivatePortalLicenseKeyRequest();
        request.CallerHeader = callerHeader;
        request.LicenseKey = licenseKey;
        // The cast is needed because the interface members in this class are implemented
        // explicitly, so they cannot be reached through a plain class reference; the task is
        // returned unawaited, so completion and any fault reach the caller only when it awaits.
        return ((QlmAspService.QlmServiceSoap)(this)).ActivatePortalLicenseKeyAsync(request);
    }

    /// <summary>
    /// The Advanced browsable state keeps this member out of default IntelliSense listings; the
    /// body forwards the request unchanged to the channel that ClientBase exposes for the service
    /// contract.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ReleasePortalLicenseKeyResponse> QlmAspService.QlmServiceSoap.ReleasePortalLicenseKeyAsync(ReleasePortalLicenseKeyRequest request) {
        return base.Channel.ReleasePortalLicenseKeyAsync(request);
    }

    /// <summary>
    /// Same shape as the activation wrapper: header and key fill a ReleasePortalLicenseKeyRequest,
    /// which goes through the explicit interface member above and from there to the channel.
    /// </summary>
    public System.Threading.Tasks.Task<ReleasePortalLicenseKeyResponse> ReleasePortalLicenseKey(LoginSettings callerHeader, string licenseKey) {
        ReleasePortalLicenseKeyRequest request = new ReleasePortalLicenseKeyRequest();
        request.CallerHeader = callerHeader;
        request.LicenseKey = licenseKey;
        return ((QlmAspService.QlmServiceSoap)(this)).ReleasePortalLicenseKeyAsync(request);
    }

    /// <summary>
    /// Each explicit member in this class is a one-line pass-through to the matching channel
    /// operation, with no retry or error handling of its own.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivatePortalCALsResponse> QlmAspService.QlmServiceSoap.ActivatePortalCALsAsync(ActivatePortalCALsRequest request) {
        return base.Channel.ActivatePortalCALsAsync(request);
    }

    /// <summary>
    /// Takes a CAL key rather than a license key and copies it into CalKey before sending through
    /// the explicit ActivatePortalCALsAsync member.
    /// </summary>
    public System.Threading.Tasks.Task<ActivatePortalCALsResponse> ActivatePortalCALs(LoginSettings callerHeader, string calKey) {
        ActivatePortalCALsRequest request = new ActivatePortalCALsRequest();
        request.CallerHeader = callerHeader;
        request.CalKey = calKey;
        return ((QlmAspService.QlmServiceSoap)(this)).ActivatePortalCALsAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ReleasePortalCALResponse> QlmAspService.QlmServiceSoap.ReleasePortalCALAsync(ReleasePortalCALRequest request) {
        return base.Channel.ReleasePortalCALAsync(request);
    }

    /// <summary>
    /// Mirror of ActivatePortalCALs for the release operation; the CAL key is forwarded without any
    /// trimming or validation.
    /// </summary>
    public System.Threading.Tasks.Task<ReleasePortalCALResponse> ReleasePortalCAL(LoginSettings callerHeader, string calKey) {
        ReleasePortalCALRequest request = new ReleasePortalCALRequest();
        request.CallerHeader = callerHeader;
        request.CalKey = calKey;
        return ((QlmAspService.QlmServiceSoap)(this)).ReleasePortalCALAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateLoggingLevelResponse> QlmAspService.QlmServiceSoap.UpdateLoggingLevelAsync(UpdateLoggingLevelRequest request) {
        return base.Channel.UpdateLoggingLevelAsync(request);
    }

    /// <summary>
    /// The logging level is passed as a raw int with no range check, so any value, negative ones
    /// included, is sent to the service as given.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateLoggingLevelResponse> UpdateLoggingLevel(LoginSettings callerHeader, int loggingLevel) {
        UpdateLoggingLevelRequest request = new UpdateLoggingLevelRequest();
        request.CallerHeader = callerHeader;
        request.LoggingLevel = loggingLevel;
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateLoggingLevelAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteEventsResponse> QlmAspService.QlmServiceSoap.DeleteEventsAsync(DeleteEventsRequest request) {
        return base.Channel.DeleteEventsAsync(request);
    }

    /// <summary>
    /// The delete wrappers fill RequestHeader instead of CallerHeader, so the same LoginSettings
    /// value lands in a differently named request field than in the portal and logging calls.
    /// </summary>
    public System.Threading.Tasks.Task<DeleteEventsResponse> DeleteEvents(LoginSettings requestHeader, string eventIds) {
        DeleteEventsRequest request = new DeleteEventsRequest();
        request.RequestHeader = requestHeader;
        // All the event ids travel as one string; any splitting into separate ids is left to the
        // receiving side.
        request.EventIds = eventIds;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteEventsAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteAuditTrailResponse> QlmAspService.QlmServiceSoap.DeleteAuditTrailAsync(DeleteAuditTrailRequest request) {
        return base.Channel.DeleteAuditTrailAsync(request);
    }

    public System.Threading.Tasks.Task<DeleteAuditTrailResponse> DeleteAuditTrail(LoginSettings requestHeader, string auditTrailKey) {
        DeleteAuditTrailRequest request = new DeleteAuditTrailRequest();
        request.RequestHeader = requestHeader;
        // The audit trail key is copied verbatim into the request; an empty or null key is not
        // rejected before the call.
        request.AuditTrailKey = auditTrailKey;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteAuditTrailAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteActivationAttemptsResponse> QlmAspService.QlmServiceSoap.DeleteActivationAttemptsAsync(DeleteActivationAttemptsRequest request) {
        return base.Channel.DeleteActivationAttemptsAsync(request);
    }

    public System.Threading.Tasks.Task<DeleteActivationAttemptsResponse> DeleteActivationAttempts(LoginSettings requestHeader, string activationAttemptIds) {
        DeleteActivationAttemptsRequest request = new DeleteActivationAttemptsRequest();
        request.RequestHeader = requestHeader;
        // Like DeleteEvents, the activation attempt ids are carried as a single unparsed string
        // and sent through the explicit DeleteActivationAttemptsAsync member to the channel.
        request.ActivationAttemptIds = activationAttemptIds;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteActivationAttemptsAsync(request);
    }
}
