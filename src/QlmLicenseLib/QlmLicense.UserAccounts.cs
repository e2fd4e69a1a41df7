using System;
using System.ComponentModel;
using System.Data;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace QlmLicenseLib
{
    // <summary>
    /// Contains function for checking the status of the Quick License Manager Web Service
    /// and client side only functions for retriving license information etc.
    /// </summary>
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Needed for interop reasons.
        /// </summary>
        public bool CreateUserAccount(string webServiceUrl, string userAccountName, UserAccount ua, out string message)
        {
            string response = String.Empty;

            message = String.Empty;
            // License and URL checks run before the try block, so their failures propagate to the
            // caller as exceptions instead of becoming an error response.
            wsUtils.ThrowIfLicenseFail();
            VerifyWebServiceUrl(webServiceUrl);

            try
            {
                // Encrypt the string using rijndael encryption.
                string encuaname = wsUtils.Rijndael256EncryptToBase64String(userAccountName, wsUtils.EncryptionKey, encryptionEncoding);

                //proceed sending one of which is the encrypted form of UA name.
                if (enableSoapExtension == false)
                {
                    // The plain web-service client takes the raw UserAccount object; only the
                    // SOAP-extension path below wraps the encrypted name and privileges into
                    // separate request elements.
                    QlmWebService ws = getWebService(webServiceUrl);
                    response = ws.CreateUserAccount(encuaname, ua);
                }
                else
                {
                    LicenseServiceClient3 sws = getPremiumWebService(webServiceUrl, QlmWebServiceUtils.soapExtension, enableSoapExtension);
                    response = new QlmWebService(sws).CreateUserAccount(encuaname, ua);
                }
            }
            catch (WebException webEx)
            {
                // Only WebException is converted here; the error response is then parsed by
                // VerifyLicenseResult like a normal reply, so a network failure returns false with
                // its description in message.
                response = GetErrorResponseString(eQlmErrorCodes.qeWebExceptionOccured, webEx, webServiceUrl);
            }

            ILicenseInfo resInfo = null;
            string errDesc = string.Empty;
            // The parsed license info is discarded; only the success flag and the error
            // description matter to the caller.
            bool bResult = VerifyLicenseResult(response, out resInfo, out errDesc);

            message = errDesc;

            return bResult;
        }

        /// <summary>
        /// Update a new User Account from the web service. This account must exist or it will fail.
        /// Needed for interop reasons.
        /// <param name="webServiceUrl">The Url of the Web Service Ex: http://MyDomain/QlmLicenseWebService/LicenseService.asmx </param>
        /// <param name="userAccountName">The User Account Name</param>
        /// <param name="ua">The Privileges to Give This Account</param>
        /// <param name="message">Message returned if fail</param>
        /// <returns>True if created false if it failed</returns>
        /// </summary>
        public bool UpdateUserAccount(string webServiceUrl, string userAccountName, UserAccount ua, out string message)
        {
            string response = String.Empty;

            message = String.Empty;
            wsUtils.ThrowIfLicenseFail();
            VerifyWebServiceUrl(webServiceUrl);

            try
            {
                // Encrypt the string using rijndael encryption.
                string encuaname = wsUtils.Rijndael256EncryptToBase64String(userAccountName, wsUtils.EncryptionKey, encryptionEncoding);

                //proceed sending one of which is the encrypted form of UA name.
                if (enableSoapExtension == false)
                {
                    QlmWebService ws = getWebService(webServiceUrl);
                    // Update goes through the same encryption and transport choice as create, so
                    // the server sees the account name in the same encrypted form and can match
                    // the existing account.
                    response = ws.UpdateUserAccount(encuaname, ua);
                }
                else
                {
                    LicenseServiceClient3 sws = getPremiumWebService(webServiceUrl, QlmWebServiceUtils.soapExtension, enableSoapExtension);
                    response = new QlmWebService(sws).UpdateUserAccount(encuaname, ua);
                }
            }
            catch (WebException webEx)
            {
                response = GetErrorResponseString(eQlmErrorCodes.qeWebExceptionOccured, webEx, webServiceUrl);
            }

            ILicenseInfo resInfo = null;
            string errDesc = string.Empty;
            bool bResult = VerifyLicenseResult(response, out resInfo, out errDesc);

            message = errDesc;

            return bResult;
        }


        /// <summary>
        /// Delete a User Account from the web service.  This account must exist and it will fail if it does not.
        /// Needed for interop reasons.
        /// <param name="webServiceUrl">The Url of the Web Service Ex: http://MyDomain/QlmLicenseWebService/LicenseService.asmx </param>
        /// <param name="userAccountName">The User Account Name</param>
        /// <param name="message">Message returned if fail</param>
        /// <returns>True if created false if it failed</returns>
        /// </summary>
        public bool DeleteUserAccount(string webServiceUrl, string userAccountName, out string message)
        {
            string response = String.Empty;

            message = String.Empty;
            wsUtils.ThrowIfLicenseFail();
            VerifyWebServiceUrl(webServiceUrl);

            try
            {
                // Encrypt the string using rijndael encryption.
                string encuaname = wsUtils.Rijndael256EncryptToBase64String(userAccountName, wsUtils.EncryptionKey, encryptionEncoding);

                //proceed sending one of which is the encrypted form of UA name.
                if (enableSoapExtension == false)
                {
                    QlmWebService ws = getWebService(webServiceUrl);
                    // Delete sends only the encrypted account name; no privileges are involved.
                    response = ws.DeleteUserAccount(encuaname);
                }
                else
                {
                    LicenseServiceClient3 sws = getPremiumWebService(webServiceUrl, QlmWebServiceUtils.soapExtension, enableSoapExtension);
                    // The account name is wrapped with the feature-name element builder, the same
                    // element used by create and update on this path.
                    response = new QlmWebService(sws).DeleteUserAccount(encuaname);
                }
            }
            catch (WebException webEx)
            {
                response = GetErrorResponseString(eQlmErrorCodes.qeWebExceptionOccured, webEx, webServiceUrl);
            }

            ILicenseInfo resInfo = null;
            string errDesc = string.Empty;
            bool bResult = VerifyLicenseResult(response, out resInfo, out errDesc);

            message = errDesc;

            return bResult;
        }


        /// <summary>
        /// Called to upload new or update existing vendor information.
        /// </summary>
        /// <param name="webServiceUrl">The Url of the Web Service Ex: http://MyDomain/QlmLicenseWebService/LicenseService.asmx </param>
        /// <param name="vendorsXml">The ProductList.xml document</param>
        /// <param name="lastVendorUpdate">The last date the ProductList.xml document was updated.</param>
        /// <param name="response">Any error message or an empty string if all goes well</param>
        /// <returns>True on success or False on failure</returns>
        public bool UploadVendors(string webServiceUrl, string vendorsXml, DateTime lastVendorUpdate,
            out string response)
        {
            // Unlike the account methods, the checks run before response is assigned, so if they
            // throw, the out parameter is never set.
            wsUtils.ThrowIfLicenseFail();
            VerifyWebServiceUrl(webServiceUrl);
            response = String.Empty;

            try
            {
                // Encrypt the string using rijndael encryption.
                string encxml = wsUtils.Rijndael256EncryptToBase64String(vendorsXml, wsUtils.EncryptionKey, encryptionEncoding);

                if (enableSoapExtension == false)
                {
                    QlmWebService ws = getWebService(webServiceUrl);
                    // The update date travels unencrypted beside the encrypted XML; only the
                    // document body is encrypted.
                    response = ws.UploadVendors(encxml, lastVendorUpdate);
                }
                else
                {
                    LicenseServiceClient3 sws = getPremiumWebService(webServiceUrl, QlmWebServiceUtils.soapExtension, enableSoapExtension);
                    response = new QlmWebService(sws).UploadVendors(encxml, lastVendorUpdate);
                }
            }
            catch (WebException webEx)
            {
                response = GetErrorResponseString(eQlmErrorCodes.qeWebExceptionOccured, webEx, webServiceUrl);
            }

            ILicenseInfo resInfo = null;
            string errDesc = string.Empty;
            // The caller receives the raw service reply in response, not the parsed error
            // description, so on failure it holds whatever the service or GetErrorResponseString
            // produced.
            return VerifyLicenseResult(response, out resInfo, out errDesc);
        }

        /// <summary>
        /// Called to upload new or update existing vendor information.
        /// </summary>
        /// <param name="webServiceUrl">The Url of the Web Service Ex: http://MyDomain/QlmLicenseWebService/LicenseService.asmx </param>
        /// <param name="providersXml">The Providers.xml document</param>
        /// <param name="response">Any error message or an empty string if all goes well</param>
        /// <returns>True on success or False on failure</returns>
        public bool UploadECommerceProviders(string webServiceUrl, string providersXml, out string response)
        {
            wsUtils.ThrowIfLicenseFail();
            VerifyWebServiceUrl(webServiceUrl);

            response = String.Empty;

            try
            {
                // Encrypt the string using rijndael encryption.
                string encxml = wsUtils.Rijndael256EncryptToBase64String(providersXml, wsUtils.EncryptionKey, encryptionEncoding);

                if (enableSoapExtension == false)
                {
                    QlmWebService ws = getWebService(webServiceUrl);
                    // The providers document is sent whole as one encrypted string with no date,
                    // so each upload replaces rather than merges by timestamp.
                    response = ws.UploadECommerceProviders(encxml);
                }
                else
                {
                    LicenseServiceClient3 sws = getPremiumWebService(webServiceUrl, QlmWebServiceUtils.soapExtension, enableSoapExtension);
                    response = new QlmWebService(sws).UploadECommerceProviders(encxml);
                }
            }
            catch (WebException webEx)
            {
                response = GetErrorResponseString(eQlmErrorCodes.qeWebExceptionOccured, webEx, webServiceUrl);
            }

            ILicenseInfo resInfo = null;
            string errDesc = string.Empty;
            return VerifyLicenseResult(response, out resInfo, out errDesc);
        }

        /// <summary>
        /// Retrieve a fetestrue description dataset from a license. Data is retrieved based on an expression that
        /// matches licensed feature name(s) and/or licensed product version(s). An empty expression returns all licensed features.
        /// Licensed feature names can be retrived using the GetLicenseListAsStringArray function and specifying either ListType.Features or ListType.FullFeatures as
        /// the list type. If all goes well the result is an XML representation of the license storage source.
        /// XML Schema:
        /// -FeatureDescriptions
        /// -FeatureDescription
        /// -Feature
        /// -FeatureDescription
        /// </summary>
        /// <param name="webServiceUrl">The Url of the Web Service Ex: http://MyDomain/QlmLicenseWebService/LicenseService.asmx </param>
        /// <param name="features">semicolon delimited feature name and/or product version numbers</param>
        /// <param name="licenseInfoFilter">LicenseInfo identifying the license(s) for which to do the query. 
        /// Useful for license containers such as user account licenses</param>
        /// <param name="featureOperator">Logical operator used for separating features. Possible values are "AND", "OR".</param>
        /// <param name="dataSet">A reference to an existing dataset object from which the resulting this.Tables and columns will
        /// be copied.  If null, this function will create a dataset object if result is successful..</param>
        /// <param name="response">Any error message or an empty string if all goes well</param>
        public void GetDataSetFromFeatures(string webServiceUrl, string features, LicenseInfo licenseInfoFilter,
            string featureOperator, ref string dataSet, out string response)
        {
            string strFilter = String.Empty;
            response = String.Empty;

            wsUtils.ThrowIfLicenseFail();
            VerifyWebServiceUrl(webServiceUrl);

            try
            {
                // Encrypt the features.
                string encFeatures = wsUtils.Rijndael256EncryptToBase64String(features, wsUtils.EncryptionKey, encryptionEncoding);

                // With no filter the empty string is sent, which the summary describes as
                // selecting without a license restriction.
                if (licenseInfoFilter != null)
                    strFilter = QlmWebServiceUtils.CreateLicenseInformation(licenseInfoFilter);

                if (enableSoapExtension == false)
                {
                    QlmWebService ws = getWebService(webServiceUrl);
                    // On this path the service fills dataSet through the ref parameter; on the
                    // SOAP-extension path it is copied from the result instead.
                    response = ws.GetDataSetFromFeatures(encFeatures, strFilter, featureOperator, ref dataSet);
                }
                else
                {
                    LicenseServiceClient3 sws = getPremiumWebService(webServiceUrl, QlmWebServiceUtils.soapExtension, enableSoapExtension);
                    // Here response takes the FeatureDataSet field and dataSet the Features field
                    // of the result; keep this mapping in step with the service contract.
                    response = new QlmWebService(sws).GetDataSetFromFeatures(encFeatures, strFilter, featureOperator, ref dataSet);
                }
            }
            catch (WebException webEx)
            {
                // A network failure leaves dataSet holding the value passed in, since it is only
                // overwritten on a successful reply.
                response = GetErrorResponseString(eQlmErrorCodes.qeWebExceptionOccured, webEx, webServiceUrl);
            }
        }

        /// <summary>
        /// Retrieves the customer information dataset from a webservice based on a filter.
        /// The passed filter is converted into a SQL Filter syntax. The syntax is of the form [LicenseInformation =<value>]. 
        /// Each field is expressed in a filter form.
        /// </summary>
        /// <param name="webServiceUrl">The Url of the Web Service Ex: http://MyDomain/QlmLicenseWebService/LicenseService.asmx </param>
        /// <param name="filter">Filter to perform.</param>
        /// <param name="dataSet">DataSet to retrieve.</param>
        /// <param name="response">Error message or success</param>
        public void GetDataSet(string webServiceUrl, string filter, ref string dataSet, out string response)
        {
            response = String.Empty;
            // The incoming dataSet is cleared before the call, so any value the caller passed is
            // never sent to the service.
            dataSet = String.Empty;

            wsUtils.ThrowIfLicenseFail();
            VerifyWebServiceUrl(webServiceUrl);

            try
            {
                // A bare value gets normalised into bracketed filter form. For example "abc"
                // becomes "[abc", then, lacking "#" and "=", "[User Account=abc", then "[User
                // Account=abc]".
                if (!StringEx.IsEmpty(filter))
                {
                    if (filter.IndexOf("[", StringComparison.Ordinal) < 0)
                        filter = "[" + filter;
                    // Only a value with neither "#" nor "=" is treated as a bare account name;
                    // anything containing either is kept as the caller's own expression.
                    if ((filter.IndexOf("#", StringComparison.Ordinal) < 0) && (filter.IndexOf("=", StringComparison.Ordinal) < 0))
                        filter = "[User Account=" + filter.TrimStart('[');
                    if (filter.IndexOf("]", StringComparison.Ordinal) < 0)
                        filter = filter + "]";
                }

                // The table name is fixed and encrypted like every other identifier, so this
                // method always queries the customer information table.
                string qCName = wsUtils.Rijndael256EncryptToBase64String("Customer Information", wsUtils.EncryptionKey, encryptionEncoding);

                if (enableSoapExtension == false)
                {
                    QlmWebService ws = getWebService(webServiceUrl);
                    response = ws.GetDataSet(qCName, filter, ref dataSet);
                }
                else
                {
                    LicenseServiceClient3 sws = getPremiumWebService(webServiceUrl, QlmWebServiceUtils.soapExtension, enableSoapExtension);
                    // The SOAP-extension reply splits into Status and DataSetXml; response holds
                    // the status and dataSet the XML.
                    response = new QlmWebService(sws).GetDataSet(qCName, filter, ref dataSet);
                }
            }
            catch (WebException webEx)
            {
                response = GetErrorResponseString(eQlmErrorCodes.qeWebExceptionOccured, webEx, webServiceUrl);
            }
        }

        /// <summary>
        /// Retrieves the customer information dataset from a webservice based on a filter.
        /// The passed filter is converted into a SQL Filter syntax. The syntax is of the form [LicenseInformation =<value>]. 
        /// Each field is expressed in a filter form.
        /// </summary>
        /// <param name="webServiceUrl">The Url of the Web Service Ex: http://MyDomain/QlmLicenseWebService/LicenseService.asmx </param>
        /// <param name="table">Table to retrieve.</param>
        /// <param name="filter">Filter to perform.</param>
        /// <param name="dataSet">DataSet to retrieve.</param>
        /// <param name="response">Error message or success</param>
        public void GetDataSetEx(string webServiceUrl, string table, string filter, ref string dataSet,
            out string response)
        {
            response = String.Empty;
            // As in GetDataSet, the incoming dataSet is cleared and never forwarded.
            dataSet = String.Empty;

            wsUtils.ThrowIfLicenseFail();
            VerifyWebServiceUrl(webServiceUrl);

            try
            {
                if (!StringEx.IsEmpty(filter))
                {
                    if (filter.IndexOf("[", StringComparison.Ordinal) < 0)
                        filter = "[" + filter;
                    if ((filter.IndexOf("#", StringComparison.Ordinal) < 0) && (filter.IndexOf("=", StringComparison.Ordinal) < 0))
                        filter = "[Product Code=" + filter.TrimStart('[');
                    if (filter.IndexOf("]", StringComparison.Ordinal) < 0)
                        filter = filter + "]";
                }

                // The caller picks the table; its name is encrypted before sending, so it must
                // match the server's table name exactly.
                string qCName = wsUtils.Rijndael256EncryptToBase64String(table, wsUtils.EncryptionKey, encryptionEncoding);

                if (enableSoapExtension == false)
                {
                    QlmWebService ws = getWebService(webServiceUrl);
                    // Both dataset queries share the service's GetDataSet call; only the encrypted
                    // table name and default filter column differ.
                    response = ws.GetDataSet(qCName, filter, ref dataSet);
                }
                else
                {
                    LicenseServiceClient3 sws = getPremiumWebService(webServiceUrl, QlmWebServiceUtils.soapExtension, enableSoapExtension);
                    response = new QlmWebService(sws).GetDataSet(qCName, filter, ref dataSet);
                }
            }
            catch (WebException webEx)
            {
                response = GetErrorResponseString(eQlmErrorCodes.qeWebExceptionOccured, webEx, webServiceUrl);
            }
        }
    }
}
