using QlmLicenseLib;

// The request and reply shapes of the licence information calls of QlmLicense.LicenseInfoUpdates, and
// the client's Proxy they are sent through: each becomes the service's own message, sent by the
// client; a refusal of the server comes back as a WebException.

public class GetEligibleVersionRequest
{
    public LoginSettings soapExtension;
    public string activationKey;
    public string computerKey;
    public int productID;
    public int majorVersion;
    public int minorVersion;
}

public class SubscribeToMailListRequest
{
    public LoginSettings soapExtension;
    public string customerEmail;
    public bool includeInMailList;
}

public class UpdateLicenseInfoExRequest
{
    public LoginSettings soapExtension;
    public string activationKey;
    public string licenseData;
    public string historyTable;
    public string filter;
}

public class UpdateLicenseInfoEx2Request
{
    public LoginSettings soapExtension;
    public string activationKey;
    public string licenseData;
    public string historyTable;
    public string filter;
    public string licenseEncryption;
}

public partial class QlmServiceClient
{
    /// <summary>
    /// The licence information calls in the request shapes above.
    /// </summary>
    public QlmServiceProxy Proxy
    {
        get { return new QlmServiceProxy(this); }
    }
}

public class QlmServiceProxy
{
    private readonly QlmServiceClient client;

    public QlmServiceProxy(QlmServiceClient client)
    {
        this.client = client;
    }

    public class EligibleVersionReply
    {
        public string GetEligibleVersionResult;
    }

    public class LicenseInfoExReply
    {
        public string UpdateLicenseInfoExResult;
    }

    public class LicenseInfoEx2Reply
    {
        public string UpdateLicenseInfoEx2Result;
    }

    /// <summary>
    /// The service names the eligible version GetLatestEligibleVersion.
    /// </summary>
    public EligibleVersionReply GetEligibleVersion(GetEligibleVersionRequest request)
    {
        GetLatestEligibleVersionResponse reply = QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).GetLatestEligibleVersionAsync(
            new GetLatestEligibleVersionRequest(request.soapExtension, request.activationKey, request.computerKey, request.productID, request.majorVersion, request.minorVersion)));
        return new EligibleVersionReply { GetEligibleVersionResult = reply.Version };
    }

    public SubscribeToMailListResponse SubscribeToMailList(SubscribeToMailListRequest request)
        => QlmWebServiceUtils.Receive(() => client.SubscribeToMailList(request.soapExtension, request.customerEmail, request.includeInMailList));

    public LicenseInfoExReply UpdateLicenseInfoEx(UpdateLicenseInfoExRequest request)
    {
        UpdateLicenseInfoExResponse reply = QlmWebServiceUtils.Receive(() => client.UpdateLicenseInfoAsync2(request.soapExtension, request.activationKey, request.licenseData, request.historyTable, request.filter, string.Empty));
        return new LicenseInfoExReply { UpdateLicenseInfoExResult = reply.UpdateResult };
    }

    public UpdateLicenseInfoEx2Response UpdateLicenseInfoEx2(UpdateLicenseInfoEx2 request)
        => QlmWebServiceUtils.Receive(() => client.UpdateLicenseInfoEx2Async(request));

    /// <summary>
    /// The values go into the service's message in the order given; the reply's status is the result.
    /// </summary>
    public LicenseInfoEx2Reply UpdateLicenseInfoEx2(UpdateLicenseInfoEx2Request request)
    {
        UpdateLicenseInfoEx2Response reply = UpdateLicenseInfoEx2(new UpdateLicenseInfoEx2(request.soapExtension, request.activationKey, request.licenseData, request.historyTable, request.filter, request.licenseEncryption, string.Empty));
        return new LicenseInfoEx2Reply { UpdateLicenseInfoEx2Result = reply.Status };
    }

    public UpdateLoggingLevelResponse UpdateLoggingLevel(UpdateLoggingLevelRequest request)
        => QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).UpdateLoggingLevelAsync(request));
}
