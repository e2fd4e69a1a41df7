using System.Threading.Tasks;
using QlmLicenseLib;

/// <summary>
/// The client calls of the vendor and server administration under the names and
/// argument lists their callers use, each sent through the client wrapper (QlmServiceClient*) of
/// the same operation. The message contracts take some of the trailing values as bool or int
/// where the callers pass text; such a value is read as its text (false / 0 when it does not read).
/// </summary>
internal static class LicenseServiceClient3Admin
{
    /// <summary>
    /// Reads a flag as bool.TryParse does: "True", "false" or " TRUE " read in any case. Null, "",
    /// "1" or "yes" give false.
    /// </summary>
    private static bool Flag(string value)
    {
        bool flag;
        return bool.TryParse(value, out flag) && flag;
    }

    /// <summary>
    /// Reads a whole number in the current culture. Null, "", "2.5" or a value past the int range
    /// such as "3000000000" give 0 rather than an error.
    /// </summary>
    private static int Number(string value)
    {
        int number;
        return int.TryParse(value, out number) ? number : 0;
    }

    /// <summary>
    /// In this text overload the 16th and 18th values go as flags and the 19th as a number, so
    /// "True", "x" and "12" are sent as true, false and 12.
    /// </summary>
    public static Task<UpdateUserEx3Response> UpdateUserEx3Async(this LicenseServiceClient3 client, LoginSettings header,
        string a1, string a2, string a3, string a4, string a5, string a6, string a7, string a8, string a9, string a10,
        string a11, string a12, string a13, string a14, string a15, string a16, string a17, string a18, string a19)
    {
        return client.UpdateUserEx2Async2(header, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15,
            Flag(a16), a17, Flag(a18), Number(a19));
    }

    /// <summary>
    /// UpdateUserEx takes one value less than its callers pass; the last (zip) is not sent.
    /// </summary>
    public static Task<UpdateUserExResponse> UpdateUserExAsync(this LicenseServiceClient3 client, LoginSettings header,
        string a1, string a2, string a3, string a4, string a5, string a6, string a7, string a8, string a9, string a10,
        string a11, string a12, string a13, string a14, string a15, string a16, string a17, string a18)
    {
        // Only the 16th value is read as a flag; the 17th goes as text and the 18th is dropped.
        return client.UpdateUserExAsync3(header, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15,
            Flag(a16), a17);
    }

    /// <summary>
    /// This shares its name with the all-text overload below. Callers that already hold the two
    /// flags as bool bind here, and the flags are passed as given, without reading.
    /// </summary>
    public static Task<UpdateUserEx2Response> UpdateUserEx2Async(this LicenseServiceClient3 client, LoginSettings header,
        string a1, string a2, string a3, string a4, string a5, string a6, string a7, string a8, string a9, string a10,
        string a11, string a12, string a13, string a14, string a15, bool a16, string a17, bool a18)
    {
        return client.UpdateUserExAsync2(header, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15, a16, a17, a18);
    }

    /// <summary>
    /// Here the 15th and 18th values are read as flags, while the 17th is already a bool. The flag
    /// positions differ from the update calls, so keep them when reordering arguments.
    /// </summary>
    public static Task<AddUserEx2ResponseMessage> AddUserEx2Async(this LicenseServiceClient3 client, LoginSettings header,
        string a1, string a2, string a3, string a4, string a5, string a6, string a7, string a8, string a9, string a10,
        string a11, string a12, string a13, string a14, string a15, string a16, bool a17, string a18)
    {
        return client.AddUserEx2(header, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, Flag(a15), a16, a17, Flag(a18));
    }

    /// <summary>
    /// This overload is chosen when the 16th and 18th values are text. "" or any text other than a
    /// bool word sends false.
    /// </summary>
    public static Task<UpdateUserEx2Response> UpdateUserEx2Async(this LicenseServiceClient3 client, LoginSettings header,
        string a1, string a2, string a3, string a4, string a5, string a6, string a7, string a8, string a9, string a10,
        string a11, string a12, string a13, string a14, string a15, string a16, string a17, string a18)
    {
        return client.UpdateUserExAsync2(header, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15,
            Flag(a16), a17, Flag(a18));
    }

    /// <summary>
    /// A reply of the catalogue uploads and key look-ups as the bytes of its text (UTF-8).
    /// </summary>
    internal sealed class ByteReply
    {
        /// <summary>
        /// This is never null: a null reply text gives a zero-length array.
        /// </summary>
        public readonly byte[] Value;

        public ByteReply(string text)
        {
            // UTF-8 gives one byte per ASCII character and more for others: "ok" is 2 bytes, and
            // "é" is also 2.
            Value = System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty);
        }
    }

    /// <summary>
    /// Receive returns only with the finished reply. The key text becomes the bytes, with null read
    /// as empty.
    /// </summary>
    public static ByteReply GetActivationKeyFromUserData(this LicenseServiceClient3 client, LoginSettings header, string userData)
        => new ByteReply(QlmWebServiceUtils.Receive(() => client.GetActivationKeyFromUserDataAsync2(header, userData)).ActivationKey);

    public static ByteReply GetActivationKeyFromLegacyKey(this LicenseServiceClient3 client, LoginSettings header, string legacyKey)
        => new ByteReply(QlmWebServiceUtils.Receive(() => client.GetActivationKeyFromLegacyKeyAsync2(header, legacyKey)).ActivationKey);

    /// <summary>
    /// What is returned is the reply's Message, turned into bytes the same way.
    /// </summary>
    public static ByteReply UsesAdminEncryption(this LicenseServiceClient3 client, LoginSettings header, string data)
        => new ByteReply(QlmWebServiceUtils.Receive(() => client.CheckUsesAdminEncryptionAsync(header, data)).Message);

    public static DownloadECommerceProvidersResponseMessage DownloadECommerceProviders(this LicenseServiceClient3 client, DownloadECommerceProvidersRequestMessage request)
        => QlmWebServiceUtils.Receive(() => client.DownloadECommerceProvidersAsync(request));

    /// <summary>
    /// lastUpdate is passed through to the upload unchanged.
    /// </summary>
    public static ByteReply UploadAffiliates(this LicenseServiceClient3 client, LoginSettings header, string affiliatesXml, System.DateTime lastUpdate)
        => new ByteReply(QlmWebServiceUtils.Receive(() => client.UploadAffiliatesSinceAsync(header, affiliatesXml, lastUpdate)).UploadAffiliatesResult);

    public static ByteReply UploadOrganizations(this LicenseServiceClient3 client, LoginSettings header, string organizationsXml, System.DateTime lastUpdate)
        => new ByteReply(QlmWebServiceUtils.Receive(() => client.UploadOrganizationsAsync2(header, organizationsXml, lastUpdate)).UploadOrganizationsResult);

    public static ByteReply UploadUserAccounts(this LicenseServiceClient3 client, LoginSettings header, string userAccountsXml)
        => new ByteReply(QlmWebServiceUtils.Receive(() => client.SubmitUserAccountsAsync(header, userAccountsXml)).UploadUserAccountsResult);

    public static ByteReply UnlockUserAccount(this LicenseServiceClient3 client, LoginSettings header, string userAccount)
        => new ByteReply(QlmWebServiceUtils.Receive(() => client.UnlockAccountAsync(header, userAccount)).UnlockUserAccountResult);

    // User data and product properties (QlmLicense.UserDataAndProperties): each request sent as it is built.
    public static SetUserDataResponse SetUserData(this LicenseServiceClient3 client, SetUserDataRequest request)
        => QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).SetUserDataAsync(request));

    /// <summary>
    /// The cast calls the operation as declared on the QlmServiceSoap contract, which takes the
    /// whole request message; the same holds for the calls below.
    /// </summary>
    public static SetUserDataInActivationLogResponse SetUserDataInActivationLog(this LicenseServiceClient3 client, SetUserDataInActivationLogRequest request)
        => QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).SetUserDataInActivationLogAsync(request));

    public static UserDataFromActivationLogResponse GetUserDataFromActivationLog(this LicenseServiceClient3 client, UserDataFromActivationLogRequest request)
        => QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).GetUserDataFromActivationLogAsync(request));

    public static GetProductPropertiesResponse GetProductProperties(this LicenseServiceClient3 client, GetProductPropertiesRequest request)
        => QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).GetProductPropertiesAsync(request));

    public static SetProductPropertiesResponse SetProductProperties(this LicenseServiceClient3 client, SetProductPropertiesRequest request)
        => QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).SetProductPropertiesAsync(request));

    public static UpgradeProductPropertiesResponse UpgradeProductProperties(this LicenseServiceClient3 client, UpgradeProductPropertiesRequest request)
        => QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).UpgradeProductPropertiesAsync(request));

    /// <summary>
    /// The request message is built here from the header and the three numbers, in that order.
    /// </summary>
    public static GetLatestVersionResponse GetLatestVersion(this LicenseServiceClient3 client, LoginSettings header, int productID, int majorVersion, int minorVersion)
        => QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).GetLatestVersionAsync(new GetLatestVersionRequest(header, productID, majorVersion, minorVersion)));

    public static GetLatestEligibleVersionResponse GetLatestEligibleVersion(this LicenseServiceClient3 client, LoginSettings header, string activationKey, string computerKey, int productID, int majorVersion, int minorVersion)
        => QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).GetLatestEligibleVersionAsync(new GetLatestEligibleVersionRequest(header, activationKey, computerKey, productID, majorVersion, minorVersion)));
}
