using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Security;
using System.Text;
using System.Xml;

namespace QlmLicenseLib
{
    /// <summary>
    /// What the online calls of QlmLicense share: the client and the addresses they talk
    /// to, the product data they send, and the replies they build when the server cannot be reached
    /// or refuses.
    /// </summary>
    public partial class QlmLicense
    {
        /// <summary>
        /// Error codes GenerateResponse reports as the server error code of the reply.
        /// </summary>
        public const int QLM_WEBSERVICENOCONNECTION = (int)EServerErrorCode.ConnectionToServer_Failed;
        public const int QLM_WEBSERVICEBADREQUEST = (int)EServerErrorCode.ConnectionToServer_Error;
        public const int QLM_BADPRODUCTKEYIDFORMAT = (int)EServerErrorCode.License_NotValid;

        private ILicenseInfo offlineLicenseInfo;
        private string offlineLicenseServerUrl;

        #region Product data sent with the requests

        private int LicenseProductID
        {
            get { return ProductID; }
        }

        /// <summary>
        /// The licensed version as one number: major * 100 + minor.
        /// </summary>
        private int LicenseBuildVersion
        {
            get { return MajorVersion * 100 + MinorVersion; }
        }

        private int GetWinPlatformID()
        {
            return (int)Environment.OSVersion.Platform;
        }

        /// <summary>
        /// The tag the server knows the application by: its GUID.
        /// </summary>
        private string GetAppTag()
        {
            return GUID ?? string.Empty;
        }

        /// <summary>
        /// A key split into groups of groupSize characters joined by '-'; with maxGroupSize above 0
        /// the last group takes whatever follows that many groups. Existing '-' are dropped first.
        /// </summary>
        private static string FormatLicenseString(string licenseKey, int groupSize, int maxGroupSize)
        {
            if (string.IsNullOrEmpty(licenseKey) || groupSize <= 0)
            {
                return licenseKey ?? string.Empty;
            }
            string plain = licenseKey.Replace("-", string.Empty).Trim();
            StringBuilder result = new StringBuilder();
            int groups = 0;
            for (int i = 0; i < plain.Length; i += groupSize)
            {
                if (result.Length > 0)
                {
                    result.Append('-');
                }
                groups++;
                if (maxGroupSize > 0 && groups == maxGroupSize)
                {
                    result.Append(plain.Substring(i));
                    break;
                }
                result.Append(plain.Substring(i, Math.Min(groupSize, plain.Length - i)));
            }
            return result.ToString();
        }

        public EComputerType GetComputerType()
        {
            return myComputerType;
        }

        /// <summary>
        /// A key can be encrypted for the server when it is not empty and the encryption encoding
        /// carries it unchanged.
        /// </summary>
        private bool IsProductKeyEncryptable(string productKey)
        {
            if (string.IsNullOrEmpty(productKey))
            {
                return false;
            }
            return encryptionEncoding.GetString(encryptionEncoding.GetBytes(productKey)) == productKey;
        }

        /// <summary>
        /// Keeps what an online activation returned, with the server it came from, for the offline
        /// checks that follow.
        /// </summary>
        private void SaveOfflineLicenseInfo(string webServiceUrl, string productKey, string email, ref ILicenseInfo licenseInfo)
        {
            offlineLicenseInfo = licenseInfo;
            offlineLicenseServerUrl = webServiceUrl;
        }

        #endregion

        #region Client and addresses

        internal string GetRequestHeader()
        {
            return wsUtils.SoapUser ?? string.Empty;
        }

        /// <summary>
        /// The address a call goes to; an empty address means DefaultWebServiceUrl.
        /// </summary>
        internal string GetEndpointUrl(string webServiceUrl)
        {
            return wsUtils.CorrectWebServiceUrl(string.IsNullOrEmpty(webServiceUrl) ? DefaultWebServiceUrl : webServiceUrl);
        }

        internal LicenseServiceClient3 GetWebService(string webServiceUrl)
        {
            return CreateEndpointClient(webServiceUrl, GetRequestHeader(), enableSoapExtension);
        }

        private LicenseServiceClient3 currentClient;
        private string currentServiceUrl;

        /// <summary>
        /// Drops the client of the previous call, so the next one starts from its own address.
        /// </summary>
        internal void ResetClient()
        {
            if (currentClient != null)
            {
                currentClient.Abort();
                currentClient = null;
            }
            currentServiceUrl = null;
        }

        internal void SetServiceUrl(string webServiceUrl)
        {
            currentServiceUrl = GetEndpointUrl(webServiceUrl);
            ServicePointSetup(webServiceUrl);
        }

        /// <summary>
        /// The client of the current call, kept until ResetClient.
        /// </summary>
        internal LicenseServiceClient3 CreateCallClient(string webServiceUrl, string requestHeader, bool useSoapExtension)
        {
            ResetClient();
            currentServiceUrl = GetEndpointUrl(webServiceUrl);
            currentClient = CreateEndpointClient(webServiceUrl, requestHeader, useSoapExtension);
            return currentClient;
        }

        // The names CheckOutForOfflineUsage (QlmLicense.Utils) calls these by.
        private void InitLicenseManager()
        {
            ConfigWebService();
        }

        private void SetWebServiceUrl(string webServiceUrl)
        {
            SetServiceUrl(webServiceUrl);
        }

        private bool IsServiceAvailable(string webServiceUrl)
        {
            return IsExtensionPendingDownload(webServiceUrl);
        }

        private string GetServiceEndpoint(string webServiceUrl)
        {
            return GetEndpointUrl(webServiceUrl);
        }

        private string CreateSoapExtension()
        {
            return GetRequestHeader();
        }

        private LicenseServiceClient3 CreateSoapClient(string webServiceUrl, string requestHeader, bool useSoapExtension)
        {
            return CreateCallClient(webServiceUrl, requestHeader, useSoapExtension);
        }

        private string CheckOutActivationAsOffline(string endpointUrl, string activationKey, string computerID, DateTime offlineExpiryDate)
        {
            return Rest(endpointUrl, "CheckOutForOfflineUsage", new Dictionary<string, object> { { "activationKey", activationKey }, { "computerID", computerID }, { "offlineExpiryDate", offlineExpiryDate } });
        }

        private void ConfigWebService()
        {
            wsUtils.SetTempCertificatePolicy();
        }

        /// <summary>
        /// The protocols an https address needs, and no 100-continue round trip before a request.
        /// </summary>
        private void ServicePointSetup(string webServiceUrl)
        {
            QlmWebServiceUtils.SetProtocol(webServiceUrl);
            Uri address;
            if (Uri.TryCreate(GetEndpointUrl(webServiceUrl), UriKind.Absolute, out address))
            {
                ServicePointManager.FindServicePoint(address).Expect100Continue = false;
            }
        }

        /// <summary>
        /// Requests to a server that is not a SOAP (.asmx) service go to the endpoint address
        /// directly, over REST.
        /// </summary>
        internal bool IsExtensionPendingDownload(string webServiceUrl)
        {
            return !wsUtils.UseSOAPCalls(webServiceUrl);
        }

        /// <summary>
        /// With simulated lack of connectivity the ping and time service counts as unavailable.
        /// </summary>
        private bool IsPingNotAvailable
        {
            get { return simulateNoConnectivity; }
        }

        private bool IsNetworkAvailable(out string response)
        {
            response = string.Empty;
            if (simulateNoConnectivity || !NetworkInterface.GetIsNetworkAvailable())
            {
                response = "No network connectivity.";
                return false;
            }
            return true;
        }

        #endregion

        #region REST requests

        /// <summary>
        /// One REST request; a failure on the way comes back as the WebException the callers
        /// handle.
        /// </summary>
        internal string Rest(string endpointUrl, string operation, IDictionary<string, object> arguments)
        {
            return QlmWebServiceUtils.ReceiveRest(() => new LicenseRequests2.FormEncoder(this).GetLicense(this, endpointUrl, operation, arguments, this.Timeout));
        }

        private string UtilsIsLicenseActivated(string endpointUrl, string activationKey, string computerID)
        {
            return Rest(endpointUrl, "IsLicenseKeyActivated", new Dictionary<string, object> { { "activationKey", activationKey }, { "computerID", computerID } });
        }

        private string UtilsGetRemainingActivations(string endpointUrl, string activationKey)
        {
            return Rest(endpointUrl, "GetRemainingActivations", new Dictionary<string, object> { { "activationKey", activationKey } });
        }

        private string UtilsConnectTime(string endpointUrl)
        {
            return Rest(endpointUrl, "Ping", new Dictionary<string, object>());
        }

        #endregion

        #region Replies

        /// <summary>
        /// A reply in the server's own form (QlmLicenseResult) that ParseResults reads as an error:
        /// the message as its message and error text, code as the server error code.
        /// </summary>
        internal string GenerateResponse(int code, ILicenseInfo licenseInfo, string message)
        {
            return ErrorReply(code, message);
        }

        internal static string ErrorReply(int code, string message)
        {
            StringBuilder reply = new StringBuilder();
            reply.Append("<QlmLicenseResult>");
            reply.Append("<HasError>").Append(SecurityElement.Escape(message ?? string.Empty)).Append("</HasError>");
            reply.Append("<error>").Append(SecurityElement.Escape(message ?? string.Empty)).Append("</error>");
            reply.Append("<errorServer>").Append(code).Append("</errorServer>");
            reply.Append("</QlmLicenseResult>");
            return reply.ToString();
        }

        private int NoConnectionResponse()
        {
            return QLM_WEBSERVICENOCONNECTION;
        }

        private string GenerateNoConnectionResponse(int code, WebException exception, string webServiceUrl)
        {
            return GenerateResponse(code, null, QlmWebServiceUtils.CatchWebException("QlmLicense", exception, webServiceUrl));
        }

        /// <summary>
        /// The error reply for a request that failed on the way: where it failed and why.
        /// </summary>
        private string HandleWebException(string location, WebException exception, string webServiceUrl, bool ping = false)
        {
            return GenerateResponse(ping ? QLM_WEBSERVICEBADREQUEST : QLM_WEBSERVICENOCONNECTION, null, QlmWebServiceUtils.CatchWebException(location, exception, webServiceUrl));
        }

        /// <summary>
        /// The value of one element of a reply; a reply with an error gives defaultValue and the
        /// error text in errorMessage, as does one without the element.
        /// </summary>
        private T GetTagValue<T>(string response, string tag, T defaultValue, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (string.IsNullOrEmpty(response))
            {
                errorMessage = "The server returned no response.";
                return defaultValue;
            }
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            try
            {
                document.LoadXml(response);
            }
            catch (XmlException)
            {
                errorMessage = response;
                return defaultValue;
            }
            XmlNode error = document.SelectSingleNode("//error");
            if (error != null)
            {
                errorMessage = error.InnerText;
                return defaultValue;
            }
            XmlNode value = document.SelectSingleNode("//" + tag);
            if (value == null)
            {
                errorMessage = "The reply holds no " + tag + ".";
                return defaultValue;
            }
            try
            {
                return (T)Convert.ChangeType(value.InnerText, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException ex)
            {
                errorMessage = ex.Message;
                return defaultValue;
            }
        }

        #endregion

        /// <summary>
        /// Sends a change of the licence (requestData) to the server; true when the reply reports
        /// no error, response holds the reply.
        /// </summary>
        private bool ModifyLicense(string webServiceUrl, string activationKey, string requestData, out string response)
        {
            response = string.Empty;
            ConfigWebService();
            ServicePointSetup(webServiceUrl);
            try
            {
                string encryptedKey = wsUtils.EncryptTagValuePairs(activationKey, wsUtils.ClientRequestKey, encryptionEncoding);
                if (IsExtensionPendingDownload(webServiceUrl))
                {
                    response = Rest(GetEndpointUrl(webServiceUrl), "UpdateLicenseInfo", new Dictionary<string, object> { { "activationKey", encryptedKey }, { "licenseData", requestData } });
                }
                else
                {
                    LicenseServiceClient3 client = GetWebService(webServiceUrl);
                    try
                    {
                        response = client.UpdateLicenseInfoDataAsync(QlmWebServiceUtils.soapExtension, encryptedKey, requestData, string.Empty, string.Empty).GetAwaiter().GetResult().UpdateResult;
                    }
                    finally
                    {
                        client.Abort();
                    }
                }
            }
            catch (WebException webException)
            {
                response = HandleWebException(QlmSecurity.MakeWords(), webException, webServiceUrl);
            }
            catch (Exception ex)
            {
                response = GenerateResponse(QLM_WEBSERVICENOCONNECTION, null, ex.Message);
            }
            ILicenseInfo licenseInfo = new LicenseInfo();
            string message = string.Empty;
            return ParseResults(response, ref licenseInfo, ref message);
        }

        #region Activation

        /// <summary>
        /// Runs one activation call (activate, given the client and the encrypted key) and returns
        /// the server's reply, or an error reply when the server cannot be reached or refuses.
        /// </summary>
        private void ExecuteActivation(string webServiceUrl, string activationKey, Func<LicenseServiceClient3, string, string> activate, out string response)
        {
            response = string.Empty;
            try
            {
                string encActivationKey = QlmLicenseEncryption.EncryptPassword(activationKey, wsUtils.GetEncryptionIV(), encryptionEncoding);
                LicenseServiceClient3 qlmServer = GetWebService(webServiceUrl);
                try
                {
                    response = activate(qlmServer, encActivationKey);
                }
                finally
                {
                    qlmServer.Abort();
                }
            }
            catch (WebException eWeb2)
            {
                response = GenerateNoConnectionResponse(NoConnectionResponse(), eWeb2, webServiceUrl);
            }
            catch (Exception ex)
            {
                response = GenerateResponse(QLM_WEBSERVICENOCONNECTION, null, ex.Message);
            }
        }

        /// <summary>
        /// Activates a key for this computer with the client's activation call (ActivateKey) and
        /// returns the server's reply, or an error reply when the server cannot be reached or
        /// refuses.
        /// </summary>
        private void ExecuteQlmActivate(string webServiceUrl, string activationKey, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, out string response)
        {
            ExecuteActivation(webServiceUrl, activationKey, (qlmServer, encActivationKey) =>
                QlmWebServiceUtils.Receive(() => qlmServer.ActivateKeyAsync2(QlmWebServiceUtils.soapExtension, encActivationKey, computerName, computerID,
                    LicenseProductID, GetWinPlatformID(), LicenseBuildVersion, affiliateID, qlmVersion, userData1)).ActivationResult, out response);
        }

        /// <summary>
        /// Activates a key for a user (email), which lets the server count the user's activations.
        /// </summary>
        private void ExecuteQlmActivateForUser(string webServiceUrl, string activationKey, string email, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, out string response)
        {
            ExecuteActivation(webServiceUrl, activationKey, (qlmServer, encActivationKey) =>
                QlmWebServiceUtils.Receive(() => qlmServer.ActivateKeyForUserAsync2(QlmWebServiceUtils.soapExtension, encActivationKey, computerName, computerID, email,
                    LicenseProductID, GetWinPlatformID(), LicenseBuildVersion, qlmVersion, userData1, affiliateID)).ActivationResult, out response);
        }

        /// <summary>
        /// As above, with the kind of computer (ActivateKeyForUserEx); the service takes no privacy
        /// consent in this call.
        /// </summary>
        private void ExecuteQlmActivateForUser(string webServiceUrl, string activationKey, string email, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, EComputerType computerType, bool privacyConsent, out string response)
        {
            ExecuteActivation(webServiceUrl, activationKey, (qlmServer, encActivationKey) =>
                QlmWebServiceUtils.Receive(() => qlmServer.ActivateKeyForUserExAsync2(QlmWebServiceUtils.soapExtension, encActivationKey, computerName, computerID, email,
                    LicenseProductID, GetWinPlatformID(), LicenseBuildVersion, qlmVersion, userData1, affiliateID, (int)computerType)).ActivationResult, out response);
        }

        private void ExecuteQlmActivateForUserEx(string webServiceUrl, string activationKey, string email, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, EComputerType computerType, bool privacyConsent, bool incrementActivationCount, out string response)
        {
            ExecuteQlmActivateForUserEx(webServiceUrl, activationKey, email, computerID, computerName, qlmVersion, userData1, affiliateID, computerType, privacyConsent, incrementActivationCount, string.Empty, out response);
        }

        /// <summary>
        /// Activates a key for a user with the full request (ActivateKeyForUserEx5): whether the
        /// activation counts, the product properties to enforce and the privacy consent.
        /// </summary>
        private void ExecuteQlmActivateForUserEx(string webServiceUrl, string activationKey, string email, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, EComputerType computerType, bool privacyConsent, bool incrementActivationCount, string enforceProductProperties, out string response)
        {
            ExecuteActivation(webServiceUrl, activationKey, (qlmServer, encActivationKey) =>
                QlmWebServiceUtils.Receive(() => qlmServer.ActivateKeyForUserEx6(QlmWebServiceUtils.soapExtension, encActivationKey, computerName, computerID, email,
                    LicenseProductID, GetWinPlatformID(), LicenseBuildVersion, qlmVersion, userData1, affiliateID, (int)computerType,
                    incrementActivationCount, enforceProductProperties, privacyConsent, GetAppTag())).ActivatedKey, out response);
        }

        public EComputerType ComputerType
        {
            get { return myComputerType; }
            set { myComputerType = value; }
        }

        #endregion

        #region Activated licence file

        /// <summary>
        /// The file the activated licence is kept in; empty keeps it as a stored value.
        /// </summary>
        public string ActivatedLicenseFileName { get; set; } = string.Empty;

        private string GetLicenseFilePath(string fileName, bool createFolder)
        {
            return ResolveLicenseFile(fileName, createFolder);
        }

        /// <summary>
        /// Reads a value stored under the current user's (scope 0) or the machine's registry key.
        /// </summary>
        private void ReadStoredValue(string keyName, string valueName, int scope, ref string value)
        {
            Microsoft.Win32.RegistryKey root = scope == 0 ? Microsoft.Win32.Registry.CurrentUser : Microsoft.Win32.Registry.LocalMachine;
            using (Microsoft.Win32.RegistryKey key = root.OpenSubKey(keyName))
            {
                string stored = key == null ? null : key.GetValue(valueName) as string;
                if (stored != null)
                {
                    value = stored;
                }
            }
        }

        /// <summary>
        /// Downloads the activated licence again from the server (the default one when
        /// webServiceUrl is empty).
        /// </summary>
        private bool RestoreActivatedLicense(string webServiceUrl, string activationKey, string computerID, ref string errorMessage)
        {
            string message;
            bool restored = DownloadLicenseFileFromServer(webServiceUrl, activationKey, computerID, out message);
            errorMessage = message;
            return restored;
        }

        /// <summary>
        /// Checks the XML signature of licence data against the RSA public key (RSAKeyValue XML).
        /// Data without a signature, or with one that does not verify, fails with the reason in
        /// errorMessage.
        /// </summary>
        private bool VerifyLicenseXmlSignature(string licenseXml, string publicKey, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                XmlDocument document = new XmlDocument();
                document.PreserveWhitespace = true;
                document.XmlResolver = null;
                document.LoadXml(licenseXml);
                XmlNodeList signatures = document.GetElementsByTagName("Signature", System.Security.Cryptography.Xml.SignedXml.XmlDsigNamespaceUrl);
                if (signatures.Count != 1)
                {
                    errorMessage = "The licence data is not signed.";
                    return false;
                }
                using (System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(publicKey);
                    System.Security.Cryptography.Xml.SignedXml signedXml = new System.Security.Cryptography.Xml.SignedXml(document);
                    signedXml.LoadXml((XmlElement)signatures[0]);
                    if (!signedXml.CheckSignature(rsa))
                    {
                        errorMessage = "The signature of the licence data does not verify.";
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        private static class ActivationKeyMismatchMessage
        {
            public static string ActivationKeyMismatchFormat()
            {
                return "The activation key {0} does not match the key {1} of the licence file.";
            }
        }

        private static class ComputerKeyMismatchMessage
        {
            public static string ComputerKeyMismatchFormat()
            {
                return "The computer key {0} does not match the key {1} of the licence file.";
            }
        }

        #endregion

        #region Reactivation, status and sessions (QlmLicense.Reactivation, QlmLicense.TimerAndNagScreen, QlmLicense.Functions)

        private bool IsServerCheckEnabled()
        {
            return ValidateOnServer;
        }

        private bool RunServerCheck(string webServiceUrl, string licenseKey, string computerID, ref string errorMessage)
        {
            EServerErrorCode errorCode;
            string message;
            bool valid = ValidateLicenseOnServer(webServiceUrl, licenseKey, string.Empty, computerID, out errorCode, out message);
            errorMessage = message;
            return valid;
        }

        private bool IsLocalCheckEnabled()
        {
            return true;
        }

        /// <summary>
        /// Validates the key on this computer; a key that does not verify (8), was tampered with
        /// (16) or is expired or illegal (128, 256) fails with the engine's message.
        /// </summary>
        private bool RunLocalCheck(string webServiceUrl, string licenseKey, ref string errorMessage)
        {
            errorMessage = ValidateLicenseEx3(licenseKey, ELicenseBinding.None, true, false);
            return (GetStatus() & (8 | 16 | 128 | 256)) == 0;
        }

        /// <summary>
        /// The engine's status for the stored keys, or -1 when there are none.
        /// </summary>
        private int GetLicenseStatus(string licenseKey, string activationKey)
        {
            string key = string.IsNullOrEmpty(licenseKey) ? activationKey : licenseKey;
            if (string.IsNullOrEmpty(key))
            {
                return -1;
            }
            ValidateLicenseEx3(key, ELicenseBinding.None, true, false);
            return GetStatus();
        }

        private bool IsLicenseTypeValid(string webServiceUrl, string licenseKey, string activationKey, string computerID, out EServerErrorCode errorCode, out string errorMessage)
        {
            return ValidateLicenseOnServer(webServiceUrl, string.IsNullOrEmpty(activationKey) ? licenseKey : activationKey, licenseKey, computerID, out errorCode, out errorMessage);
        }

        #region Server-side validation (ValidateLicenseOnServerEx2)

        /// <summary>
        /// The message a validation returns; the server's error message, when a licence info that
        /// carries one is given, follows it on a new line.
        /// </summary>
        private string BuildReturnMessage(string message, ILicenseInfo licenseInfo, string webServiceUrl)
        {
            if (licenseInfo == null || string.IsNullOrEmpty(licenseInfo.ErrorMessage))
            {
                return message;
            }
            return message + Environment.NewLine + licenseInfo.ErrorMessage;
        }

        /// <summary>
        /// Generic and evaluation keys are bound to no activation, so the server has nothing to
        /// check for them.
        /// </summary>
        private static bool IsServerValidationSkipped(ELicenseType licenseType)
        {
            return licenseType == ELicenseType.PermanentGeneric || licenseType == ELicenseType.Trial;
        }

        /// <summary>
        /// Any key type the engine knows can be validated on the server.
        /// </summary>
        private static bool IsLicenseTypeSupported(ELicenseType licenseType)
        {
            return licenseType != ELicenseType.Undefined;
        }

        /// <summary>
        /// The server refused the licence (revoked, illegal, blocked or unknown): this object's
        /// status marks the key as invalid (8), so it no longer validates.
        /// </summary>
        private void DisableLicense()
        {
            netLicenseMgr.SetQlmLicenseStatus(8);
        }

        /// <summary>
        /// The server reports the licence expired: this object's status marks the key as expired
        /// (128).
        /// </summary>
        private void HandleLicenseExpired()
        {
            netLicenseMgr.SetQlmLicenseStatus(128);
        }

        #endregion

        /// <summary>
        /// The server can be tried: connectivity is not simulated away, a network is up and a
        /// server address is set.
        /// </summary>
        private bool IsOnline
        {
            get { return !simulateNoConnectivity && NetworkInterface.GetIsNetworkAvailable() && !string.IsNullOrEmpty(DefaultWebServiceUrl); }
        }

        /// <summary>
        /// The keys kept for this licence: the activated (computer) key as licence key and the
        /// activation key.
        /// </summary>
        private void ActualGetKeysFromTheServer(out string licenseKey, out string activationKey)
        {
            string storedActivationKey = string.Empty;
            string storedComputerKey = string.Empty;
            ReadKeys(ref storedActivationKey, ref storedComputerKey);
            licenseKey = storedComputerKey ?? string.Empty;
            activationKey = storedActivationKey ?? string.Empty;
        }

        /// <summary>
        /// After a reactivation the activation key is stored again with the computer key kept.
        /// </summary>
        private void UpdateLicenseKeys(string webServiceUrl, string activationKey, string computerID, ref string result)
        {
            string storedActivationKey = string.Empty;
            string storedComputerKey = string.Empty;
            ReadKeys(ref storedActivationKey, ref storedComputerKey);
            StoreKeys(activationKey, storedComputerKey);
            result = string.Empty;
        }

        private string GetServicePackVersion()
        {
            return Environment.OSVersion.ServicePack ?? string.Empty;
        }

        /// <summary>
        /// The application that makes the request: the entry assembly's name.
        /// </summary>
        private string GetRequestOriginator()
        {
            System.Reflection.Assembly entry = System.Reflection.Assembly.GetEntryAssembly();
            return entry == null ? string.Empty : entry.GetName().Name;
        }

        private string JsonReactivateLicense(string endpointUrl, string activationKey, string computerID, string verifyHash, int productID, int majorVersion, int minorVersion, string servicePackVersion, string requestOriginator)
        {
            return Rest(endpointUrl, "ReactivateLicense", new Dictionary<string, object>
            {
                { "activationKey", activationKey }, { "computerID", computerID }, { "verifyHash", verifyHash }, { "productID", productID },
                { "majorVersion", majorVersion }, { "minorVersion", minorVersion }, { "servicePackVersion", servicePackVersion }, { "requestOriginator", requestOriginator }
            });
        }

        private string JsonReactivateLicenseEx(string endpointUrl, string activationKey, string computerID, string computerName, int productID, int majorVersion, int minorVersion, string servicePackVersion)
        {
            return Rest(endpointUrl, "ReactivateLicenseEx", new Dictionary<string, object>
            {
                { "activationKey", activationKey }, { "computerID", computerID }, { "computerName", computerName }, { "productID", productID },
                { "majorVersion", majorVersion }, { "minorVersion", minorVersion }, { "servicePackVersion", servicePackVersion }
            });
        }

        private bool UseSoapRequest(string webServiceUrl)
        {
            return wsUtils.UseSOAPCalls(webServiceUrl);
        }

        private string GetServiceBinding()
        {
            return GetRequestHeader();
        }

        private LicenseServiceClient3 GetServiceClient(string webServiceUrl, string requestHeader, bool useSoapExtension)
        {
            return CreateCallClient(webServiceUrl, requestHeader, useSoapExtension);
        }

        /// <summary>
        /// One SOAP request posted by LicenseRequests2 (the operation found on the client by name,
        /// or the envelope posted to the address).
        /// </summary>
        private string Soap(string webServiceUrl, string operation, IDictionary<string, object> arguments)
        {
            return QlmWebServiceUtils.ReceiveRest(() => new LicenseRequests2.LicenseClient(this).GetLicense(this, webServiceUrl, operation, arguments, this.Timeout));
        }

        private string LoginSoap(string webServiceUrl, string user, string encryptedPassword)
        {
            return Soap(webServiceUrl, "LogIn", new Dictionary<string, object> { { "userName", user }, { "ePassword", encryptedPassword } });
        }

        private string LoginSoap(string webServiceUrl, string user, string encryptedPassword, string deviceId, string deviceName, bool forceLogin, out string sessionToken)
        {
            string sid = Soap(webServiceUrl, "MobileAppLogin", new Dictionary<string, object>
            {
                { "userName", user }, { "ePassword", encryptedPassword }, { "deviceId", deviceId }, { "deviceName", deviceName }, { "forceLogin", forceLogin }
            });
            sessionToken = SessionHelpers.ExtractSessionToken(sid);
            return sid;
        }

        private string MobileAppVerifySessionSoap(string webServiceUrl, string user, string encryptedPassword, string deviceId, string deviceName, out string sessionToken)
        {
            string sid = Soap(webServiceUrl, "MobileAppVerifySessionEx", new Dictionary<string, object>
            {
                { "userName", user }, { "ePassword", encryptedPassword }, { "deviceId", deviceId }, { "deviceName", deviceName }
            });
            sessionToken = SessionHelpers.ExtractSessionToken(sid);
            return sid;
        }

        /// <summary>
        /// A session reply is a licence reply: true when it parses and reports no error; a reply
        /// that is not XML is the error text.
        /// </summary>
        private bool VerifySession(string sid, out ILicenseInfo licenseInfo, out string errorMessage)
        {
            licenseInfo = new LicenseInfo();
            errorMessage = string.Empty;
            if (string.IsNullOrEmpty(sid))
            {
                return false;
            }
            return LicenseResponseParser.ReadLicenseResponse(this, sid, ref licenseInfo, ref errorMessage);
        }

        /// <summary>
        /// The server's information over the raw SOAP request; each value the reply names replaces
        /// the one given.
        /// </summary>
        private void GetServerInfoEx2Soap(string webServiceUrl, string filter, ref string serverName, ref string name, ref DateTime startTime, ref DateTime endTime, ref string osl, ref string tag, ref string description)
        {
            string reply = Soap(webServiceUrl, "GetServerInfoEx2", new Dictionary<string, object>
            {
                { "filter", filter }, { "serverName", serverName }, { "name", name }, { "startTime", startTime }, { "endTime", endTime },
                { "osl", osl }, { "tag", tag }, { "description", description }
            });
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            try
            {
                document.LoadXml(reply);
            }
            catch (XmlException)
            {
                return;
            }
            serverName = ReadElement(document, "ServerName", serverName);
            name = ReadElement(document, "Name", name);
            osl = ReadElement(document, "Label", osl);
            tag = ReadElement(document, "Tag", tag);
            description = ReadElement(document, "Description", description);
            DateTime date;
            if (DateTime.TryParse(ReadElement(document, "StartTime", string.Empty), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                startTime = date;
            }
            if (DateTime.TryParse(ReadElement(document, "EndTime", string.Empty), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                endTime = date;
            }
        }

        private static string ReadElement(XmlDocument document, string name, string defaultValue)
        {
            XmlNode node = document.SelectSingleNode("//" + name);
            return node == null ? defaultValue : node.InnerText;
        }

        /// <summary>
        /// A licence that validated after a reactivation starts with no error left from before.
        /// </summary>
        private static class LicenseCacheCleaner
        {
            public static void ClearCache(QlmLicense license, string licenseKey, string computerKey)
            {
                license.ClearLastError();
            }
        }

        #endregion

        /// <summary>
        /// Element names of the server's replies.
        /// </summary>
        private static class QlmTags
        {
            public const string TagActivated = "activated";
            public const string TagLicenseAvailable = "licenseAvailable";
        }

        /// <summary>
        /// Texts of the requests and messages of the online calls.
        /// </summary>
        private static class SR
        {
            public const string RevokeRequest = "<QlmLicense><revoked>true</revoked></QlmLicense>";
            public const string UndoRevokeRequest = "<QlmLicense><revoked>false</revoked></QlmLicense>";
            public const string InvalidActivationKey = "The activation key is not valid.";
        }

        /// <summary>
        /// Where an online request failed, for its error reply.
        /// </summary>
        private static class QlmSecurity
        {
            public static string MakeWords()
            {
                return "QlmLicense";
            }
        }

        /// <summary>
        /// The service operations the key queries and the ping use. Each waits for its reply, so a
        /// refusal or a failed connection reaches the caller as a WebException.
        /// </summary>
        private static class QlmUtilsv2
        {
            public static System.Threading.Tasks.Task<IsLicenseKeyActivatedResponse> UtilsIsLicenseActivated(LicenseServiceClient3 client, LoginSettings header, string activationKey, string computerID)
            {
                return System.Threading.Tasks.Task.FromResult(QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).IsLicenseKeyActivatedAsync(new IsLicenseKeyActivatedRequest(header, activationKey, computerID))));
            }

            public static System.Threading.Tasks.Task<GetRemainingActivationsResponse> UtilsGetRemainingActivations(LicenseServiceClient3 client, LoginSettings header, string activationKey)
            {
                return System.Threading.Tasks.Task.FromResult(QlmWebServiceUtils.Receive(() => ((QlmAspService.QlmServiceSoap)client).GetRemainingActivationsAsync(new GetRemainingActivationsRequest(header, activationKey))));
            }

            public static System.Threading.Tasks.Task<PingResponse> UtilsConnectTime(LicenseServiceClient3 client, LoginSettings header)
            {
                return System.Threading.Tasks.Task.FromResult(QlmWebServiceUtils.Receive(() => client.PingRequestAsync(header)));
            }
        }
    }

    /// <summary>
    /// Licence information read from a server reply.
    /// </summary>
    public class QlmLicenseInfo : LicenseInfo
    {
        /// <summary>
        /// Reads a reply into licenseInfo; true, with the activation key in key, when the reply
        /// parses and reports no error.
        /// </summary>
        public static bool TryParseResponse(string response, ref ILicenseInfo licenseInfo, ref string key)
        {
            string message = string.Empty;
            if (!new QlmLicense().ParseResults(response, ref licenseInfo, ref message))
            {
                return false;
            }
            key = licenseInfo.ActivationKey;
            return true;
        }

        // The administration calls: a fresh info to parse a reply into, the list of
        // licences of a data set reply, and an error reply filled into an info.
        public static ILicenseInfo Create()
        {
            return new QlmLicenseInfo();
        }

        public static ILicenseInfo GetLicenseInfoObject()
        {
            return new QlmLicenseInfo();
        }

        public static List<ILicenseInfo> XmlString2LicenseInfo(string dataSet, ref string errorMessage)
        {
            return LoadLicenseInfoListFromDataset(dataSet, out errorMessage);
        }

        public static string MakeErrorResponseEx(ILicenseInfo licenseInfo, string message, string webServiceUrl, EServerErrorCode errorCode)
        {
            licenseInfo.Status = ReturnStatus.Error;
            licenseInfo.ServerErrorCode = errorCode;
            licenseInfo.ErrorMessage = message ?? string.Empty;
            return QlmLicense.ErrorReply((int)errorCode, message);
        }
    }

    /// <summary>
    /// The cipher values are protected with before they go to the server.
    /// </summary>
    internal static partial class QlmLicenseEncryption
    {
        public static string EncryptPassword(string text, string key, Encoding encoding)
        {
            return new QlmWebServiceUtils().Encrypt(text, key, encoding);
        }
    }

    /// <summary>
    /// The built-in licence server address, from the application setting LicenseServerUrl.
    /// </summary>
    internal static partial class SecureData
    {
        public static readonly string QLM_ENCRYPTED_SERVER_URL = System.Configuration.ConfigurationManager.AppSettings["LicenseServerUrl"] ?? string.Empty;
    }

    /// <summary>
    /// The session token of a login reply: its SessionToken element, or the reply itself.
    /// </summary>
    internal static partial class SessionHelpers
    {
        public static string ExtractSessionToken(string sid)
        {
            if (string.IsNullOrEmpty(sid))
            {
                return string.Empty;
            }
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(sid);
                XmlNode token = document.SelectSingleNode("//SessionToken");
                return token == null ? sid : token.InnerText;
            }
            catch (XmlException)
            {
                return sid;
            }
        }
    }

    internal static partial class MessageLogger
    {
        public static void Log(QlmLicense license, string message)
        {
            EventLogger.Log(4, 0, "QlmLicense", message);
        }
    }

    internal static partial class Utils
    {
        public static bool IsEmptyKey(string activationKey)
        {
            return string.IsNullOrWhiteSpace(activationKey);
        }
    }
}
