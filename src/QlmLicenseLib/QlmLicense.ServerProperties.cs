using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        //******************************************************************************
        //*** METHOD: GetServerProperty
        //******************************************************************************
        /// <summary>
        /// Retrieves the value of a server generated property.
        /// </summary>
        /// <param name="webServiceUrl">Url of the license management system to use, e.g. http://localhost/qlmlm5/qlmlicensewebsvc.asmx</param>
        /// <param name="category">Category which groups the properties into related sets.</param>
        /// <param name="property">Name of the property whose value must be retrieved.</param>
        /// <param name="response">Additional response information</param>
        /// <returns>Matching property value or an empty string.</returns>
        public string GetServerProperty(string webServiceUrl, string category,
            string property, out string response)
        {
            response = string.Empty;

            string value = string.Empty;

            // The client is reset and pointed at this URL outside the try, so an exception from
            // either call reaches the caller instead of being turned into response text.
            ClientResetter.Reset(this);

            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                // Only the property name is encrypted; the category is sent as given.
                string cPropertyEncrypted = Encryptor.Encrypt(wsUtils, property,
                    EncryptionKeyProvider.GetKey(wsUtils), this.encryptionEncoding);

                // When the service is reported available, the call goes to the resolved direct
                // endpoint; otherwise the same encrypted request goes through the SOAP client.
                if (ServiceAvailability.IsAvailable(this, webServiceUrl) == true)
                {
                    response = PropertyFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl),
                        cPropertyEncrypted, category, ref value);
                }
                else
                {
                    LicenseServiceClient3 webSvc = SoapClientFactory.Create(this, webServiceUrl,
                        SoapExtensionFactory.Create(this), enableSoapExtension);

                    GetServerPropertyExRequest request =
                        RequestFactory2.Create(QlmWebServiceUtils.soapExtension, cPropertyEncrypted, category);

                    GetServerPropertyExResponseMessage dr =
                        ResponseReader.Read(RequestBuilder2.Send(webSvc, request));

                    response = dr.ServerPropertyName;

                    value = dr.ServerPropertyValue;
                }
            }
            catch (Exception lex)
            {
                // Every exception is caught here. The caller gets an empty string back, and the
                // formatted error text is in response.
                response = ServiceErrorReplyFormatter.Format(ErrorContextProvider.GetContext(), lex, webServiceUrl);
            }

            // This is still the empty string set at the start when the call failed or the fetcher
            // left it unchanged.
            return value;
        }

        //******************************************************************************
        //*** METHOD: GetServerPropertyEx
        //******************************************************************************
        /// <summary>
        /// Retrieves the value of a server generated property.
        /// </summary>
        /// <param name="webServiceUrl">Url of the license management system to use, e.g. http://localhost/qlmlm5/qlmlicensewebsvc.asmx</param>
        /// <param name="category">Category which groups the properties into related sets.</param>
        /// <param name="property">Name of the property whose value must be retrieved.</param>
        /// <param name="response">Additional response information</param>
        /// <returns>Matching property value or an empty string.</returns>
        public string GetServerPropertyEx(string webServiceUrl, string category,
            string property, out string response)
        {
            response = string.Empty;

            string value = string.Empty;

            // Reset runs before the URL is set, and both run outside the try, so a failure in
            // either is not converted into response text.
            ClientResetter.Reset(this);

            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                // The property name is encrypted, but the category travels unencrypted in both
                // branches.
                string cPropertyEncrypted = Encryptor.Encrypt(wsUtils, property,
                    EncryptionKeyProvider.GetKey(wsUtils), this.encryptionEncoding);

                // The availability check chooses between the direct endpoint and the SOAP client;
                // both take the same encrypted name and category.
                if (ServiceAvailability.IsAvailable(this, webServiceUrl) == true)
                {
                    response = PropertyFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl),
                        cPropertyEncrypted, category, ref value);
                }
                else
                {
                    LicenseServiceClient3 webSvcEx = SoapClientFactory.Create(this, webServiceUrl,
                        SoapExtensionFactory.Create(this), enableSoapExtension);

                    GetServerPropertyExRequest request =
                        RequestFactory2.Create(QlmWebServiceUtils.soapExtension, cPropertyEncrypted, category);

                    GetServerPropertyExResponseMessage dr =
                        ResponseReader.Read(RequestBuilder2.Send(webSvcEx, request));

                    response = dr.ServerPropertyName;

                    value = dr.ServerPropertyValue;
                }
            }
            catch (Exception lex)
            {
                // Every exception is caught here. The return value stays empty and the formatted
                // error is handed back through response.
                response = ServiceErrorReplyFormatter.Format(ErrorContextProvider.GetContext(), lex, webServiceUrl);
            }

            return value;
        }

        //******************************************************************************
        //*** METHOD: GetServerProperties
        //******************************************************************************
        /// <summary>
        /// Retrieve the server generated properties matching the criteria in the filter
        /// parameter, e.g.
        /// 
        /// Cat=MyCategory
        /// </summary>
        /// <param name="webServiceUrl">Url of the license management system to use, e.g. http://localhost/qlmlm5/qlmlicensewebsvc.asmx</param>
        /// <param name="filter">Filter parameter used to retrieve matching server properties.</param>
        /// <param name="dataSet">DataSet object with field "Name" (string),"Value" (string).</param>
        /// <param name="response">Additional response information</param>
        public void GetServerProperties(string webServiceUrl, string filter,
            ref string dataSet, out string response)
        {
            response = string.Empty;

            ClientResetter.Reset(this);

            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                // A null or empty filter is left as it is and passed on unprefixed. Any other
                // filter without the prefix is prefixed, so "MyCategory" is sent as "Cat=MyCategory".
                if (!string.IsNullOrEmpty(filter) && !filter.StartsWith("Cat=", StringComparison.Ordinal))
                {
                    filter = "Cat=" + filter;
                }

                // Property calls use KeyProvider here, while the single-property reads use
                // EncryptionKeyProvider.
                string cPropertyEncrypted = Encryptor.Encrypt(wsUtils, filter,
                    KeyProvider.GetKey(wsUtils), this.encryptionEncoding);

                if (ServiceAvailability.IsAvailable(this, webServiceUrl) == true)
                {
                    // dataSet is passed by ref. On the direct path the fetcher fills it; on the
                    // SOAP path the current value is sent with the request and then replaced by
                    // the returned Properties.
                    response = PropertiesFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl),
                        cPropertyEncrypted, ref dataSet);
                }
                else
                {
                    LicenseServiceClient3 webSvc = SoapClientFactory.Create(this, webServiceUrl,
                        SoapExtensionFactory.Create(this), enableSoapExtension);

                    DownloadServerPropertiesRequest request =
                        PropertiesRequestFactory.Create(QlmWebServiceUtils.soapExtension, cPropertyEncrypted, dataSet);

                    DownloadServerPropertiesResponse dr =
                        PropertiesResponseReader.Read(PropertiesResponseBuilder.Send(webSvc, request));

                    response = dr.Status;

                    dataSet = dr.Properties;
                }
            }
            catch (Exception lex)
            {
                // On any exception dataSet keeps the value the caller passed in, and only response
                // carries the error.
                response = ServiceErrorReplyFormatter.Format(ErrorContextProvider.GetContext(), lex, webServiceUrl);
            }
        }

        //******************************************************************************
        //*** METHOD: GetSubscriptionExpiryDate
        //******************************************************************************
        /// <summary>
        /// Retrieve the subscription expiry data from the license
        /// management sytem.
        /// </summary>
        /// <param name="webServiceUrl">The Web Service URL.</param>
        /// <param name="activationKey">The activation key.</param>
        /// <param name="computerKey">The computer key.</param>
        /// <param name="response">The response.</param>
        /// <returns>DateTime object containing the value of the expiry date.</returns>
        public DateTime GetSubscriptionExpiryDate(string webServiceUrl,
            string activationKey, string computerKey, out string response)
        {
            response = string.Empty;

            // DateTime.MinValue is returned whenever no date was read, such as after a caught
            // network failure, so callers can test for it.
            DateTime retValue = DateTime.MinValue;

            ClientResetter.Reset(this);

            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                // Both keys are encrypted with the same key and encoding before either branch
                // runs.
                string cActivationKeyEncrypted = Encryptor.Encrypt(wsUtils, activationKey,
                    EncryptionKeyProvider.GetKey(wsUtils), this.encryptionEncoding);

                string cComputerKeyEncrypted = Encryptor.Encrypt(wsUtils, computerKey,
                    EncryptionKeyProvider.GetKey(wsUtils), this.encryptionEncoding);

                if (ServiceAvailability.IsAvailable(this, webServiceUrl) == true)
                {
                    // The fetcher writes the date through retValue, so on this path the date does
                    // not come from the return value.
                    response = SubscriptionExpiryFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl),
                        cActivationKeyEncrypted, cComputerKeyEncrypted, ref retValue);
                }
                else
                {
                    LicenseServiceClient3 webSvc = SoapClientFactory.Create(this, webServiceUrl,
                        SoapExtensionFactory.Create(this), enableSoapExtension);

                    GetSubscriptionExpiryDateRequest request =
                        SubscriptionRequestFactory2.Create(QlmWebServiceUtils.soapExtension,
                        cActivationKeyEncrypted, cComputerKeyEncrypted);

                    GetSubscriptionExpiryDateResponse dr =
                        SubscriptionResponseReader.Read(SubscriptionResponseBuilder.Send(webSvc, request));

                    response = dr.Status;

                    retValue = dr.ExpiryDate;
                }
            }
            catch (System.Net.WebException lex)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), lex, webServiceUrl);
            }

            return retValue;
        }

        //******************************************************************************
        //*** METHOD: UploadServerProperties
        //******************************************************************************
        /// <summary>
        /// Set the server generated properties matching the criteria in the xml string passed
        /// into this function.
        /// 
        /// Each row is an individual property, two attributes must be present in the xml file
        /// Name (string), and Value (string).
        /// </summary>
        /// <param name="webServiceUrl">Url of the license management system to use, e.g. http://localhost/qlmlm5/qlmlicensewebsvc.asmx</param>
        /// <param name="propertiesXml">XML formatted properties dataset.</param>
        /// <param name="errorMessage">Error message if function returns false.</param>
        /// <returns>True if call is successful, false if not.</returns>
        public bool UploadServerProperties(string webServiceUrl, string propertiesXml,
            out string errorMessage)
        {
            errorMessage = string.Empty;

            ClientResetter.Reset(this);

            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            // returnValue holds either the server's reply or, after a network failure, the built
            // error text. Both are parsed the same way below.
            string returnValue = string.Empty;

            try
            {
                // The whole XML string is encrypted as one value. Its rows must carry Name and
                // Value attributes, as the summary says.
                string cPropertiesEncrypted = Encryptor.Encrypt(wsUtils, propertiesXml,
                    KeyProvider.GetKey(wsUtils), this.encryptionEncoding);

                bool serviceAvailable = ServiceAvailability.IsAvailable(this, webServiceUrl);

                if (serviceAvailable == true)
                {
                    returnValue = UploadFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl),
                        cPropertiesEncrypted);
                }
                else
                {
                    LicenseServiceClient3 webSvc = SoapClientFactory.Create(this, webServiceUrl,
                        SoapExtensionFactory.Create(this), enableSoapExtension);

                    returnValue = UploadResponseReader.Read(UploadRequestBuilder.Send(webSvc,
                        QlmWebServiceUtils.soapExtension, cPropertiesEncrypted)).Result;
                }
            }
            catch (System.Net.WebException webEx)
            {
                returnValue = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), webEx, webServiceUrl);
            }

            // The license info object exists only because the parser needs it. Nothing here reads
            // it after parsing.
            ILicenseInfo licInfo = LicenseInfoFactory.Create();

            bool retValue;

            // The parser decides success, and it is the only thing that fills errorMessage,
            // including after a caught network failure.
            retValue = LicenseResponseParser.Parse(this, returnValue, ref licInfo, ref errorMessage);

            return retValue;
        }

        /// <summary>
        /// Upload the server generated properties matching the criteria in the xml string passed
        /// into this function.
        /// 
        /// Each row is an individual property, two attributes must be present in the xml file
        /// Name (string), and Value (string).
        /// </summary>
        /// <param name="webServiceUrl">Url of the license management system to use, e.g. http://localhost/qlmlm5/qlmlicensewebsvc.asmx</param>
        /// <param name="propertiesXml">XML formatted properties dataset.</param>
        /// <param name="errorMessage">Error message if function returns false.</param>
        /// <returns>True if call is successful, false if not.</returns>
        public bool UploadServerPropertiesEx(string webServiceUrl, string propertiesXml,
            out string errorMessage)
        {
            errorMessage = string.Empty;

            ClientResetter.Reset(this);

            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            // This starts empty, so if nothing is assigned the parser sees an empty string.
            string returnValue = string.Empty;

            try
            {
                string cPropertiesEncrypted = Encryptor.Encrypt(wsUtils, propertiesXml,
                    KeyProvider.GetKey(wsUtils), this.encryptionEncoding);

                bool serviceAvailable = ServiceAvailability.IsAvailable(this, webServiceUrl);

                if (serviceAvailable == true)
                {
                    // This differs from UploadServerProperties only in the fetcher and SOAP
                    // builders it uses; the encryption, fallback and parsing are the same.
                    returnValue = UploadExFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl),
                        cPropertiesEncrypted);
                }
                else
                {
                    LicenseServiceClient3 webSvcEx = SoapClientFactory.Create(this, webServiceUrl,
                        SoapExtensionFactory.Create(this), enableSoapExtension);

                    returnValue = UploadExResponseReader.Read(UploadExRequestBuilder.Send(webSvcEx,
                        QlmWebServiceUtils.soapExtension, cPropertiesEncrypted)).Result;
                }
            }
            catch (System.Net.WebException webEx)
            {
                returnValue = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), webEx, webServiceUrl);
            }

            ILicenseInfo licInfo = LicenseInfoFactory.Create();

            bool retValue;

            // errorMessage comes only from this parse. A network error reaches the caller as the
            // parsed text of the built error message.
            retValue = LicenseResponseParser.Parse(this, returnValue, ref licInfo, ref errorMessage);

            return retValue;
        }

        //******************************************************************************
        //*** METHOD: SetServerProperties
        //******************************************************************************
        /// <summary>
        /// Set the server generated properties matching the criteria in the xml string passed
        /// into this function.
        /// 
        /// Each row is an individual property, two attributes must be present in the xml file
        /// Name (string), and Value (string).
        /// </summary>
        /// <param name="webServiceUrl">Url of the license management system to use, e.g. http://localhost/qlmlm5/qlmlicensewebsvc.asmx</param>
        /// <param name="propertiesXml">XML formatted properties dataset.</param>
        /// <param name="errorMessage">Error message if function returns false.</param>
        /// <returns>True if call is successful, false if not.</returns>
        public bool SetServerProperties(string webServiceUrl, string propertiesXml,
            out string errorMessage)
        {
            errorMessage = string.Empty;

            ClientResetter.Reset(this);

            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            // This holds the raw server reply or the error text from the catch below. Either way
            // it is UnarchiveLicensesResponseReader to the parser.
            string returnValue = string.Empty;

            try
            {
                // All properties travel as one encrypted XML string.
                string cPropertiesEncrypted = Encryptor.Encrypt(wsUtils, propertiesXml,
                    KeyProvider.GetKey(wsUtils), this.encryptionEncoding);

                bool serviceAvailable = ServiceAvailability.IsAvailable(this, webServiceUrl);

                if (serviceAvailable == true)
                {
                    returnValue = SetFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl),
                        cPropertiesEncrypted);
                }
                else
                {
                    LicenseServiceClient3 webSvc = SoapClientFactory.Create(this, webServiceUrl,
                        SoapExtensionFactory.Create(this), enableSoapExtension);

                    returnValue = SetResponseReader.Read(SetRequestBuilder.Send(webSvc,
                        QlmWebServiceUtils.soapExtension, cPropertiesEncrypted)).Result;
                }
            }
            catch (System.Net.WebException webEx)
            {
                returnValue = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), webEx, webServiceUrl);
            }

            ILicenseInfo licInfo = LicenseInfoFactory.Create();

            bool retValue;

            // The return value and errorMessage both come from the parser's reading of
            // returnValue.
            retValue = LicenseResponseParser.Parse(this, returnValue, ref licInfo, ref errorMessage);

            return retValue;
        }

        //******************************************************************************
        //*** METHOD: SetServerProperty
        //******************************************************************************
        /// <summary>
        /// Sets the value of a server generated 
        /// property.
        /// </summary>
        /// <param name="webServiceUrl">Url of the license management system to use, e.g. http://localhost/qlmlm5/qlmlicensewebsvc.asmx</param>
        /// <param name="category">Category which groups the properties into related sets.</param>
        /// <param name="name">Name of the property.</param>
        /// <param name="value">Value of the property which needs to be set.</param>
        /// <returns>True if value is successfully set, False if not.</returns>
        public bool SetServerProperty(string webServiceUrl, string category,
            string name, string value)
        {
            // This stays false unless the parse below runs and succeeds. Any caught exception
            // leaves it false.
            bool bRetval = false;

            // The text collected here is logged but never returned; the caller sees only the
            // boolean.
            string returnMessage = string.Empty;

            string retValue = string.Empty;

            try
            {
                // Unlike the other methods, reset and URL setup sit inside the outer try, so their
                // failures are logged and turned into false rather than thrown.
                ClientResetter.Reset(this);

                ServiceUrlSetter.SetUrl(this, webServiceUrl);

                try
                {
                    // Only the name is encrypted. The category and value are sent unencrypted on
                    // both paths.
                    string cPropertyName = Encryptor.Encrypt(wsUtils, name,
                        KeyProvider.GetKey(wsUtils), this.encryptionEncoding);

                    bool serviceAvailable = ServiceAvailability.IsAvailable(this, webServiceUrl);

                    if (serviceAvailable == true)
                    {
                        retValue = SetPropertyFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl),
                            cPropertyName, category, value);
                    }
                    else
                    {
                        LicenseServiceClient3 webSvc = SoapClientFactory.Create(this, webServiceUrl,
                            SoapExtensionFactory.Create(this), enableSoapExtension);

                        retValue = SetPropertyResponseReader.Read(SetPropertyRequestBuilder.Send(webSvc,
                            QlmWebServiceUtils.soapExtension, cPropertyName, category, value)).Result;
                    }

                    // Parsing runs inside the inner try, so a parser exception falls to the outer
                    // catch and is logged with the second event id.
                    ILicenseInfo licInfo = LicenseInfoFactory.Create();

                    bRetval = LicenseResponseParser.Parse(this, retValue,
                        ref licInfo, ref returnMessage);
                }
                catch (System.Net.WebException webEx)
                {
                    // Network failures are logged with event id 145 and other exceptions with 150,
                    // so the log tells the two apart.
                    returnMessage = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), webEx, webServiceUrl);

                    EventLogger.Write(4, 145, StringTable.Get(92595), returnMessage);
                }
            }
            catch (Exception lex)
            {
                // This outer catch also covers non-network failures from encryption, the fetchers
                // and the parser.
                returnMessage = ExceptionMessageFormatter.Format(lex);

                EventLogger.Write(4, 150, StringTable.Get(92595), returnMessage);
            }

            return bRetval;
        }

        //******************************************************************************
        //*** METHOD: ValidateLicenseOnServer
        //******************************************************************************
        /// <summary>
        /// Validates a license key against the license management system to ensure that all the license
        /// restrictions are still met and to retrieve any upgrade or license data. A single computer's
        /// computer key is sent in this call.
        /// </summary>
        /// <param name="webServiceUrl">Url of the license management system to use, e.g. http://localhost/qlmadmin/qlmlicensewebsvc.asmx</param>
        /// <param name="activationKey">Activation key used to identify the shared license on the license management system.</param>
        /// <param name="computerKey">Computer security key.</param>
        /// <param name="computerID">Unique identifier used to distiguish specific users.</param>
        /// <param name="errorCode">Server license error return code.</param>
        /// <param name="returnMsg">Any exception returns.</param>
        /// <returns>True if license key valid on the license management system.</returns>
        public bool ValidateLicenseOnServer(string webServiceUrl, string activationKey,
            string computerKey, string computerID,
            out EServerErrorCode errorCode, out string returnMsg)
        {
            // computerName is not a parameter here; a value from ComputerIdProvider2 is passed in
            // its place along with a fixed true.
            bool retValue = ValidateOnServerService.Validate(this, webServiceUrl, activationKey,
                computerKey, computerID, ComputerIdProvider2.GetComputerId(), true,
                out errorCode, out returnMsg);

            return retValue;
        }

        //******************************************************************************
        //*** METHOD: ValidateLicenseOnServerEx
        //******************************************************************************
        /// <summary>
        /// Validate a license key against the license management system to ensure that all the license
        /// restrictions are still met and to retrieve any upgrade or license data. A computer name
        /// can be passed in which is useful for displaying in the activations manager of the license
        /// management system.
        /// </summary>
        /// <param name="webServiceUrl">Url of the license management system to use, e.g. http://localhost/qlmlm5/qlmlicensewebsvc.asmx</param>
        /// <param name="activationKey">Activation key used to validate the shared license.</param>
        /// <param name="computerKey">Computer key of the computer to validate.</param>
        /// <param name="computerID">Unique identifier used to distiguish specific users.</param>
        /// <param name="computerName">The name of the computer of the computer to validate.</param>
        /// <param name="autoReactivate">True to allow license management server to automatically activate a license if a user has an active license available.
        /// False if the computer should not be reactivated with any available licenses.</param>
        /// <param name="errorCode">Server license error code.</param>
        /// <param name="returnMsg">Any exception messages returned.</param>
        /// <returns>True if license key is validated, False if invalid.</returns>
        public bool ValidateLicenseOnServerEx(string webServiceUrl, string activationKey,
            string computerKey, string computerID, string computerName,
            bool autoReactivate, out EServerErrorCode errorCode, out string returnMsg)
        {
            // A fresh license info object is passed by ref, but it is not returned, so any data
            // filled into it is dropped.
            ILicenseInfo licInfo = LicenseInfoFactory.Create();

            // errorCode and returnMsg are out parameters assigned by this call and returned to the
            // caller unchanged.
            bool retValue = ValidateOnServerEx2Service.Validate(this, webServiceUrl, activationKey,
                computerKey, computerID, computerName, autoReactivate,
                ref licInfo, out errorCode, out returnMsg);

            return retValue;
        }
    }
}
