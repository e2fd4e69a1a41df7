/*
 * Sends license release, delete and activate requests to a license web service and turns each
 * reply into a response string. Most calls also return a success flag. Every public operation
 * first resets client state through ClientResetter and records the service URL. It then uses a
 * REST fetcher when ServiceAvailability reports the URL available, and otherwise builds a SOAP
 * LicenseServiceClient3. The release and delete calls encrypt the activation key with wsUtils and
 * encryptionEncoding, while the activation calls send it as given. A WebException from either
 * transport becomes an error string from ErrorMessageBuilder, and the release and delete methods
 * then run the reply through LicenseResponseParser.
 */
using System;
using System.Net;

namespace QlmLicenseLib
{
    public partial class QlmLicense
    {
        /// <summary>
        /// Shortest overload: forwards with logRelease true, useActivationCount false and adminMode
        /// false, so it behaves like the full overload called with those three flags.
        /// </summary>
        public void ReleaseLicense(string webServiceUrl, string activationKey, string computerID, string computerKey, out string response)
        {
            response = string.Empty;
            ReleaseLicense(webServiceUrl, activationKey, computerID, computerKey, true, false, out response);
        }

        /// <summary>
        /// Forwards the caller's logRelease, with useActivationCount and adminMode both false.
        /// </summary>
        public void ReleaseLicense(string webServiceUrl, string activationKey, string computerID, string computerKey, bool logRelease, out string response)
        {
            response = string.Empty;
            ReleaseLicense(webServiceUrl, activationKey, computerID, computerKey, logRelease, false, out response);
        }

        /// <summary>
        /// Forwards with adminMode false; each shorter overload ends in the eight-argument version
        /// below.
        /// </summary>
        public void ReleaseLicense(string webServiceUrl, string activationKey, string computerID, string computerKey, bool logRelease, bool useActivationCount, out string response)
        {
            response = string.Empty;
            ReleaseLicense(webServiceUrl, activationKey, computerID, computerKey, logRelease, useActivationCount, false, out response);
        }

        /// <summary>
        /// No value is returned, so callers learn the outcome only from the response string, which
        /// holds either the server reply or a built error message.
        /// </summary>
        public void ReleaseLicense(string webServiceUrl, string activationKey, string computerID, string computerKey, bool logRelease, bool useActivationCount, bool adminMode, out string response)
        {
            response = string.Empty;
            // Reset and URL setup run outside the try block, so any exception they throw is not
            // turned into a response string.
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                // Key choice starts from the EncryptionKeyProvider key. adminMode replaces it with
                // the KeyProvider key, and only outside adminMode does a non-empty
                // overrideEncryptionKey win. For example, adminMode true with an override set
                // still uses the KeyProvider key.
                string encryptionKey = EncryptionKeyProvider.GetEncryptionKey(wsUtils);
                if (adminMode)
                {
                    encryptionKey = KeyProvider.GetKey(wsUtils);
                }
                else if (!StringChecker.IsNullOrEmpty(overrideEncryptionKey))
                {
                    encryptionKey = overrideEncryptionKey;
                }

                // Only this encrypted form of the activation key is sent, on either transport.
                string encryptedKey = Encryptor.Encrypt(wsUtils, activationKey, encryptionKey, encryptionEncoding);

                // When the REST endpoint is available, the SOAP path and its fallback are never
                // tried.
                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = ReleaseKeyRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), StringTable.ouz(36707), encryptedKey, computerID, computerKey, logRelease, useActivationCount, adminMode);
                }
                else
                {
                    // The client is built with a fresh extension from SoapExtensionFactory and the
                    // enableSoapExtension flag, while each send below is handed the static
                    // QlmWebServiceUtils.soapExtension.
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    try
                    {
                        // The first SOAP attempt is the Ex4 call, which carries useActivationCount
                        // and adminMode.
                        response = ReleaseKeyEx4ResponseReader.Receive(ReleaseKeyEx4SoapSender.Send(client, QlmWebServiceUtils.soapExtension, StringTable.ouz(36707), encryptedKey, computerID, computerKey, logRelease, useActivationCount, adminMode)).ReleaseKeyEx4Result;
                    }
                    catch (AggregateException aggregateException)
                    {
                        // Only an AggregateException whose extracted HResult equals this value
                        // triggers the older Ex2 call. Any other code is swallowed and leaves
                        // response as the empty string for the parse step below.
                        int errorCode = ExceptionHelper.GetHResultFromAggregateException(aggregateException);
                        if (errorCode == -2146233088)
                        {
                            // The Ex2 fallback sends logRelease but neither useActivationCount nor
                            // adminMode, so those two flags have no effect on this path. A
                            // WebException from this retry still reaches the outer handler; other
                            // exceptions leave the method.
                            response = ReleaseKeyEx2ResponseReader.Receive(ReleaseKeyEx2SoapSender.Send(client, QlmWebServiceUtils.soapExtension, StringTable.ouz(36707), encryptedKey, computerID, computerKey, logRelease)).ReleaseResult;
                        }
                    }
                }
            }
            catch (WebException webException)
            {
                // The error text replaces any reply and is still handed to the parser below.
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), webException, webServiceUrl);
            }

            // The parse runs even after a WebException; licenseInfo and errorMessage are filled
            // here but never returned to the caller.
            ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
            string errorMessage = string.Empty;
            if (LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMessage))
            {
                // Only a reply that parses and passes the DownloadLicenseFileSettingReader check triggers the
                // follow-up call; its stored value is not used here.
                if (DownloadLicenseFileSettingReader.GetDownloadLicenseFile(this))
                {
                    string storedValue = null;
                    ActivatedLicenseFileDeleter.DeleteActivatedLicenseFile(this, ref storedValue);
                }
            }
        }

        /// <summary>
        /// Deletes a license record chosen by the two flags. Returns true only when
        /// LicenseResponseParser accepts the response, and an error string built from a
        /// WebException is judged the same way.
        /// </summary>
        public bool DeleteLicense(string webServiceUrl, string activationKey, string computerID, string computerKey, bool multipleActivationsKey, bool historyTable, out string response)
        {
            bool deleted = false;
            response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                // A StringTable entry is stripped from the key before encryption. KeyProvider's
                // key is always used here, with no adminMode or override check.
                activationKey = StringReplacer.Replace(activationKey, StringTable.ouz(36458), "");
                string encryptedKey = Encryptor.Encrypt(wsUtils, activationKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);
                string action = StringTable.ouz(36460);
                // historyTable takes priority by clearing multipleActivationsKey, so with both
                // flags true the history-table delete runs. With multipleActivationsKey true and
                // historyTable false, the multiple-activations delete is chosen.
                if (historyTable)
                {
                    multipleActivationsKey = false;
                }

                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    if (multipleActivationsKey)
                    {
                        // historyTable is passed here but is always false on this branch, because
                        // of the clearing above.
                        response = DeleteMultipleActivationsRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), StringTable.ouz(36460), encryptedKey, computerID, computerKey, historyTable);
                    }
                    else if (historyTable)
                    {
                        response = DeleteFromHistoryTableRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedKey, computerID);
                    }
                    else
                    {
                        // Plain delete; historyTable is false here as well.
                        response = DeleteLicenseRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), StringTable.ouz(36460), encryptedKey, historyTable);
                    }
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    if (multipleActivationsKey)
                    {
                        // Only the SOAP path checks for an empty computerID. It returns false at
                        // once with a table message and skips the parse step.
                        if (StringChecker.IsNullOrEmpty(computerID))
                        {
                            response = StringTable.ouz(36377);
                            return false;
                        }
                        response = DeleteMultipleActivationsResponseReader.Receive(DeleteMultipleActivationsSoapSender.Send(client, QlmWebServiceUtils.soapExtension, action, encryptedKey, computerID, computerKey, historyTable)).Result;
                    }
                    else if (historyTable)
                    {
                        // Same history-table call that DeleteLicenseFromHistory makes, reached
                        // here only when historyTable is true.
                        response = DeleteFromHistoryTableResponseReader.Receive(DeleteFromHistoryTableSoapSender.Send(client, QlmWebServiceUtils.soapExtension, encryptedKey, computerID)).DeleteLicenseFromHistoryTableResult;
                    }
                    else
                    {
                        response = DeleteLicenseResponseReader.Receive(DeleteLicenseSoapSender.Send(client, QlmWebServiceUtils.soapExtension, action, encryptedKey, historyTable)).DeleteLicenseResult;
                    }
                }
            }
            catch (WebException webException)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), webException, webServiceUrl);
            }

            ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
            string errorMessage = string.Empty;
            if (LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMessage))
            {
                deleted = true;
            }
            return deleted;
        }

        /// <summary>
        /// Same flow as the history-table branch of DeleteLicense, without the flags. Success again
        /// means the reply parsed.
        /// </summary>
        public bool DeleteLicenseFromHistory(string webServiceUrl, string activationKey, string computerID, out string response)
        {
            bool deleted = false;
            response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                // Strips the StringTable entry at this method's own index before encrypting with
                // KeyProvider's key.
                activationKey = StringReplacer.Replace(activationKey, StringTable.ouz(36251), "");
                string encryptedKey = Encryptor.Encrypt(wsUtils, activationKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = DeleteFromHistoryTableRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedKey, computerID);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = DeleteFromHistoryTableResponseReader.Receive(DeleteFromHistoryTableSoapSender.Send(client, QlmWebServiceUtils.soapExtension, encryptedKey, computerID)).DeleteLicenseFromHistoryTableResult;
                }
            }
            catch (WebException webException)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), webException, webServiceUrl);
            }

            ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
            string errorMessage = string.Empty;
            // The parse outcome alone decides the return value.
            if (LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMessage))
            {
                deleted = true;
            }
            return deleted;
        }

        /// <summary>
        /// Works like DeleteLicenseFromHistory but passes licenseID through to the Ex variant of
        /// both the REST and SOAP calls.
        /// </summary>
        public bool DeleteLicenseFromHistoryEx(string webServiceUrl, string activationKey, string computerID, int licenseID, out string response)
        {
            bool deleted = false;
            response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                activationKey = StringReplacer.Replace(activationKey, StringTable.ouz(35855), "");
                string encryptedKey = Encryptor.Encrypt(wsUtils, activationKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = DeleteFromHistoryTableExRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedKey, computerID, licenseID);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = DeleteFromHistoryTableExResponseReader.Receive(DeleteFromHistoryTableExSoapSender.Send(client, QlmWebServiceUtils.soapExtension, encryptedKey, computerID, licenseID)).Result;
                }
            }
            catch (WebException webException)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), webException, webServiceUrl);
            }

            ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
            string errorMessage = string.Empty;
            // As in the other delete methods, true means only that the response string parsed.
            if (LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMessage))
            {
                deleted = true;
            }
            return deleted;
        }

        /// <summary>
        /// Validates and activates in one call. The activation key is sent unencrypted, along with
        /// the product ID and the major and minor versions read from this instance.
        /// </summary>
        public bool ValidateAndActivateLicenseOnServer(string webServiceUrl, string activationKey, string email, string computerKey, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, EComputerType computerType, out string response)
        {
            bool success = false;
            response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = ValidateLicenseKeyExRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), activationKey, computerKey, computerID, computerName, qlmVersion, userData1, affiliateID, email, LicenseProductIdReader.GetProductID(this), ProductMajorVersionReader.GetMajorVersion(this), ProductMinorVersionReader.GetMinorVersion(this), true, true);
                    // success is set as soon as the fetch returns, whatever the reply says. Unlike
                    // the delete methods, no parse step judges the reply, so true does not show
                    // that the server activated the key.
                    success = true;
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    // The SOAP reply goes through ActivationResponseReader. The two trailing true
                    // flags match those sent on the REST path.
                    response = ActivationResponseReader.Read(ValidateLicenseKeyExSoapSender.Send(client, activationKey, computerKey, computerID, computerName, qlmVersion, userData1, affiliateID, email, LicenseProductIdReader.GetProductID(this), ProductMajorVersionReader.GetMajorVersion(this), ProductMinorVersionReader.GetMinorVersion(this), true, true));
                    success = true;
                }
            }
            catch (WebException webException)
            {
                // Only a WebException yields false here; any other exception propagates to the
                // caller.
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), webException, webServiceUrl);
            }

            return success;
        }

        /// <summary>
        /// Same as ValidateAndActivateLicenseOnServer but uses the Ex2 calls, which send
        /// aLogUserData1 after userData1.
        /// </summary>
        public bool ValidateAndActivateLicenseOnServerEx(string webServiceUrl, string activationKey, string email, string computerKey, string computerID, string computerName, string qlmVersion, string userData1, string aLogUserData1, string affiliateID, EComputerType computerType, out string response)
        {
            bool success = false;
            response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = ValidateLicenseKeyEx2RestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), activationKey, computerKey, computerID, computerName, qlmVersion, userData1, aLogUserData1, affiliateID, email, LicenseProductIdReader.GetProductID(this), ProductMajorVersionReader.GetMajorVersion(this), ProductMinorVersionReader.GetMinorVersion(this), true, true);
                    // As in the non-Ex method, true only records that the Ex2 fetch returned
                    // without a WebException.
                    success = true;
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = ActivationResponseReader.Read(ValidateLicenseKeyEx2SoapSender.Send(client, activationKey, computerKey, computerID, computerName, qlmVersion, userData1, aLogUserData1, affiliateID, email, LicenseProductIdReader.GetProductID(this), ProductMajorVersionReader.GetMajorVersion(this), ProductMinorVersionReader.GetMinorVersion(this), true, true));
                    success = true;
                }
            }
            catch (WebException webException)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), webException, webServiceUrl);
            }

            return success;
        }
    }
}
