/*
 * Wraps licensing web-service calls for organization contacts, saved queries, vendors, products,
 * user accounts, vendor IDs and activation keys. Every method first calls ResetClient and then
 * SetWebServiceUrl, and then branches on IsDefaultHttpWebSite. That branch picks either a
 * web-service client driven through the Invoke* helpers, or a SOAP client driven through
 * QlmWebServiceUtils.Receive or Send. Most methods sign their payload with
 * wsUtils.GenerateSignedLicenseeIDInfoStringForOrg using CommonOrgID and the instance's
 * encryptionEncoding. The raw reply then goes either to RetrieveLicenseFromWebResponse or
 * RetrieveProductInfoFromWebResponse, which fill an info object, or to
 * wsUtils.RetrieveQueriesDataSet, which builds a data set string.
 */
using System;
using System.Net;

namespace QlmLicenseLib
{
    #region -    QLM License    -

    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Returns true only when the reply parses through RetrieveLicenseFromWebResponse; output
        /// then holds that parser's message, or the web-error text. Only WebException is caught, so
        /// any other exception reaches the caller.
        /// </summary>
        public bool UpdateOrganizationContacts(string webServiceUrl, string organization, int primaryContactID, int secondaryContactID, out string output)
        {
            var success = false;

            string result = String.Empty;

            output = String.Empty;

            // This reset-then-set order opens every method here, so each request starts from the
            // reset client with the URL given for this call.
            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            try
            {
                // The organization name is the signed payload for both transports.
                var orgLicensee = wsUtils.GenerateSignedLicenseeIDInfoStringForOrg(organization, wsUtils.CommonOrgID, encryptionEncoding);

                if (IsDefaultHttpWebSite(webServiceUrl))
                {
                    var client = GetQLMWebServiceClient(webServiceUrl);
                    result = InvokeUpdateOrganizationContacts(client, orgLicensee, primaryContactID, secondaryContactID);
                }
                else
                {
                    var client = GetQlmSoapClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    // Receive hands back the finished SOAP reply; its ResponseText is the raw
                    // string that is parsed below, just like the Invoke helper's result.
                    result = QlmWebServiceUtils.Receive(() => client.UpdateOrganizationContactsAsync(QlmWebServiceUtils.soapExtension, orgLicensee, primaryContactID, secondaryContactID)).ResponseText;
                }

                // The parser starts from the instance's current license info and fills output; on
                // failure success stays false and its message is kept.
                ILicenseInfo licenseInfo = GetLicenseInfo();
                if (!RetrieveLicenseFromWebResponse(result, ref licenseInfo, ref output))
                {
                    //Keep the message returned from RetrieveLicenseFromWebResponse
                }
                else
                {
                    success = true;
                }
            }
            catch (WebException err)
            {
                // The localized request-error text, the exception and the URL are combined into
                // the message handed back to the caller.
                output = WebExceptionMessage(QlmResourceHelper.GetResourceString("REQUEST_EXCEPTION"), err, webServiceUrl);
            }

            return success;
        }

        /// <summary>
        /// The caller's queries XML is itself the signed payload. response carries the raw reply or
        /// error text back to the caller, while the parser's message in output is discarded.
        /// </summary>
        public bool UploadQueries(string webServiceUrl, string queriesXml, out string response)
        {
            response = String.Empty;
            string output = String.Empty;

            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            try
            {
                var orgLicensee = wsUtils.GenerateSignedLicenseeIDInfoStringForOrg(queriesXml, wsUtils.CommonOrgID, encryptionEncoding);

                if (IsDefaultHttpWebSite(webServiceUrl))
                {
                    var client = GetQLMWebServiceClient(webServiceUrl);
                    response = InvokeUploadQueries(client, orgLicensee);
                }
                else
                {
                    var client = GetQlmSoapClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    response = QlmWebServiceUtils.Receive(() => client.UploadQueriesByNameAsync(QlmWebServiceUtils.soapExtension, orgLicensee)).UploadQueriesResult;
                }
            }
            catch (WebException err)
            {
                response = (WebExceptionMessage(QlmResourceHelper.GetResourceString("REQUEST_EXCEPTION"), err, webServiceUrl));
            }

            // Parsing sits outside the try, so after a WebException it runs on the error message
            // written into response by the catch.
            var licenseInfo = GetLicenseInfo();
            var success = false;
            if (RetrieveLicenseFromWebResponse(response, ref licenseInfo, ref output))
            {
                //Get response correctly from web server
                success = true;
            }
            else
            {
                //Keep the message returned from RetrieveLicenseFromWebResponse
            }
            return success;
        }

        /// <summary>
        /// lastQueriesUpdate is sent to the server and replaced with the server's value on the
        /// extended path. dataSet is always rebuilt at the end from whatever query XML arrived,
        /// even when none did.
        /// </summary>
        public void DownloadQueries(string webServiceUrl, ref DateTime lastQueriesUpdate, ref string dataSet, out string response)
        {
            response = String.Empty;

            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            // Clearing dataSet first means a failed request cannot leave the caller's earlier data
            // in place.
            dataSet = String.Empty;

            var xmlQueries = String.Empty;
            try
            {
                // The signed payload here carries an empty string, so it only identifies the
                // organization.
                var xmlIn = wsUtils.GenerateSignedLicenseeIDInfoStringForOrg(string.Empty, wsUtils.CommonOrgID, encryptionEncoding);

                if (IsDefaultHttpWebSite(webServiceUrl))
                {
                    var client = GetQLMWebServiceClient(webServiceUrl);
                    response = InvokeDownloadQueriesEx(client, xmlIn, ref lastQueriesUpdate, ref xmlQueries);
                }
                else
                {
                    var client = GetQlmSoapClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);

                    try
                    {
                        var request = new DownloadQueriesExRequest(QlmWebServiceUtils.soapExtension, xmlIn, lastQueriesUpdate, xmlQueries);
                        // Send(...).Result blocks on the task, so a failed extended call surfaces
                        // as an AggregateException rather than a WebException.
                        var response1 = QlmWebServiceUtils.Send(() => client.DownloadQueriesExAsync(request)).Result;
                        response = response1.Status;
                        xmlQueries = response1.QueryList;
                        lastQueriesUpdate = response1.LastUpdated;
                    }
                    catch (AggregateException ae)
                    {
                        // Only this one HResult triggers the fallback below; any other
                        // AggregateException is caught here too and leaves response and xmlQueries
                        // empty.
                        if (ae.HResult == unchecked((int)0x80131500))
                        {
                            // The fallback request carries no last-update date, so
                            // lastQueriesUpdate keeps the value the caller passed in.
                            var request = new DownloadQueriesRequest(QlmWebServiceUtils.soapExtension, xmlIn, xmlQueries);
                            var response1 = QlmWebServiceUtils.Receive(() => client.DownloadQueriesAsync(request));
                            response = response1.Status;
                            xmlQueries = response1.QueryList;
                        }
                    }
                }

            }
            catch (WebException err)
            {
                response = (WebExceptionMessage(QlmResourceHelper.GetResourceString("REQUEST_EXCEPTION"), err, webServiceUrl));
            }

            var tmp = String.Empty;
            // The second output of the helper is not used.
            wsUtils.RetrieveQueriesDataSet(xmlQueries, wsUtils.CommonOrgID, encryptionEncoding, ref dataSet, ref tmp);
        }

        /// <summary>
        /// Follows the same flow as DownloadQueries, but dataSet is not cleared first and there is
        /// no fallback when the SOAP call fails with an AggregateException. The vendor XML is
        /// converted by the same data set helper used for queries.
        /// </summary>
        public void DownloadVendors(string webServiceUrl, ref DateTime lastVendorUpdate, ref string dataSet, out string response)
        {
            response = String.Empty;

            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            var xmlVendors = String.Empty;
            try
            {
                var xmlIn = wsUtils.GenerateSignedLicenseeIDInfoStringForOrg(string.Empty, wsUtils.CommonOrgID, encryptionEncoding);

                if (IsDefaultHttpWebSite(webServiceUrl))
                {
                    var client = GetQLMWebServiceClient(webServiceUrl);
                    response = InvokeDownloadVendors(client, xmlIn, ref lastVendorUpdate, ref xmlVendors);
                }
                else
                {
                    var client = GetQlmSoapClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    var request = new DownloadVendorsRequestMessage(QlmWebServiceUtils.soapExtension, xmlIn, lastVendorUpdate, xmlVendors);
                    var response1 = QlmWebServiceUtils.Receive(() => client.DownloadVendorsAsync(request));
                    response = response1.StatusMessage;
                    // The vendor XML for the data set is read from the reply's NextPageToken
                    // field.
                    xmlVendors = response1.NextPageToken;
                    lastVendorUpdate = response1.LastUpdated;
                }

            }
            catch (WebException err)
            {
                response = (WebExceptionMessage(QlmResourceHelper.GetResourceString("REQUEST_EXCEPTION"), err, webServiceUrl));
            }

            var tmp = String.Empty;
            wsUtils.RetrieveQueriesDataSet(xmlVendors, wsUtils.CommonOrgID, encryptionEncoding, ref dataSet, ref tmp);
        }


        /// <summary>
        /// All three outputs start at -1 and keep that value if a WebException occurs, because the
        /// catch is empty. The reply text and the product name are read but not returned.
        /// </summary>
        public void GetProductByVendorProductID(string webServiceUrl, string vendorProductID, out int productID, out int major, out int minor)
        {
            productID = -1;
            major = -1;
            minor = -1;
            var response = string.Empty;
            string name = null;

            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            try
            {
                // Only the default HTTP path uses this signed payload.
                var xmlIn = wsUtils.GenerateSignedLicenseeIDInfoStringForOrg(vendorProductID, wsUtils.CommonOrgID, encryptionEncoding);

                if (IsDefaultHttpWebSite(webServiceUrl))
                {
                    var client = GetQLMWebServiceClient(webServiceUrl);
                    response = InvokeGetProductInfo(client, xmlIn);
                    // GetProductInfoResults parses the raw reply into the outputs by reference.
                    GetProductInfoResults(response, ref productID, ref major, ref minor, ref name);
                }
                else
                {
                    var client = GetQlmSoapClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    // The SOAP path sends the raw vendorProductID, not the signed xmlIn.
                    var request = new GetProductByVendorProductIDRequest(QlmWebServiceUtils.soapExtension, vendorProductID);
                    var response1 = QlmWebServiceUtils.Receive(() => client.GetProductByVendorProductIDAsync(request));

                    // The outputs are copied directly from the reply fields, with no parsing step.
                    productID = response1.ProductId;
                    major = response1.Quantity;
                    minor = response1.Price;
                    response = response1.Name;
                }

            }
            catch (WebException)
            {
            }
        }

        /// <summary>
        /// Returns null when the reply does not parse. A WebException is caught and ignored, so
        /// parsing then runs on an empty response.
        /// </summary>
        public IQlmProductInfo GetProductInfo(string webServiceUrl, string productName, int productID, int major, int minor)
        {
            var response = string.Empty;
            var output = string.Empty;
            var info = default(IQlmProductInfo);

            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            try
            {
                var licxml = wsUtils.GenerateSignedLicenseeIDInfoStringForOrg(productName, wsUtils.CommonOrgID, encryptionEncoding);

                if (IsDefaultHttpWebSite(webServiceUrl))
                {
                    var client = GetQLMWebServiceClient(webServiceUrl);
                    response = InvokeGetProductInfoEx(client, licxml, productID, major, minor);
                }
                else
                {
                    var client = GetQlmSoapClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    response = QlmWebServiceUtils.Receive(() => client.GetProductInfoAsync(QlmWebServiceUtils.soapExtension, licxml, productID, major, minor)).ProductInfo;
                }
            }
            catch (WebException)
            {
            }

            var licenseInfo = GetLicenseInfo();
            // The object is pre-filled with the requested name, ID and version, and the parser
            // then updates it through the ref parameter.
            info = new ProductInfo(productName, productID, major, minor);
            if (!RetrieveProductInfoFromWebResponse(response, ref info, ref output))
            {
                return null;
            }

            return info;
        }

        /// <summary>
        /// On the default path the signed payload is the fixed table name. On the SOAP path the
        /// caller's current dataSet is sent instead, and it is replaced with the returned accounts.
        /// </summary>
        public void DownloadUserAccounts(string webServiceUrl, ref string dataSet, out string response)
        {
            const string tableName = "QlmLicenseUserProperties";
            response = String.Empty;

            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            try
            {
                var xmlIn = wsUtils.GenerateSignedLicenseeIDInfoStringForOrg(tableName, wsUtils.CommonOrgID, encryptionEncoding);

                if (IsDefaultHttpWebSite(webServiceUrl))
                {
                    var client = GetQLMWebServiceClient(webServiceUrl);
                    response = InvokeDownloadUserAccounts(client, xmlIn, ref dataSet);
                }
                else
                {
                    var client = GetQlmSoapClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    var request = new DownloadUserAccountsRequest(QlmWebServiceUtils.soapExtension, dataSet);
                    var response1 = QlmWebServiceUtils.Receive(() => client.DownloadUserAccountsAsync(request));

                    response = response1.Message;
                    dataSet = response1.Accounts;
                }
            }
            catch (WebException err)
            {
                // After a WebException, dataSet is left as the caller passed it.
                response = (WebExceptionMessage(QlmResourceHelper.GetResourceString("REQUEST_EXCEPTION"), err, webServiceUrl));
            }
        }

        /// <summary>
        /// Returns an empty string unless the reply parses, in which case the parsed vendor ID is
        /// returned; response keeps the raw reply or error text. The user value is sent without
        /// signing.
        /// </summary>
        public string GetVendorID(string webServiceUrl, string user, out string response)
        {
            response = String.Empty;
            string output = String.Empty;
            var vendorID = string.Empty;

            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            try
            {
                if (IsDefaultHttpWebSite(webServiceUrl))
                {
                    var client = GetQLMWebServiceClient(webServiceUrl);
                    response = InvokeGetVendorID(client, user);
                }
                else
                {
                    var client = GetQlmSoapClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    response = QlmWebServiceUtils.Receive(() => client.GetVendorIDAsync(QlmWebServiceUtils.soapExtension, user)).VendorId;
                }
            }
            catch (WebException err)
            {
                response = (WebExceptionMessage(QlmResourceHelper.GetResourceString("REQUEST_EXCEPTION"), err, webServiceUrl));
            }

            // As in UploadQueries, this also runs after a WebException, on the error text.
            var licenseInfo = GetLicenseInfo();
            if (!RetrieveLicenseFromWebResponse(response, ref licenseInfo, ref output))
            {
                //Keep the message returned from RetrieveLicenseFromWebResponse
            }
            else
            {
                vendorID = licenseInfo.VendorID;
            }


            return vendorID;
        }

        /// <summary>
        /// The order ID is the signed payload. The method returns an empty string unless the reply
        /// parses, and then it returns the activation key read from the parsed license info.
        /// </summary>
        public string GetActivationKeyFromOrderID(string webServiceUrl, string orderID, out string response)
        {
            response = String.Empty;
            string output = String.Empty;
            var activationKey = string.Empty;

            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            try
            {
                var orgLicensee = wsUtils.GenerateSignedLicenseeIDInfoStringForOrg(orderID, wsUtils.CommonOrgID, encryptionEncoding);

                if (IsDefaultHttpWebSite(webServiceUrl))
                {
                    var client = GetQLMWebServiceClient(webServiceUrl);
                    response = InvokeGetActivationKeyFromOrderID(client, orgLicensee);
                }
                else
                {
                    var client = GetQlmSoapClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    // The ActivationKey field of the SOAP reply is treated as the raw response to
                    // parse, in the same way as the Invoke helper's string.
                    response = QlmWebServiceUtils.Receive(() => client.GetActivationKeyFromOrderAsync2(QlmWebServiceUtils.soapExtension, orgLicensee)).ActivationKey;
                }
            }
            catch (WebException err)
            {
                response = (WebExceptionMessage(QlmResourceHelper.GetResourceString("REQUEST_EXCEPTION"), err, webServiceUrl));
            }

            var licenseInfo = GetLicenseInfo();
            if (!RetrieveLicenseFromWebResponse(response, ref licenseInfo, ref output))
            {
                //Keep the message returned from RetrieveLicenseFromWebResponse
            }
            else
            {
                activationKey = licenseInfo.ActivationKey;
            }
            return activationKey;

        }
    }
    #endregion

}
