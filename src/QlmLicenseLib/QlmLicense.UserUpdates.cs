using System;
using System.Net;

namespace QlmLicenseLib
{
    /// <summary>class for activation and license handling</summary>
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>converts a IQlmCustomerInfo to the customer record sent to the web service</summary>
        /// <param name="customerInfo">the customer information</param>
        /// <returns>a CustomerRecord object</returns>
        private CustomerRecord BuildCustomerRequest(IQlmCustomerInfo customerInfo)
        {
            // Copies each customer field one to one, with no trimming or validation. Null fields
            // stay null in the record.
            CustomerRecord pureWebServiceReq = new CustomerRecord();

            pureWebServiceReq.Organization = customerInfo.Organization;
            pureWebServiceReq.Phone = customerInfo.Phone;
            pureWebServiceReq.Fax = customerInfo.Fax;
            pureWebServiceReq.Title = customerInfo.Title;
            pureWebServiceReq.Address = customerInfo.Address;
            pureWebServiceReq.City = customerInfo.City;
            pureWebServiceReq.Mobile = customerInfo.Mobile;
            pureWebServiceReq.Skype = customerInfo.Skype;
            pureWebServiceReq.LoginPassword = customerInfo.LoginPassword;
            pureWebServiceReq.MiddleInitial = customerInfo.MiddleInitial;
            pureWebServiceReq.Name = customerInfo.Name;
            pureWebServiceReq.State = customerInfo.State;
            pureWebServiceReq.Address2 = customerInfo.Address2;
            pureWebServiceReq.Department = customerInfo.Department;
            pureWebServiceReq.LastName = customerInfo.LastName;
            pureWebServiceReq.UserData = customerInfo.UserData;
            pureWebServiceReq.Country = customerInfo.Country;
            // OrganizationInfo must be non-null, or building the record throws a
            // NullReferenceException.
            pureWebServiceReq.OrganizationName = customerInfo.OrganizationInfo.Name;
            pureWebServiceReq.FirstName = customerInfo.FirstName;
            pureWebServiceReq.Zip = customerInfo.Zip;
            pureWebServiceReq.Comments = customerInfo.Comments;
            pureWebServiceReq.Email = customerInfo.Email;
            pureWebServiceReq.Referrer = customerInfo.Referrer;
            pureWebServiceReq.Url = customerInfo.Url;
            pureWebServiceReq.Language = customerInfo.Language;
            pureWebServiceReq.TimeZone = customerInfo.TimeZone;
            pureWebServiceReq.Culture = customerInfo.Culture;

            return pureWebServiceReq;
        }


        /// <summary>converts a IQlmOrganizationInfo to an OrganizationProfile object</summary>
        /// <param name="oi">the organization information</param>
        /// <returns>an OrganizationProfile object</returns>
        public static OrganizationProfile ConvertQlmOrganizationInfo(IQlmOrganizationInfo oi)
        {
            // Copies the eight shared fields as-is. A null oi throws a NullReferenceException.
            var result = new OrganizationProfile();

            result.Organization = oi.Organization;
            result.Email = oi.Email;
            result.Phone = oi.Phone;
            result.Name = oi.Name;
            result.Address = oi.Address;
            result.City = oi.City;
            result.Country = oi.Country;
            result.Url = oi.Url;

            return result;
        }


        /// <summary>converts QlmArguments to the argument envelope sent to the web service</summary>
        /// <param name="qlmArguments">the arguments to convert</param>
        /// <returns>an ArgumentEnvelope object</returns>
        public static ArgumentEnvelope ConvertQlmArguments(QlmArguments qlmArguments)
        {
            var arguments = new ArgumentEnvelope();

            // The output array has the same length and order as the input. An empty input gives an
            // empty array, and a null Arguments array throws.
            arguments.Arguments = new Argument[qlmArguments.Arguments.Length];

            for (var i = 0; i < qlmArguments.Arguments.Length; i++)
            {
                arguments.Arguments[i] = new Argument();
                arguments.Arguments[i].Name = qlmArguments.Arguments[i].Name;
                arguments.Arguments[i].Value = qlmArguments.Arguments[i].Value;
                // Status is mapped through ConvertArgumentStatus, because the service's status
                // type differs from the library's.
                arguments.Arguments[i].Status = ConvertArgumentStatus(qlmArguments.Arguments[i].Type);
            }

            return arguments;
        }


        /// <summary>converts an OrganizationProfile to a IQlmOrganizationInfo used in this library</summary>
        /// <param name="oi">an OrganizationProfile object</param>
        /// <returns>a IQlmOrganizationInfo object</returns>
        public static IQlmOrganizationInfo ConvertAspOrganizationInfo(OrganizationProfile oi)
        {
            // The null initialisation is overwritten immediately. The method always returns a new
            // QlmOrganizationInfo.
            IQlmOrganizationInfo result = null;

            result = new QlmOrganizationInfo();

            // This mirrors ConvertQlmOrganizationInfo field for field, so a round trip keeps these
            // eight values.
            result.Organization = oi.Organization;
            result.Email = oi.Email;
            result.Phone = oi.Phone;
            result.Name = oi.Name;
            result.Address = oi.Address;
            result.City = oi.City;
            result.Country = oi.Country;
            result.Url = oi.Url;

            return result;
        }

        /// <summary>Updates the specified user information on the server.</summary>
        /// <param name="webServiceUrl">The URL where the QLM web service is located</param>
        /// <param name="previousEmail">The original email used to create the account.</param>
        /// <param name="customerInfo">The customer information.</param>
        /// <param name="response">The response from the server.</param>
        public void UpdateUserEx4(string webServiceUrl, string previousEmail, IQlmCustomerInfo customerInfo, out string response)
        {
            response = string.Empty;

            // Each call resets the client and then sets the URL, so no endpoint or client state
            // carries over from an earlier call to a different server.
            ResetClient();
            SetServiceUrl(webServiceUrl);

            try
            {
                // The previous email identifies the account to update, so it is encoded with the
                // same key and encoding that the server uses for lookups.
                string previousCustomerEmailEnc = wsUtils.EncodeString(previousEmail, wsUtils.EncryptionKey, encryptionEncoding);
                // The record is built before the branch, but the all-users path passes
                // customerInfo directly and does not use it.
                CustomerRecord pureWebServiceReq = BuildCustomerRequest(customerInfo);

                // All-users mode bypasses the WCF client and goes through the resolved endpoint
                // instead.
                if (IsAllUsersInternal(webServiceUrl))
                {
                    response = UpdateUserAllUsers(ResolveEndpoint(webServiceUrl), previousCustomerEmailEnc, customerInfo);
                }
                else
                {
                    // The API version comes from PreferredApi_internal, and the soap extension is
                    // attached only when enableSoapExtension is set.
                    LicenseServiceClient3 client = CreateServiceClient(webServiceUrl, PreferredApi_internal(), enableSoapExtension);

                    try
                    {
                        // The call blocks on Result, so any failure of the newer UpdateUserEx4
                        // call arrives wrapped in an AggregateException rather than as the
                        // original exception.
                        response = QlmWebServiceUtils.Send(() => client.UpdateUserEx4Caller(QlmWebServiceUtils.soapExtension, previousCustomerEmailEnc, pureWebServiceReq)).Result.Result;
                    }
                    catch (System.AggregateException ae)
                    {
                        // Fall back to the older UpdateUserEx call.
                        if (ae.HResult == -2146233088)
                        {
                            // The older call sends only the fields listed here. Mobile, Skype,
                            // Department, UserData, Comments, Referrer, Language, TimeZone,
                            // Culture and OrganizationName are not sent on this path.
                            response = QlmWebServiceUtils.Receive(() => client.UpdateUserExAsync(
                                QlmWebServiceUtils.soapExtension,
                                previousCustomerEmailEnc,
                                customerInfo.Name,
                                customerInfo.LoginPassword,
                                customerInfo.FirstName,
                                customerInfo.MiddleInitial,
                                customerInfo.LastName,
                                customerInfo.Title,
                                customerInfo.Organization,
                                customerInfo.Phone,
                                customerInfo.Fax,
                                customerInfo.Email,
                                customerInfo.Url,
                                customerInfo.Address,
                                customerInfo.Address2,
                                customerInfo.Country,
                                customerInfo.State,
                                customerInfo.City,
                                customerInfo.Zip)).Result;
                        }
                    }
                }
            }
            // DO NOT TO PUSH UP TO HIGHER LEVELS. HANDLE ERROR HANDLING HERE.
            catch (System.Net.WebException exception)
            {
                // WebExceptions are turned into a response string here, so callers get an error
                // message in response instead of an exception.
                response = ProcessWebException(WebServiceMessageConverter.Default, exception, webServiceUrl);
            }
        }


        /// <summary>
        /// Updates the privacy consent of the user on the license server.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="email">The email.</param>
        /// <param name="consent">True if the user gives consent, false otherwise.</param>
        /// <param name="response">Web service response.</param>
        /// <returns>True if the request was accepted, false otherwise.</returns>
        public bool UpdatePrivacyConsent(string webServiceUrl, string email, bool consent, out string response)
        {
            response = string.Empty;

            ResetClient();
            SetServiceUrl(webServiceUrl);

            try
            {
                // The email is encoded before sending. The server receives only the encoded form,
                // never the plain address.
                string customerEmail = wsUtils.EncodeString(email, wsUtils.EncryptionKey, encryptionEncoding);

                if (IsAllUsersInternal(webServiceUrl))
                {
                    response = UpdatePrivacyConsentAllUsers(ResolveEndpoint(webServiceUrl), customerEmail, consent);
                }
                else
                {
                    LicenseServiceClient3 webServiceRequest = CreateServiceClient(webServiceUrl, PreferredApi_internal(), enableSoapExtension);

                    response = QlmWebServiceUtils.Receive(() => webServiceRequest.UpdatePrivacyConsent(QlmWebServiceUtils.soapExtension, customerEmail, consent)).UpdatePrivacyConsentResult;
                }
            }
            // DO NOT TO PUSH UP TO HIGHER LEVELS. HANDLE ERROR HANDLING HERE.
            catch (System.Net.WebException exception)
            {
                response = ProcessWebException(WebServiceMessageConverter.Default, exception, webServiceUrl);
            }

            // A fresh license info object is filled by parsing and then discarded. Only the
            // true/false outcome of ProcessActivationResponse is returned.
            ILicenseInfo licenseInfo = QlmLicenseInfo.Create();

            string response_xml = string.Empty;

            // Parsing also runs on the string produced from a WebException, so a failed request
            // yields false rather than an exception.
            if (ProcessActivationResponse(response, ref licenseInfo, ref response_xml) == true)
                return true;

            return false;
        }

        /// <summary>Deletes the user without deleting the user account on the server.</summary>
        /// <param name="webServiceUrl">The URL where the QLM web service is located</param>
        /// <param name="email">The user email address.</param>
        /// <param name="response">The response from the server.</param>
        /// <returns>True if the request was accepted, false otherwise.</returns>
        public bool DeleteUser(string webServiceUrl, string email, out string response)
        {
            // Passing false keeps the server-side user account and removes only the user.
            return DeleteUserEx(webServiceUrl, email, false, out response);
        }



        /// <summary>Deletes the user.</summary>
        /// <param name="webServiceUrl">The URL where the QLM web service is located</param>
        /// <param name="email">The user email address.</param>
        /// <param name="deleteUserAccount">
        /// If this flag is set to [True], the user account is deleted on the server as well.
        /// </param>
        /// <param name="response">The response from the server.</param>
        /// <returns>True if the request was accepted, false otherwise.</returns>
        public bool DeleteUserEx(string webServiceUrl, string email, bool deleteUserAccount, out string response)
        {
            response = string.Empty;

            ResetClient();
            SetServiceUrl(webServiceUrl);

            try
            {
                // The email is encoded with DefaultKey here, while the other calls in this file
                // use EncryptionKey. Keep the key matching what the DeleteUserEx endpoint decodes.
                string userEmailEnc = wsUtils.EncodeString(email, wsUtils.DefaultKey, encryptionEncoding);

                if (IsAllUsersInternal(webServiceUrl))
                {
                    response = DeleteUserAllUsers(ResolveEndpoint(webServiceUrl), userEmailEnc, deleteUserAccount);
                }
                else
                {
                    LicenseServiceClient3 userWebService = CreateServiceClient(webServiceUrl, PreferredApi_internal(), enableSoapExtension);

                    response = QlmWebServiceUtils.Receive(() => userWebService.DeleteUserEx(QlmWebServiceUtils.soapExtension, userEmailEnc, deleteUserAccount)).Result;
                }
            }
            // DO NOT TO PUSH UP TO HIGHER LEVELS. HANDLE ERROR HANDLING HERE.
            catch (System.Net.WebException exception)
            {
                response = ProcessWebException(WebServiceMessageConverter.Default, exception, webServiceUrl);
            }

            // The response is parsed the same way as in UpdatePrivacyConsent, and only the
            // accepted/rejected result is returned.
            ILicenseInfo licenseInfo = QlmLicenseInfo.Create();

            string response_xml = string.Empty;

            if (ProcessActivationResponse(response, ref licenseInfo, ref response_xml) == true)
                return true;

            return false;
        }


        /// <summary>API call that checks on the server whether the activation key is valid</summary>
        /// <param name="webServiceUrl">The URL where the QLM web service is located</param>
        /// <param name="activationKey">The activation key</param>
        /// <param name="response">The response from the server.</param>
        public void IsLicenseKeyValid(string webServiceUrl, string activationKey, out string response)
        {
            response = string.Empty;

            ResetClient();
            SetServiceUrl(webServiceUrl);

            try
            {
                // A null, empty or whitespace key returns before any encoding or request, with
                // the missing-argument error in response.
                if (string.IsNullOrWhiteSpace(activationKey))
                {
                    response = QlmLicenseInfo.MakeErrorResponseEx(new QlmLicenseInfo(),
                        null, webServiceUrl, EServerErrorCode.License_MissingArgument);

                    return;
                }

                // The key is encoded only after the empty check, so EncodeString never receives a
                // blank key.
                string activationKeyEnc = wsUtils.EncodeString(activationKey, wsUtils.EncryptionKey, encryptionEncoding);

                if (IsAllUsersInternal(webServiceUrl))
                {
                    response = IsLicenseKeyValidAllUsers(ResolveEndpoint(webServiceUrl), activationKeyEnc);
                }
                else
                {
                    LicenseServiceClient3 checkLicenseWebService = CreateServiceClient(webServiceUrl, PreferredApi_internal(), enableSoapExtension);

                    response = QlmWebServiceUtils.Receive(() => checkLicenseWebService.CheckLicenseKey(QlmWebServiceUtils.soapExtension, activationKeyEnc)).ResultKey;
                }
            }
            // DO NOT TO PUSH UP TO HIGHER LEVELS. HANDLE ERROR HANDLING HERE.
            catch (System.Net.WebException exception)
            {
                // Unlike the other calls, this uses the converter's own ProcessWebException, so
                // webServiceUrl is not passed into the error message.
                response = WebServiceMessageConverter.Default.ProcessWebException(exception);
            }
        }
    }
}
