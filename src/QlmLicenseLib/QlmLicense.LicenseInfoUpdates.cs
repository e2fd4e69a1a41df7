/*
 * Wraps several license-server calls in one calling pattern: eligible-version lookup, mailing-list
 * subscription, license-data updates, activation-log updates, key replacement and logging level.
 * Each method sets the temporary certificate policy and the protocol for the URL, then picks a
 * transport. Non-secure URLs use the webService proxy with positional arguments and a
 * GetAssemblyGuidString value. Secure URLs use a client from GetServiceClient and a request object
 * carrying QlmWebServiceUtils.soapExtension. A WebException becomes a details string stored as the
 * response, and success is decided by whether ParseQlmLicenseInfo accepts that response.
 * Activation keys and the subscriber email are DES-encrypted before sending, except in
 * GetEligibleVersion, which sends its key as given.
 */
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System;
namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Asks the server which version the license may use and returns the activation key from
        /// the parsed reply, or an empty string when the call or the parse fails. Unlike the other
        /// methods here, an outer catch turns any exception into response text, including one
        /// thrown while parsing, so nothing reaches the caller.
        /// </summary>
        public string GetEligibleVersion(string webServiceUrl, string activationKey, string computerKey, int productID, int majorVersion, int minorVersion, out string latestVersion, out string downloadUrl, out string notes, out string response)
        {
            var result = string.Empty;
            // Outputs start empty so they are assigned on every exit path. The non-secure proxy
            // may fill them, and a successful parse below then overwrites them.
            latestVersion = string.Empty;
            downloadUrl = string.Empty;
            notes = string.Empty;
            response = string.Empty;
            try
            {
                // Certificate policy and protocol are set before the transport is chosen, so both
                // the proxy call and the service-client call run under them.
                wsUtils.SetTempCertificatePolicy();
                QlmWebServiceUtils.SetProtocol(webServiceUrl);
                try
                {
                    // Only the non-secure proxy returns version, URL and notes as out values. On
                    // the secure path these outputs come solely from parsing the response string.
                    if (!UrlUtility.IsSecureHttp(webServiceUrl))
                    {
                        response = webService.GetEligibleVersion(GetAssemblyGuidString(webServiceUrl), activationKey, computerKey, productID, majorVersion, minorVersion, out latestVersion, out downloadUrl, out notes);
                    }
                    else
                    {
                        var serviceClient = GetServiceClient(webServiceUrl, GetWSHttpBindingName(), enableSoapExtension);
                        response = serviceClient.Proxy.GetEligibleVersion(new GetEligibleVersionRequest
                        {
                            soapExtension = QlmWebServiceUtils.soapExtension,
                            activationKey = activationKey,
                            computerKey = computerKey,
                            productID = productID,
                            majorVersion = majorVersion,
                            minorVersion = minorVersion,
                        }).GetEligibleVersionResult;
                    }
                }
                catch (WebException ex)
                {
                    // The error details replace the response and still go through the parser
                    // below, which decides the result.
                    response = GetWebExceptionDetails(ex, webServiceUrl);
                }
                // The new LicenseInfo is only a placeholder; ParseQlmLicenseInfo assigns data
                // through its out parameter.
                var data = (ILicenseInfo)new LicenseInfo();
                if (ParseQlmLicenseInfo(response, out data, out var errorDescription))
                {
                    result = data.ActivationKey;
                    // The version fields are read from the concrete LicenseInfo. If the parser
                    // produced any other ILicenseInfo, the cast would throw and the outer catch
                    // would put the details in response.
                    latestVersion = ((LicenseInfo)data).LatestVersion;
                    notes = ((LicenseInfo)data).LatestVersionNotes;
                    downloadUrl = ((LicenseInfo)data).LatestVersionUrl;
                }
            }
            catch (Exception ex)
            {
                // Any failure ends here with an empty return value. The out values keep whatever
                // had been set before the throw.
                response = GetQlmExceptionDetails(ex);
            }

            return result;
        }

        /// <summary>
        /// Subscribes or unsubscribes the email according to includeInMailList and returns true
        /// only when the server reply parses. Only WebException is caught, so other exceptions,
        /// such as one from encryption, reach the caller.
        /// </summary>
        public bool SubscribeToMailList(string webServiceUrl, string customerEmail, bool includeInMailList, out string response)
        {
            response = string.Empty;
            wsUtils.SetTempCertificatePolicy();
            QlmWebServiceUtils.SetProtocol(webServiceUrl);
            try
            {
                // The email is encrypted once and the same ciphertext is used by either transport.
                var encryptedEmail = Encryption.DESEncrypt(wsUtils, customerEmail, Encryption.GetKeyVector(wsUtils), encryptionEncoding);
                if (!UrlUtility.IsSecureHttp(webServiceUrl))
                {
                    response = webService.SubscribeToMailList(GetAssemblyGuidString(webServiceUrl), encryptedEmail, includeInMailList);
                }
                else
                {
                    var serviceClient = GetServiceClient(webServiceUrl, GetWSHttpBindingName(), enableSoapExtension);
                    response = serviceClient.Proxy.SubscribeToMailList(new SubscribeToMailListRequest
                    {
                        soapExtension = QlmWebServiceUtils.soapExtension,
                        customerEmail = encryptedEmail,
                        includeInMailList = includeInMailList,
                    }).SubscribeToMailListResult;
                }
            }
            catch (WebException ex)
            {
                response = GetWebExceptionDetails(ex, webServiceUrl);
            }

            // The parsed license data is discarded; only whether the response parsed decides the
            // result.
            ILicenseInfo licenseInfo = new LicenseInfo();
            var errorText = string.Empty;
            if (ParseQlmLicenseInfo(response, out licenseInfo, out errorText))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shorthand for UpdateLicenseInfoEx with historyTable false and an empty filter.
        /// </summary>
        public bool UpdateLicenseInfo(string webServiceUrl, string activationKey, string licenseData, out string response)
        {
            return UpdateLicenseInfoEx(webServiceUrl, activationKey, licenseData, false, string.Empty, out response);
        }
        /// <summary>
        /// Sends licenseData for the encrypted activation key and reports whether the reply parsed.
        /// On secure URLs it tries the UpdateLicenseInfoEx2 operation first, which also carries the
        /// license-encryption setting, and can fall back to UpdateLicenseInfoEx.
        /// </summary>
        public bool UpdateLicenseInfoEx(string webServiceUrl, string activationKey, string licenseData, bool historyTable, string filter, out string response)
        {
            response = string.Empty;
            wsUtils.SetTempCertificatePolicy();
            QlmWebServiceUtils.SetProtocol(webServiceUrl);
            try
            {
                var encryptedKey = Encryption.DESEncrypt(wsUtils, activationKey, wsUtils.GetKeyVector(), encryptionEncoding);
                // The non-secure proxy takes the bool itself, while secure request objects carry a
                // flag string: true becomes "Y" and false becomes "N".
                string historyTableFlag = (historyTable ? "Y" : "N");
                if (!UrlUtility.IsSecureHttp(webServiceUrl))
                {
                    response = webService.UpdateLicenseInfoEx(GetAssemblyGuidString(webServiceUrl), encryptedKey, licenseData, historyTable, filter);
                }
                else
                {
                    var serviceClient = GetServiceClient(webServiceUrl, GetWSHttpBindingName(), enableSoapExtension);
                    try
                    {
                        response = serviceClient.Proxy.UpdateLicenseInfoEx2(new UpdateLicenseInfoEx2Request
                        {
                            soapExtension = QlmWebServiceUtils.soapExtension,
                            activationKey = encryptedKey,
                            licenseData = licenseData,
                            historyTable = historyTableFlag,
                            filter = filter,
                            licenseEncryption = wsUtils.GetLicenseEncryption(),
                        }).UpdateLicenseInfoEx2Result;
                    }
                    catch (AggregateException ex)
                    {
                        // The fallback runs only when the inner QLM exception code equals this
                        // fixed value. Any other AggregateException is swallowed, and the
                        // still-empty response goes to the parser as is.
                        var errorCode = QlmUtility.FindInnerQlmExceptionCode(ex);
                        bool isGenericError = errorCode == -2146233088;
                        if (isGenericError)
                        {
                            // The retry sends the same key, data, flag and filter through the
                            // older operation, without licenseEncryption.
                            response = serviceClient.Proxy.UpdateLicenseInfoEx(new UpdateLicenseInfoExRequest
                            {
                                soapExtension = QlmWebServiceUtils.soapExtension,
                                activationKey = encryptedKey,
                                licenseData = licenseData,
                                historyTable = historyTableFlag,
                                filter = filter,
                            }).UpdateLicenseInfoExResult;
                        }
                    }
                }
            }
            catch (WebException ex2)
            {
                response = GetWebExceptionDetails(ex2, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            var errorText = string.Empty;
            bool result;
            if (ParseQlmLicenseInfo(response, out licenseInfo, out errorText))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns license state rather than a flag. When the reply parses, it builds an
        /// ILicenseInfo through UpdateLicenseInfoExStandalone from the key, the response and the
        /// server message. When the reply does not parse, it returns null, and errorMessage holds
        /// the parser's error text.
        /// </summary>
        public ILicenseInfo UpdateLicenseInfoEx2(string webServiceUrl, string activationKey, string licenseData, bool historyTable, string filter, out string errorMessage)
        {
            var response = string.Empty;
            var serverMessage = string.Empty;
            errorMessage = string.Empty;
            wsUtils.SetTempCertificatePolicy();
            QlmWebServiceUtils.SetProtocol(webServiceUrl);
            try
            {
                var encryptedKey = Encryption.DESEncrypt(wsUtils, activationKey, wsUtils.GetKeyVector(), encryptionEncoding);
                string historyTableFlag = (historyTable ? "Y" : "N");
                if (!UrlUtility.IsSecureHttp(webServiceUrl))
                {
                    // The proxy returns the server message through an out value. The secure path
                    // reads it from the reply's LicenseKey field instead and uses Status as the
                    // response.
                    response = webService.UpdateLicenseInfoEx2(GetAssemblyGuidString(webServiceUrl), encryptedKey, licenseData, historyTable, filter, out serverMessage);
                }
                else
                {
                    var serviceClient = GetServiceClient(webServiceUrl, GetWSHttpBindingName(), enableSoapExtension);
                    try
                    {
                        // serverMessage is still empty when it is passed into the request here.
                        var updateLicenseInfoEx2Response = serviceClient.Proxy.UpdateLicenseInfoEx2(new UpdateLicenseInfoEx2(QlmWebServiceUtils.soapExtension, encryptedKey, licenseData, historyTableFlag, filter, wsUtils.GetLicenseEncryption(), serverMessage));
                        serverMessage = updateLicenseInfoEx2Response.LicenseKey;
                        response = updateLicenseInfoEx2Response.Status;
                    }
                    catch (AggregateException ex)
                    {
                        // Same fallback rule as in UpdateLicenseInfoEx: only the fixed code
                        // triggers a retry, and any other AggregateException leaves response
                        // empty.
                        var errorCode = QlmUtility.FindInnerQlmExceptionCode(ex);
                        bool isGenericError = errorCode == -2146233088;
                        if (isGenericError)
                        {
                            // This retry reads no server message, so UpdateLicenseInfoExStandalone
                            // receives an empty serverMessage.
                            response = serviceClient.Proxy.UpdateLicenseInfoEx2(new UpdateLicenseInfoEx2Request
                            {
                                soapExtension = QlmWebServiceUtils.soapExtension,
                                activationKey = encryptedKey,
                                licenseData = licenseData,
                                historyTable = historyTableFlag,
                                filter = filter,
                                licenseEncryption = wsUtils.GetLicenseEncryption(),
                            }).UpdateLicenseInfoEx2Result;
                        }
                    }
                }
            }
            catch (WebException ex2)
            {
                // Web error text is parsed like any reply. If the parser rejects it, errorMessage
                // carries the parser's description and null is returned.
                response = GetWebExceptionDetails(ex2, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            if (ParseQlmLicenseInfo(response, out licenseInfo, out errorMessage))
            {
                // default(LicenseMode) passes the enum's zero value.
                licenseInfo = UpdateLicenseInfoExStandalone(activationKey, response, serverMessage, default(LicenseMode));
            }
            else
            {
                licenseInfo = null;
            }

            return licenseInfo;
        }

        /// <summary>
        /// Records computer details against an activation. When computerKey, computerID and
        /// computerName are all empty, no request is sent and false is returned. Only WebException
        /// is caught.
        /// </summary>
        public bool UpdateActivationLogInfo(string webServiceUrl, string activationKey, string computerID, string computerKey, string computerName, string licenseData, out string response)
        {
            response = string.Empty;
            wsUtils.SetTempCertificatePolicy();
            QlmWebServiceUtils.SetProtocol(webServiceUrl);
            var parameters = string.Empty;
            try
            {
                // parameters is built from each non-empty field in the fixed order computerKey,
                // computerID, computerName. Each field is formatted with
                // Resources.Space02sSpace02s as a name and value pair and appended. For example,
                // when only computerName is set, parameters holds just the computerName pair.
                if (StringEx.Length(computerKey) > 0)
                {
                    parameters = StringEx.FormatWith(Resources.Space02sSpace02s, "computerKey", computerKey);
                }

                if (StringEx.Length(computerID) > 0)
                {
                    parameters = string.Concat(parameters, StringEx.FormatWith(Resources.Space02sSpace02s, "computerID", computerID));
                }

                if (StringEx.Length(computerName) > 0)
                {
                    parameters = string.Concat(parameters, StringEx.FormatWith(Resources.Space02sSpace02s, "computerName", computerName));
                }

                // The encryption and the server call both sit inside this check, so nothing is
                // sent when no field was given.
                if (!StringEx.IsNullOrWhiteSpace(parameters))
                {
                    var encryptedKey = Encryption.DESEncrypt(wsUtils, activationKey, wsUtils.GetKeyVector(), encryptionEncoding);
                    if (!UrlUtility.IsSecureHttp(webServiceUrl))
                    {
                        // The non-secure proxy gets the raw fields, so the concatenated parameters
                        // string is used only on the secure path.
                        response = webService.UpdateActivationLogInfo(GetAssemblyGuidString(webServiceUrl), encryptedKey, computerID, computerKey, computerName, licenseData);
                    }
                    else
                    {
                        var serviceClient = GetServiceClient(webServiceUrl, GetWSHttpBindingName(), enableSoapExtension);
                        // Secure URLs reuse the general UpdateLicenseInfoEx operation. They name
                        // QlmLicenseTableType.Activation as the history table and pass the built
                        // parameters as the filter.
                        response = serviceClient.Proxy.UpdateLicenseInfoEx(new UpdateLicenseInfoExRequest
                        {
                            soapExtension = QlmWebServiceUtils.soapExtension,
                            activationKey = encryptedKey,
                            licenseData = licenseData,
                            historyTable = QlmLicenseTableType.Activation,
                            filter = parameters,
                        }).UpdateLicenseInfoExResult;
                    }
                }
            }
            catch (WebException ex)
            {
                response = GetWebExceptionDetails(ex, webServiceUrl);
            }

            var result = false;
            // This repeats the check made before the call, so a skipped request returns false
            // without parsing the empty response.
            if (!StringEx.IsNullOrWhiteSpace(parameters))
            {
                ILicenseInfo licenseInfo = new LicenseInfo();
                var errorText = string.Empty;
                if (ParseQlmLicenseInfo(response, out licenseInfo, out errorText))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces a license key. The encrypted current key identifies the license, and the new
        /// key travels inside a small licenseData XML document. Returns true only when the reply
        /// parses.
        /// </summary>
        public bool UpdateLicenseKey(string webServiceUrl, string currentKey, string newKey, out string response)
        {
            response = string.Empty;
            wsUtils.SetTempCertificatePolicy();
            QlmWebServiceUtils.SetProtocol(webServiceUrl);
            try
            {
                // The element names and the value format come from StringTable entries, and
                // FormatWith inserts newKey into that format.
                var xmlWriter = new XmlStreamWriter();
                xmlWriter.WriteStartElement(StringTable.GetString(45854));
                xmlWriter.WriteElementString(StringTable.GetString(45873), StringEx.FormatWith(StringTable.GetString(46029), newKey));
                xmlWriter.WriteEndElement();
                var licenseData = xmlWriter.GetXml();
                var keyVector = wsUtils.GetKeyVector();
                var encryptedKey = Encryption.DESEncrypt(wsUtils, currentKey, keyVector, encryptionEncoding);
                if (!UrlUtility.IsSecureHttp(webServiceUrl))
                {
                    var serverMessage = string.Empty;
                    // The plain path calls UpdateLicenseInfoEx2 with no history write and an empty
                    // filter, and the returned server message is discarded.
                    response = webService.UpdateLicenseInfoEx2(GetAssemblyGuidString(webServiceUrl), encryptedKey, licenseData, false, string.Empty, out serverMessage);
                }
                else
                {
                    var serviceClient = GetServiceClient(webServiceUrl, GetWSHttpBindingName(), enableSoapExtension);
                    // The secure path calls UpdateLicenseInfoEx with a history-table value taken
                    // from StringTable. Unlike UpdateLicenseInfoEx above, it has no retry between
                    // the two operations.
                    response = serviceClient.Proxy.UpdateLicenseInfoEx(new UpdateLicenseInfoExRequest
                    {
                        soapExtension = QlmWebServiceUtils.soapExtension,
                        activationKey = encryptedKey,
                        licenseData = licenseData,
                        historyTable = StringTable.GetString(45957),
                        filter = string.Empty,
                    }).UpdateLicenseInfoExResult;
                }
            }
            catch (WebException ex)
            {
                response = GetWebExceptionDetails(ex, webServiceUrl);
            }

            var result = false;
            ILicenseInfo licenseInfo = new LicenseInfo();
            var errorText = string.Empty;
            if (ParseQlmLicenseInfo(response, out licenseInfo, out errorText))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Sends a new logging level and returns true only if the reply parses. The level goes
        /// unencrypted on both transports.
        /// </summary>
        public bool UpdateLoggingLevel(string webServiceUrl, int loggingLevel)
        {
            var response = string.Empty;
            wsUtils.SetTempCertificatePolicy();
            QlmWebServiceUtils.SetProtocol(webServiceUrl);
            try
            {
                var encryptedProductName = Encryption.DESEncrypt(wsUtils, productName, Encryption.GetKeyVector(wsUtils), encryptionEncoding);
                if (!UrlUtility.IsSecureHttp(webServiceUrl))
                {
                    response = webService.UpdateLoggingLevel(GetAssemblyGuidString(webServiceUrl), loggingLevel);
                }
                else
                {
                    var serviceClient = GetServiceClient(webServiceUrl, GetWSHttpBindingName(), enableSoapExtension);
                    // This request type carries the extension in CallerHeader rather than in a
                    // soapExtension field.
                    response = serviceClient.Proxy.UpdateLoggingLevel(new UpdateLoggingLevelRequest
                    {
                        CallerHeader = QlmWebServiceUtils.soapExtension,
                        LoggingLevel = loggingLevel,
                    }).UpdateLoggingLevelResult;
                }
            }
            catch (WebException ex)
            {
                response = GetWebExceptionDetails(ex, webServiceUrl);
            }

            // As in the other update methods, the parsed data is unused and only the parse outcome
            // is returned.
            var result = false;
            ILicenseInfo licenseInfo = new LicenseInfo();
            var errorText = string.Empty;
            if (ParseQlmLicenseInfo(response, out licenseInfo, out errorText))
            {
                result = true;
            }

            return result;
        }
    }
}
