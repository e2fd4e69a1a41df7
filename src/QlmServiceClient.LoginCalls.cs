#pragma warning disable 1591

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Explicit implementation plus Advanced browsability keeps this message-level overload out of
    /// normal IntelliSense, so callers use DeleteActivationAttempt instead.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteActivationAttemptResponse> QlmAspService.QlmServiceSoap.DeleteActivationAttemptAsync(DeleteActivationAttemptRequest request) {
        return base.Channel.DeleteActivationAttemptAsync(request);
    }
    
    /// <summary>
    /// Builds the request message from loose arguments so callers need not construct
    /// DeleteActivationAttemptRequest themselves.
    /// </summary>
    public System.Threading.Tasks.Task<DeleteActivationAttemptResponse> DeleteActivationAttempt(LoginSettings requestHeader, string activationAttemptId) {
        DeleteActivationAttemptRequest inValue = new DeleteActivationAttemptRequest();
        inValue.RequestHeader = requestHeader;
        inValue.ActivationAttemptId = activationAttemptId;
        // The cast is required because DeleteActivationAttemptAsync is implemented explicitly and
        // cannot be called through a QlmServiceClient reference.
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteActivationAttemptAsync(inValue);
    }
    
    public System.Threading.Tasks.Task<string> LogInAsync(string userName, string ePassword) {
        return base.Channel.LogInAsync(userName, ePassword);
    }
    
    /// <summary>
    /// All arguments, including forceLogin, are forwarded unchanged, and nothing is checked on the
    /// client side.
    /// </summary>
    public System.Threading.Tasks.Task<string> MobileAppLoginAsync(string userName, string ePassword, string deviceId, string deviceName, bool forceLogin) {
        return base.Channel.MobileAppLoginAsync(userName, ePassword, deviceId, deviceName, forceLogin);
    }
    
    public System.Threading.Tasks.Task<string> MobileAppVerifySessionAsync(string userName, string ePassword, string deviceId) {
        return base.Channel.MobileAppVerifySessionAsync(userName, ePassword, deviceId);
    }
    
    public System.Threading.Tasks.Task<string> MobileAppVerifySessionExAsync(string userName, string ePassword, string deviceId, string deviceName) {
        return base.Channel.MobileAppVerifySessionExAsync(userName, ePassword, deviceId, deviceName);
    }
    
    /// <remarks/>
    public System.Threading.Tasks.Task GetActivationKeyAsync() {
        // These calls return a non-generic Task, so the caller learns only of completion or fault
        // and gets no data back.
        return base.Channel.GetActivationKeyAsync();
    }
    
    /// <remarks/>
    public System.Threading.Tasks.Task GetActivationKeyWithExpiryDateAsync() {
        return base.Channel.GetActivationKeyWithExpiryDateAsync();
    }
    
    /// <remarks/>
    public System.Threading.Tasks.Task RequestAuthorizationCodeForActivationHttpAsync() {
        return base.Channel.RequestAuthorizationCodeForActivationHttpAsync();
    }
    
    /// <remarks/>
    public System.Threading.Tasks.Task ActivateKeyByAuthorizationCodeHttpAsync() {
        return base.Channel.ActivateKeyByAuthorizationCodeHttpAsync();
    }
    
    /// <summary>
    /// The three key-issuing operations take their messages whole; the caller builds the request.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IssueActivationKeyResponse> QlmAspService.QlmServiceSoap.IssueActivationKeyAsync(IssueActivationKeyRequest request) {
        return base.Channel.IssueActivationKeyAsync(request);
    }
    
    /// <summary>
    /// Reachable only through a QlmServiceSoap-typed reference, since it is implemented explicitly.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IssueActivationKeyExResponse> QlmAspService.QlmServiceSoap.IssueActivationKeyExAsync(IssueActivationKeyExRequest request) {
        return base.Channel.IssueActivationKeyExAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IssueActivationKeyEx2Response> QlmAspService.QlmServiceSoap.IssueActivationKeyEx2Async(IssueActivationKeyEx2Request request) {
        return base.Channel.IssueActivationKeyEx2Async(request);
    }
}
