/*
 * These methods send one encrypted request to a license web service and turn the reply into a
 * result for the caller. Each call runs the same steps: ResetClient, SetServiceUrl, encrypt the
 * payload with wsUtils using the public key value and encryptionEncoding, then pick a transport.
 * When UsesSLL is true it uses RestHelper.HttpPost to the normalized URL and method path;
 * otherwise it uses the SOAP proxy from GetClient. A WebException is replaced by the text from
 * FixUpWebException. Most methods then parse that text with Deserialize_license_file, while
 * DownloadECommerceProviders decrypts its reply with the private key value instead.
 */
using System;
using Microsoft.Win32;
using System.Data;
using System.Management;
using System.Net;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Xml.Serialization;

namespace QlmLicenseLib
{
    //////////////////////////////////////////////////////////////////////////

    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region service methods
        //////////////////////////////////////////////////////////////////////////
        public string GetActivationKeyFromUserData(
            string webServiceUrl,
            string userData,
            out string response)
        {
            // legacyKey only receives the third output of Deserialize_license_file, and it is
            // discarded; the caller gets just the activation key and the raw response.
            string legacyKey = null;
            bool success;
            response = String.Empty;

            // This pair runs first in every method here, before GetClient builds a SOAP proxy for
            // webServiceUrl, so each call works against the URL it was given.
            ResetClient();
            SetServiceUrl(webServiceUrl);

            try
            {
                string encrypted = wsUtils.EncryptString(userData,
                                                         wsUtils.GetPublicKeyValue(),
                                                         encryptionEncoding);

                // The same encrypted string goes to either transport, and the method name passed
                // to WSMethodUrl must match the service operation called on the SOAP branch.
                bool usesSSL = UsesSLL(webServiceUrl);
                if (usesSSL)
                {
                    response = RestHelper.HttpPost(NormalizeWebServiceUrl(webServiceUrl), WSMethodUrl("GetActivationKeyFromUserData"), encrypted);
                }
                else
                {
                    LicenseServiceClient3 SoapProxy = GetClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    // The SOAP reply carries bytes in Value, and wsUtils.GetString turns them into
                    // text, so both branches leave a string in response for the same parsing step.
                    byte[] returnDataOut = SoapProxy.GetActivationKeyFromUserData(QlmWebServiceUtils.soapExtension, encrypted).Value;
                    response = wsUtils.GetString(returnDataOut);
                }
            }
            catch (WebException ex)
            {
                // Only WebException is caught here, and other exceptions reach the caller. The
                // text built from the failure still goes through Deserialize_license_file, and the
                // caller also sees it in response.
                response = FixUpWebException(webServiceUrl, ex);
            }
            // This instance is replaced by the out argument of Deserialize_license_file, so it
            // only gives the local a value before the call.
            ILicenseInfo license = new LicenseInfo();

            success = Deserialize_license_file(response, out license, out legacyKey);
            // On a failed parse the result is an empty string rather than null, and response keeps
            // whatever text was received or built from the exception.
            return success ? license.ActivationKey : String.Empty;
        }

        //////////////////////////////////////////////////////////////////////////
        public string GetActivationKeyFromLegacyKey(
            string webServiceUrl,
            string legacyKey,
            out string response)
        {
            bool success;
            response = String.Empty;
            // s receives the third output of the parse and is never read.
            string s = String.Empty;

            ResetClient();
            SetServiceUrl(webServiceUrl);

            try
            {
                string encrypted = wsUtils.EncryptString(legacyKey,
                                                         wsUtils.GetPublicKeyValue(),
                                                         encryptionEncoding);

                bool usesSSL = UsesSLL(webServiceUrl);
                if (usesSSL)
                {
                    response = RestHelper.HttpPost(NormalizeWebServiceUrl(webServiceUrl), WSMethodUrl("GetActivationKeyFromLegacyKey"), encrypted);
                }
                else
                {
                    LicenseServiceClient3 ws = GetClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    byte[] returnDataOut = ws.GetActivationKeyFromLegacyKey(QlmWebServiceUtils.soapExtension, encrypted).Value;
                    response = wsUtils.GetString(returnDataOut);
                }
            }
            catch (WebException ex)
            {
                response = FixUpWebException(webServiceUrl, ex);
            }
            ILicenseInfo license = new LicenseInfo();

            success = Deserialize_license_file(response, out license, out s);
            return success ? license.ActivationKey : String.Empty;
        }

        //////////////////////////////////////////////////////////////////////////
        public bool UsesAdminEncryption(
            string webServiceUrl,
            string methodName,
            out string response)
        {
            // outString receives the service's textual answer, which StrToBool turns into the
            // boolean result.
            string outString;
            response = String.Empty;

            ResetClient();
            SetServiceUrl(webServiceUrl);

            try
            {
                string encrypted = wsUtils.EncryptString(methodName,
                                                         wsUtils.GetPublicKeyValue(),
                                                         encryptionEncoding);

                if (UsesSLL(webServiceUrl))
                {
                    response = RestHelper.HttpPost(NormalizeWebServiceUrl(webServiceUrl), WSMethodUrl("UsesAdminEncryption"), encrypted);
                }
                else
                {
                    LicenseServiceClient3 ws = GetClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    byte[] returnDataOut = ws.UsesAdminEncryption(QlmWebServiceUtils.soapExtension, encrypted).Value;
                    response = wsUtils.GetString(returnDataOut);
                }
            }
            catch (WebException ex)
            {
                response = FixUpWebException(webServiceUrl, ex);
            }
            ILicenseInfo license = new LicenseInfo();

            // The third output of the parse, not response itself, decides the answer.
            if (Deserialize_license_file(response, out license, out outString))
            {
                return QLMLicenseLibUtilities.StrToBool(outString);
            }
            // When the reply cannot be parsed, including text built from a WebException, the
            // method returns true, so failure is reported as admin encryption being in use.
            return true;
        }

        //////////////////////////////////////////////////////////////////////////
        public void DownloadECommerceProviders(
            string webServiceUrl,
            ref string dataSet,
            out string response)
        {
            response = String.Empty;
            ResetClient();
            SetServiceUrl(webServiceUrl);
            // errorMsg carries the encrypted provider list, despite its name. It stays empty
            // after a WebException, and it is still decrypted below in that case.
            string errorMsg = String.Empty;

            try
            {
                // The request is a fixed XML document naming the method, encrypted like the
                // payloads of the other methods.
                string requestEncrypted = wsUtils.EncryptString(@"<Request><Method>DownloadECommerceProviders</Method></Request>",
                                                                wsUtils.GetPublicKeyValue(),
                                                                encryptionEncoding);

                if (UsesSLL(webServiceUrl))
                {
                    response = RestHelper.HttpPost(NormalizeWebServiceUrl(webServiceUrl), WSMethodUrl("DownloadECommerceProviders"), requestEncrypted);
                    // On the REST branch the whole reply serves both as response and as the
                    // encrypted provider list that is decrypted below.
                    errorMsg = response;
                }
                else
                {
                    LicenseServiceClient3 ws = GetClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);

                    // errorMsg is still empty at this point and is passed as the third argument of
                    // the request message.
                    DownloadECommerceProvidersRequestMessage mod = new DownloadECommerceProvidersRequestMessage(QlmWebServiceUtils.soapExtension,
                                                                                                                requestEncrypted,
                                                                                                                errorMsg);

                    DownloadECommerceProvidersResponseMessage resp = ws.DownloadECommerceProviders(mod);

                    // The SOAP reply is split: ProviderList holds the encrypted data, and
                    // ContinuationToken becomes response.
                    errorMsg = resp.ProviderList;
                    response = resp.ContinuationToken;
                }
            }
            catch (WebException ex)
            {
                response = FixUpWebException(webServiceUrl, ex);
            }

            string iv = String.Empty;
            // The text is decrypted with the private key value, and the plain result replaces
            // dataSet, so the value the caller passed in is not read here. The iv output is
            // discarded.
            wsUtils.DecryptString(errorMsg,
                                  wsUtils.GetPrivateKeyValue(),
                                  encryptionEncoding, out dataSet, out iv);
        }

        //////////////////////////////////////////////////////////////////////////
        public bool UploadAffiliates(
            string webServiceUrl,
            string affiliatesXml,
            DateTime lastAffiliateUpdate,
            out string output)
        {

            // _output holds the raw reply, while output receives the text produced by
            // Deserialize_license_file.
            string _output = String.Empty;
            ILicenseInfo license = new LicenseInfo();
            output = String.Empty;
            ResetClient();
            SetServiceUrl(webServiceUrl);

            string encryptedString;
            try
            {
                encryptedString = wsUtils.EncryptString(affiliatesXml,
                                       wsUtils.GetPublicKeyValue(),
                                       encryptionEncoding);
                if (UsesSLL(webServiceUrl))
                {
                    // On REST the timestamp is sent as DateTime.ToBinary, a 64-bit value that also
                    // keeps the DateTimeKind. The SOAP branch passes the DateTime itself.
                    _output = RestHelper.HttpPost(NormalizeWebServiceUrl(webServiceUrl), WSMethodUrl("UploadAffiliates"), encryptedString, lastAffiliateUpdate.ToBinary());
                }
                else
                {
                    LicenseServiceClient3 ws = GetClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    byte[] returnDataOut = ws.UploadAffiliates(QlmWebServiceUtils.soapExtension, encryptedString, lastAffiliateUpdate).Value;
                    _output = wsUtils.GetString(returnDataOut);
                }
            }
            catch (WebException ex)
            {
                _output = FixUpWebException(webServiceUrl, ex);
            }

            // The boolean result and output both come from parsing _output, which is either the
            // service reply or the WebException text.
            return Deserialize_license_file(_output, out license, out output);
        }

        //////////////////////////////////////////////////////////////////////////
        public bool UploadComputerProperties(
            string webServiceUrl,
            string propertiesXml,
            out string message)
        {
            ResetClient();
            SetServiceUrl(webServiceUrl);

            string outMessage = String.Empty;
            message = String.Empty;

            try
            {
                string encryptedString = wsUtils.EncryptString(propertiesXml, wsUtils.GetPublicKeyValue(), encryptionEncoding);

                if (UsesSLL(webServiceUrl))
                {
                    outMessage = RestHelper.HttpPost(NormalizeWebServiceUrl(webServiceUrl), WSMethodUrl("UploadComputerProperties"), encryptedString);
                }
                else
                {
                    LicenseServiceClient3 ws = GetClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    try
                    {
                        // Unlike the other SOAP calls, this one goes through
                        // QlmWebServiceUtils.Send and blocks on Result. A null
                        // UploadComputerPropertiesResult becomes an empty string, which is encoded
                        // as UTF-8 bytes and then read back through wsUtils.GetString.
                        byte[] returnDataOut = Encoding.UTF8.GetBytes(QlmWebServiceUtils.Send(() => ws.UploadComputerProperties(QlmWebServiceUtils.soapExtension, encryptedString)).Result.UploadComputerPropertiesResult ?? string.Empty);
                        outMessage = wsUtils.GetString(returnDataOut);
                    }
                    catch (AggregateException e)
                    {
                        // When the HResult matches this value, the reply is replaced by an
                        // encrypted empty string and processing goes on to the parse below. Any
                        // other AggregateException is rethrown with its stack intact, and the
                        // outer handler does not catch it because it handles only WebException.
                        bool isGeneralException = e.HResult == unchecked((int)0x80131500);
                        if (isGeneralException)
                        {
                            outMessage = wsUtils.EncryptString(String.Empty, wsUtils.GetPublicKeyValue(), encryptionEncoding);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                outMessage = FixUpWebException(webServiceUrl, ex);
            }

            ILicenseInfo license = new LicenseInfo();
            // message receives the parsed text, and the return value reports whether the parse
            // succeeded.
            return Deserialize_license_file(outMessage, out license, out message);
        }

        //////////////////////////////////////////////////////////////////////////
        public bool UploadOrganizations(
            string webServiceUrl,
            string orgXml,
            DateTime lastUpdate,
            out string output)
        {
            string _output = String.Empty;
            output = String.Empty;
            ILicenseInfo license = new LicenseInfo();

            ResetClient();
            SetServiceUrl(webServiceUrl);

            string encryptedString;
            try
            {
                encryptedString = wsUtils.EncryptString(orgXml,
                                       wsUtils.GetPublicKeyValue(),
                                       encryptionEncoding);

                if (UsesSLL(webServiceUrl))
                {
                    // As in UploadAffiliates, the REST branch sends lastUpdate through ToBinary,
                    // and the SOAP branch passes the DateTime unchanged.
                    _output = RestHelper.HttpPost(NormalizeWebServiceUrl(webServiceUrl), WSMethodUrl("UploadOrganizations"), encryptedString, lastUpdate.ToBinary());
                }
                else
                {
                    LicenseServiceClient3 ws = GetClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    byte[] returnDataOut = ws.UploadOrganizations(QlmWebServiceUtils.soapExtension, encryptedString, lastUpdate).Value;
                    _output = wsUtils.GetString(returnDataOut);
                }
            }
            catch (WebException ex)
            {
                _output = FixUpWebException(webServiceUrl, ex);
            }

            // The result depends only on parsing _output, and output carries the parsed text back
            // to the caller.
            return Deserialize_license_file(_output, out license, out output);
        }

        //////////////////////////////////////////////////////////////////////////
        public bool UploadUserAccounts(
            string webServiceUrl,
            string userAccountsXml,
            out string response)
        {
            ILicenseInfo license = new LicenseInfo();
            response = String.Empty;
            ResetClient();
            SetServiceUrl(webServiceUrl);

            string encryptedString;
            // errorMsg receives the parsed text and is never returned, so the caller gets the raw
            // reply in response instead of the parsed message.
            string errorMsg = String.Empty;
            try
            {
                encryptedString = wsUtils.EncryptString(userAccountsXml,
                                       wsUtils.GetPublicKeyValue(),
                                       encryptionEncoding);
                if (UsesSLL(webServiceUrl))
                {
                    response = RestHelper.HttpPost(NormalizeWebServiceUrl(webServiceUrl), WSMethodUrl("UploadUserAccounts"), encryptedString);
                }
                else
                {
                    LicenseServiceClient3 ws = GetClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    byte[] returnDataOut = ws.UploadUserAccounts(QlmWebServiceUtils.soapExtension, encryptedString).Value;
                    response = wsUtils.GetString(returnDataOut);
                }
            }
            catch (WebException ex)
            {
                response = FixUpWebException(webServiceUrl, ex);
            }

            // The boolean result tells whether the reply, or the text built from a WebException,
            // could be parsed.
            return Deserialize_license_file(response, out license, out errorMsg);
        }

        //////////////////////////////////////////////////////////////////////////
        public bool UnlockUserAccount(
            string webServiceUrl,
            string userAccount,
            out string message)
        {
            // _output holds the raw reply, and message receives the parsed text from the final
            // call.
            string _output = String.Empty;
            ILicenseInfo license = new LicenseInfo();
            message = String.Empty;

            ResetClient();
            SetServiceUrl(webServiceUrl);

            string encryptedString;
            try
            {
                encryptedString = wsUtils.EncryptString(userAccount,
                                       wsUtils.GetPublicKeyValue(),
                                       encryptionEncoding);

                if (UsesSLL(webServiceUrl))
                {
                    _output = RestHelper.HttpPost(NormalizeWebServiceUrl(webServiceUrl), WSMethodUrl("UnlockUserAccount"), encryptedString);
                }
                else
                {
                    LicenseServiceClient3 ws = GetClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    byte[] returnDataOut = ws.UnlockUserAccount(QlmWebServiceUtils.soapExtension, encryptedString).Value;
                    _output = wsUtils.GetString(returnDataOut);
                }
            }
            catch (WebException ex)
            {
                _output = FixUpWebException(webServiceUrl, ex);
            }

            // A WebException does not surface to the caller here. It appears only as the text
            // passed to Deserialize_license_file, which decides the result.
            return Deserialize_license_file(_output, out license, out message);
        }
        #endregion
    }
}
