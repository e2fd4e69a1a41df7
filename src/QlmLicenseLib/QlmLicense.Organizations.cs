/*
 * Sends customer and organization changes to a license web service and reads organizations back,
 * choosing per call between a REST endpoint and a SOAP client. Each public method first resets the
 * client and points it at the given URL. It then encrypts the identifying value (a previous email
 * or the organization login info) with the service public key, and asks CanUseRestApi which
 * transport to use. A WebException from the transport is not thrown on; LogWebException turns it
 * into a response string. The add, update and delete methods pass that response to
 * CheckResponseForError to decide their boolean result, while ToLicenseInfo separately copies a
 * dynamically typed reply into a LicenseInfo.
 */
using System;
using System.Globalization;
using System.Net;
using System.Reflection;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Updates the customer record found by previousEmail with every field of customerInfo. The
        /// outcome is reported only through response, which starts empty and is replaced by the
        /// service reply or by the logged error text.
        /// </summary>
        public void UpdateUserEx3(string webServiceUrl, System.String previousEmail, IQlmCustomerInfo customerInfo, out System.String response)
        {
            response = string.Empty;
            this.ResetClient();
            this.SetServiceUrl(webServiceUrl);

            try
            {
                // The previous email is the value the service looks the customer up by, so it is
                // encrypted with the public key in a form that can travel in a URL query string.
                // The new address goes unencrypted as customerInfo.Email.
                string email = this.wsUtils.EncryptStringForUrlQueryString(previousEmail, this.wsUtils.GetPublicKeyString(), this.encryptionEncoding);
                bool useRest = this.CanUseRestApi(webServiceUrl);
                if (useRest)
                {
                    // The REST request takes the fields positionally, in the same order as the
                    // SOAP call below, with Hide sent as the text its ToString gives.
                    response = this.SubmitWebRequestEx3(this.GetRestApiBaseUrl(webServiceUrl), email, customerInfo.CompanyName, customerInfo.ContactFirstName, customerInfo.ContactLastName,
                        customerInfo.Address1, customerInfo.Address2, customerInfo.Address3, customerInfo.City, customerInfo.State,
                        customerInfo.PostalCode, customerInfo.Country, customerInfo.PhoneNumber, customerInfo.PhoneExt, customerInfo.Fax,
                        customerInfo.Email, customerInfo.Website, customerInfo.Notes, customerInfo.Reference, customerInfo.Hide.ToString());
                }
                else
                {
                    // The SOAP client is built from the app settings, or their defaults, and the
                    // soap-extension flag held by this instance.
                    LicenseServiceClient3 client = this.CreateLicenseServicePortClient(webServiceUrl, this.GetAppSettingsOrDefault(), this.enableSoapExtension);
                    try
                    {
                        // The call blocks on Result, so a fault raised inside the task comes out
                        // wrapped in an AggregateException. That is why the catch below is on that
                        // type rather than on WebException.
                        response = QlmWebServiceUtils.Send(() => client.UpdateUserEx3Async(
                            QlmWebServiceUtils.soapExtension, email, customerInfo.CompanyName, customerInfo.ContactFirstName, customerInfo.ContactLastName,
                            customerInfo.Address1, customerInfo.Address2, customerInfo.Address3, customerInfo.City, customerInfo.State,
                            customerInfo.PostalCode, customerInfo.Country, customerInfo.PhoneNumber, customerInfo.PhoneExt, customerInfo.Fax,
                            customerInfo.Email, customerInfo.Website, customerInfo.Notes, customerInfo.Reference, customerInfo.Hide.ToString())).Result.Result;
                    }
                    catch (AggregateException e)
                    {
                        // Only an AggregateException whose HResult equals this exact value leads
                        // to the fallback. Any other one is caught and not rethrown, so response
                        // stays the empty string.
                        bool isNotFound = e.HResult == -2146233088;
                        if (isNotFound)
                        {
                            // The fallback uses the UpdateUserEx2 operation, which takes the same
                            // fields except Hide, so the Hide setting is not sent on this path.
                            response = QlmWebServiceUtils.Receive(() => client.UpdateUserEx2Async(
                                QlmWebServiceUtils.soapExtension, email, customerInfo.CompanyName, customerInfo.ContactFirstName, customerInfo.ContactLastName,
                                customerInfo.Address1, customerInfo.Address2, customerInfo.Address3, customerInfo.City, customerInfo.State,
                                customerInfo.PostalCode, customerInfo.Country, customerInfo.PhoneNumber, customerInfo.PhoneExt, customerInfo.Fax,
                                customerInfo.Email, customerInfo.Website, customerInfo.Notes, customerInfo.Reference)).Result;
                        }
                    }
                }
            }
            catch (WebException e)
            {
                // The text returned by LogWebException becomes the response, so callers get a
                // string on both success and failure.
                response = this.LogWebException(MethodBase.GetCurrentMethod(), e, webServiceUrl);
            }
        }

        /// <summary>
        /// Adds an organization and returns true only when CheckResponseForError returns true for
        /// the reply. On success the ID taken from the reply is written back into orgInfo.OrgID.
        /// </summary>
        public bool AddOrganization(string webServiceUrl, IQlmOrganizationInfo orgInfo, out string response)
        {
            bool added = false;
            string encryptedLoginInfo = null;
            response = string.Empty;
            this.ResetClient();
            this.PrepareWebService(webServiceUrl);

            try
            {
                // The profile is what the SOAP branch sends; it is built first and given the
                // encrypted login info in place of the plain one.
                OrganizationProfile profile = QlmOrganizationInfo.ToOrganizationProfile(orgInfo);
                encryptedLoginInfo = this.wsUtils.EncryptStringForUrlQueryString(orgInfo.OrganizationLoginInfo, wsUtils.GetPublicKeyString(), encryptionEncoding);
                profile.OrganizationLoginInfo = encryptedLoginInfo;

                bool useRest = this.CanUseRestApi(webServiceUrl);
                if (useRest)
                {
                    // For REST the encrypted login info is set on a new object built from orgInfo,
                    // not on orgInfo itself, so the caller's object does not get the encrypted
                    // text from this assignment.
                    QlmOrganizationInfo organization = new QlmOrganizationInfo(orgInfo);
                    organization.OrganizationLoginInfo = encryptedLoginInfo;
                    response = this.SubmitAddOrganizationRequest(this.GetRestApiBaseUrl(webServiceUrl), organization);
                }
                else
                {
                    LicenseServiceClient3 client = this.CreateLicenseServicePortClient(webServiceUrl, this.GetAppSettingsOrDefault(), this.enableSoapExtension);
                    response = QlmWebServiceUtils.Receive(() => client.AddOrganization(QlmWebServiceUtils.soapExtension, profile)).AddOrganizationResult;
                }
            }
            catch (WebException e)
            {
                response = LogWebException(MethodBase.GetCurrentMethod(), e, webServiceUrl);
            }

            // The reply is checked in its own try even when the first block failed. In that case
            // response holds the logged WebException text, and CheckResponseForError decides on
            // that text too.
            try
            {
                // data only satisfies the ref parameter and is not read afterwards. info is filled
                // from the reply so the organization ID can be read below.
                var data = string.Empty; ILicenseInfo info = new LicenseInfo();
                if (CheckResponseForError(response, ref info, ref data))
                {
                    // An OrganizationID of -1 is treated as no ID, so orgInfo.OrgID is left alone:
                    // a reply giving 42 sets OrgID to 42, while -1 keeps the caller's value.
                    if (info.OrganizationID != -1)
                    {
                        orgInfo.OrgID = info.OrganizationID;
                    }

                    // added is set even when the ID was -1, since it depends only on what
                    // CheckResponseForError returned.
                    added = true;
                }
            }
            catch (WebException e)
            {
                response = LogWebException(MethodBase.GetCurrentMethod(), e, webServiceUrl);
            }

            return added;
        }

        /// <summary>
        /// Follows the same steps as AddOrganization, but nothing parsed from the reply is written
        /// back to orgInfo; the result is true only when CheckResponseForError returns true.
        /// </summary>
        public bool UpdateOrganization(string webServiceUrl, IQlmOrganizationInfo orgInfo, out string response)
        {
            bool updated = false;
            string encryptedLoginInfo = null;
            response = string.Empty;
            this.ResetClient();
            this.PrepareWebService(webServiceUrl);

            try
            {
                OrganizationProfile profile = QlmOrganizationInfo.ToOrganizationProfile(orgInfo);
                encryptedLoginInfo = this.wsUtils.EncryptStringForUrlQueryString(orgInfo.OrganizationLoginInfo, wsUtils.GetPublicKeyString(), encryptionEncoding);
                profile.OrganizationLoginInfo = encryptedLoginInfo;

                bool useRest = this.CanUseRestApi(webServiceUrl);
                if (useRest)
                {
                    QlmOrganizationInfo organization = new QlmOrganizationInfo(orgInfo);
                    organization.OrganizationLoginInfo = encryptedLoginInfo;
                    response = this.SubmitUpdateOrganizationRequest(this.GetRestApiBaseUrl(webServiceUrl), organization);
                }
                else
                {
                    LicenseServiceClient3 client = this.CreateLicenseServicePortClient(webServiceUrl, this.GetAppSettingsOrDefault(), this.enableSoapExtension);
                    response = QlmWebServiceUtils.Receive(() => client.UpdateOrganization(QlmWebServiceUtils.soapExtension, profile)).UpdateOrganizationResult;
                }
            }
            catch (WebException e)
            {
                response = LogWebException(MethodBase.GetCurrentMethod(), e, webServiceUrl);
            }

            try
            {
                var data = string.Empty; ILicenseInfo info = new LicenseInfo();
                // The parsed info is not used here; only the boolean from the check matters.
                if (CheckResponseForError(response, ref info, ref data))
                {
                    updated = true;
                }
            }
            catch (WebException e)
            {
                response = LogWebException(MethodBase.GetCurrentMethod(), e, webServiceUrl);
            }

            return updated;
        }

        /// <summary>
        /// Follows the same steps again: the whole profile with its encrypted login info is sent,
        /// not just the ID, and the result comes from CheckResponseForError alone.
        /// </summary>
        public bool DeleteOrganization(string webServiceUrl, IQlmOrganizationInfo orgInfo, out string response)
        {
            bool deleted = false;
            string encryptedLoginInfo = null;
            response = string.Empty;
            this.ResetClient();
            this.PrepareWebService(webServiceUrl);

            try
            {
                OrganizationProfile profile = QlmOrganizationInfo.ToOrganizationProfile(orgInfo);
                encryptedLoginInfo = this.wsUtils.EncryptStringForUrlQueryString(orgInfo.OrganizationLoginInfo, wsUtils.GetPublicKeyString(), encryptionEncoding);
                profile.OrganizationLoginInfo = encryptedLoginInfo;

                bool useRest = this.CanUseRestApi(webServiceUrl);
                if (useRest)
                {
                    QlmOrganizationInfo organization = new QlmOrganizationInfo(orgInfo);
                    organization.OrganizationLoginInfo = encryptedLoginInfo;
                    response = this.SubmitDeleteOrganizationRequest(this.GetRestApiBaseUrl(webServiceUrl), organization);
                }
                else
                {
                    LicenseServiceClient3 client = this.CreateLicenseServicePortClient(webServiceUrl, this.GetAppSettingsOrDefault(), this.enableSoapExtension);
                    response = QlmWebServiceUtils.Receive(() => client.DeleteOrganization(QlmWebServiceUtils.soapExtension, profile)).DeleteOrganizationResult;
                }
            }
            catch (WebException e)
            {
                response = LogWebException(MethodBase.GetCurrentMethod(), e, webServiceUrl);
            }

            try
            {
                var data = string.Empty; ILicenseInfo info = new LicenseInfo();
                if (CheckResponseForError(response, ref info, ref data))
                {
                    deleted = true;
                }
            }
            catch (WebException e)
            {
                response = LogWebException(MethodBase.GetCurrentMethod(), e, webServiceUrl);
            }

            return deleted;
        }

        /// <summary>
        /// Looks up one organization by orgID and returns it, or null when the SOAP reply has no
        /// organization or a WebException was caught.
        /// </summary>
        public IQlmOrganizationInfo GetOrganization(string webServiceUrl, int orgID, string orgName)
        {
            IQlmOrganizationInfo organizationInfo = null;
            string responseString = string.Empty;
            OrganizationProfile profile = null;
            this.ResetClient();
            this.PrepareWebService(webServiceUrl);

            try
            {
                IQlmOrganizationInfo orgInfo = new QlmOrganizationInfo();
                orgInfo.OrgID = orgID;
                orgInfo.OrgName = orgName;

                // The login info encrypted here is read from the object created just above, not
                // from anything the caller passed.
                string encryptedLoginInfo = this.wsUtils.EncryptStringForUrlQueryString(orgInfo.OrganizationLoginInfo, wsUtils.GetPublicKeyString(), encryptionEncoding);

                bool useRest = this.CanUseRestApi(webServiceUrl);
                if (!useRest) {
                    LicenseServiceClient3 client = this.CreateLicenseServicePortClient(webServiceUrl, this.GetAppSettingsOrDefault(), this.enableSoapExtension);
                    GetOrganizationRequest request = new GetOrganizationRequest(QlmWebServiceUtils.soapExtension, orgID, encryptedLoginInfo);
                    // responseString receives the status message, but it is not returned; only
                    // profile decides the result.
                    GetOrganizationResponse response = QlmWebServiceUtils.Receive(() => client.GetOrganizationAsync(request));
                    profile = response.Organization;
                    responseString = response.StatusMessage;
                }
                else
                {
                    // The REST branch returns whatever QlmOrganizationInfo.Parse builds from the
                    // reply directly, skipping the profile conversion below.
                    string restResponse = this.SubmitGetOrganizationRequest(this.GetRestApiBaseUrl(webServiceUrl), orgID, encryptedLoginInfo);
                    return QlmOrganizationInfo.Parse(restResponse);
                }
            }
            catch (WebException e)
            {
                responseString = LogWebException(MethodBase.GetCurrentMethod(), e, webServiceUrl);
            }

            // profile is still null after a caught WebException or a SOAP reply with no
            // Organization, and then null is returned.
            if (profile != null)
            {
                organizationInfo = new QlmOrganizationInfo(profile);
            }
            else
            {
                organizationInfo = null;
            }

            return organizationInfo;
        }

        /// <summary>
        /// Copies a reply into a new LicenseInfo member by member. A null reply returns null, not
        /// an empty LicenseInfo.
        /// </summary>
        internal static LicenseInfo ToLicenseInfo(dynamic response)
        {
            // The fields are read and set by name, at run time: a field that the reply or
            // LicenseInfo does not have stops the copy in the catch below, as a bad date does.
            dynamic info = null;

            if (response != null)
            {
                // Both sides are dynamic, so each assignment and each enum cast below is bound
                // when it runs, and a reply value that cannot convert to the target type throws at
                // that assignment.
                info = new LicenseInfo();

                try
                {
                    // Dates are parsed exactly, in the invariant culture, with formats taken from
                    // StringTable. ExpirationDate, ActivationDate and LastUpdatedDate use one
                    // entry, while ReleaseDate uses another.
                    info.ExpirationDate = DateTime.ParseExact(response.ExpirationDate, StringTable.Get(34521), CultureInfo.InvariantCulture);
                    info.ActivationKey = response.ActivationKey;
                    info.ReleaseDate = DateTime.ParseExact(response.ReleaseDate, StringTable.Get(33434), CultureInfo.InvariantCulture);
                    info.ComputerKey = response.ComputerKey;
                    info.ComputerID = response.ComputerID;
                    info.UserEmail = response.UserEmail;
                    info.UserCompany = response.UserCompany;
                    info.UserFullName = response.UserFullName;
                    info.ProductID = response.ProductID;
                    info.MajorVersion = response.MajorVersion;
                    info.ActivationDate = DateTime.ParseExact(response.ActivationDate, StringTable.Get(34521), CultureInfo.InvariantCulture);
                    info.MinorVersion = response.MinorVersion;
                    info.ProductCode = response.ProductCode;
                    info.ProductName = response.ProductName;
                    // The numeric reply values are cast straight to the enums, so a number outside
                    // the named members still gives an enum value rather than an error.
                    info.LicenseModel = (ELicenseModel)response.LicenseModel;
                    info.NumLicenses = response.NumLicenses;
                    info.AvailableLicenses = response.AvailableLicenses;
                    info.LicenseKeyID = response.LicenseKeyID;
                    info.OrderID = response.OrderID;
                    info.CustomerCode = response.CustomerCode;
                    info.HResult = response.HResult;
                    info.MemoText = response.MemoText;
                    info.GeneratedLicense = response.GeneratedLicense;
                    info.StatusInfo = response.StatusInfo;
                    info.ExpirationSignature = response.ExpirationSignature;
                    info.ComputerType = (EComputerType)response.ComputerType;
                    info.OrderStatus = (EOrderStatus)response.OrderStatus;
                    info.Features = response.Features;
                    info.FloatingSeats = response.FloatingSeats;
                    info.OrgName = response.OrgName;
                    info.OrgID = response.OrgID;
                    info.Version = response.Version;
                    info.LastUpdatedDate = DateTime.ParseExact(response.LastUpdatedDate, StringTable.Get(34521), CultureInfo.InvariantCulture);
                    info.AffiliateID = response.AffiliateID;
                    info.Reference = response.Reference;
                    info.UserData = response.UserData;
                    info.ProductProperties = response.ProductProperties;
                    info.Vendor = response.Vendor;
                    info.ActivationCount = response.ActivationCount;
                    info.DeactivationCount = response.DeactivationCount;
                }
                catch { }
            }

            // A failure partway through still returns the object, with the fields set before it
            // and defaults after. For example, a ReleaseDate that does not match its format
            // returns an object with only ExpirationDate and ActivationKey filled.
            return info;
        }

    }
}
