/*
 * Fills the license object's product definition and runtime options from settings XML, given
 * either as a string or as a file path. Both forms are parsed into an XmlDocument and passed to
 * LoadSettings(XmlDocument). The string form first strips a byte order mark that the helper
 * detects, while the file form resolves the path, requires the file to exist and records it in
 * SettingsFile after loading. The document loader decrypts the product ID, keys and several other
 * values with PrivateKey and encryptionEncoding, calls DefineProduct, then assigns the remaining
 * properties one element at a time. Failures there are logged, not thrown, so a bad element keeps
 * earlier assignments and leaves later ones unread.
 */
using System;
using System.Data;
using System.Net;
using System.Security.Cryptography;
using System.Xml;
using System.Windows.Forms;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Settings

        /// <summary>
        /// Filled by LoadSettings(XmlDocument) from the FloatingLicenseMaxOfflineDuration element,
        /// with -1 passed as that read's default.
        /// </summary>
        public int FloatingLicenseMaxOfflineDuration { get => floatingLicenseMaxOfflineDuration; set => floatingLicenseMaxOfflineDuration = value; }

        /// <summary>
        /// When LoadSettings(XmlDocument) assigns this, a non-empty value also sets
        /// NotActiveSoNoExceptions to true. Assigning the property directly does not change that
        /// flag.
        /// </summary>
        public string FloatingLicenseDbPath { get => floatingLicenseDbPath; set => floatingLicenseDbPath = value; }

        /// <summary>
        /// Allows one to feed the parameters of the License class from a Settings XML
        /// </summary>
        /// <param name="settingsXml">Xml with license settings</param>
        public void LoadSettingsXml(string settingsXml)
        {
            // Null or empty input throws before anything is logged or parsed.
            if (string.IsNullOrEmpty(settingsXml))
            {
                throw new Exception(@"LoadSettingsXml(Xml)'string' is null or empty.");
            }

            // Only the first 100 characters are logged, and Math.Min keeps Substring in range for
            // shorter input. For example, a 40-character string is logged whole.
            EventLogger.LogEntry(VerboseLevel.Informational, 270, @"LoadSettingsXml",
                @"LoadSettingsXml Start. Settings : " + settingsXml.Substring(0, Math.Min(100, settingsXml.Length)));

            System.Text.Encoding utf8Encoding;
            // The helper reports through its out parameter the encoding whose preamble is then
            // stripped.
            var isUtf8Encoded = XmlEncodingHelper.IsXmlUtf8Encoded(settingsXml, out utf8Encoding);

            if (isUtf8Encoded)
            {
                // The preamble bytes are decoded back to text to learn how many leading characters
                // to cut. The three-byte UTF-8 preamble decodes to the single character U+FEFF, so
                // one character is removed.
                var byteOrderMark = System.Text.Encoding.UTF8.GetString(utf8Encoding.GetPreamble());
                settingsXml = settingsXml.Remove(0, byteOrderMark.Length);

                EventLogger.LogEntry(VerboseLevel.Informational, 275, @"LoadSettingsXml",
                    @"LoadSettingsXml. Settings : " + settingsXml.Substring(0, Math.Min(100, settingsXml.Length)));
            }

            //Load the Settings
            var xmlDoc = new XmlDocument();
            // A null resolver stops the parser from fetching external DTDs or entities that the
            // settings text refers to.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(settingsXml);

            EventLogger.LogEntry(VerboseLevel.Informational, 280, @"LoadSettingsXml",
                @"LoadSettingsXml: settings parsed.");

            // The document loader catches and logs its own errors, so the end entry below is
            // written even when loading stops partway.
            LoadSettings(xmlDoc);

            EventLogger.LogEntry(VerboseLevel.Informational, 285, @"LoadSettingsXml",
                @"LoadSettingsXml End.");
        }

        /// <summary>
        /// Allows one to feed the parameters of the License class from a Settings XML file
        /// </summary>
        /// <param name="settingsXmlFile">File path of the Xml file.</param>
        public void LoadSettings(string settingsXmlFile)
        {
            // The path is made absolute before the existence check, so the logged and stored path
            // is the resolved one.
            settingsXmlFile = settingsXmlFile.ResolveAbsolutePath();

            if (string.IsNullOrEmpty(settingsXmlFile) || !System.IO.File.Exists(settingsXmlFile))
            {
                var message = $@"Qlm Settings XML file not found.Path = {settingsXmlFile}";
                EventLogger.LogEntry(VerboseLevel.Error, 315, @"LoadSettings", message);
                throw new Exception(message);
            }

            var doc = new XmlDocument();
            // The reader is closed in the finally block even when parsing or loading throws, which
            // releases the file handle.
            var fs = new XmlTextReader(settingsXmlFile);
            try
            {
                fs.XmlResolver = null;
                // MoveToContent skips the declaration, whitespace and comments so that loading
                // starts at the root element.
                fs.MoveToContent();
                doc.Load(fs);

                EventLogger.LogEntry(VerboseLevel.Informational, 320, @"LoadSettings",
                    $@"LoadSettings End(File path = {settingsXmlFile})");

                LoadSettings(doc);
                // Because the document loader never rethrows, SettingsFile is set whenever the
                // file parsed, even if some settings failed to load.
                SettingsFile = settingsXmlFile;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Reads an element that is normally encrypted and decrypts it. If that gives nothing, it
        /// reads a second element as plain text. For example, with CommunicationEncryptionKey
        /// absent and CommunicationKey present, the CommunicationKey text is returned undecrypted.
        /// </summary>
        private string ReadSettingValue(
           System.Xml.XmlNamespaceManager ns,
           XmlNode node,
           string xPathQuery,
           string fallbackXPathQuery)
        {
            var val = string.Empty;

            var tmp = XmlGetXpathVal(ns, node, xPathQuery, string.Empty);
            if (!string.IsNullOrEmpty(tmp))
            {
                val = wsUtils.DecryptString(tmp, PrivateKey, this.encryptionEncoding);
            }

            // An empty fallback query means no fallback, so the result stays empty.
            if (string.IsNullOrEmpty(val) && !string.IsNullOrEmpty(fallbackXPathQuery))
            {
                val = XmlGetXpathVal(ns, node, fallbackXPathQuery, string.Empty);
            }

            return val;
        }

        /// <summary>
        /// Allows one to feed the parameters of the License class from an XmlDocument
        /// </summary>
        /// <param name="doc">Xml document of license settings</param>
        public void LoadSettings(XmlDocument doc)
        {
            // Every failure below lands in the single catch at the end, so settings are applied in
            // file order up to the first element that throws.
            try
            {
                EventLogger.LogEntry(VerboseLevel.Informational, 325, @"LoadSettings",
                    string.Format(@"LoadSettings Start"));

                //Read the Xml settings
                var doc1 = doc.DocumentElement;
                // The ProductName attribute is required. If it is missing, Attributes returns
                // null, the NullReferenceException is caught below, and nothing else is loaded,
                // including the product definition.
                var productName = doc1.Attributes["ProductName"].Value;
                var ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace(string.Empty, doc1.NamespaceURI);

                var productIdNode = doc1.SelectSingleNode("ProductID", ns);
                // ProductID is stored encrypted. Text that does not decrypt to a whole number
                // makes Convert.ToInt32 throw and ends loading here.
                var tmpVal = wsUtils.DecryptString(productIdNode.InnerText, PrivateKey, this.encryptionEncoding);
                var productId = Convert.ToInt32(tmpVal);
                EventLogger.LogEntry(VerboseLevel.Informational, 335, @"LoadSettings",
                    string.Format(@"ProductID : [{0}]", productId));

                // Both version numbers are read as plain text. A missing element throws on
                // InnerText and stops the load.
                var majorVersion = Convert.ToInt32(doc1.SelectSingleNode("MajorVersion", ns).InnerText);
                var minorVersion = Convert.ToInt32(doc1.SelectSingleNode("MinorVersion", ns).InnerText);
                EventLogger.LogEntry(VerboseLevel.Informational, 340, @"LoadSettings",
                    string.Format(@"Version : [{0}.{1}]", majorVersion, minorVersion));

                // EncryptionKey is optional and is decrypted only when present.
                var encryptionKey = XmlGetXpathVal(ns, doc1, "EncryptionKey", string.Empty);
                if (!string.IsNullOrEmpty(encryptionKey))
                {
                    encryptionKey = wsUtils.DecryptString(encryptionKey, PrivateKey, this.encryptionEncoding);
                }

                // Only whether a key exists is logged, not its value.
                EventLogger.LogEntry(VerboseLevel.Informational, 345, @"LoadSettings",
                    string.Format(@"EncryptionKey defined : [{0}]", !string.IsNullOrEmpty(encryptionKey)));

                var persistKey = XmlGetXpathVal(ns, doc1, "PersistKey", string.Empty);
                persistKey = wsUtils.DecryptString(persistKey, PrivateKey, this.encryptionEncoding);
                EventLogger.LogEntry(VerboseLevel.Informational, 350, @"LoadSettings",
                    string.Format(@"PersistKey defined : [{0}]", !string.IsNullOrEmpty(persistKey)));

                // Reached only after ProductName, ProductID and both version numbers have parsed.
                DefineProduct(productId, productName, majorVersion, minorVersion, encryptionKey, persistKey);

                CommunicationEncryptionKey = ReadSettingValue(ns, doc1, "CommunicationEncryptionKey", "CommunicationKey");
                FloatingLicenseServerConnectionString = ReadSettingValue(ns, doc1, "FloatingLicenseServerConnectionString", string.Empty);

                // ProductKey is overwritten only when ProductVersionID has text, so an absent
                // element keeps the current value.
                tmpVal = XmlGetXpathVal(ns, doc1, "ProductVersionID", string.Empty);
                if (!string.IsNullOrEmpty(tmpVal))
                {
                    ProductKey = wsUtils.DecryptString(tmpVal, PrivateKey, this.encryptionEncoding);
                }

                EventLogger.LogEntry(VerboseLevel.Informational, 360, @"LoadSettings",
                    string.Format(@"ProductKey : [{0}]", tmpVal));

                string tmpVal2;

                // A missing or empty element keeps the current StoreKeysOptions. A name that
                // Enum.Parse rejects falls back to EStoreKeysPerUser.
                var retrieveOptionsNode = doc1.SelectSingleNode("EStoreKeysRetrieveOptions", ns);
                if (retrieveOptionsNode != null)
                {
                    tmpVal2 = retrieveOptionsNode.InnerText;
                    if (!string.IsNullOrEmpty(tmpVal2))
                    {
#pragma warning disable CS0618 // Type or member is obsolete
                        try
                        {
                            StoreKeysOptions = (EStoreKeysOptions)Enum.Parse(typeof(EStoreKeysOptions), tmpVal2);
                            EventLogger.LogEntry(VerboseLevel.Informational, 365, @"LoadSettings",
                                string.Format(@"EStoreKeysRetrieveOptions : [{0}]", StoreKeysOptions.ToString()));
                        }
                        catch (Exception)
                        {
                            StoreKeysOptions = EStoreKeysOptions.EStoreKeysPerUser;
                        }
#pragma warning restore CS0618 // Type or member is obsolete
                    }
                }

                // The same pattern applies to the write location: an absent value keeps the
                // current setting, and an unparsable name falls back to EFileCommonData.
                var writeOptionsNode = doc1.SelectSingleNode("EStoreKeysWriteOptions", ns);
                if (writeOptionsNode != null)
                {
                    tmpVal2 = writeOptionsNode.InnerText;
                    if (!string.IsNullOrEmpty(tmpVal2))
                    {
#pragma warning disable CS0618 // Type or member is obsolete
                        try
                        {
                            StoreKeysLocation = (EStoreKeysTo)Enum.Parse(typeof(EStoreKeysTo), tmpVal2);
                            EventLogger.LogEntry(VerboseLevel.Informational, 370, @"LoadSettings",
                                string.Format(@"EStoreKeysWriteOptions : [{0}]", StoreKeysLocation.ToString()));
                        }
                        catch
                        {
                            StoreKeysLocation = EStoreKeysTo.EFileCommonData;
                        }
#pragma warning restore CS0618 // Type or member is obsolete
                    }
                }

                // The protocol must be a non-zero integer. A zero or non-numeric value leaves
                // communicationProtocolType unchanged.
                var protocolNode = doc1.SelectSingleNode("CommunicationProtocol", ns);
                if (protocolNode != null)
                {
                    tmpVal2 = protocolNode.InnerText;
                    if (!string.IsNullOrEmpty(tmpVal2))
                    {
                        try
                        {
                            var intValue = Convert.ToInt32(tmpVal2);
                            if (intValue != 0)
                            {
                                communicationProtocolType = intValue;
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // ProxyHost is assigned whenever the element exists, even when its text is empty.
                var webProxyNode = doc1.SelectSingleNode("WebProxy", ns);
                if (webProxyNode != null)
                {
                    ProxyHost = webProxyNode.InnerText;
                }

                var bindingSpecialStringNode = doc1.SelectSingleNode("BindingSpecialString", ns);
                if (bindingSpecialStringNode != null)
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    BindingSpecialString = bindingSpecialStringNode.InnerText;
#pragma warning restore CS0618 // Type or member is obsolete
                }

                // LicenseKeyPath takes precedence. BindingLicenseFileNameToken is read only when
                // the LicenseKeyPath element is absent, so a present but empty LicenseKeyPath
                // leaves LicenseFilePath unchanged and skips the token.
                var licenseKeyPathNode = doc1.SelectSingleNode("LicenseKeyPath", ns);
                if (licenseKeyPathNode != null)
                {
                    tmpVal = wsUtils.DecryptString(licenseKeyPathNode.InnerText, PrivateKey, this.encryptionEncoding);
                    if (!String.IsNullOrEmpty(tmpVal))
                    {
                        LicenseFilePath = tmpVal;
                    }
                }
                else
                {
                    licenseKeyPathNode = doc1.SelectSingleNode("BindingLicenseFileNameToken", ns);
                    if (licenseKeyPathNode != null)
                    {
                        var tmpVal3 = wsUtils.DecryptString(licenseKeyPathNode.InnerText, PrivateKey, this.encryptionEncoding);
                        if (!String.IsNullOrEmpty(tmpVal3))
                        {
                            LicenseFilePath = tmpVal3;
                        }
                    }
                }

                // If DefaultWebServiceUrl yields nothing, the older WebServiceUrl element is used
                // instead.
                DefaultWebServiceUrl = XmlGetXpathVal(ns, doc1, "DefaultWebServiceUrl", string.Empty);
                if (String.IsNullOrEmpty(defaultWebServiceUrl))
                {
                    DefaultWebServiceUrl = XmlGetXpathVal(ns, doc1, "WebServiceUrl", string.Empty);
                }

                FloatingLicenseDbPath = XmlGetXpathVal(ns, doc1, "FloatingLicenseDbPath", string.Empty);
                // This flag depends on the value just read: any non-empty FloatingLicenseDbPath
                // turns it on, and an empty path turns it off.
                NotActiveSoNoExceptions = !String.IsNullOrEmpty(FloatingLicenseDbPath);

                var useEStoreKeysNode = doc1.SelectSingleNode("UseEStoreKeysRegardlessOfLicenseKeyType", ns);
                if (useEStoreKeysNode != null)
                {
                    tmpVal2 = useEStoreKeysNode.InnerText;
                    if (!string.IsNullOrEmpty(tmpVal2))
                    {
#pragma warning disable CS0618 // Type or member is obsolete
                        // bool.Parse accepts only "true" or "false", ignoring case and surrounding
                        // whitespace. Any other text throws to the outer catch and skips every
                        // setting below.
                        UseEStoreKeysRegardlessOfLicenseKeyType = bool.Parse(tmpVal2);
#pragma warning restore CS0618 // Type or member is obsolete
                    }
                }

                ServerName = XmlGetXpathVal(ns, doc1, "ServerName", "");

                // The type of each default argument picks the XmlGetXpathVal overload, so
                // ValidateOnline is read as a bool, ServerCheckFrequency as an int and Culture as
                // a string.
                ValidateOnServer = XmlGetXpathVal(ns, doc1, "ValidateOnline", true);
                validateIntegrity = XmlGetXpathVal(ns, doc1, "ValidateIntegrity", true);
                CacheUserAndEMailLocally = XmlGetXpathVal(ns, doc1, "CacheUserAndEMailLocally", true);
                DontOpenLicenseActivationLocally = XmlGetXpathVal(ns, doc1, "DontOpenLicenseActivationLocally", false);
                DontCheckEMail = XmlGetXpathVal(ns, doc1, "DontCheckEMail", false);
                CheckIfLicenseIsRevoked = XmlGetXpathVal(ns, doc1, "CheckIfLicenseIsRevoked", true);
                RevalidateEveryTime = XmlGetXpathVal(ns, doc1, "RevalidateEveryTime", false);
                CultureName = XmlGetXpathVal(ns, doc1, "Culture", "en-US");
                CustomData = XmlGetXpathVal(ns, doc1, "CustomData", "");
                AllowChineseCharInLicenseKey = XmlGetXpathVal(ns, doc1, "AllowChineseCharInLicenseKey", false);
                ServerCheckFrequency = XmlGetXpathVal(ns, doc1, "ServerCheckFrequency", -1);
                ProductEdition = XmlGetXpathVal(ns, doc1, "ProductEdition", "");
                SupportUrl = XmlGetXpathVal(ns, doc1, "SupportUrl", "");
                DontShowSuccessMessageBox = XmlGetXpathVal(ns, doc1, "DontShowSuccessMessageBox", false);
                UseProxyCredentials = XmlGetXpathVal(ns, doc1, "UseProxyCredentials", false);
                IgnoreSystemDateChanges = XmlGetXpathVal(ns, doc1, "IgnoreSystemDateChanges", false);
                PublisherName = XmlGetXpathVal(ns, doc1, "PublisherName", "");
                FloatingLicenseMaxOfflineDuration = XmlGetXpathVal(ns, doc1, "FloatingLicenseMaxOfflineDuration", -1);
                LimitToSingleInstance = XmlGetXpathVal(ns, doc1, "LimitToSingleInstance", false);
                OfflineGracePeriod = XmlGetXpathVal(ns, doc1, "OfflineGracePeriod", -1);
                Timeout = XmlGetXpathVal(ns, doc1, "ConnectionTimeout", -1);
                DisableDeactivation = XmlGetXpathVal(ns, doc1, "DisableDeactivation", false);
                ProductFeatures = XmlGetXpathVal(ns, doc1, "Features", "");

                // With the element absent, the empty string makes Enum.Parse throw, so the action
                // becomes ExitApp.
                var tmpVal1 = XmlGetXpathVal(ns, doc1, "OfflinePeriodExceededAction", string.Empty);
                try
                {
                    OfflinePeriodExceededAction = (EOfflinePeriodExceededAction)Enum.Parse(typeof(EOfflinePeriodExceededAction), tmpVal1);
                }
                catch (Exception)
                {
                    OfflinePeriodExceededAction = EOfflinePeriodExceededAction.ExitApp;
                }

                // The default name matches the fallback in the catch, so both a missing element
                // and an unknown name give QlmUniqueSystemIdentifier1.
                var tmpVal4 = XmlGetXpathVal(ns, doc1, "BindingType", "QlmUniqueSystemIdentifier1");
                try
                {
                    LicenseBinding = (QlmLicenseLib.ELicenseBinding)Enum.Parse(typeof(QlmLicenseLib.ELicenseBinding), tmpVal4);
                }
                catch (Exception)
                {
                    LicenseBinding = ELicenseBinding.QlmUniqueSystemIdentifier1;
                }

                // UsingAES defaults to true and selects AES. Only an explicit false selects
                // TripleDES.
                var UsingAES = XmlGetXpathVal(ns, doc1, "UsingAES", true);
                EncryptionAlgorithm = UsingAES ? QlmEncryptionAlgorigthm.QlmEncryptionAESCrypto : QlmEncryptionAlgorigthm.QlmEncryptionTripleDES;

                // The cipher mode is stored encrypted. When present it is decrypted and converted
                // to an integer, and 24 is kept if the conversion fails. An absent element leaves
                // BindingEncryptionCipherMode unchanged.
                var cipherMode = XmlGetXpathVal(ns, doc1, "BindingEncryptionCipherMode", "");
                if (!string.IsNullOrEmpty(cipherMode))
                {
                    cipherMode = wsUtils.DecryptString(cipherMode, PrivateKey, this.encryptionEncoding);
                    var cipherModeInt = 24;
                    try
                    {
                        cipherModeInt = Convert.ToInt32(cipherMode);
                    }
                    catch
                    {
                    }

                    BindingEncryptionCipherMode = cipherModeInt;
                }

                FileIntegrityFilePath = XmlGetXpathVal(ns, doc1, "FileIntegrityFilePath", string.Empty);
                FileIntegrityNetworkPath = XmlGetXpathVal(ns, doc1, "FileIntegrityNetworkPath", string.Empty);
                FileIntegrityWebPath = XmlGetXpathVal(ns, doc1, "FileIntegrityWebPath", string.Empty);
                EventLogger.LogEntry(VerboseLevel.Informational, 400, @"LoadSettings",
                    string.Format(@"*****************************"));

            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so callers cannot tell from this method
                // whether every setting was applied.
                EventLogger.LogEntry(VerboseLevel.Error, 60, @"LoadSettings", ex.ToString());
            }
        }
        #endregion
    }
}
