public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap
{
    /// <summary>
    /// Explicit implementation of the service contract, so it can only be called through a
    /// QlmAspService.QlmServiceSoap reference. The attribute keeps it out of ordinary IntelliSense
    /// listings, which puts the flattened overload below in front of callers.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivateKeyByFieldResponse> QlmAspService.QlmServiceSoap.ActivateKeyByFieldAsync(ActivateKeyByFieldRequest request)
    {
        // Hands the prebuilt request straight to the channel that ClientBase exposes for the
        // contract. The channel's task is returned as is, without awaiting it, so completion and
        // any fault reach the caller through that task.
        return base.Channel.ActivateKeyByFieldAsync(request);
    }

    /// <summary>
    /// Convenience overload that packs its thirteen arguments into one request message and sends it
    /// through the interface method above. Nothing is checked or defaulted here, so nulls, empty
    /// strings and zeros go into the message unchanged.
    /// </summary>
    public System.Threading.Tasks.Task<ActivateKeyByFieldResponse> ActivateKeyByFieldAsync(LoginSettings session, string licenseKey, string fieldName, string fieldValue, string secondaryValue, string tertiaryValue, int flags, int revision, int build, string comment, string reference, string owner, int priority)
    {
        // A new request object is built for each call, so calls made at the same time share no
        // message state through this client.
        ActivateKeyByFieldRequest inValue = new ActivateKeyByFieldRequest();
        inValue.Session = session;
        inValue.LicenseKey = licenseKey;
        inValue.FieldName = fieldName;
        inValue.FieldValue = fieldValue;
        inValue.SecondaryValue = secondaryValue;
        inValue.TertiaryValue = tertiaryValue;
        inValue.Flags = flags;
        inValue.Revision = revision;
        inValue.Build = build;
        inValue.Comment = comment;
        inValue.Reference = reference;
        inValue.Owner = owner;
        inValue.Priority = priority;
        // The cast is needed because the message-based method is an explicit interface
        // implementation. Called on this without the cast, no overload taking a single request
        // argument is visible on the class, and the call would not compile.
        return ((QlmAspService.QlmServiceSoap)(this)).ActivateKeyByFieldAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivateKeyByEmailResponse> QlmAspService.QlmServiceSoap.ActivateKeyByEmailAsync(ActivateKeyByEmailRequest request)
    {
        // Same pass-through as the other message-based methods; the email request is sent to the
        // channel untouched.
        return base.Channel.ActivateKeyByEmailAsync(request);
    }

    /// <summary>
    /// Unlike the authorization-code calls, which carry a single productVersion integer, this call
    /// sends the version as three separate parts: major, minor and build.
    /// </summary>
    public System.Threading.Tasks.Task<ActivateKeyByEmailResponse> ActivateKeyByEmailAsync(LoginSettings session, string licenseKey, string email, int majorVersion, int minorVersion, int buildNumber)
    {
        ActivateKeyByEmailRequest inValue = new ActivateKeyByEmailRequest();
        // The login settings go into a property named Session here, while the authorization-code
        // requests below put the same parameter type into one named Context.
        inValue.Session = session;
        inValue.LicenseKey = licenseKey;
        inValue.Email = email;
        inValue.MajorVersion = majorVersion;
        inValue.MinorVersion = minorVersion;
        inValue.BuildNumber = buildNumber;
        return ((QlmAspService.QlmServiceSoap)(this)).ActivateKeyByEmailAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivationCodeResponse> QlmAspService.QlmServiceSoap.RequestAuthorizationCodeForActivationAsync(ActivationCodeRequest request)
    {
        return base.Channel.RequestAuthorizationCodeForActivationAsync(request);
    }

    /// <summary>
    /// Builds an ActivationCodeRequest from seven arguments (product key, machine id, user name,
    /// version, language and region plus the login context) and returns the service's
    /// ActivationCodeResponse for the caller to inspect.
    /// </summary>
    public System.Threading.Tasks.Task<ActivationCodeResponse> RequestAuthorizationCodeForActivationAsync(LoginSettings context, string productKey, string machineId, string userName, int productVersion, int languageId, int regionId)
    {
        ActivationCodeRequest inValue = new ActivationCodeRequest();
        inValue.Context = context;
        inValue.ProductKey = productKey;
        inValue.MachineId = machineId;
        inValue.UserName = userName;
        inValue.ProductVersion = productVersion;
        inValue.LanguageId = languageId;
        inValue.RegionId = regionId;
        return ((QlmAspService.QlmServiceSoap)(this)).RequestAuthorizationCodeForActivationAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivationCodeExResponse> QlmAspService.QlmServiceSoap.RequestAuthorizationCodeForActivationExAsync(ActivationCodeExRequest request)
    {
        return base.Channel.RequestAuthorizationCodeForActivationExAsync(request);
    }

    /// <summary>
    /// Carries the same fields as the plain authorization-code request plus flags and token. These
    /// go into the Ex message type and a separate service operation rather than changing the plain
    /// one.
    /// </summary>
    public System.Threading.Tasks.Task<ActivationCodeExResponse> RequestAuthorizationCodeForActivationExAsync(LoginSettings context, string productKey, string machineId, string userName, int productVersion, int languageId, int regionId, int flags, string token)
    {
        ActivationCodeExRequest inValue = new ActivationCodeExRequest();
        inValue.Context = context;
        inValue.ProductKey = productKey;
        inValue.MachineId = machineId;
        inValue.UserName = userName;
        inValue.ProductVersion = productVersion;
        inValue.LanguageId = languageId;
        inValue.RegionId = regionId;
        inValue.Flags = flags;
        inValue.Token = token;
        return ((QlmAspService.QlmServiceSoap)(this)).RequestAuthorizationCodeForActivationExAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivateKeyByCodeResponse> QlmAspService.QlmServiceSoap.ActivateKeyByAuthorizationCodeAsync(ActivateKeyByCodeRequest request)
    {
        return base.Channel.ActivateKeyByAuthorizationCodeAsync(request);
    }

    /// <summary>
    /// Repeats the identity fields of the code request and adds edition, token, signature and
    /// flags. The client holds nothing between calls, so every one of these values must be supplied
    /// by the caller on each call.
    /// </summary>
    public System.Threading.Tasks.Task<ActivateKeyByCodeResponse> ActivateKeyByAuthorizationCodeAsync(LoginSettings context, string productKey, string machineId, string userName, int productVersion, int languageId, int regionId, string edition, string token, string signature, int flags)
    {
        ActivateKeyByCodeRequest inValue = new ActivateKeyByCodeRequest();
        inValue.Context = context;
        inValue.ProductKey = productKey;
        inValue.MachineId = machineId;
        inValue.UserName = userName;
        inValue.ProductVersion = productVersion;
        inValue.LanguageId = languageId;
        inValue.RegionId = regionId;
        inValue.Edition = edition;
        inValue.Token = token;
        inValue.Signature = signature;
        inValue.Flags = flags;
        return ((QlmAspService.QlmServiceSoap)(this)).ActivateKeyByAuthorizationCodeAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivateKeyByCodeExResponse> QlmAspService.QlmServiceSoap.ActivateKeyByAuthorizationCodeExAsync(ActivateKeyByCodeExRequest request)
    {
        return base.Channel.ActivateKeyByAuthorizationCodeExAsync(request);
    }

    /// <summary>
    /// Takes the parameters of the previous overload in the same order and appends comment and
    /// reference. Code can move from one to the other by adding two trailing arguments, though the
    /// two target different message types and operations.
    /// </summary>
    public System.Threading.Tasks.Task<ActivateKeyByCodeExResponse> ActivateKeyByAuthorizationCodeExAsync(LoginSettings context, string productKey, string machineId, string userName, int productVersion, int languageId, int regionId, string edition, string token, string signature, int flags, string comment, string reference)
    {
        ActivateKeyByCodeExRequest inValue = new ActivateKeyByCodeExRequest();
        inValue.Context = context;
        inValue.ProductKey = productKey;
        inValue.MachineId = machineId;
        inValue.UserName = userName;
        inValue.ProductVersion = productVersion;
        inValue.LanguageId = languageId;
        inValue.RegionId = regionId;
        inValue.Edition = edition;
        inValue.Token = token;
        inValue.Signature = signature;
        inValue.Flags = flags;
        inValue.Comment = comment;
        inValue.Reference = reference;
        return ((QlmAspService.QlmServiceSoap)(this)).ActivateKeyByAuthorizationCodeExAsync(inValue);
    }

    /// <summary>
    /// The message-based form of this operation; the overload taking plain arguments builds the
    /// ActivateKeyByAuthorizationCodeEx2Request.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<ActivateKeyByAuthorizationCodeEx2Response> QlmAspService.QlmServiceSoap.ActivateKeyByAuthorizationCodeEx2Async(ActivateKeyByAuthorizationCodeEx2Request request)
    {
        // Like every other message-based method here, it only forwards the caller's request to the
        // channel and returns the resulting task unawaited.
        return base.Channel.ActivateKeyByAuthorizationCodeEx2Async(request);
    }
}
