/*
 * Builds typed SOAP requests for license activation and reactivation and hands each one to an
 * invoker dedicated to that operation. Each public wrapper gets a request object from a factory,
 * copies its arguments onto it one property at a time, and calls the invoker with the client
 * itself. Each explicit interface member takes a request that is already built and calls the
 * matching invoker with the channel returned by ChannelProvider.GetChannel(this). The public
 * ActivateKeyForUser method names run one version ahead of the request and response types they
 * use. For example, ActivateKeyForUserEx5 sends an ActivateKeyForUserEx4Request.
 */
using System.ComponentModel;
using System.Threading.Tasks;

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap
{
    /// <summary>
    /// Builds an ActivateKeyForUserEx3Request, so the result is typed as
    /// ActivateKeyForUserEx3Response even though the method is named Ex4. No argument is checked
    /// here, so nulls and zero counts reach the request unchanged.
    /// </summary>
    public Task<ActivateKeyForUserEx3Response> ActivateKeyForUserEx4(LoginSettings authHeader, string licenseKey, string userName, string machineId, string email, int seatCount, int majorVersion, int minorVersion, string productCode, string productEdition, string comment, int flags, bool isTrial, string notes)
    {
        // The request object comes from the factory, and every property set below is then filled
        // from a method argument.
        ActivateKeyForUserEx3Request request = ActivateKeyForUserRequestFactory2.Create();
        request.AuthHeader = authHeader;
        request.LicenseKey = licenseKey;
        request.UserName = userName;
        request.MachineId = machineId;
        request.Email = email;
        request.SeatCount = seatCount;
        request.MajorVersion = majorVersion;
        request.MinorVersion = minorVersion;
        request.ProductCode = productCode;
        request.ProductEdition = productEdition;
        request.Comment = comment;
        request.Flags = flags;
        request.IsTrial = isTrial;
        request.Notes = notes;
        // Passes this, the client, instead of a channel. That is the wrapper side of the split
        // described in the summary below.
        return ActivateKeyForUserEx3Invoker.Invoke(this, request);
    }

    /// <summary>
    /// Explicit interface implementations pass ChannelProvider.GetChannel(this) to the invoker, while the
    /// public wrappers pass the client itself. Keep that difference when adding operations.
    /// EditorBrowsable Advanced hides these members from normal IntelliSense listings.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ActivateKeyForUserEx4Response> QlmAspService.QlmServiceSoap.ActivateKeyForUserEx4Async(ActivateKeyForUserEx4Request request)
    {
        // Uses ActivateKeyForUserExInvoker2, the same invoker that the public
        // ActivateKeyForUserEx5 wrapper uses.
        return ActivateKeyForUserExInvoker2.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// Takes the same arguments as ActivateKeyForUserEx4 plus isOffline, and sends them as an
    /// ActivateKeyForUserEx4Request.
    /// </summary>
    public Task<ActivateKeyForUserEx4Response> ActivateKeyForUserEx5(LoginSettings authHeader, string licenseKey, string userName, string machineId, string email, int seatCount, int majorVersion, int minorVersion, string productCode, string productEdition, string comment, int flags, bool isTrial, string notes, bool isOffline)
    {
        ActivateKeyForUserEx4Request request = ActivateKeyForUserExFactory.Create();
        request.AuthHeader = authHeader;
        request.LicenseKey = licenseKey;
        request.UserName = userName;
        request.MachineId = machineId;
        request.Email = email;
        request.SeatCount = seatCount;
        request.MajorVersion = majorVersion;
        request.MinorVersion = minorVersion;
        request.ProductCode = productCode;
        request.ProductEdition = productEdition;
        request.Comment = comment;
        request.Flags = flags;
        request.IsTrial = isTrial;
        request.Notes = notes;
        // IsOffline is the only property here that the ActivateKeyForUserEx3Request built above
        // does not receive.
        request.IsOffline = isOffline;
        return ActivateKeyForUserExInvoker2.Invoke(this, request);
    }

    /// <summary>
    /// Shares ActivateKeyForUser5Invoker with the public ActivateKeyForUserEx6 wrapper that
    /// follows.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ActivateKeyForUserEx5Response> QlmAspService.QlmServiceSoap.ActivateKeyForUserEx5Async(ActivateKeyForUserEx5Request request)
    {
        return ActivateKeyForUser5Invoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// Takes the ActivateKeyForUserEx5 arguments plus signature, and sends them as an
    /// ActivateKeyForUserEx5Request.
    /// </summary>
    public Task<ActivateKeyForUserEx5Response> ActivateKeyForUserEx6(LoginSettings authHeader, string licenseKey, string userName, string machineId, string email, int seatCount, int majorVersion, int minorVersion, string productCode, string productEdition, string comment, int flags, bool isTrial, string notes, bool isOffline, string signature)
    {
        ActivateKeyForUserEx5Request request = ActivateKeyForUser5Factory.Create();
        request.AuthHeader = authHeader;
        request.LicenseKey = licenseKey;
        request.UserName = userName;
        request.MachineId = machineId;
        request.Email = email;
        request.SeatCount = seatCount;
        request.MajorVersion = majorVersion;
        request.MinorVersion = minorVersion;
        request.ProductCode = productCode;
        request.ProductEdition = productEdition;
        request.Comment = comment;
        request.Flags = flags;
        request.IsTrial = isTrial;
        request.Notes = notes;
        request.IsOffline = isOffline;
        // Signature is the one property this request gets beyond the ActivateKeyForUserEx4Request
        // set up above.
        request.Signature = signature;
        return ActivateKeyForUser5Invoker.Invoke(this, request);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ActivateLicenseKeyFromArgsResponse> QlmAspService.QlmServiceSoap.ActivateLicenseKeyFromArgsAsync(ActivateLicenseKeyFromArgsRequest request)
    {
        // Same invoker as the public ActivateLicenseKeyFromArgs wrapper below; only the first
        // argument differs.
        return ActivateLicenseKeyFromArgsInvoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// Instead of listing version, seat and product fields as separate parameters, this call sends
    /// them inside a single ArgumentEnvelope, so the request carries only three values.
    /// </summary>
    public Task<ActivateLicenseKeyFromArgsResponse> ActivateLicenseKeyFromArgs(LoginSettings authHeader, string licenseKey, ArgumentEnvelope options)
    {
        ActivateLicenseKeyFromArgsRequest request = ActivateLicenseKeyFromArgsFactory.Create();
        request.AuthHeader = authHeader;
        request.LicenseKey = licenseKey;
        request.Options = options;
        return ActivateLicenseKeyFromArgsInvoker.Invoke(this, request);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ReactivateLicenseResponse> QlmAspService.QlmServiceSoap.ReactivateLicenseAsync(ReactivateLicenseRequest request)
    {
        return ReactivateLicenseInvoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// These reactivation requests store the LoginSettings argument in a property named Session
    /// rather than AuthHeader.
    /// </summary>
    public Task<ReactivateLicenseResponse> ReactivateLicense(LoginSettings session, string licenseKey, string machineId, int majorVersion, int minorVersion, int buildNumber)
    {
        ReactivateLicenseRequest request = ReactivateLicenseFactory.Create();
        request.Session = session;
        request.LicenseKey = licenseKey;
        request.MachineId = machineId;
        request.MajorVersion = majorVersion;
        request.MinorVersion = minorVersion;
        // BuildNumber is sent alongside major and minor version. None of the activation wrappers
        // above sends a build number.
        request.BuildNumber = buildNumber;
        return ReactivateLicenseInvoker.Invoke(this, request);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ReactivateLicenseExResponse> QlmAspService.QlmServiceSoap.ReactivateLicenseExAsync(ReactivateLicenseExRequest request)
    {
        return ReactivateLicenseExInvoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// Identifies the license by productKey and computerName rather than licenseKey and machineId,
    /// and adds clientTag.
    /// </summary>
    public Task<ReactivateLicenseExResponse> ReactivateLicenseEx(LoginSettings session, string productKey, string computerName, int majorVersion, int minorVersion, int buildNumber, string clientTag)
    {
        ReactivateLicenseExRequest request = ReactivateLicenseExFactory.Create();
        request.Session = session;
        request.ProductKey = productKey;
        request.ComputerName = computerName;
        request.MajorVersion = majorVersion;
        request.MinorVersion = minorVersion;
        request.BuildNumber = buildNumber;
        request.ClientTag = clientTag;
        return ReactivateLicenseExInvoker.Invoke(this, request);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ReactivateLicenseEx2Response> QlmAspService.QlmServiceSoap.ReactivateLicenseEx2Async(ReactivateLicenseEx2Request request)
    {
        // Shares ReactivateLicenseEx2Invoker with the public wrapper that follows.
        return ReactivateLicenseEx2Invoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// Sends both identifier pairs at once: licenseKey with machineId and productKey with
    /// computerName, plus email.
    /// </summary>
    public Task<ReactivateLicenseEx2Response> ReactivateLicenseEx2(LoginSettings session, string licenseKey, string machineId, string computerName, int majorVersion, int minorVersion, int buildNumber, string productKey, string email)
    {
        ReactivateLicenseEx2Request request = ReactivateLicenseEx2Factory.Create();
        request.Session = session;
        request.LicenseKey = licenseKey;
        request.MachineId = machineId;
        request.ComputerName = computerName;
        request.MajorVersion = majorVersion;
        request.MinorVersion = minorVersion;
        request.BuildNumber = buildNumber;
        request.ProductKey = productKey;
        request.Email = email;
        // As in every wrapper in this class, passes the client itself rather than a channel.
        return ReactivateLicenseEx2Invoker.Invoke(this, request);
    }
}
