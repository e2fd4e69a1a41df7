/*
 * Sends license requests from COM callers to a license web service and turns the replies into
 * booleans, messages or DataSets. Each network method first prepares the web service for the
 * wrapped license object. It then encrypts the caller's input with a key and the shared Encoding,
 * and calls the REST endpoint when the license allows it, or otherwise a SOAP client built from
 * the same URL and request header. The reply string, or a formatted error text if the call threw,
 * is parsed by UpdateLicenseInfo, and that result decides the return value. Every method reads the
 * single license object held in _lic, which the constructors or the License setter supply.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml;
using QlmLicenseLib;

/// <summary>
/// ProgId and Guid are the identity COM callers use to create this class, so changing either breaks
/// existing registrations; ToolboxItem(false) keeps it out of the designer toolbox.
/// </summary>
[ProgId("Bratelor.QlmAnalytics")]
[Guid("BF1CF9E9-1E58-4F52-A903-CD09966F73A0")]
[ComVisible(true)]
[ToolboxItem(false)]
public class LicenseComClient : ILicenseClient
{
    private const string ServerLogDateTimeFormat = "yyyy-MM-dd HH:mm";
    /// <summary>
    /// The license object behind every call, read for the service URL, request header, encryption
    /// keys and REST check, so each operation depends on it being set.
    /// </summary>
    private QlmLicense _lic = null;
    /// <summary>
    /// Passed to every Encryptor.Encrypt call in this class, so a subclass that replaces it changes
    /// the bytes that get encrypted for all requests.
    /// </summary>
    protected System.Text.Encoding Encoding = EncodingProvider.Get();

    public LicenseComClient()
    {
        // A fresh license object from the factory, with no name, product key or admin encryption
        // key set.
        this._lic = QlmLicenseFactory.Create();
    }

    /// <summary>
    /// Instantiate the client and define its license
    /// </summary>
    public LicenseComClient(string name, string productKey, string requestKey)
    {
        this._lic = QlmLicenseFactory.Create();
        LicenseNameSetter.Set(_lic, name);
        ProductKeySetter.Set(_lic, productKey);
        // The requestKey is stored as the admin encryption key, which GetLicenseUsage and
        // GetLicenseHistory later read to build their query keys.
        AdminEncryptionKeySetter.SetAdminEncryptionKey(_lic, requestKey);
    }

    /// <summary>
    /// Instantiate the client for an existing license
    /// </summary>
    /// <param name="license">QlmLicense object</param>
    public LicenseComClient(QlmLicense license)
    {
        // Keeps the caller's object itself rather than a copy, so later changes made through
        // either reference are seen by both.
        this._lic = license;
    }

    /// <summary>
    /// Exposes the wrapped license through the IQlmLicense interface; the getter hands back the
    /// same object held in _lic.
    /// </summary>
    public IQlmLicense License
    {
        get
        {
            QlmLicense l;
            try
            {
                l = _lic;
            }
            catch
            {
                l = null;
            }

            return l;
        }
        set
        {
            try
            {
                // The as cast yields null for any value that is not a QlmLicense, so assigning
                // another IQlmLicense implementation clears _lic instead of throwing.
                this._lic = value as QlmLicense;
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Convenience overload that forwards with null catalog product code, trial identity and
    /// callback URL.
    /// </summary>
    public bool ActivateLicense(string rhpAccessKey, string rhpCode, string rhpAccessTempAccessKey, string rhpAccessMaxUsers, string rhpAccessValidUntil, string rhpProductCodes, bool isTrial, string edition, int quantity, int rhpAccessHardLimit, ref string response)
    {
        return ActivateLicense(rhpAccessKey, rhpCode, rhpAccessTempAccessKey, rhpAccessMaxUsers, rhpAccessValidUntil, rhpProductCodes, isTrial, edition, quantity, rhpAccessHardLimit, null, null, null, ref response);
    }

    /// <summary>
    /// Returns true only when the reply parses without an error node and leaves a non-empty
    /// activation key on the record; that key then becomes the response. Parser error text is
    /// discarded here, so on failure response stays empty.
    /// </summary>
    public bool ActivateLicense(string rhpAccessKey, string rhpCode, string rhpAccessTempAccessKey, string rhpAccessMaxUsers, string rhpAccessValidUntil, string rhpProductCodes, bool isTrial, string edition, int quantity, int rhpAccessHardLimit, string catalogProductCode, string trialIdentity, string rhpCallbackUrl, ref string response)
    {
        bool ret = false;
        string result = string.Empty;
        // Cleared first so that every false return leaves response empty rather than holding
        // whatever the caller passed in.
        response = string.Empty;
        // Runs outside the try block, so an exception while preparing the web service reaches the
        // caller instead of being turned into an error reply.
        ComWebServicePreparer.PrepareWebService(this._lic, DefaultWebServiceUrlReader.Read(this._lic));
        try
        {
            // Only the access key is encrypted; the remaining activation arguments are sent to the
            // service as given.
            string encrypted = Encryptor.Encrypt(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic), rhpAccessKey, EncryptionKeyProvider.GetEncryptionKey(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic)), this.Encoding);
            // The same URL is read again for the chosen transport, and the REST and SOAP branches
            // both yield a raw reply string for UpdateLicenseInfo.
            if (RestApiChecker.CanUseRestApi(this._lic, string.Empty))
            {
                result = ActivatePortalLicenseKeyRestCall.ActivatePortalLicenseKey(this._lic, DefaultWebServiceUrlReader.Read(this._lic), encrypted, rhpCode, rhpAccessTempAccessKey, rhpAccessMaxUsers, rhpAccessValidUntil, rhpProductCodes, isTrial, edition, quantity, rhpAccessHardLimit, catalogProductCode, trialIdentity, rhpCallbackUrl);
            }
            else
            {
                LicenseServiceClient3 client = ComServiceClientFactory.CreateCallClient(this._lic, DefaultWebServiceUrlReader.Read(this._lic), RequestHeaderReader.GetRequestHeader(this._lic));
                result = ActivatePortalLicenseKeyReplyReader.Receive(ActivatePortalLicenseKeySoapCall.ActivatePortalLicenseKeyAsync(client, QlmWebServiceUtils.soapExtension, encrypted, rhpCode, rhpAccessTempAccessKey, rhpAccessMaxUsers, rhpAccessValidUntil, rhpProductCodes, isTrial, edition, quantity, rhpAccessHardLimit, catalogProductCode, trialIdentity, rhpCallbackUrl)).ActivatePortalLicenseKeyResult;
            }
        }
        catch (System.Net.WebException we)
        {
            // A network failure is turned into text and parsed like a server reply, so whether it
            // yields false depends on what FormatErrorMessage builds.
            result = FormatErrorMessage(ErrorContextProvider.GetContext(), we);
        }
        catch (System.Exception e)
        {
            result = FormatErrorMessage(ErrorContextProvider.GetContext(), e);
        }

        // A throwaway record that receives the values parsed from the reply; only its activation
        // key is read afterwards.
        ILicenseRecord record = AnalyticsLicenseFactory.Create();
        string errorMessage = string.Empty;
        if (UpdateLicenseInfo(result, record, ref errorMessage))
        {
            // A reply may pass parsing and still carry no activation key, for example when the key
            // text exceeds 50 characters and no separate activation key node is present; this
            // check makes that case return false.
            if (!StringChecker.IsNullOrEmpty(ReplyRecordActivationKeyReader.GetActivationKey(record)))
            {
                response = ReplyRecordActivationKeyReader.GetActivationKey(record);
                ret = true;
            }
        }
        return ret;
    }

    /// <summary>
    /// Convenience overload that forwards with null catalog product code, trial identity and
    /// callback URL.
    /// </summary>
    public bool ReturnLicenseOnline(string licenseKey, string computerKey, string computerId, string computerName, string clientVersion, string userData, string comment, bool isTrial, string edition, int quantity, int hardLimit)
    {
        return ReturnLicenseOnline(licenseKey, computerKey, computerId, computerName, clientVersion, userData, comment, isTrial, edition, quantity, hardLimit, null, null, null);
    }

    /// <summary>
    /// Encrypts the license key and sends the computer details to the release endpoint; the return
    /// value is the parse result of the reply, and no message is passed back to the caller.
    /// </summary>
    public bool ReturnLicenseOnline(string licenseKey, string computerKey, string computerId, string computerName, string clientVersion, string userData, string comment, bool isTrial, string edition, int quantity, int hardLimit, string catalogProductCode, string trialIdentity, string callbackUrl)
    {
        bool ret = false;
        string result = string.Empty;
        ComWebServicePreparer.PrepareWebService(this._lic, DefaultWebServiceUrlReader.Read(this._lic));
        try
        {
            string encrypted = Encryptor.Encrypt(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic), licenseKey, EncryptionKeyProvider.GetEncryptionKey(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic)), this.Encoding);
            if (RestApiChecker.CanUseRestApi(this._lic, string.Empty))
            {
                result = ReleasePortalLicenseKeyRestCall.ReleasePortalLicenseKey(this._lic, DefaultWebServiceUrlReader.Read(this._lic), encrypted, computerKey, computerId, computerName, clientVersion, userData, comment, isTrial, edition, quantity, hardLimit, catalogProductCode, trialIdentity, callbackUrl);
            }
            else
            {
                LicenseServiceClient3 client = ComServiceClientFactory.CreateCallClient(this._lic, DefaultWebServiceUrlReader.Read(this._lic), RequestHeaderReader.GetRequestHeader(this._lic));
                result = ReleasePortalLicenseKeyReplyReader.Receive(ReleasePortalLicenseKeySoapCall.ReleasePortalLicenseKeyAsync(client, QlmWebServiceUtils.soapExtension, encrypted, computerKey, computerId, computerName, clientVersion, userData, comment, isTrial, edition, quantity, hardLimit, catalogProductCode, trialIdentity, callbackUrl)).ReleasePortalLicenseKeyResult;
            }
        }
        catch (System.Net.WebException we)
        {
            result = FormatErrorMessage(ErrorContextProvider.GetContext(), we);
        }
        catch (System.Exception e)
        {
            result = FormatErrorMessage(ErrorContextProvider.GetContext(), e);
        }

        ILicenseRecord record = AnalyticsLicenseFactory.Create();
        string errorMessage = string.Empty;
        // Success here needs only a reply that parses without an error node; unlike
        // ActivateLicense it does not also require a non-empty activation key.
        if (UpdateLicenseInfo(result, record, ref errorMessage))
        {
            // The activation key read from the record is stored in the local licenseKey parameter.
            licenseKey = ReplyRecordActivationKeyReader.GetActivationKey(record);
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// Encrypts the message and sends it to the ping endpoint; true means the reply, or the
    /// formatted error text, parsed without an error node.
    /// </summary>
    public bool PingServer(string message)
    {
        bool ret = false;
        string result = string.Empty;
        ComWebServicePreparer.PrepareWebService(this._lic, DefaultWebServiceUrlReader.Read(this._lic));
        try
        {
            string encrypted = Encryptor.Encrypt(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic), message, EncryptionKeyProvider.GetEncryptionKey(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic)), this.Encoding);
            if (RestApiChecker.CanUseRestApi(this._lic, string.Empty))
            {
                result = PingRestCall.Ping(this._lic, DefaultWebServiceUrlReader.Read(this._lic), encrypted);
            }
            else
            {
                LicenseServiceClient3 client = ComServiceClientFactory.CreateCallClient(this._lic, DefaultWebServiceUrlReader.Read(this._lic), RequestHeaderReader.GetRequestHeader(this._lic));
                result = PingReplyReader.Receive(PingSoapCall.PingAsync(client, QlmWebServiceUtils.soapExtension, encrypted)).PingResult;
            }
        }
        catch (System.Net.WebException we)
        {
            result = FormatErrorMessage(ErrorContextProvider.GetContext(), we);
        }
        catch (System.Exception e)
        {
            result = FormatErrorMessage(ErrorContextProvider.GetContext(), e);
        }

        ILicenseRecord record = AnalyticsLicenseFactory.Create();
        string errorMessage = string.Empty;
        if (UpdateLicenseInfo(result, record, ref errorMessage))
        {
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// Checks a license key with the service, using the same encryption key provider as
    /// ActivateLicense. On a false result, response carries the parser's error text or an exception
    /// message.
    /// </summary>
    public bool ValidateLicense2(string licenseKey, out string response)
    {
        bool ret = false;
        string result = string.Empty;
        response = string.Empty;
        ComWebServicePreparer.PrepareWebService(this._lic, DefaultWebServiceUrlReader.Read(this._lic));
        try
        {
            // An empty or null key returns false with an empty response before any encryption or
            // network call, though PrepareWebService has already run.
            if (StringChecker.IsNullOrEmpty(licenseKey))
            {
                return false;
            }

            try
            {
                string encrypted = Encryptor.Encrypt(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic), licenseKey, EncryptionKeyProvider.GetEncryptionKey(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic)), this.Encoding);
                if (RestApiChecker.CanUseRestApi(this._lic, string.Empty))
                {
                    result = IsLicenseKeyValidRestCall.IsLicenseKeyValid(this._lic, DefaultWebServiceUrlReader.Read(this._lic), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = ComServiceClientFactory.CreateCallClient(this._lic, DefaultWebServiceUrlReader.Read(this._lic), RequestHeaderReader.GetRequestHeader(this._lic));
                    result = IsLicenseKeyValidReplyReader.Receive(IsLicenseKeyValidSoapCall.CheckLicenseKey(client, QlmWebServiceUtils.soapExtension, encrypted)).IsLicenseKeyValidResult;
                }
            }
            catch (System.Net.WebException we)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), we);
            }
            catch (System.Exception ex)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), ex);
            }

            ILicenseRecord record = AnalyticsLicenseFactory.Create();
            string errorMessage = string.Empty;
            // A reply with no recognised root node still counts as valid, because
            // UpdateLicenseInfo only returns false for empty input, an error node or a parse
            // exception.
            if (UpdateLicenseInfo(result, record, ref errorMessage))
            {
                ret = true;
            }
            else
            {
                // Carries the error built by UpdateLicenseInfo, which appends the error node text
                // after a separator string to any message text read earlier.
                response = errorMessage;
            }
        }
        catch (System.Exception e)
        {
            // Catches failures outside the inner call, such as in creating or filling the record,
            // and reports the exception message instead of a parsed error.
            response = ExceptionMessageFormatter.GetMessage(e);
        }
        return ret;
    }

    /// <summary>
    /// Runs an encrypted query and returns the records as a DataSet, or null with response set to
    /// an error message when the reply fails to parse.
    /// </summary>
    public System.Data.DataSet GetLicenseList(string query, out string response)
    {
        response = string.Empty;
        string data = string.Empty;
        System.Data.DataSet ds = null;
        string result = string.Empty;
        ComWebServicePreparer.PrepareWebService(this._lic, DefaultWebServiceUrlReader.Read(this._lic));
        try
        {
            try
            {
                // The encryption key for this query is built from the service URL, two fixed table
                // strings and the license's communication encryption key, not from the key
                // provider that the validation calls use.
                string key = AnalyticsQueryKeyBuilder.Concat(this._lic, DefaultWebServiceUrlReader.Read(this._lic), StringTable.ouz(19417), StringTable.ouz(19437), CommunicationEncryptionKeyReader.GetCommunicationEncryptionKey(this._lic));
                string encrypted = Encryptor.Encrypt(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic), query, key, this.Encoding);
                if (RestApiChecker.CanUseRestApi(this._lic, string.Empty))
                {
                    result = AnalyticsGetAllInstallsRestCall.AnalyticsGetAllInstalls(this._lic, DefaultWebServiceUrlReader.Read(this._lic), encrypted, ref data);
                }
                else
                {
                    LicenseServiceClient3 client = ComServiceClientFactory.CreateCallClient(this._lic, DefaultWebServiceUrlReader.Read(this._lic), RequestHeaderReader.GetRequestHeader(this._lic));
                    AnalyticsGetAllInstallsRequest request = AnalyticsGetAllInstallsRequestFactory.Create(QlmWebServiceUtils.soapExtension, encrypted);
                    AnalyticsGetAllInstallsResponse reply = AnalyticsGetAllInstallsReplyReader.Receive(AnalyticsGetAllInstallsSoapCall.AnalyticsGetAllInstallsAsync(client, request));
                    // On the SOAP path the reply's NextPageToken field is what goes through
                    // UpdateLicenseInfo, while its InstallRecords field holds the data that gets
                    // parsed into the DataSet.
                    result = reply.NextPageToken;
                    data = reply.InstallRecords;
                }
            }
            catch (System.Net.WebException we)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), we);
            }
            catch (System.Exception ex)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), ex);
            }

            ILicenseRecord record = AnalyticsLicenseFactory.Create();
            string errorMessage = string.Empty;
            if (UpdateLicenseInfo(result, record, ref errorMessage))
            {
                // Only reached after a successful parse of result; data stays empty if the call
                // threw, so parsing happens only when the call produced a usable result.
                ds = DataSetParser.Parse(data);
            }
            else
            {
                response = errorMessage;
            }
        }
        catch (System.Exception e)
        {
            response = ExceptionMessageFormatter.GetMessage(e);
        }
        return ds;
    }

    /// <summary>
    /// Same shape as GetLicenseList, but with a filter sent as given next to the encrypted query,
    /// and with its query key built from the admin encryption key.
    /// </summary>
    public System.Data.DataSet GetLicenseUsage(string query, string filter, out string response)
    {
        response = string.Empty;
        System.Data.DataSet ds = null;
        string data = string.Empty;
        string result = string.Empty;
        ComWebServicePreparer.PrepareWebService(this._lic, DefaultWebServiceUrlReader.Read(this._lic));
        try
        {
            try
            {
                // Uses different table strings and the admin encryption key, so a license created
                // without a requestKey produces a different key from one created with it.
                string key = AnalyticsQueryKeyBuilder.Concat(this._lic, DefaultWebServiceUrlReader.Read(this._lic), StringTable.ouz(18735), StringTable.ouz(18404), AdminEncryptionKeyReader.GetAdminEncryptionKey(this._lic));
                string encrypted = Encryptor.Encrypt(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic), query, key, this.Encoding);
                if (RestApiChecker.CanUseRestApi(this._lic, string.Empty))
                {
                    result = AnalyticsGetInstallsByDayRestCall.AnalyticsGetInstallsByDay(this._lic, DefaultWebServiceUrlReader.Read(this._lic), encrypted, filter, ref data);
                }
                else
                {
                    LicenseServiceClient3 client = ComServiceClientFactory.CreateCallClient(this._lic, DefaultWebServiceUrlReader.Read(this._lic), RequestHeaderReader.GetRequestHeader(this._lic));
                    AnalyticsGetInstallsByDayRequest request = AnalyticsGetInstallsByDayRequestFactory.Create(QlmWebServiceUtils.soapExtension, encrypted, filter);
                    AnalyticsGetInstallsByDayResponse reply = AnalyticsGetInstallsByDayReplyReader.Receive(AnalyticsGetInstallsByDaySoapCall.AnalyticsGetInstallsByDayAsync(client, request));
                    // InstallDay holds the payload that is turned into the DataSet, and
                    // InstallCount is the string that is checked by UpdateLicenseInfo.
                    data = reply.InstallDay;
                    result = reply.InstallCount;
                }
            }
            catch (System.Net.WebException we)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), we);
            }
            catch (System.Exception ex)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), ex);
            }

            ILicenseRecord record = AnalyticsLicenseFactory.Create();
            string errorMessage = string.Empty;
            if (UpdateLicenseInfo(result, record, ref errorMessage))
            {
                ds = DataSetParser.Parse(data);
            }
            else
            {
                response = errorMessage;
            }
        }
        catch (System.Exception e)
        {
            response = ExceptionMessageFormatter.GetMessage(e);
        }
        return ds;
    }

    /// <summary>
    /// Same flow as GetLicenseUsage, with its own pair of table strings for the key and the
    /// users-per-day endpoint.
    /// </summary>
    public System.Data.DataSet GetLicenseHistory(string query, string filter, out string response)
    {
        response = string.Empty;
        System.Data.DataSet ds = null;
        string data = string.Empty;
        string result = string.Empty;
        ComWebServicePreparer.PrepareWebService(this._lic, DefaultWebServiceUrlReader.Read(this._lic));
        try
        {
            try
            {
                string key = AnalyticsQueryKeyBuilder.Concat(this._lic, DefaultWebServiceUrlReader.Read(this._lic), StringTable.ouz(17761), StringTable.ouz(17779), AdminEncryptionKeyReader.GetAdminEncryptionKey(this._lic));
                string encrypted = Encryptor.Encrypt(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic), query, key, this.Encoding);
                if (RestApiChecker.CanUseRestApi(this._lic, string.Empty))
                {
                    result = AnalyticsGetUsersPerDayRestCall.AnalyticsGetUsersPerDay(this._lic, DefaultWebServiceUrlReader.Read(this._lic), encrypted, filter, ref data);
                }
                else
                {
                    LicenseServiceClient3 client = ComServiceClientFactory.CreateCallClient(this._lic, DefaultWebServiceUrlReader.Read(this._lic), RequestHeaderReader.GetRequestHeader(this._lic));
                    AnalyticsGetUsersPerDay request = AnalyticsGetUsersPerDayRequestFactory.Create(QlmWebServiceUtils.soapExtension, encrypted, filter);
                    AnalyticsGetUsersPerDayResponse reply = AnalyticsGetUsersPerDayReplyReader.Receive(AnalyticsGetUsersPerDaySoapCall.AnalyticsGetUsersPerDayAsync(client, request));
                    // Day is the payload parsed into the DataSet, and Users is the string that
                    // goes through UpdateLicenseInfo.
                    data = reply.Day;
                    result = reply.Users;
                }
            }
            catch (System.Net.WebException we)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), we);
            }
            catch (System.Exception ex)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), ex);
            }

            ILicenseRecord record = AnalyticsLicenseFactory.Create();
            string errorMessage = string.Empty;
            if (UpdateLicenseInfo(result, record, ref errorMessage))
            {
                ds = DataSetParser.Parse(data);
            }
            else
            {
                response = errorMessage;
            }
        }
        catch (System.Exception e)
        {
            response = ExceptionMessageFormatter.GetMessage(e);
        }
        return ds;
    }

    /// <summary>
    /// Same flow as ValidateLicense2 against the activation-check endpoint, but it encrypts with
    /// KeyProvider.GetKey instead of EncryptionKeyProvider.GetEncryptionKey.
    /// </summary>
    public bool ValidateLicense3(string licenseKey, out string response)
    {
        bool ret = false;
        string result = string.Empty;
        response = string.Empty;
        ComWebServicePreparer.PrepareWebService(this._lic, DefaultWebServiceUrlReader.Read(this._lic));
        try
        {
            if (StringChecker.IsNullOrEmpty(licenseKey))
            {
                return false;
            }

            try
            {
                // The key source differs from ValidateLicense2, so the two methods are not
                // interchangeable even when given the same license key.
                string encrypted = Encryptor.Encrypt(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic), licenseKey, KeyProvider.GetKey(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic)), this.Encoding);
                if (RestApiChecker.CanUseRestApi(this._lic, string.Empty))
                {
                    result = IsLicenseKeyActivatedRestCall.IsLicenseKeyActivated(this._lic, DefaultWebServiceUrlReader.Read(this._lic), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = ComServiceClientFactory.CreateCallClient(this._lic, DefaultWebServiceUrlReader.Read(this._lic), RequestHeaderReader.GetRequestHeader(this._lic));
                    result = IsLicenseKeyActivatedReplyReader.Receive(IsLicenseKeyActivatedSoapCall.CheckLicenseKeyActivated(client, QlmWebServiceUtils.soapExtension, encrypted)).IsLicenseKeyActivatedResult;
                }
            }
            catch (System.Net.WebException we)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), we);
            }
            catch (System.Exception ex)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), ex);
            }

            ILicenseRecord record = AnalyticsLicenseFactory.Create();
            string errorMessage = string.Empty;
            if (UpdateLicenseInfo(result, record, ref errorMessage))
            {
                ret = true;
            }
            else
            {
                response = errorMessage;
            }
        }
        catch (System.Exception e)
        {
            response = ExceptionMessageFormatter.GetMessage(e);
        }
        return ret;
    }

    /// <summary>
    /// Formats the date with a fixed pattern and the invariant culture, encrypts it and sends it to
    /// the subscription expiry endpoint; the result follows the same parse rules as the validation
    /// methods.
    /// </summary>
    public bool ValidateExpiry(DateTime date, out string response)
    {
        bool ret = false;
        string result = string.Empty;
        response = string.Empty;
        ComWebServicePreparer.PrepareWebService(this._lic, DefaultWebServiceUrlReader.Read(this._lic));
        try
        {
            try
            {
                // The invariant culture keeps the date text the same on every machine locale; date
                // is a by-value copy, so passing it by ref cannot alter the caller's value.
                string encrypted = Encryptor.Encrypt(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic), DateFormatter.Format(ref date, StringTable.ouz(17452), CultureProvider.GetInvariantCulture()), KeyProvider.GetKey(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic)), this.Encoding);
                if (RestApiChecker.CanUseRestApi(this._lic, string.Empty))
                {
                    result = SubscriptionExpiryDateRestCall.GetSubscriptionExpiryDate(this._lic, DefaultWebServiceUrlReader.Read(this._lic), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = ComServiceClientFactory.CreateCallClient(this._lic, DefaultWebServiceUrlReader.Read(this._lic), RequestHeaderReader.GetRequestHeader(this._lic));
                    result = SubscriptionExpiryDateReplyReader.Receive(SubscriptionExpiryDateSoapCall.GetSubscriptionExpiryDateAsync(client, QlmWebServiceUtils.soapExtension, encrypted)).SubscriptionExpiryDateResult;
                }
            }
            catch (System.Net.WebException we)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), we);
            }
            catch (System.Exception ex)
            {
                result = FormatErrorMessage(ErrorContextProvider.GetContext(), ex);
            }

            ILicenseRecord record = AnalyticsLicenseFactory.Create();
            string errorMessage = string.Empty;
            if (UpdateLicenseInfo(result, record, ref errorMessage))
            {
                ret = true;
            }
            else
            {
                response = errorMessage;
            }
        }
        catch (System.Exception e)
        {
            response = ExceptionMessageFormatter.GetMessage(e);
        }
        return ret;
    }

    /// <summary>
    /// Copies each server record field into a new analytics license by position. Several pairs join
    /// differently named fields, such as uninstall date to last check date and days installed to
    /// max users, so each pair must be kept as written.
    /// </summary>
    private AnalyticsLicense CreateAnalyticsLicense(LicenseRecord record)
    {
        AnalyticsLicense license = AnalyticsLicenseFactory.Create();
        AnalyticsLicenseNotesWriter.SetNotes(license, ServerRecordWarningMessageReader.GetWarningMessage(record));
        // The server's error message lands in Description, which TryGetResponse uses to tell
        // success from failure.
        AnalyticsLicenseDescriptionWriter.SetDescription(license, ServerRecordErrorMessageReader.GetErrorMessage(record));
        AnalyticsLicenseTokenWriter.SetToken(license, ServerRecordInfoMessageReader.GetInfoMessage(record));
        AnalyticsLicenseActivationKeyWriter.SetActivationKey(license, ServerRecordActivationKeyReader.GetActivationKey(record));
        AnalyticsLicenseKeyWriter.SetLicenseKey(license, ServerRecordComputerKeyReader.GetComputerKey(record));
        AnalyticsLicenseExpiryDateWriter.SetExpiryDate(license, ServerRecordExpiryDateReader.GetExpiryDate(record));
        AnalyticsLicenseIssuedDateWriter.SetIssuedDate(license, ServerRecordInstallDateReader.GetInstallDate(record));
        AnalyticsLicenseLastCheckDateWriter.SetLastCheckDate(license, ServerRecordUninstallDateReader.GetUninstallDate(record));
        AnalyticsLicenseLastActivatedDateWriter.SetLastActivatedDate(license, ServerRecordLastAccessedDateReader.GetLastAccessedDate(record));
        AnalyticsLicenseProductCodeWriter.SetProductCode(license, ServerRecordSwVersionReader.GetSwVersion(record));
        AnalyticsLicenseSerialWriter.SetSerial(license, ServerRecordOsVersionReader.GetOsVersion(record));
        AnalyticsLicenseOwnerNameWriter.SetOwnerName(license, ServerRecordComputerNameReader.GetComputerName(record));
        AnalyticsLicenseMachineIdWriter.SetMachineId(license, ServerRecordComputerIdReader.GetComputerId(record));
        AnalyticsLicenseTrialWriter.SetIsTrial(license, ServerRecordTrialReader.GetTrial(record));
        AnalyticsLicenseProductNameWriter.SetProductName(license, ServerRecordProductNameReader.GetProductName(record));
        AnalyticsLicenseEditionWriter.SetEdition(license, ServerRecordMajorVersionReader.GetMajorVersion(record));
        AnalyticsLicenseBuildNumberWriter.SetBuildNumber(license, ServerRecordMinorVersionReader.GetMinorVersion(record));
        AnalyticsLicenseReferenceCodeWriter.SetReferenceCode(license, ServerRecordInstallIdReader.GetInstallId(record));
        AnalyticsLicenseGracePeriodWriter.SetGracePeriodDays(license, ServerRecordIdleDaysReader.GetIdleDays(record));
        AnalyticsLicenseMaxUsersWriter.SetMaxUsers(license, ServerRecordDaysInstalledReader.GetDaysInstalled(record));
        AnalyticsLicenseUsageCountWriter.SetUsageCount(license, ServerRecordDaysUsedReader.GetDaysUsed(record));
        // The license info is converted before it is stored, unlike the other fields, which are
        // copied as read.
        AnalyticsLicenseInfoWriter.SetLicense(license, LicenseResponseConverter.ToLicenseInfo(ServerRecordLicenseInfoReader.GetLicenseInfo(record)));
        return license;
    }

    /// <summary>
    /// Sends an encrypted query and filter and maps the returned record into license. It returns
    /// true only when a record came back and its mapped description is empty.
    /// </summary>
    public bool TryGetResponse(string query, string filter, out AnalyticsLicense license, out string response)
    {
        bool ret = false;
        // Assigned before any work so that the out parameter always holds an object, even when an
        // exception leaves the record null.
        license = AnalyticsLicenseFactory.Create();
        response = string.Empty;
        ComWebServicePreparer.PrepareWebService(this._lic, DefaultWebServiceUrlReader.Read(this._lic));
        try
        {
            LicenseRecord record = null;
            try
            {
                string encrypted = Encryptor.Encrypt(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic), query, KeyProvider.GetKey(WebServiceUtilsAccessor.GetWebServiceUtils(this._lic)), this.Encoding);
                if (RestApiChecker.CanUseRestApi(this._lic, string.Empty))
                {
                    record = AnalyticsInfoRestCall.GetAnalyticsInfo(this._lic, DefaultWebServiceUrlReader.Read(this._lic), encrypted, filter);
                }
                else
                {
                    LicenseServiceClient3 client = ComServiceClientFactory.CreateCallClient(this._lic, DefaultWebServiceUrlReader.Read(this._lic), RequestHeaderReader.GetRequestHeader(this._lic));
                    record = AnalyticsInfoReplyReader.Receive(AnalyticsInfoSoapCall.GetAnalyticsInfoAsync(client, QlmWebServiceUtils.soapExtension, encrypted, filter)).AnalyticsResult;
                }
            }
            catch (System.Net.WebException we)
            {
                // Unlike the other methods, transport errors here become the response directly
                // rather than being parsed as a reply.
                response = ExceptionMessageFormatter.GetMessage(we);
            }
            catch (System.Exception ex)
            {
                response = ExceptionMessageFormatter.GetMessage(ex);
            }

            // A null record means the call threw, so the method returns false with the exception
            // message already in response.
            if (record != null)
            {
                license = CreateAnalyticsLicense(record);
                // A non-empty description carries the server's error message, so it is returned as
                // the response and the result stays false.
                if (!StringChecker.IsNullOrEmpty(AnalyticsLicenseDescriptionReader.GetDescription(license)))
                {
                    response = AnalyticsLicenseDescriptionReader.GetDescription(license);
                }
                else
                {
                    ret = true;
                }
            }
        }
        catch (System.Exception e)
        {
            response = ExceptionMessageFormatter.GetMessage(e);
        }
        return ret;
    }

    /// <summary>
    /// Parse a server reply and copy its values into the license record
    /// </summary>
    public bool UpdateLicenseInfo(string xml, ILicenseRecord record, ref string response)
    {
        // Starts true, so a reply with no root node, or with a root but none of the known
        // children, returns true with an empty response; only empty input, an error node or an
        // exception make it false.
        bool ret = true;
        response = string.Empty;
        try
        {
            if (StringChecker.IsNullOrEmpty(xml))
            {
                ret = false;
                return ret;
            }

            XmlDocument doc = XmlDocumentFactory.Create();
            // The resolver is set to null before LoadXml so that it applies to the load that
            // follows.
            XmlLoader.SetResolver(doc, null);
            DocumentLoader.LoadXml(doc, xml);
            // Every later lookup is relative to this single root node, and the child lookups run
            // in a fixed order in which later nodes can overwrite earlier values.
            XmlNode root = XmlChildSelector.SelectSingleNode(doc, StringTable.ouz(17153));
            if (root != null)
            {
                XmlNode node = XmlChildSelector.SelectSingleNode(root, StringTable.ouz(17184));
                if (node != null)
                {
                    if (record != null)
                    {
                        // Text longer than 50 characters is still copied into response but not
                        // stored as the activation key; for example a 60-character value leaves
                        // the record's key unchanged.
                        if (Measure.Length(XmlNodeTextReader.GetInnerText(node)) <= 50)
                        {
                            ReplyRecordActivationKeyWriter.SetActivationKey(record, XmlNodeTextReader.GetInnerText(node));
                        }
                    }
                    response = XmlNodeTextReader.GetInnerText(node);
                }

                // When present, this node's text replaces the response set from the previous node.
                node = XmlChildSelector.SelectSingleNode(root, StringTable.ouz(17209));
                if (node != null)
                {
                    if (record != null)
                    {
                        ReplyRecordTokenWriter.SetToken(record, XmlNodeTextReader.GetInnerText(node));
                    }
                    response = XmlNodeTextReader.GetInnerText(node);
                }

                // Written without the length limit and after the first node, so when both are
                // present this value wins as the activation key.
                node = XmlChildSelector.SelectSingleNode(root, StringTable.ouz(17388));
                if (node != null)
                {
                    if (record != null)
                    {
                        ReplyRecordActivationKeyWriter.SetActivationKey(record, XmlNodeTextReader.GetInnerText(node));
                    }
                }

                node = XmlChildSelector.SelectSingleNode(root, StringTable.ouz(17398));
                if (node != null && record != null)
                {
                    ReplyRecordSignatureWriter.SetSignature(record, XmlNodeTextReader.GetInnerText(node));
                }

                // The only node that makes the result false: its text is appended after a
                // separator to whatever response already holds, and is also stored as the record's
                // description.
                node = XmlChildSelector.SelectSingleNode(root, StringTable.ouz(17406));
                if (node != null)
                {
                    response = StringAppender.Append(response, StringTable.ouz(17284));
                    response = StringAppender.Append(response, XmlNodeTextReader.GetInnerText(node));
                    ret = false;
                    if (record != null)
                    {
                        ReplyRecordDescriptionWriter.SetDescription(record, XmlNodeTextReader.GetInnerText(node));
                    }
                }

                node = XmlChildSelector.SelectSingleNode(root, StringTable.ouz(17286));
                if (node != null && record != null)
                {
                    ReplyRecordSerialWriter.SetSerial(record, XmlNodeTextReader.GetInnerText(node));
                }

                // A value that does not match the expected format is ignored, leaving the
                // last-check date unset without affecting the result.
                node = XmlChildSelector.SelectSingleNode(root, StringTable.ouz(17292));
                if (node != null)
                {
                    try
                    {
                        string value = XmlNodeTextReader.GetInnerText(node);
                        ReplyRecordLastCheckDateWriter.SetLastCheckDate(record, NumericConverter.ParseExact(value, StringTable.ouz(17305), CultureProvider.GetInvariantCulture()));
                    }
                    catch
                    {
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            // Any parse failure reports a formatted message that includes the raw input, and
            // forces false.
            response = ErrorMessageFormatter.Format(StringTable.ouz(17008), ExceptionMessageFormatter.GetMessage(e), xml);
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// Normalizes the path and then checks it for one fixed extension taken from the string table.
    /// </summary>
    protected bool VerifyFileLink(string path)
    {
        return FileExtensionChecker.HasExtension(PathNormalizer.Normalize(path), StringTable.ouz(22131));
    }

    /// <summary>
    /// Delegates validation of the key to ComLicenseValidator with a fixed table string and zero.
    /// Its two flag outputs are not returned to the caller.
    /// </summary>
    public bool ValidateLicense(string licenseKey, out string response)
    {
        bool flag1 = false, flag2 = false;
        response = string.Empty;
        bool ret = false;
        try
        {
            // response is passed by ref, so the validator can fill it with its own message.
            ret = ComLicenseValidator.ValidateLicense(this._lic, licenseKey, StringTable.ouz(22041), 0, ref flag1, ref flag2, ref response);
        }
        catch (System.Exception e)
        {
            // Appending rather than assigning keeps any text the validator wrote before it threw.
            response = StringAppender.Append(response, MessageFormatter.Format(StringTable.ouz(21381), ExceptionMessageFormatter.GetMessage(e)));
        }
        return ret;
    }

    /// <summary>
    /// Returns the server message through the return value and any exception text through response;
    /// on failure the return value is whatever the reader had set, starting from empty.
    /// </summary>
    public string GetServerMessage(out string response)
    {
        response = string.Empty;
        string ret = string.Empty;
        try
        {
            // The message is written into ret through the ref parameter, using two fixed table
            // strings and zero.
            ServerMessageReader.GetServerMessage(this._lic, StringTable.ouz(21088), StringTable.ouz(21018), 0, ref ret);
        }
        catch (System.Exception e)
        {
            // Appended to response, which starts empty here, so it holds only this formatted
            // exception text.
            response = StringAppender.Append(response, MessageFormatter.Format(StringTable.ouz(21028), ExceptionMessageFormatter.GetMessage(e)));
        }
        return ret;
    }

    /// <summary>
    /// Returns the hardware library's version, or an empty string on platforms the checker does not
    /// support, where no hardware object is created.
    /// </summary>
    public string GetClientVersion()
    {
        string ret;
        if (!PlatformChecker.IsSupported())
        {
            ret = string.Empty;
        }
        else
        {
            QlmHardware hardware = HardwareFactory.Create();
            ret = HardwareLibraryVersionReader.GetVersion(hardware);
        }
        return ret;
    }

    /// <summary>
    /// Turns a numeric context into text with ToString and uses the string overload, for example 42
    /// becomes "42".
    /// </summary>
    protected string FormatErrorMessage(int context, System.Exception ex)
    {
        return FormatErrorMessage(context.ToString(), ex);
    }

    protected string FormatErrorMessage(string context, System.Exception ex)
    {
        // 128 is only the starting capacity; the builder grows if the message is longer.
        System.Text.StringBuilder sb = CapacityStringBuilderFactory.Create(128);
        // Two fixed strings, the context, the exception message and a closing string are joined in
        // this order, and callers pass the result to UpdateLicenseInfo as if it were a server
        // reply.
        Appender.Append(sb, StringTable.ouz(20792));
        Appender.Append(sb, StringTable.ouz(20847));
        ErrorContextAppender.Append(sb, context);
        Appender.Append(sb, ExceptionMessageFormatter.GetMessage(ex));
        Appender.Append(sb, StringTable.ouz(20757));
        return StringConverter.ConvertToString(sb);
    }
}
