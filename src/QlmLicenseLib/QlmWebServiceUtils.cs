using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace QlmLicenseLib
{
    /// <summary>
    /// Kind of failure GetErrorMsg describes.
    /// </summary>
    public enum WebServiceExceptionType
    {
        WebException,
        SoapException,
        Exception
    }

    /// <summary>
    /// The transport QlmLicense talks to the licence server through: connection settings (proxy,
    /// credentials, timeout, redirects), the keys and ciphers requests and replies are protected
    /// with, the SOAP client (LicenseServiceClient3) and the REST requests (LicenseRequests2).
    /// </summary>
    public class QlmWebServiceUtils
    {
        /// <summary>
        /// The SOAP header every request of the service carries.
        /// </summary>
        public static LoginSettings soapExtension = new LoginSettings();

        /// <summary>
        /// Default largest reply the SOAP binding accepts.
        /// </summary>
        private const long MaxReceivedMessageSize = int.MaxValue;

        private readonly QlmLicense license;
        private RSACryptoServiceProvider clientKey;

        public WebServiceCredentials webCredentials;
        public bool enableRedirectUrl;

        public QlmWebServiceUtils()
        {
            Timeout = -1;
        }

        /// <summary>
        /// The REST requests take the proxy, credential and timeout settings of this license.
        /// </summary>
        public QlmWebServiceUtils(QlmLicense license) : this()
        {
            this.license = license;
        }

        #region Settings

        public bool UseProxyServer { get; set; }
        public bool UseProxyHost { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }
        public string ProxyDomain { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }

        /// <summary>
        /// Request timeout in milliseconds; -1 leaves the binding's own timeouts and makes Ping block.
        /// </summary>
        public int Timeout { get; set; }

        public bool EnableDRSite { get; set; }
        public string DRSiteRedirectorUrl { get; set; }
        public bool EnableRedirectCaching { get; set; }
        public bool EnableClientLanguageDetection { get; set; }
        public string CultureName { get; set; }
        public string ClientIpAddress { get; set; }
        public string FloatingDbPassword { get; set; }

        /// <summary>
        /// User the SOAP requests of the web-service reference name.
        /// </summary>
        public string SoapUser { get; set; }

        /// <summary>
        /// Set while the library's own licence check fails; ThrowIfLicenseFail then refuses the
        /// administration calls.
        /// </summary>
        public bool LicenseFailed { get; set; }

        public void SetWSCredentials(WebServiceCredentials credentials)
        {
            webCredentials = credentials;
        }

        #endregion

        #region Keys

        /// <summary>
        /// The key requests and replies are encrypted with; it must match the server's.
        /// </summary>
        public string CommunicationEncryptionKey { get; set; }

        /// <summary>
        /// The key of the administration requests; it defaults to the communication key.
        /// </summary>
        public string AdminEncryptionKey { get; set; }

        public string EncryptionKey
        {
            get { return CommunicationEncryptionKey ?? string.Empty; }
        }

        public string Key
        {
            get { return string.IsNullOrEmpty(AdminEncryptionKey) ? EncryptionKey : AdminEncryptionKey; }
        }

        public string DefaultKey
        {
            get { return EncryptionKey; }
        }

        public string ClientRequestKey
        {
            get { return EncryptionKey; }
        }

        public string wsLicenseKeys
        {
            get { return EncryptionKey; }
        }

        public string keyEncoder
        {
            get { return Key; }
        }

        /// <summary>
        /// The organization requests are signed for; empty for the vendor's own organization.
        /// </summary>
        public string CommonOrgID { get; set; } = string.Empty;

        public string GetEncryptionKey()
        {
            return EncryptionKey;
        }

        public string GetKey()
        {
            return Key;
        }

        /// <summary>
        /// Initialisation vector text derived from the communication key.
        /// </summary>
        public string GetEncryptionIV()
        {
            return Convert.ToBase64String(DeriveVector(EncryptionKey, 16));
        }

        public string GetKeyVector()
        {
            return Convert.ToBase64String(DeriveVector(Key, 8));
        }

        /// <summary>
        /// The server's public RSA key (XML) requests are encrypted with.
        /// </summary>
        public string GetPublicKeyValue()
        {
            return license != null ? license.RsaPublicKey : string.Empty;
        }

        public string GetPublicKeyString()
        {
            return GetPublicKeyValue();
        }

        public string GetRsaPublicKey()
        {
            return GetPublicKeyValue();
        }

        public string GetDatasourceRsaPublicKey()
        {
            return GetPublicKeyValue();
        }

        /// <summary>
        /// This client's own key pair: the server encrypts its replies with the public part sent
        /// along (key, modulus, exponent), the client reads them with the private part.
        /// </summary>
        public string GetPublicEncryptionKey()
        {
            return ClientKey.ToXmlString(false);
        }

        public string GetPublicEncryptionModulus()
        {
            return Convert.ToBase64String(ClientKey.ExportParameters(false).Modulus);
        }

        public string GetPublicEncryptionExponent()
        {
            return Convert.ToBase64String(ClientKey.ExportParameters(false).Exponent);
        }

        public string GetPrivateKeyValue()
        {
            return ClientKey.ToXmlString(true);
        }

        private RSACryptoServiceProvider ClientKey
        {
            get
            {
                if (clientKey == null)
                {
                    clientKey = new RSACryptoServiceProvider(2048);
                }
                return clientKey;
            }
        }

        /// <summary>
        /// The cipher licence data is exchanged with.
        /// </summary>
        public string GetLicenseEncryption()
        {
            return "AES";
        }

        /// <summary>
        /// The kind of computer the license reports itself as.
        /// </summary>
        public EComputerType GetComputerType(QlmLicense license)
        {
            return license.GetComputerType();
        }

        /// <summary>
        /// A request code created now stays usable for one day.
        /// </summary>
        public DateTime GetCodeExpiryDateTime()
        {
            return DateTime.UtcNow.AddDays(1);
        }

        public long GetCurrentMaxReceivedMessageSize()
        {
            return MaxReceivedMessageSize;
        }

        public string GetComputerID()
        {
            return license != null ? license.GetComputerID(ELicenseBinding.ComputerName) : Environment.MachineName;
        }

        public string GetSettingsCommonDataDirectoryPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        #endregion

        #region Ciphers

        public string Encrypt(string text, string key, Encoding encoding)
        {
            return Convert.ToBase64String(Transform(CreateAes(key), encoding.GetBytes(text ?? string.Empty), true));
        }

        public string EncryptText(string text, string key, Encoding encoding)
        {
            return Encrypt(text, key, encoding);
        }

        public string EncodeString(string text, string key, Encoding encoding)
        {
            return Encrypt(text, key, encoding);
        }

        public string FixKey(string text, string key, Encoding encoding)
        {
            return Encrypt(text, key, encoding);
        }

        public string EncryptTagValuePairs(string text, string key, Encoding encoding)
        {
            return Encrypt(text, key, encoding);
        }

        /// <summary>
        /// Signs the text for the organization: the encrypted text, a separator and the
        /// organization's HMAC of it.
        /// </summary>
        public string GenerateSignedLicenseeIDInfoStringForOrg(string text, string orgID, Encoding encoding)
        {
            string encrypted = Encrypt(text, EncryptionKey, encoding);
            using (HMACSHA256 hmac = new HMACSHA256(encoding.GetBytes(orgID ?? string.Empty)))
            {
                return encrypted + ":" + Convert.ToBase64String(hmac.ComputeHash(encoding.GetBytes(encrypted)));
            }
        }

        /// <summary>
        /// Encrypts with an RSA public key when key is one (RSAKeyValue XML), else with the
        /// symmetric cipher.
        /// </summary>
        public string EncryptString(string text, string key, Encoding encoding)
        {
            if (IsRsaKey(key))
            {
                return EncryptAsRsaString(text, key, encoding);
            }
            return Encrypt(text, key, encoding);
        }

        public string EncryptStringForUrlQueryString(string text, string key, Encoding encoding)
        {
            return Uri.EscapeDataString(EncryptString(text, key, encoding));
        }

        /// <summary>
        /// RSA encryption (PKCS#1 v1.5) in blocks the key can take; the blocks are joined and
        /// Base64 encoded.
        /// </summary>
        public string EncryptAsRsaString(string text, string rsaKey, Encoding encoding)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(rsaKey);
                byte[] data = encoding.GetBytes(text ?? string.Empty);
                int block = rsa.KeySize / 8 - 11;
                using (MemoryStream output = new MemoryStream())
                {
                    for (int offset = 0; offset < data.Length || offset == 0; offset += block)
                    {
                        byte[] part = new byte[Math.Min(block, data.Length - offset)];
                        Array.Copy(data, offset, part, 0, part.Length);
                        byte[] encrypted = rsa.Encrypt(part, false);
                        output.Write(encrypted, 0, encrypted.Length);
                        if (data.Length == 0)
                        {
                            break;
                        }
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Reverses EncryptString; with an RSA private key each key-sized block is decrypted. iv
        /// gives the vector the symmetric cipher used, empty for RSA.
        /// </summary>
        public void DecryptString(string text, string key, Encoding encoding, out string value, out string iv)
        {
            iv = string.Empty;
            value = string.Empty;
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            byte[] data = Convert.FromBase64String(text);
            if (IsRsaKey(key))
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(key);
                    int block = rsa.KeySize / 8;
                    using (MemoryStream output = new MemoryStream())
                    {
                        for (int offset = 0; offset < data.Length; offset += block)
                        {
                            byte[] part = new byte[Math.Min(block, data.Length - offset)];
                            Array.Copy(data, offset, part, 0, part.Length);
                            byte[] plain = rsa.Decrypt(part, false);
                            output.Write(plain, 0, plain.Length);
                        }
                        value = encoding.GetString(output.ToArray());
                    }
                }
                return;
            }
            using (SymmetricAlgorithm aes = CreateAes(key))
            {
                iv = Convert.ToBase64String(aes.IV);
                value = encoding.GetString(Transform(aes, data, false));
            }
        }

        public string DecryptString(string text, string key, Encoding encoding)
        {
            string value;
            string iv;
            DecryptString(text, key, encoding, out value, out iv);
            return value;
        }

        /// <summary>
        /// Decrypts data written by Encrypt; false, with the reason in error, when it cannot.
        /// </summary>
        public bool TryDecrypt(string data, string key, Encoding encoding, out string value, out string error)
        {
            value = string.Empty;
            error = string.Empty;
            try
            {
                value = encoding.GetString(Transform(CreateAes(key), Convert.FromBase64String(data ?? string.Empty), false));
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        public bool ReadEncryptedData(string data, string key, Encoding encoding, ref string value, ref string error)
        {
            string decrypted;
            string message;
            bool result = TryDecrypt(data, key, encoding, out decrypted, out message);
            value = decrypted;
            error = message;
            return result;
        }

        /// <summary>
        /// Decrypts the data set a download returned; an empty or unreadable one leaves dataSet
        /// empty and key unchanged.
        /// </summary>
        public void GetLicenseFileMetaInfo(string data, string encryptionKey, Encoding encoding, ref string dataSet, ref string key)
        {
            string value;
            string error;
            dataSet = !string.IsNullOrEmpty(data) && TryDecrypt(data, encryptionKey, encoding, out value, out error) ? value : string.Empty;
        }

        /// <summary>
        /// Decrypts a data set the server sent for the organization; error takes the reason it
        /// could not be read.
        /// </summary>
        public void RetrieveQueriesDataSet(string data, string orgID, Encoding encoding, ref string dataSet, ref string error)
        {
            string value;
            string message = string.Empty;
            dataSet = !string.IsNullOrEmpty(data) && TryDecrypt(data, EncryptionKey, encoding, out value, out message) ? value : string.Empty;
            error = message;
        }

        public string Rijndael256EncryptToBase64String(string text, string key, Encoding encoding)
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                rijndael.BlockSize = 256;
                rijndael.Key = DeriveVector(key, 32);
                rijndael.IV = DeriveVector(key + "#", 32);
                return Convert.ToBase64String(Transform(rijndael, encoding.GetBytes(text ?? string.Empty), true));
            }
        }

        public string tripleDESEncryptString(string text, Encoding encoding)
        {
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider())
            {
                des.Key = DeriveVector(EncryptionKey, 24);
                des.IV = DeriveVector(GetKeyVector(), 8);
                return Convert.ToBase64String(Transform(des, encoding.GetBytes(text ?? string.Empty), true));
            }
        }

        /// <summary>
        /// Text of a byte reply (UTF-8); null gives empty text.
        /// </summary>
        public string GetString(byte[] data)
        {
            return data == null ? string.Empty : Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// Hash of a value under the given hash type, as Base64: 0 for SHA-1, any other for SHA-256.
        /// </summary>
        public static string GetEncryptedString(string value, int hashType, Encoding encoding)
        {
            using (HashAlgorithm hash = hashType == 0 ? SHA1.Create() : SHA256.Create())
            {
                return Convert.ToBase64String(hash.ComputeHash(encoding.GetBytes(value ?? string.Empty)));
            }
        }

        private static bool IsRsaKey(string key)
        {
            return !string.IsNullOrEmpty(key) && key.TrimStart().StartsWith("<RSAKeyValue", StringComparison.Ordinal);
        }

        private static byte[] DeriveVector(string key, int length)
        {
            byte[] hash;
            using (SHA256 sha = SHA256.Create())
            {
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
            }
            byte[] result = new byte[length];
            for (int i = 0; i < length; i++)
            {
                result[i] = hash[i % hash.Length];
            }
            return result;
        }

        private static SymmetricAlgorithm CreateAes(string key)
        {
            Aes aes = Aes.Create();
            aes.Key = DeriveVector(key, 32);
            aes.IV = DeriveVector(key + "#", 16);
            return aes;
        }

        private static byte[] Transform(SymmetricAlgorithm algorithm, byte[] data, bool encrypt)
        {
            using (ICryptoTransform transform = encrypt ? algorithm.CreateEncryptor() : algorithm.CreateDecryptor())
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }

        #endregion

        #region Transport

        /// <summary>
        /// The address requests go to: trimmed, and with EnableDRSite and a redirector address the
        /// same path on the redirector's host.
        /// </summary>
        public string CorrectWebServiceUrl(string webServiceUrl)
        {
            string url = (webServiceUrl ?? string.Empty).Trim();
            if (EnableDRSite && !string.IsNullOrEmpty(DRSiteRedirectorUrl) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                url = new Uri(new Uri(DRSiteRedirectorUrl), new Uri(url).PathAndQuery).ToString();
            }
            return url;
        }

        /// <summary>
        /// The address a call of the owning license goes to: an empty one means its
        /// DefaultWebServiceUrl (QlmLicense.GetEndpointUrl).
        /// </summary>
        private string GetServiceUrl(string webServiceUrl)
        {
            return license != null ? license.GetEndpointUrl(webServiceUrl) : CorrectWebServiceUrl(webServiceUrl);
        }

        /// <summary>
        /// The protocol set for the requests: 1 SOAP, 2 REST, any other value chosen by the address.
        /// </summary>
        public int CommunicationProtocol { get; set; }

        /// <summary>
        /// SOAP for an .asmx service address, REST for any other, unless CommunicationProtocol
        /// sets one.
        /// </summary>
        public bool UseSOAPCalls(string webServiceUrl)
        {
            if (CommunicationProtocol == 1 || CommunicationProtocol == 2)
            {
                return CommunicationProtocol == 1;
            }
            string url = CorrectWebServiceUrl(webServiceUrl);
            int query = url.IndexOf('?');
            if (query >= 0)
            {
                url = url.Substring(0, query);
            }
            return url.TrimEnd('/').EndsWith(".asmx", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The REST address of one operation: the service address (an empty one means the owning
        /// license's DefaultWebServiceUrl), the method (when given) and the arguments that have a
        /// value as a query string.
        /// </summary>
        public string GetLicenseAdminUri(string webServiceUrl, string method = null, string ActivationKey = null, string ComputerKey = null,
            string UserData = null, string ComputerIDForActivationLog = null, bool GetUserData = false, string CustomProperties = null,
            int ProductID = 0, int MajorVersion = 0, int MinorVersion = 0)
        {
            Dictionary<string, object> arguments = new Dictionary<string, object>();
            arguments["ActivationKey"] = ActivationKey;
            arguments["ComputerKey"] = ComputerKey;
            arguments["UserData"] = UserData;
            arguments["ComputerID"] = ComputerIDForActivationLog;
            arguments["GetUserData"] = GetUserData ? "true" : null;
            arguments["CustomProperties"] = CustomProperties;
            arguments["ProductID"] = ProductID != 0 ? ProductID : null;
            arguments["MajorVersion"] = MajorVersion != 0 ? MajorVersion : null;
            arguments["MinorVersion"] = MinorVersion != 0 ? MinorVersion : null;

            StringBuilder uri = new StringBuilder(GetServiceUrl(webServiceUrl).TrimEnd('/'));
            if (!string.IsNullOrEmpty(method))
            {
                uri.Append('/').Append(method);
            }
            char separator = '?';
            foreach (KeyValuePair<string, object> argument in arguments)
            {
                if (argument.Value == null)
                {
                    continue;
                }
                uri.Append(separator).Append(argument.Key).Append('=').Append(Uri.EscapeDataString(argument.Value.ToString()));
                separator = '&';
            }
            return uri.ToString();
        }

        /// <summary>
        /// Sends a REST request and returns the reply.
        /// </summary>
        public string SendAndReceive(string uri)
        {
            return ReceiveRest(() => LicenseRequests2.FetchAsync(uri, RequestHeaders(), license, CancellationToken.None).GetAwaiter().GetResult());
        }

        /// <summary>
        /// Runs a REST request. Its failure, an exception that a WebException caused, comes back
        /// as the WebException the callers handle.
        /// </summary>
        internal static string ReceiveRest(Func<string> request)
        {
            try
            {
                return request();
            }
            catch (Exception ex) when (!(ex is WebException))
            {
                for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                {
                    WebException webException = inner as WebException;
                    if (webException != null)
                    {
                        throw new WebException(ex.Message, ex, webException.Status, null);
                    }
                }
                throw;
            }
        }

        /// <summary>
        /// Sends a REST request; reply takes the reply, the value returned is its status message.
        /// </summary>
        public string SendAndReceive(string uri, ref string reply)
        {
            reply = SendAndReceive(uri);
            string message = string.Empty;
            ParseResponseCode(ParseXMLResponse(reply).response, ref message);
            return message;
        }

        /// <summary>
        /// Sends a REST version request: version, download url and notes come from a reply that
        /// reports success; the reply is returned.
        /// </summary>
        public string ProcessRequest(string uri, ref string version, ref string downloadUrl, ref string notes)
        {
            string reply = SendAndReceive(uri);
            XmlResponse parsed = ParseXMLResponse(reply);
            string message = string.Empty;
            if (ParseResponseCode(parsed.response, ref message))
            {
                version = parsed.field1;
                notes = parsed.statusMessage;
                downloadUrl = parsed.responseCodeInfo;
            }
            return reply;
        }

        /// <summary>
        /// The fields of a plain XML reply: response (code), statusMessage, responseCodeInfo and field1.
        /// </summary>
        public class XmlResponse
        {
            public string response = string.Empty;
            public string statusMessage = string.Empty;
            public string responseCodeInfo = string.Empty;
            public string field1 = string.Empty;
        }

        /// <summary>
        /// Reads the fields of a reply, by element name without regard to case; text that is not
        /// XML gives empty fields.
        /// </summary>
        public XmlResponse ParseXMLResponse(string xml)
        {
            XmlResponse result = new XmlResponse();
            if (string.IsNullOrEmpty(xml))
            {
                return result;
            }
            XmlDocument document = new XmlDocument();
            try
            {
                document.LoadXml(xml);
            }
            catch (XmlException)
            {
                result.statusMessage = xml;
                return result;
            }
            foreach (XmlNode node in document.SelectNodes("//*"))
            {
                if (node.ChildNodes.Count != 1 || !(node.FirstChild is XmlText))
                {
                    continue;
                }
                switch (node.LocalName.ToLowerInvariant())
                {
                    case "response": result.response = node.InnerText; break;
                    case "statusmessage": result.statusMessage = node.InnerText; break;
                    case "responsecodeinfo": result.responseCodeInfo = node.InnerText; break;
                    case "field1": result.field1 = node.InnerText; break;
                }
            }
            return result;
        }

        /// <summary>
        /// True for response code 0; any other code, or none, gives false with the reason in
        /// errorMessage.
        /// </summary>
        public bool ParseResponseCode(string response, ref string errorMessage)
        {
            int code;
            if (int.TryParse((response ?? string.Empty).Trim(), out code))
            {
                if (code == 0)
                {
                    return true;
                }
                errorMessage = "The server returned response code " + code + ".";
                return false;
            }
            errorMessage = string.IsNullOrEmpty(response) ? "The server returned no response code." : response;
            return false;
        }

        /// <summary>
        /// The rows of a user-data reply; null when the reply holds none.
        /// </summary>
        public DataSet ParseXMLUserDataResponse(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            DataSet dataSet = new DataSet();
            try
            {
                using (StringReader reader = new StringReader(xml))
                {
                    dataSet.ReadXml(reader);
                }
            }
            catch (XmlException)
            {
                return null;
            }
            return dataSet;
        }

        /// <summary>
        /// Decodes a reply into licence information through the owning license; false, with the
        /// reason in errorMessage, when there is none or it does not parse.
        /// </summary>
        public bool Decode(string response, out ILicenseInfo info, out string errorMessage)
        {
            info = new LicenseInfo();
            errorMessage = string.Empty;
            if (license == null || string.IsNullOrEmpty(response))
            {
                errorMessage = "The server returned no licence information.";
                return false;
            }
            return license.ParseResults(response, ref info, ref errorMessage);
        }

        public BasicHttpBinding CreateBasicHttpBinding(string webServiceUrl, long maxReceivedMessageSize, bool enableSoapExtension)
        {
            bool https = CorrectWebServiceUrl(webServiceUrl).StartsWith("https", StringComparison.OrdinalIgnoreCase);
            BasicHttpBinding binding = new BasicHttpBinding(https ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            binding.MaxReceivedMessageSize = maxReceivedMessageSize;
            binding.MaxBufferSize = (int)Math.Min(maxReceivedMessageSize, int.MaxValue);
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.TextEncoding = Encoding.UTF8;
            if (UseProxyServer && !string.IsNullOrEmpty(ProxyHost))
            {
                binding.UseDefaultWebProxy = false;
                binding.ProxyAddress = new Uri("http://" + ProxyHost + ":" + ProxyPort);
                binding.BypassProxyOnLocal = false;
            }
            if (Timeout > 0)
            {
                binding.SendTimeout = TimeSpan.FromMilliseconds(Timeout);
                binding.ReceiveTimeout = TimeSpan.FromMilliseconds(Timeout);
                binding.OpenTimeout = TimeSpan.FromMilliseconds(Timeout);
            }
            return binding;
        }

        /// <summary>
        /// Points client at the service address (an empty one means the owning license's
        /// DefaultWebServiceUrl), or makes a client for it when there is none, and applies the
        /// connection settings.
        /// </summary>
        public LicenseServiceClient3 CreateWebServiceReference(string webServiceUrl, LicenseServiceClient3 client, bool enableSoapExtension)
        {
            string url = GetServiceUrl(webServiceUrl);
            if (client == null)
            {
                client = new LicenseServiceClient3(CreateBasicHttpBinding(url, GetCurrentMaxReceivedMessageSize(), enableSoapExtension), new EndpointAddress(url));
            }
            else
            {
                client.ClientCode = url;
            }
            ConfigureClient(client, SoapUser, enableSoapExtension);
            return client;
        }

        /// <summary>
        /// Applies the web-service credentials and the timeout to a client.
        /// </summary>
        public void ConfigureClient(LicenseServiceClient3 client, string requestHeader, bool useSoapExtension)
        {
            if (webCredentials != null && !string.IsNullOrEmpty(webCredentials.User))
            {
                client.ProxyCredential = new NetworkCredential(webCredentials.User, webCredentials.Password ?? string.Empty, webCredentials.Domain ?? string.Empty);
            }
            if (Timeout > 0)
            {
                client.TimeoutSeconds = Math.Max(1, Timeout / 1000);
            }
        }

        /// <summary>
        /// Server certificates are checked by the system's own policy for the requests that follow.
        /// </summary>
        public void SetTempCertificatePolicy()
        {
            ServicePointManager.ServerCertificateValidationCallback = null;
        }

        /// <summary>
        /// An https address needs TLS 1.2 besides the protocols already allowed.
        /// </summary>
        public static void SetProtocol(string webServiceUrl)
        {
            if (!string.IsNullOrEmpty(webServiceUrl) && webServiceUrl.Trim().StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            }
        }

        /// <summary>
        /// Waits for a SOAP call. A fault the server answers with, a connection that fails or times
        /// out comes back as the WebException the callers handle, with the server's message.
        /// </summary>
        public static T Receive<T>(Task<T> call)
        {
            try
            {
                return call.GetAwaiter().GetResult();
            }
            catch (FaultException ex)
            {
                throw new WebException(ex.Message, ex, WebExceptionStatus.ProtocolError, null);
            }
            catch (CommunicationException ex)
            {
                throw new WebException(ex.Message, ex, WebExceptionStatus.ConnectFailure, null);
            }
            catch (TimeoutException ex)
            {
                throw new WebException(ex.Message, ex, WebExceptionStatus.Timeout, null);
            }
        }

        /// <summary>
        /// Sends a SOAP call and waits for it as Receive does; a call whose channel throws at once
        /// is reported the same way.
        /// </summary>
        public static T Receive<T>(Func<Task<T>> call)
        {
            return Receive(Send(call));
        }

        /// <summary>
        /// Starts a SOAP call. The channel may throw before it hands back a task; such an error is
        /// returned as the task's own, so Receive reports it like any other.
        /// </summary>
        public static Task<T> Send<T>(Func<Task<T>> call)
        {
            try
            {
                return call();
            }
            catch (Exception ex)
            {
                TaskCompletionSource<T> failed = new TaskCompletionSource<T>();
                failed.SetException(ex);
                return failed.Task;
            }
        }

        /// <summary>
        /// Ping over SOAP, waiting as long as the binding allows. response takes the server's reply,
        /// or the reason there is none; serverDate the server's time when the reply gives it.
        /// </summary>
        public bool PingEx(string webServiceUrl, out string response, out DateTime serverDate)
        {
            serverDate = DateTime.MinValue;
            string url = CorrectWebServiceUrl(webServiceUrl);
            SetProtocol(url);
            LicenseServiceClient3 client = null;
            try
            {
                client = CreateWebServiceReference(url, null, false);
                response = client.PingRequestAsync(soapExtension).GetAwaiter().GetResult().PingResult ?? string.Empty;
                serverDate = ReadServerDate(response);
                return true;
            }
            catch (WebException ex)
            {
                response = CatchWebException("QlmWebServiceUtils.PingEx", ex, url);
            }
            catch (CommunicationException ex)
            {
                response = GetErrorMsg("QlmWebServiceUtils.PingEx", ex is FaultException ? WebServiceExceptionType.SoapException : WebServiceExceptionType.WebException, ex, url);
            }
            catch (TimeoutException ex)
            {
                response = GetErrorMsg("QlmWebServiceUtils.PingEx", WebServiceExceptionType.WebException, ex, url);
            }
            finally
            {
                if (client != null)
                {
                    client.Abort();
                }
            }
            return false;
        }

        /// <summary>
        /// Ping that gives up after timeout milliseconds: Result tells whether the server answered,
        /// PingResponse holds its reply or the reason, Timestamp its time.
        /// </summary>
        public async Task<StatusRecord> PingAsync(string webServiceUrl, int timeout)
        {
            StatusRecord record = new StatusRecord();
            record.Title = webServiceUrl;
            record.Timestamp = DateTime.MinValue;
            Task<StatusRecord> ping = Task.Run(() =>
            {
                StatusRecord result = new StatusRecord();
                result.Title = webServiceUrl;
                result.Result = PingEx(webServiceUrl, out result.PingResponse, out result.Timestamp);
                return result;
            });
            if (await Task.WhenAny(ping, Task.Delay(timeout > 0 ? timeout : System.Threading.Timeout.Infinite)).ConfigureAwait(false) == ping)
            {
                return await ping.ConfigureAwait(false);
            }
            record.Result = false;
            record.PingResponse = "The server did not answer within " + timeout + " ms.";
            record.Exception = record.PingResponse;
            return record;
        }

        /// <summary>
        /// The server time in a ping reply: the reply itself, or the first element or attribute
        /// that reads as a date.
        /// </summary>
        private static DateTime ReadServerDate(string reply)
        {
            DateTime date;
            if (DateTime.TryParse(reply, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out date))
            {
                return date;
            }
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(reply);
                foreach (XmlNode node in document.SelectNodes("//*|//@*"))
                {
                    string text = node is XmlAttribute ? node.Value : (node.ChildNodes.Count == 1 && node.FirstChild is XmlText ? node.InnerText : null);
                    if (text != null && DateTime.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out date))
                    {
                        return date;
                    }
                }
            }
            catch (XmlException)
            {
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// The value of one server property: over SOAP (GetServerProperty) for an .asmx address,
        /// else over REST with the filter. response takes the server's status, or the reason there
        /// is no value.
        /// </summary>
        public static string GetServerProperty(QlmLicense license, string webServiceUrl, string filter, string property, out string response)
        {
            QlmWebServiceUtils utils = new QlmWebServiceUtils(license);
            if (license != null)
            {
                utils.Timeout = license.Timeout;
            }
            string url = utils.CorrectWebServiceUrl(webServiceUrl);
            try
            {
                if (utils.UseSOAPCalls(url))
                {
                    LicenseServiceClient3 client = utils.CreateWebServiceReference(url, null, false);
                    try
                    {
                        GetServerPropertyResponse reply = client.GetServerPropertyAsync(new GetServerPropertyRequest(soapExtension, property)).GetAwaiter().GetResult();
                        response = reply.Status ?? string.Empty;
                        return reply.PropertyValue ?? string.Empty;
                    }
                    finally
                    {
                        client.Abort();
                    }
                }
                response = utils.Rest(url, "GetServerProperty", new Dictionary<string, object> { { "filter", filter }, { "property", property } });
                return response;
            }
            catch (WebException ex)
            {
                response = CatchWebException("QlmWebServiceUtils.GetServerProperty", ex, url);
            }
            catch (Exception ex)
            {
                response = GetErrorMsg("QlmWebServiceUtils.GetServerProperty", ex is FaultException ? WebServiceExceptionType.SoapException : WebServiceExceptionType.Exception, ex, url);
            }
            return string.Empty;
        }

        /// <summary>
        /// One REST (form) request through LicenseRequests2; the reply is returned.
        /// </summary>
        private string Rest(string webServiceUrl, string operation, IDictionary<string, object> arguments)
        {
            return new LicenseRequests2.FormEncoder(license).GetLicense(license, CorrectWebServiceUrl(webServiceUrl), operation, arguments, Timeout);
        }

        private IDictionary<string, string> RequestHeaders()
        {
            Dictionary<string, string> headers = new Dictionary<string, string>();
            if (EnableClientLanguageDetection && !string.IsNullOrEmpty(CultureName))
            {
                headers["Accept-Language"] = CultureName;
            }
            return headers;
        }

        public string CreateActivationKeyWithExpiryDateEx4(string webServiceUrl, string email, string publicKey, string modulus, string exponent,
            int numKeysToCreate, int numSeats, int numFloatingSeats, bool maintenance, bool genericLicense, bool useMultipleActivationsKey,
            string qlmVersion, int[] features, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration,
            string orderID, int orderStatus, string comment, int licenseModel)
        {
            return Rest(webServiceUrl, "CreateActivationKeyWithExpiryDateEx4", new Dictionary<string, object>
            {
                { "email", email }, { "publicKey", publicKey }, { "modulus", modulus }, { "exponent", exponent },
                { "numKeysToCreate", numKeysToCreate }, { "numSeats", numSeats }, { "numFloatingSeats", numFloatingSeats },
                { "maintenance", maintenance }, { "genericLicense", genericLicense }, { "useMultipleActivationsKey", useMultipleActivationsKey },
                { "qlmVersion", qlmVersion }, { "features", features }, { "userData1", userData1 }, { "affiliateID", affiliateID },
                { "expiryDate", expiryDate }, { "expiryDuration", expiryDuration }, { "orderID", orderID }, { "orderStatus", orderStatus },
                { "comment", comment }, { "licenseModel", licenseModel }
            });
        }

        public string CreateActivationKeyWithExpiryDateEx5(string webServiceUrl, string email, string publicKey, string modulus, string exponent,
            int numKeysToCreate, int numSeats, int numFloatingSeats, bool maintenance, bool genericLicense, bool useMultipleActivationsKey,
            string qlmVersion, int[] features, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration,
            string orderID, int orderStatus, string comment, int licenseModel, string productProperties)
        {
            return Rest(webServiceUrl, "CreateActivationKeyWithExpiryDateEx5", new Dictionary<string, object>
            {
                { "email", email }, { "publicKey", publicKey }, { "modulus", modulus }, { "exponent", exponent },
                { "numKeysToCreate", numKeysToCreate }, { "numSeats", numSeats }, { "numFloatingSeats", numFloatingSeats },
                { "maintenance", maintenance }, { "genericLicense", genericLicense }, { "useMultipleActivationsKey", useMultipleActivationsKey },
                { "qlmVersion", qlmVersion }, { "features", features }, { "userData1", userData1 }, { "affiliateID", affiliateID },
                { "expiryDate", expiryDate }, { "expiryDuration", expiryDuration }, { "orderID", orderID }, { "orderStatus", orderStatus },
                { "comment", comment }, { "licenseModel", licenseModel }, { "productProperties", productProperties }
            });
        }

        public string CreateActivationKeyWithExpiryDateEx6(string webServiceUrl, string email, string publicKey, string modulus, string exponent,
            int numKeysToCreate, int numSeats, int numFloatingSeats, DateTime maintenancePlanExpiryDate, bool genericLicense, bool useMultipleActivationsKey,
            string qlmVersion, int[] features, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration,
            string orderID, int orderStatus, string comment, int licenseModel, string productProperties)
        {
            return Rest(webServiceUrl, "CreateActivationKeyWithExpiryDateEx6", new Dictionary<string, object>
            {
                { "email", email }, { "publicKey", publicKey }, { "modulus", modulus }, { "exponent", exponent },
                { "numKeysToCreate", numKeysToCreate }, { "numSeats", numSeats }, { "numFloatingSeats", numFloatingSeats },
                { "maintenancePlanExpiryDate", maintenancePlanExpiryDate }, { "genericLicense", genericLicense }, { "useMultipleActivationsKey", useMultipleActivationsKey },
                { "qlmVersion", qlmVersion }, { "features", features }, { "userData1", userData1 }, { "affiliateID", affiliateID },
                { "expiryDate", expiryDate }, { "expiryDuration", expiryDuration }, { "orderID", orderID }, { "orderStatus", orderStatus },
                { "comment", comment }, { "licenseModel", licenseModel }, { "productProperties", productProperties }
            });
        }

        public string CreateActivationKeyFromArgs(string webServiceUrl, string email, QlmArguments arguments)
        {
            return Rest(webServiceUrl, "CreateActivationKeyFromArgs", new Dictionary<string, object>
            {
                { "email", email }, { "publicKey", GetPublicEncryptionKey() }, { "modulus", GetPublicEncryptionModulus() },
                { "exponent", GetPublicEncryptionExponent() }, { "args", arguments != null ? arguments.SerializeArguments() : string.Empty }
            });
        }

        public string CreateOrderEx(string webServiceUrl, string email, string publicKey, string modulus, string exponent,
            int[] features, int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1,
            string affiliateID, DateTime expiryDate, int expiryDuration, string orderID, int orderStatus)
        {
            return Rest(webServiceUrl, "CreateOrderEx", new Dictionary<string, object>
            {
                { "email", email }, { "publicKey", publicKey }, { "modulus", modulus }, { "exponent", exponent },
                { "features", features }, { "numSeats", numSeats }, { "useMultipleActivationsKey", useMultipleActivationsKey },
                { "qlmVersion", qlmVersion }, { "vendor", vendor }, { "userData1", userData1 }, { "affiliateID", affiliateID },
                { "expiryDate", expiryDate }, { "expiryDuration", expiryDuration }, { "orderID", orderID }, { "orderStatus", orderStatus }
            });
        }

        public string CreateComputerBoundTrialKey(string webServiceUrl, string computerID, string computerName, string publicKey, string modulus,
            string exponent, string email, string features, string affiliateID, string userData1, DateTime codeExpiryDateTime)
        {
            return Rest(webServiceUrl, "CreateComputerBoundTrialKey", new Dictionary<string, object>
            {
                { "computerID", computerID }, { "computerName", computerName }, { "publicKey", publicKey }, { "modulus", modulus },
                { "exponent", exponent }, { "email", email }, { "features", features }, { "affiliateID", affiliateID },
                { "userData1", userData1 }, { "codeExpiryDateTime", codeExpiryDateTime }
            });
        }

        public string GetProductFeatures(string webServiceUrl, string productName, int productID, int majorVersion, int minorVersion)
        {
            return Rest(webServiceUrl, "GetProductFeatures", new Dictionary<string, object>
            {
                { "productName", productName }, { "productID", productID }, { "majorVersion", majorVersion }, { "minorVersion", minorVersion }
            });
        }

        #endregion

        #region Errors

        /// <summary>
        /// Refuses the administration calls while the library's own licence check fails.
        /// </summary>
        public void ThrowIfLicenseFail()
        {
            if (LicenseFailed)
            {
                throw new InvalidOperationException("The license of this library is not valid; the server cannot be administered.");
            }
        }

        /// <summary>
        /// Text of a failed request: where it failed, the address, the status and the server's own
        /// message when it sent one.
        /// </summary>
        public static string CatchWebException(string location, WebException ex, string webServiceUrl)
        {
            StringBuilder message = new StringBuilder();
            message.Append(location).Append(": ").Append(webServiceUrl).Append(": ").Append(ex.Status).Append(": ").Append(ex.Message);
            HttpWebResponse response = ex.Response as HttpWebResponse;
            if (response != null)
            {
                message.Append(" (").Append((int)response.StatusCode).Append(' ').Append(response.StatusDescription).Append(')');
            }
            return message.ToString();
        }

        public static string GetErrorMsg(string location, WebServiceExceptionType type, Exception ex, string webServiceUrl)
        {
            WebException webException = ex as WebException;
            if (webException != null)
            {
                return CatchWebException(location, webException, webServiceUrl);
            }
            return location + ": " + webServiceUrl + ": " + type + ": " + ex.Message;
        }

        /// <summary>
        /// Error code an exception response carries: the server could not be reached.
        /// </summary>
        public static int GetExceptionCode()
        {
            return QlmLicense.QLM_WEBSERVICENOCONNECTION;
        }

        /// <summary>
        /// The proxy the system sends requests through, for error texts: its address, or empty
        /// when there is none.
        /// </summary>
        public static string GetProxySettings()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            if (proxy == null)
            {
                return string.Empty;
            }
            Uri probe = new Uri("http://127.0.0.1/");
            Uri address = proxy.GetProxy(probe);
            return address == null || address == probe ? string.Empty : address.ToString();
        }

        #endregion

        #region Request elements

        private static XmlElement CreateElement(string name, params KeyValuePair<string, string>[] children)
        {
            XmlDocument document = new XmlDocument();
            XmlElement element = document.CreateElement(name);
            foreach (KeyValuePair<string, string> child in children)
            {
                XmlElement item = document.CreateElement(child.Key);
                item.InnerText = child.Value ?? string.Empty;
                element.AppendChild(item);
            }
            return element;
        }

        private static KeyValuePair<string, string> Field(string name, string value)
        {
            return new KeyValuePair<string, string>(name, value);
        }

        public static XmlElement CreateFeatureNameElement(string name)
        {
            return CreateElement("FeatureName", Field("Name", name));
        }

        /// <summary>
        /// The user account's public fields and properties as child elements.
        /// </summary>
        public static XmlElement CreatePrivelegeElement(UserAccount account)
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            if (account != null)
            {
                foreach (System.Reflection.PropertyInfo property in account.GetType().GetProperties())
                {
                    if (property.CanRead && property.GetIndexParameters().Length == 0)
                    {
                        fields.Add(Field(property.Name, Convert.ToString(property.GetValue(account), System.Globalization.CultureInfo.InvariantCulture)));
                    }
                }
            }
            return CreateElement("Privilege", fields.ToArray());
        }

        public static XmlElement CreateVendorsXmlElement(string vendorsXml, DateTime lastVendorUpdate)
        {
            return CreateElement("Vendors", Field("Xml", vendorsXml), Field("LastUpdate", lastVendorUpdate.ToString("o", System.Globalization.CultureInfo.InvariantCulture)));
        }

        public static XmlElement CreateECommerceXmlElement(string providersXml)
        {
            return CreateElement("ECommerceProviders", Field("Xml", providersXml));
        }

        /// <summary>
        /// The filter a licence-information query sends: the licence's XML.
        /// </summary>
        public static string CreateLicenseInformation(LicenseInfo licenseInfo)
        {
            return licenseInfo.SerializeToXml();
        }

        public static XmlElement CreateGetDataSetFromFeaturesElement(string features, string filter, string featureOperator, string dataSet)
        {
            return CreateElement("GetDataSetFromFeatures", Field("Features", features), Field("Filter", filter), Field("FeatureOperator", featureOperator), Field("DataSet", dataSet));
        }

        public static XmlElement CreateGetDataSetElement(string name, string filter, string dataSet)
        {
            return CreateElement("GetDataSet", Field("Name", name), Field("Filter", filter), Field("DataSet", dataSet));
        }

        #endregion
    }
}
