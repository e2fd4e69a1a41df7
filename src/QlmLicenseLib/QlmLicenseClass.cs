using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Net;
using System.Reflection;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Key Management
        /// <summary>
        /// Gets a new activation key and/or activation code via the Web service.  
        /// </summary> 
        /// <param name="webServiceUrl">A Url to the Quick License Manager Server Web Service (e.g., http://www.vendor.example/qlmserver/qlmserver.asmx).</param>
        /// <param name="activationKey">An existing or empty activation Key</param>
        /// <param name="computerKey">Computer key (optional)</param>
        /// <param name="computerID">ComputerId (optional)</param>
        /// <param name="response">Server response returned by the Web service after calling Web method NewActivation(...)</param>
        /// <returns></returns>
        public bool GetLicenseFile(string webServiceUrl, string activationKey, string computerKey, string computerID, out string response)
        {
            // True means the server replied; the response text itself may still describe a
            // rejected activation.
            bool status = false;

            // Guarantees the out value is set even if an exception escapes before any request is
            // made.
            response = string.Empty;

            // Each public call registers this instance as the current one before contacting the
            // server, so code reading CurrentInstance sees the object making the request.
            QlmLicense.CurrentInstance = this;

            // The URL is stored before the request so later helper calls use the same server.
            this.SetWebServiceUrl(webServiceUrl);

            try
            {
                string hashedComputerID = wsUtils.Encrypt(activationKey, wsUtils.GetEncryptionKey(), encryptionEncoding);

                // The formatted-request path returns true as soon as a reply is received, without
                // parsing it, unlike the service-client path which also sets true on any reply.
                if (this.UseFormattedRequest(webServiceUrl))
                {
                    // Both trailing true flags are passed identically on the service-client path
                    // below, so the two paths request the same kind of activation.
                    response = GetFormattedSoapResponse(FetchWebServiceUrl(webServiceUrl), activationKey, computerKey, computerID, this.RequestDatabase(),
                                                        this.RequestDatabaseLogin(), this.RequestDatabasePassword(),
                                                        true, true);
                    status = true;

                    return status;
                }

                // call web service method
                LicenseServiceClient3 ws = this.GetServerSoap(webServiceUrl, this.GetSoapExtension(), enableSoapExtension);

                // Blocks until the service replies; a fault comes back as the WebException
                // handled below.
                response = QlmWebServiceUtils.Receive(() => ws.GetLicenseFileAsync(activationKey,
                                    computerKey, computerID,
                                    this.RequestDatabase(),
                                    this.RequestDatabaseLogin(), this.RequestDatabasePassword(),
                                    true, true));

                status = true;

            }
            catch (WebException ex)
            {
                response = this.GetSoapError(MethodBase.GetCurrentMethod(), ex, webServiceUrl);
            }

            return status;
        }

        /// <summary>
        /// Remove a computer from the list of illegal computers
        /// </summary>
        /// <param name="webServiceUrl">A Url to the Quick License Manager Server Web Service (e.g., http://www.vendor.example/qlmserver/qlmserver.asmx).</param>
        /// <param name="id">IllegalComputerID</param>
        /// <param name="response">Server response returned by the Web service after calling Web method DeleteIllegalComputer(...)</param>
        /// <returns></returns>
        public bool DeleteIllegalComputer(string webServiceUrl, long id, out string response)
        {
            bool status = false;

            response = string.Empty;

            QlmLicense.CurrentInstance = this;

            this.SetWebServiceUrl(webServiceUrl);

            // The id is encrypted as its decimal text with GetKey before sending, on both request
            // paths.
            string hashedId = wsUtils.Encrypt(id.ToString(), wsUtils.GetKey(), encryptionEncoding);

            // Either path only fills response; success is decided afterwards by parsing that text.
            if (this.UseFormattedRequest(webServiceUrl))
            {
                response = GetFormattedSoapResponse(FetchWebServiceUrl(webServiceUrl), hashedId);
            }
            else
            {
                try
                {
                    // call web service method
                    LicenseServiceClient3 ws = this.GetServerSoap(webServiceUrl, this.GetSoapExtension(), enableSoapExtension);

                    response = QlmWebServiceUtils.Receive(() => ws.DeleteIllegalComputerAsync2(QlmWebServiceUtils.soapExtension, hashedId)).Result;
                }
                catch (WebException ex)
                {
                    response = this.GetSoapError(MethodBase.GetCurrentMethod(), ex, webServiceUrl);
                }
            }

            // Parsing happens whether the request succeeded or produced error text; only a
            // successful parse sets status.
            try
            {
                ILicenseInfo licInfo = new LicenseInfo();

                string err = string.Empty;
                bool cp = this.ParseServerResponse(response, ref licInfo, ref err);

                if (cp)
                {
                    status = true;
                }
            }
            catch (Exception ex)
            {
                // On a parse exception the server reply is replaced by a message naming the id, so
                // the caller loses the original response.
                response = "Delete Error - " + id.ToString() + "\r\n\r\n" + ex.Message;
            }

            return status;
        }

        /// <summary>
        /// Remove a computer from the list of illegal computers
        /// </summary>
        /// <param name="webServiceUrl">A Url to the Quick License Manager Server Web Service (e.g., http://www.vendor.example/qlmserver/qlmserver.asmx).</param>
        /// <param name="activationKey">License activation key</param>
        /// <param name="computerKey">License computer key</param>
        /// <param name="response">Server response returned by the Web service after calling Web method ResolveIllegalComputer(...)</param>
        /// <returns></returns>
        public bool ResolveIllegalComputer(string webServiceUrl, string activationKey, string computerKey, out string response)
        {
            bool status = false;
            response = string.Empty;

            QlmLicense.CurrentInstance = this;

            this.SetWebServiceUrl(webServiceUrl);

            // encrypt activation key for transmission
            string hashedComputerID = wsUtils.Encrypt(activationKey, wsUtils.GetKey(), encryptionEncoding);


            try
            {
                // The formatted request sends the encrypted activation key, while the
                // service-client call below sends the plain activation key.
                if (this.UseFormattedRequest(webServiceUrl))
                {
                    response = GetFormattedSoapResponse(FetchWebServiceUrl(webServiceUrl), hashedComputerID, computerKey);
                }
                else
                {
                    try
                    {
                        // call web service method
                        LicenseServiceClient3 ws = this.GetServerSoap(webServiceUrl, this.GetSoapExtension(), enableSoapExtension);

                        // Faults surface as AggregateException via .Result; the outer catch of
                        // Exception turns them into the Resolve Error message.
                        response = ws.ResolveIllegalComputerAsync2
                            (QlmWebServiceUtils.soapExtension,
                            activationKey, computerKey).Result.Result;
                    }
                    catch (WebException ex)
                    {
                        response = this.GetSoapError(MethodBase.GetCurrentMethod(), ex, webServiceUrl);
                    }
                }

                ILicenseInfo licInfo = new LicenseInfo();

                string err = string.Empty;
                // A reply that fails to parse leaves status false without changing response.
                bool cp = this.ParseServerResponse(response, ref licInfo, ref err);

                if (cp)
                {
                    status = true;
                }

            }
            catch (Exception ex)
            {
                // Any exception, including request faults, replaces response with a message naming
                // the activation key.
                response = "Resolve Error - " + activationKey + "\r\n\r\n" + ex.Message;
            }

            return status;
        }

        #endregion


        #region Register New User Methods

        /// <summary>
        /// Add a new end-user account to QLM.
        /// </summary>
        /// <param name="webServiceUrl">Web service URL for server</param>
        /// <param name="customerName">Customer Name</param>
        /// <param name="customerEmail">Customer Email</param>
        /// <param name="customerFax">Customer Fax</param>
        /// <param name="customerMobile">Customer Mobile</param>
        /// <param name="customerPhone">Customer Phone</param>
        /// <param name="customerCompany">Customer Company</param>
        /// <param name="customerAddress1">Customer Address 1</param>
        /// <param name="customerAddress2">Customer Address 2</param>
        /// <param name="customerCity">Customer City</param>
        /// <param name="customerState">Customer State</param>
        /// <param name="customerZip">Customer Zip</param>
        /// <param name="customerCountry">Customer Country</param>
        /// <param name="customerIP">Customer IP</param>
        /// <param name="customerNotes">Customer Notes</param>
        /// <param name="includeInMailList">Determines if user account information should be added to the server - specifically with the ESP vendor campaigns.  Not used if a local email server is connected.</param> 
        /// <param name="response">Server response</param>
        public void AddUser(string webServiceUrl, string customerName, string customerEmail, string customerPhone, string customerFax,
                               string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity,
                               string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList,
                               out string response)
        {
            // Passes an empty affiliate ID and updateIfExists true, so this overload always
            // updates an existing customer record.
            this.AddUserEx(webServiceUrl, customerName, customerEmail, customerPhone, customerFax,
                              customerMobile, customerCompany, customerAddress1, customerAddress2, customerCity,
                              customerState, customerZip, customerCountry, customerIP, customerNotes, includeInMailList,
                              string.Empty, true, out response);
        }

        /// <summary>
        /// Same as AddUser(...) but with AffiliateID parameter
        /// </summary>
        /// <param name="affiliateID">Optional AffiliateID </param>
        /// <param name="updateIfExists">true to update the customer record if it's already been added.</param>
        public void AddUserEx(string webServiceUrl, string customerName, string customerEmail, string customerPhone, string customerFax,
                              string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity,
                              string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList,
                              string affiliateID, bool updateIfExists, out string response)
        {
            // Arguments are reordered here to match the QlmCustomerInfo constructor (state and
            // country before IP, zip and city); the remaining values are fixed defaults.
            QlmCustomerInfo info = new QlmCustomerInfo(customerName, customerEmail, customerPhone, customerFax,
                                                       customerMobile, customerCompany, customerAddress1, customerAddress2, customerState, customerCountry,
                                                       customerIP, customerZip, customerCity, customerNotes, affiliateID, "",
                                                       includeInMailList, false, -1, string.Empty, string.Empty, string.Empty, string.Empty);
            this.AddUserEx2(webServiceUrl, info, updateIfExists, out response);
        }

        /// <summary>
        /// Same as AddUserEx(...) accept uses stock QlmCustomerInfo class instead of discrete arguments
        /// </summary>
        public bool AddUserEx2(string webServiceUrl, IQlmCustomerInfo customerInfo, bool updateIfExists, out string response)
        {
            // Never asks the server to create a user account.
            return this.AddUserEx3(webServiceUrl, customerInfo, updateIfExists, false, out response);
        }

        /// <summary>
        /// Updates or Creates a new customer record and optionally creates an associated user account for the customer.
        /// </summary>
        /// <param name="webServiceUrl">Web service URL for server</param>
        /// <param name="customerInfo"><see cref="IQlmCustomerInfo"/>&nbsp;instance or <see cref="QlmCustomerInfo"/>&nbsp; class</param>
        /// <param name="updateIfExists">true to update the customer record if it's already been added.</param>
        /// <param name="createUserAccount">true to create a user account in back office to associate with customer record.</param>
        /// <param name="response">Web service response</param>
        /// <returns>true if the operation completed successfully otherwise false.</returns>
        public bool AddUserEx3(string webServiceUrl, IQlmCustomerInfo customerInfo, bool updateIfExists, bool createUserAccount, out string response)
        {
            // Returns true only when the server response parses successfully; a transport failure
            // leaves response holding the error text and the result false.
            bool status = false;

            response = string.Empty;

            QlmLicense.CurrentInstance = this;

            this.SetWebServiceUrl(webServiceUrl);

            try
            {
                // The email is encrypted with the encryption key here, while the illegal-computer
                // methods use GetKey; the server must decrypt each value with the matching key.
                string hashedKey = wsUtils.Encrypt(customerInfo.Email, wsUtils.GetEncryptionKey(), encryptionEncoding);

                if (this.UseFormattedRequest(webServiceUrl))
                {
                    // A copy is made so that setting EncryptedEmail does not alter the caller's
                    // customerInfo, which is parsed again after the request.
                    QlmCustomerInfo info = new QlmCustomerInfo(customerInfo);
                    info.EncryptedEmail = hashedKey;

                    response = GetFormattedSoapResponse(FetchWebServiceUrl(webServiceUrl), info, updateIfExists, createUserAccount);
                }
                else
                {
                    // The record is built from the caller's info and then given the encrypted
                    // email, so the caller's object is left unchanged on this path.
                    CustomerRecord record = this.GetCustomerRecord(customerInfo);
                    record.EncryptedEmail = hashedKey;

                    // call web service method
                    LicenseServiceClient3 ws = this.GetServerSoap(webServiceUrl, this.GetSoapExtension(), enableSoapExtension);

                    try
                    {
                        // Reading .Result blocks the calling thread until the service replies;
                        // faults arrive wrapped in AggregateException rather than as WebException,
                        // which is why this call has its own handler.
                        response = QlmWebServiceUtils.Send(() => ws.AddUserEx5(QlmWebServiceUtils.soapExtension, record, updateIfExists, createUserAccount)).Result.AddUserEx5Result;
                    }
                    catch (AggregateException ex)
                    {
                        // The server's AddUserEx3 call failing surfaces as an AggregateException
                        // because the task is read through .Result; only this exact HResult
                        // triggers a retry through AddUserEx2 with discrete fields.
                        if (ex.HResult == -2146233088)
                        {
                            // The retry sends the encrypted email in place of the plain email and
                            // appends the full customer record as XML, so the server receives the
                            // same data in the older argument layout.
                            response = QlmWebServiceUtils.Receive(() => ws.AddUserEx2Async(QlmWebServiceUtils.soapExtension,
                                                customerInfo.Name,
                                                hashedKey,
                                                customerInfo.Phone,
                                                customerInfo.Fax,
                                                customerInfo.Mobile,
                                                customerInfo.Company,
                                                customerInfo.Address1,
                                                customerInfo.Address2,
                                                customerInfo.State,
                                                customerInfo.Country,
                                                customerInfo.IP,
                                                customerInfo.Zip,
                                                customerInfo.City,
                                                customerInfo.Notes,
                                                customerInfo.AffiliateID,
                                                customerInfo.AffiliateTransactionID,
                                                updateIfExists,
                                                customerInfo.ToXml())).Result;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                response = this.GetSoapError(MethodBase.GetCurrentMethod(), ex, webServiceUrl);
            }

            // This block runs even when the request failed; a parse of the error text is expected
            // to return false and leave status false.
            try
            {
                string error = string.Empty;
                // Parsing runs on every path, including after an error text was placed in
                // response, so status is true only when the server's reply parses as success.
                bool result = customerInfo.ParseServerResponse(response, ref error);

                if (result)
                {
                    status = true;
                }
            }
            catch (WebException ex)
            {
                response = this.GetSoapError(MethodBase.GetCurrentMethod(), ex, webServiceUrl);
            }

            return status;
        }
        #endregion


        #region Update User Methods

        /// <summary>
        /// Update user record in QLM.
        /// </summary>
        /// <param name="webServiceUrl">Web service URL for server</param>
        /// <param name="previousEmail">Initial email used in QLM vs. the email being changed</param>
        /// <param name="customerName">Customer Name</param>
        /// <param name="customerEmail">Customer Email</param>
        /// <param name="customerFax">Customer Fax</param>
        /// <param name="customerMobile">Customer Mobile</param>
        /// <param name="customerPhone">Customer Phone</param>
        /// <param name="customerCompany">Customer Company</param>
        /// <param name="customerAddress1">Customer Address 1</param>
        /// <param name="customerAddress2">Customer Address 2</param>
        /// <param name="customerCity">Customer City</param>
        /// <param name="customerState">Customer State</param>
        /// <param name="customerZip">Customer Zip</param>
        /// <param name="customerCountry">Customer Country</param>
        /// <param name="customerIP">Customer IP</param>
        /// <param name="customerNotes">Customer Notes</param>
        /// <param name="includeInMailList">Determines if user account information should be added to the server - specifically with the ESP vendor campaigns.  Not used if a local email server is connected.</param>
        /// <param name="response">Server response</param>
        public void UpdateUser(string webServiceUrl, string previousEmail, string customerName, string customerEmail, string customerPhone, string customerFax,
                               string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity,
                               string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList,
                               out string response)
        {
            this.UpdateUserEx(webServiceUrl, previousEmail, customerName, customerEmail, customerPhone, customerFax,
                              customerMobile, customerCompany, customerAddress1, customerAddress2, customerCity,
                              customerState, customerZip, customerCountry, customerIP, customerNotes, includeInMailList,
                              string.Empty, out response);
        }

        /// <summary>
        /// Same as UpdateUser(...) but with AffiliateID parameter
        /// </summary>
        /// <param name="affiliateID">Optional AffiliateID </param>
        public void UpdateUserEx(string webServiceUrl, string previousEmail, string customerName, string customerEmail, string customerPhone, string customerFax,
                               string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity,
                               string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList,
                               string affiliateID, out string response)
        {
            // Passes privacyConsent false, so these overloads always record no privacy consent.
            this.UpdateUserEx2(webServiceUrl, previousEmail, customerName, customerEmail, customerPhone, customerFax,
                              customerMobile, customerCompany, customerAddress1, customerAddress2, customerCity,
                              customerState, customerZip, customerCountry, customerIP, customerNotes, includeInMailList,
                              affiliateID, false, out response);
        }

        /// <summary>
        /// Same as UpdateUserEx(...) but with privacyConsent parameter
        /// </summary>
        /// <param name="privacyConsent">Tracks customer's privacy consent</param>
        public void UpdateUserEx2(string webServiceUrl, string previousEmail, string customerName, string customerEmail, string customerPhone, string customerFax,
                               string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity,
                               string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList,
                               string affiliateID, bool privacyConsent, out string response)
        {
            // Unlike the add methods, this returns nothing; callers must inspect response to learn
            // the outcome.
            response = string.Empty;

            QlmLicense.CurrentInstance = this;

            this.SetWebServiceUrl(webServiceUrl);

            try
            {
                // The previous email identifies the record on the server and is sent encrypted;
                // the new email is sent as given.
                string previousEmailEncrypted = wsUtils.Encrypt(previousEmail, wsUtils.GetEncryptionKey(), encryptionEncoding);

                if (this.UseFormattedRequest(webServiceUrl))
                {
                    response = GetFormattedSoapResponse(FetchWebServiceUrl(webServiceUrl),
                        previousEmailEncrypted, customerName, customerEmail, customerPhone, customerFax,
                        customerMobile, customerCompany, customerAddress1, customerAddress2, customerCity,
                        customerState, customerZip, customerCountry, customerIP, customerNotes,
                        includeInMailList, affiliateID, privacyConsent);
                }
                else
                {
                    // call web service method
                    LicenseServiceClient3 ws = this.GetServerSoap(webServiceUrl, this.GetSoapExtension(), enableSoapExtension);

                    // Blocks on the reply; a fault comes back as the WebException handled below.
                    response = QlmWebServiceUtils.Receive(() => ws.UpdateUserEx2Async(QlmWebServiceUtils.soapExtension, 
                        previousEmailEncrypted, customerName, customerEmail, customerPhone, customerFax,
                        customerMobile, customerCompany, customerAddress1, customerAddress2, customerCity,
                        customerState, customerZip, customerCountry, customerIP, customerNotes,
                        includeInMailList, affiliateID, privacyConsent)).Result;
                }


            }
            catch (WebException ex)
            {
                response = this.GetSoapError(MethodBase.GetCurrentMethod(), ex, webServiceUrl);
            }
        }
        #endregion
    }


}
