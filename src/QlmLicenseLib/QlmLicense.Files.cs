using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace QlmLicenseLib
{
    // Members of QlmLicense and its helpers that the licence file, settings and product
    // properties parts call.

    public partial class QlmLicense
    {
        #region Settings read by LoadSettings

        /// <summary>
        /// The settings file LoadSettings last read; empty until it has read one.
        /// </summary>
        public string SettingsFile { get; private set; } = string.Empty;

        /// <summary>
        /// Whether settingsContent holds settings LoadSettings can take: XML whose root names the
        /// product (ProductName) and carries ProductID, MajorVersion and MinorVersion. When the
        /// current settings file exists, the content must be for its product name and major
        /// version. A content that is not XML throws the XmlException.
        /// </summary>
        private bool ValidateKeysFileContents(string settingsContent, string currentSettingsFile, out string errorMessage)
        {
            errorMessage = string.Empty;
            string productName;
            string majorVersion;
            if (!ReadSettingsProduct(settingsContent, out productName, out majorVersion))
            {
                errorMessage = Resources.ResourceManager.GetString("Validation_InvalidLicenseFileFormat");
                return false;
            }

            if (!string.IsNullOrEmpty(currentSettingsFile) && File.Exists(currentSettingsFile))
            {
                string currentName;
                string currentMajorVersion;
                if (ReadSettingsProduct(File.ReadAllText(currentSettingsFile), out currentName, out currentMajorVersion)
                    && (currentName != productName || currentMajorVersion != majorVersion))
                {
                    errorMessage = Resources.PropertyMismatch;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The product name and major version of settings XML; false when either, the ProductID or
        /// the MinorVersion is missing.
        /// </summary>
        private bool ReadSettingsProduct(string settingsXml, out string productName, out string majorVersion)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(settingsXml);
            XmlElement root = doc.DocumentElement;
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace(string.Empty, root.NamespaceURI);
            productName = root.GetAttribute("ProductName");
            majorVersion = XmlGetXpathVal(ns, root, "MajorVersion", string.Empty);
            return !string.IsNullOrEmpty(productName) && !string.IsNullOrEmpty(majorVersion)
                && root.SelectSingleNode("ProductID", ns) != null && root.SelectSingleNode("MinorVersion", ns) != null;
        }

        public bool UseEStoreKeysRegardlessOfLicenseKeyType { get; set; }
        public string SupportUrl { get; set; }
        public string ServerName { get; set; }
        public int ServerCheckFrequency { get; set; }
        public bool RevalidateEveryTime { get; set; }
        public string PublisherName { get; set; }
        public string ProductKey { get; set; }
        public string ProductEdition { get; set; }
        public int OfflineGracePeriod { get; set; }
        public bool NotActiveSoNoExceptions { get; set; }
        public bool LimitToSingleInstance { get; set; }
        public bool IgnoreSystemDateChanges { get; set; }
        public string FloatingLicenseServerConnectionString { get; set; }
        public string FileIntegrityFilePath { get; set; }
        public string FileIntegrityNetworkPath { get; set; }
        public string FileIntegrityWebPath { get; set; }
        public bool DontShowSuccessMessageBox { get; set; }
        public bool DontOpenLicenseActivationLocally { get; set; }
        public bool DontCheckEMail { get; set; }
        public bool DisableDeactivation { get; set; }
        public string CustomData { get; set; }
        public bool CheckIfLicenseIsRevoked { get; set; }
        public bool CacheUserAndEMailLocally { get; set; }
        public string BindingSpecialString { get; set; }
        public int BindingEncryptionCipherMode { get; set; }
        public bool AllowChineseCharInLicenseKey { get; set; }
        public bool UseProxyCredentials { get; set; }

        /// <summary>
        /// The product's feature definitions from the settings (entries as QlmFeatureInfo.ParseRecords reads them).
        /// </summary>
        public string ProductFeatures { get; set; }

        /// <summary>
        /// The text of the element at xPathQuery under node, or defaultValue when there is none.
        /// </summary>
        private string XmlGetXpathVal(XmlNamespaceManager ns, XmlNode node, string xPathQuery, string defaultValue)
        {
            XmlNode child = node.SelectSingleNode(xPathQuery, ns);
            return child == null ? defaultValue : child.InnerText;
        }

        /// <summary>
        /// The element's text read as true or false; defaultValue when it is missing or reads as neither.
        /// </summary>
        private bool XmlGetXpathVal(XmlNamespaceManager ns, XmlNode node, string xPathQuery, bool defaultValue)
        {
            bool value;
            return bool.TryParse(XmlGetXpathVal(ns, node, xPathQuery, string.Empty), out value) ? value : defaultValue;
        }

        /// <summary>
        /// The element's text read as an integer; defaultValue when it is missing or is not one.
        /// </summary>
        private int XmlGetXpathVal(XmlNamespaceManager ns, XmlNode node, string xPathQuery, int defaultValue)
        {
            int value;
            return int.TryParse(XmlGetXpathVal(ns, node, xPathQuery, string.Empty), out value) ? value : defaultValue;
        }

        #endregion

        #region Reading server replies (ParseResults)

        /// <summary>
        /// Where ParseResults keeps a reply's status, codes and attributes on the licence information.
        /// </summary>
        private readonly LicenseInfoClient m_Client = new LicenseInfoClient();

        /// <summary>
        /// A reply can be read only when it has some text.
        /// </summary>
        /// <summary>
        /// A reply is good when it is not empty and is the server's XML, not the text of a failed
        /// request.
        /// </summary>
        private static bool IsGoodResults(string results)
        {
            return !string.IsNullOrWhiteSpace(results) && results.TrimStart().StartsWith("<", StringComparison.Ordinal);
        }

        private static void InitFieldsForParseResults(ILicenseInfo licenseInfo)
        {
            ((LicenseInfo)licenseInfo).ClearReplyFields();
        }

        /// <summary>
        /// Deserializes text in the given encoding; empty text gives null.
        /// </summary>
        private static object local_DeserializeObject(string text, XmlSerializer serializer, Encoding encoding)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            using (MemoryStream stream = new MemoryStream(encoding.GetBytes(text)))
            {
                return serializer.Deserialize(stream);
            }
        }

        private void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            EventLogger.Log(4, 0, "ParseResults", "Unknown node: " + e.Name);
        }

        private void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            EventLogger.Log(4, 0, "ParseResults", "Unknown attribute: " + e.Attr.Name);
        }

        #endregion

        #region Organization requests to a server that is not a SOAP service

        // The same operations and argument names as the SOAP requests, sent over REST; the
        // reply's elements carry the SOAP reply's names.

        private string DownloadOrganizationsFromEComWeb(string endpointUrl, string affiliateCode, ref DateTime lastUpdate, ref string organizations)
        {
            string reply = Rest(endpointUrl, "DownloadOrganizations", new Dictionary<string, object> { { "affiliateCode", affiliateCode }, { "afterThisDate", lastUpdate }, { "orgUniqueID", organizations } });
            string error;
            lastUpdate = GetTagValue(reply, "lastUpdated", lastUpdate, out error);
            organizations = GetTagValue(reply, "xOrganizations", string.Empty, out error);
            return GetTagValue(reply, "jsonOrganizations", string.Empty, out error);
        }

        private string GetOrganizationsFromEComWeb(string endpointUrl, string affiliateCode, ref string organizations)
        {
            string reply = Rest(endpointUrl, "GetOrganizations", new Dictionary<string, object> { { "affiliateCode", affiliateCode }, { "orgUniqueID", organizations } });
            string error;
            organizations = GetTagValue(reply, "GetOrganizationsResult", string.Empty, out error);
            return GetTagValue(reply, "SqlResponse", string.Empty, out error);
        }

        private string UpdateCustomersOrganizationByDomainFromEComWeb(string endpointUrl, string affiliateCode)
        {
            string reply = Rest(endpointUrl, "UpdateCustomersOrganizationByDomain", new Dictionary<string, object> { { "affiliateCode", affiliateCode } });
            string error;
            return GetTagValue(reply, "UpdateCustomersOrganizationByDomainResult", string.Empty, out error);
        }

        private string UpdateCustomerOrganizationFromEComWeb(string endpointUrl, string affiliateCode, string orgUniqueID)
        {
            string reply = Rest(endpointUrl, "UpdateCustomerOrganization", new Dictionary<string, object> { { "affiliateCode", affiliateCode }, { "orgUniqueID", orgUniqueID } });
            string error;
            return GetTagValue(reply, "UpdateCustomerOrganizationResult", string.Empty, out error);
        }

        #endregion

        /// <summary>
        /// Keeps downloaded licence data as a stored value under the current user's (scope 0) or
        /// the machine's registry key of the activated licence, the key ReadActivatedLicenseFile
        /// reads. The two removal flags are left as they are. False, with the reason in
        /// errorMessage, when the value cannot be written.
        /// </summary>
        private bool StoreLicenseData(string data, string valueName, int scope, ref bool removeProductFeatures, ref bool removeOrganizationEntry, ref string errorMessage)
        {
            try
            {
                Microsoft.Win32.RegistryKey root = scope == 0 ? Microsoft.Win32.Registry.CurrentUser : Microsoft.Win32.Registry.LocalMachine;
                using (Microsoft.Win32.RegistryKey key = root.CreateSubKey(StringTable.Get(62348)))
                {
                    key.SetValue(valueName, data ?? string.Empty);
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ExceptionMessageFormatter.GetMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Asks the server for the signed licence file of the key on this computer. False, with the
        /// exception message in response, when the call fails; an empty reply is also false.
        /// </summary>
        private bool DownloadLicenseFileFromWebService(string webServiceUrl, string activationKey, string computerKey, string computerID, ref string response)
        {
            try
            {
                LicenseServiceClient3 client = GetWebService(webServiceUrl);
                response = client.GetLicenseFileAsync(activationKey, computerKey, computerID, ProductID, MajorVersion, MinorVersion, false, true).GetAwaiter().GetResult();
                return !string.IsNullOrEmpty(response);
            }
            catch (Exception ex)
            {
                response = ExceptionMessageFormatter.GetMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Checks the keys of a licence file for this computer as ValidateMachineLicenseEx does,
        /// and hands back the engine's status and whether it reports an expired key (128).
        /// </summary>
        private bool IsOnlineLicense(string activationKey, string computerKey, ref string computerID, ELicenseBinding licenseBinding,
            ref bool isFreeSeat, ref string errorMessage, ref bool isExpired, ref int licenseStatus)
        {
            bool valid = ValidateMachineLicenseEx(activationKey, computerKey, computerID, ref errorMessage);
            licenseStatus = GetStatus();
            isExpired = Utils.MaskContains(licenseStatus, 128);
            return valid;
        }

        /// <summary>
        /// Reactivates the key on the server; true when the server's reply reports no error.
        /// </summary>
        private bool ReActivate(string webServiceUrl, string activationKey, string computerID)
        {
            ReactivateLicense(webServiceUrl, activationKey, computerID, out string response);
            ILicenseInfo licenseInfo = new LicenseInfo();
            string message = string.Empty;
            return ParseResults(response, ref licenseInfo, ref message);
        }
    }

    internal static partial class Utils
    {
        /// <summary>
        /// True when every bit of mask is set in value.
        /// </summary>
        public static bool MaskContains(int value, int mask)
        {
            return (value & mask) == mask;
        }

        /// <summary>
        /// The data set held in the xml, or null when the xml does not parse.
        /// </summary>
        public static DataSet TryXMLToDataSet(string xml)
        {
            try
            {
                return XmlHelpers.LoadDataSetFromString(xml);
            }
            catch
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Reads and sets the parts of a licence information that a reply reports. The error text of
    /// an errorplus element is kept here, apart from the licence information's own error message.
    /// </summary>
    internal sealed class LicenseInfoClient
    {
        public string ErrorText { get; private set; }

        public ReturnStatus GetReturnStatus(ILicenseInfo licenseInfo) { return licenseInfo.Status; }
        public void SetReturnStatus(ILicenseInfo licenseInfo, ReturnStatus status) { licenseInfo.Status = status; }
        public void SetErrorText(ILicenseInfo licenseInfo, string text) { ErrorText = text; }
        public EServerErrorCode GetServerErrorCode(ILicenseInfo licenseInfo) { return licenseInfo.ServerErrorCode; }
        public void SetServerErrorCode(ILicenseInfo licenseInfo, EServerErrorCode code) { licenseInfo.ServerErrorCode = code; }
        public void SetClientErrorCode(ILicenseInfo licenseInfo, int code) { ((LicenseInfo)licenseInfo).SetClientErrorCode(code); }
        public void SetAttribute(ILicenseInfo licenseInfo, EAttribute attribute, long value) { ((LicenseInfo)licenseInfo).SetAttribute(attribute, value); }
        public void setRevokeAttributes(ILicenseInfo licenseInfo, long value) { ((LicenseInfo)licenseInfo).SetRevokeAttributes(value); }
    }

    internal static class LicenseInfoReplyExtensions
    {
        public static void SetServerOfflineOk(this ILicenseInfo licenseInfo, long value)
        {
            ((LicenseInfo)licenseInfo).SetServerOfflineOk(value);
        }
    }

    /// <summary>
    /// The message texts ParseResults adds for a reply. The project holds no text for them, so each
    /// is a stable token: the level's name, or the client error code itself.
    /// </summary>
    internal static class LicenseError
    {
        public static string MessageFromCode(EErrorLevel level)
        {
            return level.ToString();
        }

        public static string MessageFromCode(string code)
        {
            return code;
        }
    }

    internal static class XmlEncodingHelper
    {
        /// <summary>
        /// True when the text begins with the UTF-8 byte order mark; encoding is UTF-8 with that mark.
        /// </summary>
        public static bool IsXmlUtf8Encoded(string xml, out Encoding encoding)
        {
            encoding = new UTF8Encoding(true);
            return xml.StartsWith(encoding.GetString(encoding.GetPreamble()), StringComparison.Ordinal);
        }
    }

    internal static class PathExtensions
    {
        /// <summary>
        /// The full path of a relative or absolute path; null or empty stays as it is.
        /// </summary>
        public static string ResolveAbsolutePath(this string path)
        {
            return string.IsNullOrEmpty(path) ? path : Path.GetFullPath(path);
        }
    }
}
