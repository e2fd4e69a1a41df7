public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    /// <remarks/>
    public System.Threading.Tasks.Task<LicenseValidationResponse> CheckLicenseAsync(LoginSettings loginSettings) {
        // Starts from a request made by ValidateRequestBuilder, so any defaults it sets stay in
        // place except the header assigned on the next line.
        LicenseValidationRequest request = ValidateRequestBuilder.Build();
        // The caller's login settings become the request header, and a null value is passed
        // through unchanged because nothing here checks it.
        request.LicenseHeader = loginSettings;
        // Hands the client itself, not a channel from ChannelProvider, to the invoker, and returns
        // its task without awaiting it, so any fault reaches whoever awaits the result.
        return LicenseValidationInvoker.Invoke(this, request);
    }
    /// <remarks/>
    public System.Threading.Tasks.Task ValidateLicenseAsync() {
        // Like the other parameterless calls in this class, this sends no request data: the
        // channel obtained for this client is all the sender receives.
        return ValidateLicenseSender.Send(ChannelProvider.GetChannel(this));
    }
    /// <remarks/>
    public System.Threading.Tasks.Task GetLicenseFileHttpAsync() {
        return LicenseFileSender.Send(ChannelProvider.GetChannel(this));
    }
    /// <remarks/>
    public System.Threading.Tasks.Task ActivateKeyAsync() {
        return ActivateKeySender.Send(ChannelProvider.GetChannel(this));
    }
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<RenewSubscriptionResponse> QlmAspService.QlmServiceSoap.RenewSubscriptionAsync(RenewSubscriptionRequest request) {
        // This explicit interface member is reachable only through a QlmServiceSoap reference, and
        // it sends the caller's request unchanged over the channel from ChannelProvider.
        return RenewSubscriptionSender.Send(ChannelProvider.GetChannel(this), request);
    }
    /// <remarks/>
    public System.Threading.Tasks.Task<RenewSubscriptionResponse> RenewSubscriptionWithDetailsAsync(LoginSettings loginSettings, string subscriptionId, System.DateTime requestedExpiry) {
        // The public overload builds its own request from the factory and copies each argument
        // into a field before sending.
        RenewSubscriptionRequest request = RenewSubscriptionRequestFactory.Create();
        request.RenewHeader = loginSettings;
        request.SubscriptionId = subscriptionId;
        request.RequestedExpiry = requestedExpiry;
        // Passes the client rather than a channel, so the sender receives something different here
        // than in the interface member above.
        return RenewSubscriptionSender.Send(this, request);
    }
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<RenewSubscriptionExResponse> QlmAspService.QlmServiceSoap.RenewSubscriptionExAsync(RenewSubscriptionExRequest request) {
        return RenewSubscriptionExSender.Send(ChannelProvider.GetChannel(this), request);
    }
    /// <remarks/>
    public System.Threading.Tasks.Task<RenewSubscriptionExResponse> RenewSubscriptionExWithDetailsAsync(LoginSettings loginSettings, string subscriptionKey, System.DateTime expiresAt, int sequence, bool autoRenew, string note) {
        // The request object comes from RenewSubscriptionEx2RequestFactory, and its six fields are
        // then set from the arguments, including the key and note when they are null.
        RenewSubscriptionExRequest request = RenewSubscriptionEx2RequestFactory.Create();
        request.RenewExHeader = loginSettings;
        request.SubscriptionKey = subscriptionKey;
        request.ExpiresAt = expiresAt;
        request.Sequence = sequence;
        request.AutoRenew = autoRenew;
        request.Note = note;
        // As with the plain renewal, the client itself goes to the sender together with the
        // filled-in request.
        return RenewSubscriptionExSender.Send(this, request);
    }
    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<RenewSubscriptionEx2Response> QlmAspService.QlmServiceSoap.RenewSubscriptionEx2Async(RenewSubscriptionEx2Request request) {
        return RenewSubscriptionEx2Sender.Send(ChannelProvider.GetChannel(this), request);
    }
    /// <remarks/>
    public System.Threading.Tasks.Task<RenewSubscriptionEx2Response> RenewSubscriptionEx2WithDetailsAsync(LoginSettings loginSettings, string subscriptionKey, System.DateTime expiresAt, int sequence, bool autoRenew, string note, string tag) {
        // The seven arguments map one-to-one onto the fields with the Ex2 prefix, with the header
        // assigned first.
        RenewSubscriptionEx2Request request = SubscriptionRequestFactory.Create();
        request.Ex2Header = loginSettings;
        request.Ex2SubscriptionKey = subscriptionKey;
        request.Ex2ExpiresAt = expiresAt;
        request.Ex2Sequence = sequence;
        request.Ex2AutoRenew = autoRenew;
        request.Ex2Note = note;
        request.Ex2Tag = tag;
        // Sent through the client like the other detailed overloads, while the interface member
        // above sends a request the caller built over a channel.
        return RenewSubscriptionEx2Sender.Send(this, request);
    }
    /// <remarks/>
    public System.Threading.Tasks.Task RenewSubscriptionHttpAsync() {
        // No subscription details are sent, only the channel for this client.
        return RenewHttpSender.Send(ChannelProvider.GetChannel(this));
    }
    /// <remarks/>
    public System.Threading.Tasks.Task RenewMaintenancePlanAsync() {
        return RenewMaintenancePlanSender.Send(ChannelProvider.GetChannel(this));
    }
    /// <remarks/>
    public System.Threading.Tasks.Task QlmWebHookHandlerAsync() {
        return WebHookSender.Send(ChannelProvider.GetChannel(this));
    }
    /// <remarks/>
    public System.Threading.Tasks.Task EnableMaintenancePlanAsync() {
        return EnableMaintenancePlanSender.Send(ChannelProvider.GetChannel(this));
    }
    /// <remarks/>
    public System.Threading.Tasks.Task ReleaseLicenseHttpAsync() {
        return ReleaseLicenseSender.Send(ChannelProvider.GetChannel(this));
    }
    /// <remarks/>
    public System.Threading.Tasks.Task RevokeLicenseHttpAsync() {
        // Returns the sender's task directly, so completion and any failure are seen by the caller
        // when it awaits.
        return RevokeLicenseSender.Send(ChannelProvider.GetChannel(this));
    }
}
