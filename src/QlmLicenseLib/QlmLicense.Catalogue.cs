/*
 * Calls a license web service for catalogue, affiliate and group data. Each method sends its
 * request over REST when ServiceAvailability reports the URL as available, and otherwise builds a
 * SOAP client with the soap extension and the enableSoapExtension flag. Most methods first reset
 * the client, set webServiceUrl and encrypt one request value using wsUtils, a key provider and
 * encryptionEncoding. Some then pass the response text to LicenseResponseParser to get a bool. The
 * download methods instead decrypt a returned data set into the caller's ref dataSet. A
 * WebException becomes response text built by ErrorMessageBuilder, so processing continues after
 * it.
 */
using System;
using System.Reflection;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Web Service Uri Connectivity

        /// <summary>
        /// Returns true only when the chosen transport sends back a non-empty string, and response
        /// holds either that reply or error text. Unlike the other methods here, it does not reset
        /// the client or set the service URL first.
        /// </summary>
        public bool TestUrl(string webServiceUrl, out string response)
        {
            var bReturnValue = default(bool);
            var svc = default(LicenseServiceClient3);

            var bSuccess = false;
            response = string.Empty;

            try
            {
                // On the REST path the result depends only on whether the reply is empty, and the
                // method returns straight from here.
                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = TestUrlRestCall.Invoke(this, EndpointResolver.Resolve(this, webServiceUrl));
                    bReturnValue = !StringChecker.IsNullOrEmpty(response);
                    return bReturnValue;
                }
                else
                {
                    // The SOAP reply goes through ActivationResponseReader, and only its emptiness
                    // decides bSuccess.
                    svc = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = ActivationResponseReader.Read(TestUrlSoapCall.Invoke(svc));
                    bSuccess = !StringChecker.IsNullOrEmpty(response);
                }
            }
            catch (System.Net.WebException generatedExceptionName)
            {
                // A WebException is reported through response rather than thrown; the method then
                // returns false because bSuccess is still false.
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), generatedExceptionName, webServiceUrl);
            }
            catch (Exception generatedExceptionName)
            {
                // Any other exception is caught here as well, so TestUrl reports it as false with
                // the formatted message in response.
                bReturnValue = false;
                response = ExceptionMessageFormatter.Format(generatedExceptionName);
                return bReturnValue;
            }

            // The SOAP branch reaches here with bSuccess true only when the server sent back a
            // non-empty string; the response text carries the reply or the error.
            bReturnValue = bSuccess;
            return bReturnValue;
        }


        /// <summary>
        /// Encrypts the operation name, sends it, and lets LicenseResponseParser turn the response
        /// text into the result. That text may be error text built from a WebException. Only
        /// WebException is caught, so other exceptions from the call reach the caller. The key
        /// comes from EncryptionKeyProvider, where the other methods in this file use KeyProvider.
        /// </summary>
        public bool IsOperationEnabled(string webServiceUrl, string operation)
        {
            var response = default(string);
            var cs = default(LicenseServiceClient3);
            var bReturnValue = default(bool);

            response = string.Empty;
            // Like the other catalogue calls, this resets client state and points it at
            // webServiceUrl before any request is made.
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                var encryptedQuery = Encryptor.Encrypt(wsUtils, operation, EncryptionKeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = IsOperationEnabledRestCall.Invoke(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedQuery);
                }
                else
                {
                    cs = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    // The SOAP reply's ResponseResult is the text the parser reads below.
                    response = IsOperationEnabledReplyReader.Invoke(IsOperationEnabledSoapCall.Invoke(cs, QlmWebServiceUtils.soapExtension, encryptedQuery)).ResponseResult;
                }
            }
            catch (System.Net.WebException generatedExceptionName)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), generatedExceptionName, webServiceUrl);
            }

            // licInfo and subscriptionLicenseKey exist only to fill the parser's ref parameters
            // and are discarded afterwards; only the parser's bool is returned.
            ILicenseInfo licInfo = LicenseInfoFactory.Create();
            var subscriptionLicenseKey = string.Empty;

            bReturnValue = LicenseResponseParser.Parse(this, response, ref licInfo, ref subscriptionLicenseKey);
            if (bReturnValue)
            {
                return true;
            }

            return false;
        }

        #endregion Web Service Uri Connectivity



        #region QLM Batch Functions

        /// <summary>
        /// serverDate is cleared before the request. The REST call then updates it by ref, and the
        /// SOAP path copies it from the reply's Timestamp. The product data set arrives encrypted
        /// in modifiedDataSet and is decrypted into the caller's dataSet afterwards.
        /// </summary>
        public void DownloadProducts(string webServiceUrl, ref DateTime serverDate, ref string dataSet, out string response)
        {
            var modifiedDataSet = string.Empty;
            var cs = default(LicenseServiceClient3);
            var request = default(DownloadProductsRequest);
            var encrRequest = default(DownloadProductsResponse);

            // This fixed text is encrypted and sent as the request secret; the method passes no
            // caller data to the server.
            const string secretText = "DLP";
            response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);
            // Because of this reset, the caller's incoming serverDate is never sent, and the SOAP
            // request always carries DateTime.MinValue.
            serverDate = DateTime.MinValue;

            try
            {
                var encryptedSecret = Encryptor.Encrypt(wsUtils, secretText, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = DownloadProductsRestCall.Invoke(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedSecret, ref serverDate, ref modifiedDataSet);
                }
                else
                {
                    cs = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);

                    // modifiedDataSet is still empty at this point, so the SOAP request always
                    // carries an empty data set.
                    request = new DownloadProductsRequest(QlmWebServiceUtils.soapExtension, encryptedSecret, serverDate, modifiedDataSet);
                    encrRequest = DownloadProductsReplyReader.Invoke(DownloadProductsSoapCall.Invoke(cs, request));
                    // Reply fields map as follows: Locale becomes response, NextToken the
                    // encrypted data set, and Timestamp the server date.
                    response = encrRequest.Locale;

                    modifiedDataSet = encrRequest.NextToken;
                    serverDate = encrRequest.Timestamp;
                }
            }
            catch (System.Net.WebException generatedExceptionName)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), generatedExceptionName, webServiceUrl);
            }

            // Decrypt active dataset 
            try
            {
                var errorMessage = string.Empty;
                // Decryption runs even after a caught WebException. In that case modifiedDataSet
                // is still empty. The decryptor's errorMessage is not used.
                DataSetDecryptor.Invoke(wsUtils, modifiedDataSet, KeyProvider.GetKey(wsUtils), encryptionEncoding, ref dataSet, ref errorMessage);
                // If decryption leaves dataSet null or empty, the undecrypted text is handed back
                // instead. For example, an empty modifiedDataSet gives an empty dataSet.
                if (StringChecker.IsNullOrEmpty(dataSet))
                {
                    dataSet = modifiedDataSet;
                }
            }
            catch (System.Net.WebException generatedExceptionName)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), generatedExceptionName, webServiceUrl);
            }
        }


        /// <summary>
        /// Delegates with overwrite set to true.
        /// </summary>
        public bool UploadProducts(string webServiceUrl, string productsXml, DateTime updatedUtcDate, out string response)
        {
            return UploadProducts(webServiceUrl, productsXml, updatedUtcDate, true, out response);
        }


        /// <summary>
        /// Sends an encrypted identity string of this library's assembly with productsXml,
        /// updatedUtcDate and the overwrite flag, then parses the response text into the result. On
        /// the SOAP path it first tries the Ex2 call. If that throws an AggregateException whose
        /// HResult is -2146233088, it repeats the upload through the Ex call, which takes no
        /// overwrite argument.
        /// </summary>
        public bool UploadProducts(string webServiceUrl, string productsXml, DateTime updatedUtcDate, bool overwrite, out string response)
        {
            var bSuccess = default(bool);
            var cs = default(LicenseServiceClient3);
            var errorCode = default(int);
            var isFault = default(bool);

            response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                // Assembly.GetExecutingAssembly returns the assembly holding this code, so the
                // name describes this library rather than the calling application.
                var productName = StringConverter.Convert(AssemblyIdentityBuilder.Build(AssemblyInfoProvider.GetInfo(Assembly.GetExecutingAssembly())));

                var encryptedProductName = Encryptor.Encrypt(wsUtils, productName, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = UploadProductsRestCall.Invoke(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedProductName, productsXml,
                            updatedUtcDate, overwrite);
                }
                else
                {
                    cs = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);

                    try
                    {
                        response = UploadProductsEx2ReplyReader.Invoke(UploadProductsEx2SoapCall.Invoke(cs, QlmWebServiceUtils.soapExtension, encryptedProductName, productsXml,
                                updatedUtcDate, overwrite)).ResponseResult;
                    }
                    catch (AggregateException e)
                    {
                        errorCode = ExceptionHelper.GetHResult(e);
                        // Only this exact HResult triggers the retry through the older call.
                        isFault = (errorCode == -2146233088);
                        if (isFault)
                        {
                            // This call receives no overwrite value, so the caller's overwrite
                            // choice is not sent on the retry.
                            response = UploadProductsExReplyReader.Invoke(UploadProductsExSoapCall.Invoke(cs, QlmWebServiceUtils.soapExtension, encryptedProductName, productsXml,
                                    updatedUtcDate)).ResponseResult;
                        }
                    }
                }

            }
            catch (System.Net.WebException generatedExceptionName)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), generatedExceptionName, webServiceUrl);
            }

            ILicenseInfo licInfo = LicenseInfoFactory.Create();
            var subscriptionLicenseKey
                    = string.Empty;

            // As in IsOperationEnabled, the license info and key outputs are discarded and only
            // the parse result decides the return value.
            bSuccess = LicenseResponseParser.Parse(this, response, ref licInfo, ref subscriptionLicenseKey);
            if (bSuccess)
            {
                return true;
            }

            return false;
        }

        #endregion QLM Batch Functions

        #region Data maintenance

        /// <summary>
        /// Encrypts the version XML and sends it with the product ID and version numbers. It then
        /// parses the response text into the result. Whatever the parser writes to its second ref
        /// slot comes back to the caller as errorMessage.
        /// </summary>
        public bool UpdateProductLatestVersionInformation(string webServiceUrl, string xmlVersionInformation, int productID, int majorVersion,
                int minorVersion, out string errorMessage)
        {
            var response = string.Empty;
            var cs = default(LicenseServiceClient3);
            var query = default(UpdateProductLatestVersionInformationResponseMessage);
            errorMessage = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                var encryptedVersionInformation = Encryptor.Encrypt(wsUtils, xmlVersionInformation, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = UpdateProductLatestVersionInformationRestCall.Invoke(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedVersionInformation, productID,
                        majorVersion, minorVersion);
                }
                else
                {
                    cs = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);

                    query = UpdateProductLatestVersionInformationReplyReader.Invoke(UpdateProductLatestVersionInformationSoapCall.Invoke(cs, QlmWebServiceUtils.soapExtension, encryptedVersionInformation, productID,
                        majorVersion, minorVersion));
                    // On the SOAP path, ResultMessage is the text handed to the parser.
                    response = query.ResultMessage;
                }
            }
            catch (System.Net.WebException generatedExceptionName)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), generatedExceptionName, webServiceUrl);
            }

            ILicenseInfo licInfo = LicenseInfoFactory.Create();

            // errorMessage takes the ref slot that the other methods here fill with
            // subscriptionLicenseKey and discard.
            var bRVal = LicenseResponseParser.Parse(this, response, ref licInfo, ref errorMessage);
            if (bRVal)
            {
                return true;
            }
            return false;
        }

        #endregion Data maintenance

        #region 4.0 Affiliate Functions

        /// <summary>
        /// Sends the encrypted fixed text as the secret along with the caller's
        /// lastAffiliateUpdate. The REST call updates that date by ref, and the SOAP path replaces
        /// it with the reply's Date. The returned data set is decrypted into dataSet.
        /// </summary>
        public void DownloadAffiliates(string webServiceUrl, ref DateTime lastAffiliateUpdate, ref string dataSet, out string response)
        {
            var responseDataSet = string.Empty;
            var cs = default(LicenseServiceClient3);
            var query = default(DownloadAffiliatesResponse);
            response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                var encryptedSecret = Encryptor.Encrypt(wsUtils, "downloadaffiliates", KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = DownloadAffiliatesRestCall.Invoke(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedSecret, ref lastAffiliateUpdate,
                            ref responseDataSet);
                }
                else
                {
                    cs = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);

                    // responseDataSet is still empty here, so the request carries an empty data
                    // set.
                    var request = new DownloadAffiliatesRequest(QlmWebServiceUtils.soapExtension, encryptedSecret, lastAffiliateUpdate, responseDataSet);
                    query = DownloadAffiliatesReplyReader.Invoke(DownloadAffiliatesSoapCall.Invoke(cs, request));
                    // Region becomes response and Domain the encrypted data set.
                    response = query.Region;
                    responseDataSet = query.Domain;
                    lastAffiliateUpdate = query.Date;
                }
            }
            catch (System.Net.WebException generatedExceptionName)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), generatedExceptionName, webServiceUrl);
            }

            var dummy = string.Empty;
            // The decryptor's message is discarded. Unlike DownloadProducts, there is no fallback
            // to the raw text when decryption yields nothing. After a WebException,
            // responseDataSet is empty when it reaches this call.
            DataSetDecryptor.Invoke(wsUtils, responseDataSet, KeyProvider.GetKey(wsUtils), encryptionEncoding, ref dataSet, ref dummy);
        }


        #endregion 4.0 Affiliate Functions

        #region 6.0 FEATURES

        /// <summary>
        /// Encrypts userGroup as the request secret and fetches that group's data set. The set
        /// comes back encrypted and is decrypted into dataSet the same way as in
        /// DownloadAffiliates.
        /// </summary>
        public void GetUserGroup(string webServiceUrl, string userGroup, ref string dataSet, out string response)
        {
            var responseDataSet = string.Empty;
            var svc = default(LicenseServiceClient3);
            var query = default(GetUserGroupResponse);
            response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                var encryptedSecret = Encryptor.Encrypt(wsUtils, userGroup, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = GetUserGroupRestCall.Invoke(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedSecret, ref responseDataSet);
                }
                else
                {
                    svc = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);

                    var request = new GetUserGroupRequest(QlmWebServiceUtils.soapExtension, encryptedSecret, responseDataSet);
                    query = GetUserGroupReplyReader.Invoke(GetUserGroupSoapCall.Invoke(svc, request));
                    // Message becomes response and Result the encrypted data set.
                    response = query.Message;
                    responseDataSet = query.Result;
                }
            }
            catch (System.Net.WebException generatedExceptionName)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), generatedExceptionName, webServiceUrl);
            }

            var dummy = string.Empty;
            DataSetDecryptor.Invoke(wsUtils, responseDataSet, KeyProvider.GetKey(wsUtils), encryptionEncoding, ref dataSet, ref dummy);
        }

        /// <summary>
        /// Encrypts activationKey and fetches the computer properties data set for it. On the SOAP
        /// path, an AggregateException with HResult -2146233088 becomes response text from
        /// ConnectionErrorReplyBuilder. Any other AggregateException is rethrown, and the outer
        /// handler catches only WebException, so those reach the caller.
        /// </summary>
        public void DownloadComputerProperties(string webServiceUrl, string activationKey, ref string dataSet, out string response)
        {
            var responseDataSet = string.Empty;
            var svc = default(LicenseServiceClient3);
            var query = default(DownloadComputerPropertiesResponse);
            var gg = default(int);
            var fail = default(bool);
            response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                var encryptedSecret = Encryptor.Encrypt(wsUtils, activationKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = DownloadComputerPropertiesRestCall.Invoke(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedSecret, ref responseDataSet);
                }
                else
                {
                    svc = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);

                    var request = new DownloadComputerPropertiesRequest(QlmWebServiceUtils.soapExtension, encryptedSecret, responseDataSet);

                    try
                    {
                        query = DownloadComputerPropertiesReplyReader.Invoke(DownloadComputerPropertiesSoapCall.Invoke(svc, request));
                        // ComputerPropertiesStatus becomes response and ComputerPropertiesResult
                        // the encrypted data set.
                        response = query.ComputerPropertiesStatus;
                        responseDataSet = query.ComputerPropertiesResult;
                    }
                    catch (AggregateException aggex)
                    {
                        gg = ExceptionHelper.GetHResult(aggex);
                        fail = (gg == -2146233088);
                        if (fail)
                        {
                            // The builder gets an empty first argument and the exception, and the
                            // method then goes on to decrypt an empty responseDataSet.
                            response = ConnectionErrorReplyBuilder.Invoke("", aggex);
                        }
                        else
                        {
                            throw aggex;
                        }
                    }
                }
            }
            catch (System.Net.WebException generatedExceptionName)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), generatedExceptionName, webServiceUrl);
            }

            var dummy = string.Empty;
            // Runs after every path that does not throw, including the handled SOAP failure and a
            // caught WebException, where responseDataSet is still empty.
            DataSetDecryptor.Invoke(wsUtils, responseDataSet, KeyProvider.GetKey(wsUtils), encryptionEncoding, ref dataSet, ref dummy);
        }

        #endregion 6.0
    }
}
