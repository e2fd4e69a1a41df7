/*
 * Fetches customer, order and user-data records from a remote license web service and turns the
 * XML replies into customer objects, raw rows or a string. Each network call first runs
 * ResetClient and then SetServiceUrl. It then encrypts its request with the shared wsUtils and
 * encryptionEncoding. If IsAuthServerAuthenticated is true for the URL, the request goes through
 * an Invoke_ helper; otherwise it goes through a SOAP client. Every reply yields two strings: a
 * status or error text kept in response, and a raw XML payload that ReadXml turns into a DataSet
 * whose first table is read. WebExceptions become an error response string instead of propagating,
 * so an empty payload shows up as a null or empty result.
 */
using System;
using System.Data;
using System.Net;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Retrieves all the customers from the Quick License Manager Web Service.
        /// </summary>
        /// <param name="webServiceUrl">Web address to the Quick License Manager Web Service</param>
        /// <param name="fieldName">Search by Field name</param>
        /// <param name="fieldOperator">Operator - &gt;,&lt;,=,!=,LIKE</param>
        /// <param name="fieldValue">Value in the database to filter search</param>
        /// <returns>
        ///     Returns an array of <see cref="QlmCustomerInfo" /> objects.
        /// </returns>                          
        /// <example>
        ///     <code source="..\Quick_License_Manager_API_Examples\CSharp\GetCustomers.cs"></code>
        ///     <code source="..\Quick_License_Manager_API_Examples\VB.Net\GetCustomers.vb"></code>
        ///     <code source="..\Quick_License_Manager_API_Examples\VBScript\GetCustomers.vbs"></code>
        /// </example>
        public IQlmCustomerInfo[] GetCustomersInfoEx(
            string webServiceUrl,
            string fieldName,
            string fieldOperator,
            string fieldValue)
        {
            // The raw response returned by the remote service
            var response = string.Empty;

            // ci stays null unless the DataSet holds at least one row, so callers get null rather
            // than an empty array when nothing matches.
            var ci = default(IQlmCustomerInfo[]);
            // GetCustomersInfo runs the remote query. Its out response text is captured here but
            // not passed on, so the result depends only on the rows in the returned DataSet.
            var ds = GetCustomersInfo(
                webServiceUrl,
                fieldName,
                fieldOperator,
                fieldValue,
                out response);

            // A null DataSet, a DataSet with no tables, or a first table with zero rows all skip
            // the loop and return null.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                var count = ds.Tables[0].Rows.Count;
                if (count > 0)
                {
                    // The array length equals the row count. A slot stays null when its row throws
                    // before the assignment to ci[index], because the outer catch skips that row.
                    var licensesInfo = new QlmCustomerInfo[count];
                    ci = licensesInfo;
                    var index = 0;
                    // index is incremented after the try/catch for every row, including rows that
                    // fail, so array positions always match row positions.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        try
                        {
                            // AgreedTAC defaults to false when the column is missing or null, or
                            // when its text is not a boolean. For example, DBNull gives "" and "1"
                            // is not a boolean, so bool.Parse throws and the value stays false.
                            var agreedTAC = false;
                            try
                            {
                                agreedTAC = bool.Parse(dr["AgreedTAC"].ToString());
                            }
                            catch
                            {
                            }
                            // EnableNotification follows the same rule as AgreedTAC: false unless
                            // the text parses as "true" or "false".
                            var enableNotification = false;
                            try
                            {
                                enableNotification = bool.Parse(dr["EnableNotification"].ToString());
                            }
                            catch
                            {
                            }
                            // IsNull throws for a column the table lacks, so the surrounding catch
                            // makes Company optional. A missing or null column both leave an empty
                            // string.
                            var company = string.Empty;
                            try
                            {
                                if (!dr.IsNull("Company"))
                                {
                                    company = dr["Company"].ToString();
                                }
                            }
                            catch
                            {
                            }
                            var language = string.Empty;
                            try
                            {
                                if (!dr.IsNull("Language"))
                                {
                                    language = dr["Language"].ToString();
                                }
                            }
                            catch
                            {
                            }
                            // -1 survives only when LCID is missing or null. A non-numeric value
                            // such as "abc" ends up as 0, because int.TryParse overwrites lcid on
                            // failure.
                            var lcid = -1;
                            try
                            {
                                if (!dr.IsNull("LCID"))
                                {
                                    int.TryParse(dr["LCID"].ToString(), out lcid);
                                }
                            }
                            catch
                            {
                            }

                            // The four postal address columns are optional in the same way as
                            // Company: each is empty when absent or null.
                            var postalAddress = string.Empty;
                            try
                            {
                                if (!dr.IsNull("PostalAddress"))
                                {
                                    postalAddress = dr["PostalAddress"].ToString();
                                }
                            }
                            catch
                            {
                            }

                            var postalAddress1 = string.Empty;
                            try
                            {
                                if (!dr.IsNull("PostalAddress1"))
                                {
                                    postalAddress1 = dr["PostalAddress1"].ToString();
                                }
                            }
                            catch
                            {
                            }

                            var postalAddress2 = string.Empty;
                            try
                            {
                                if (!dr.IsNull("PostalAddress2"))
                                {
                                    postalAddress2 = dr["PostalAddress2"].ToString();
                                }
                            }
                            catch
                            {
                            }

                            var postalAddress3 = string.Empty;
                            try
                            {
                                if (!dr.IsNull("PostalAddress3"))
                                {
                                    postalAddress3 = dr["PostalAddress3"].ToString();
                                }
                            }
                            catch
                            {
                            }

                            // The other columns are read without guards. A missing column throws,
                            // the outer catch drops the whole row, and its slot stays null. A
                            // DBNull value becomes an empty string through ToString.
                            var lcInfo = new QlmCustomerInfo(dr["CustomerID"].ToString(),
                                                               dr["CustomerName"].ToString(),
                                                               dr["Address"].ToString(),
                                                               dr["PostCode"].ToString(),
                                                               dr["Suburb"].ToString(),
                                                               dr["Website"].ToString(),
                                                               dr["ContactName"].ToString(),
                                                               dr["ContactEmail"].ToString(),
                                                               dr["ContactMobil"].ToString(),
                                                               dr["ContactPhone"].ToString(),
                                                               dr["ContactFax"].ToString(),
                                                               dr["RegistryUsername"].ToString(),
                                                               dr["RegistryEmail"].ToString(),
                                                               dr["RegistryPassword"].ToString(),
                                                               dr["UnknownColumn1"].ToString(),
                                                               dr["UnknownColumn2"].ToString(),
                                                               agreedTAC,
                                                               enableNotification,
                                                               lcid,
                                                               postalAddress,
                                                               postalAddress1,
                                                               postalAddress2,
                                                               postalAddress3
                                                               );

                            // The entry is stored before Language and Company are set, because the
                            // constructor takes neither. Both go onto the object returned by
                            // GetSettings.
                            ci[index] = lcInfo;
                            ci[index].GetSettings().Language = language;
                            ci[index].GetSettings().Company = company;

                            // try and read optional columns
                            if (!dr.IsNull("CreatedDate")) ci[index].CreatedDate = (DateTime)dr["CreatedDate"];
                            // The date casts share the row's outer try. If CreatedDate, ModifyDate
                            // or DeleteDate is missing or not a DateTime, the later dates are
                            // skipped, but the entry already stored in ci stays in place.
                            if (!dr.IsNull("ModifyDate")) ci[index].ModifyDate = (DateTime)dr["ModifyDate"];
                            if (!dr.IsNull("DeleteDate")) ci[index].DeleteDate = (DateTime)dr["DeleteDate"];
                        }
                        catch
                        {
                        }

                        index++;
                    }
                }
            }

            // The array may mix filled entries with null slots for rows that failed.
            return ci;
        }

        /// <summary>
        ///     Checks license information on remote server.
        /// </summary>
        /// <param name="webServiceUrl">Web address to the Quick License Manager Web Service</param>
        /// <param name="activationKey">Generated activation key.</param>
        /// <returns>IQlmCustomerInfo</returns>
        public IQlmCustomerInfo GetCustomerInfo(string webServiceUrl, string activationKey)
        {
            // response gathers status or error text but is never returned. The result depends only
            // on the XML left in rawResponse.
            var response = string.Empty;
            IQlmCustomerInfo ci = null;
            // The shared client is reset and pointed at this URL before any request is built. The
            // other network methods here use the same order.
            ResetClient();
            SetServiceUrl(webServiceUrl);
            DataSet ds = null;
            // The raw response returned by the remote service
            var rawResponse = string.Empty;

            try
            {
                // Dashes are stripped so "AB-CD" and "ABCD" build the same request. A null key
                // throws here, and the exception reaches the caller because only WebException is
                // caught below.
                activationKey = activationKey.Replace(@"-", "");
                //Encrypt the request
                var encryptedRequest = Encryption.Encrypt(wsUtils, activationKey, Encryption.GetDefaultKey(wsUtils), encryptionEncoding);

                // The operation name is encrypted with the default key. It is used by the
                // authenticated path and by the SOAP fallback, while encryptedRequest is used only
                // by the activation-key SOAP call.
                var method = Encryption.Encrypt(wsUtils, "GetCustomerInfo", Encryption.GetDefaultKey(wsUtils), encryptionEncoding);
                var queryField = "UnknownField";
                // The dash-free key is wrapped in the same delimiter on both sides, and is paired
                // with queryField for the field/value style of lookup.
                var queryValue = "UnknownDelimiter" + activationKey + "UnknownDelimiter";

                // Authenticated servers go through Invoke_GetCustomerInfo with the endpoint URL.
                // All other servers use the SOAP client below.
                if (IsAuthServerAuthenticated(webServiceUrl))
                {
                    response = Invoke_GetCustomerInfo(GetEndpointUrl(webServiceUrl), method, queryField, queryValue, out rawResponse);
                }
                else
                {
                    var client = CreateSoapClient(webServiceUrl, GetSoapExtension(), enableSoapExtension);
                    var request = new CustomerByActivationKeyRequest(QlmWebServiceUtils.soapExtension, encryptedRequest, rawResponse);
                    try
                    {
                        // Send wraps the async call and .Result blocks until it finishes, so
                        // failures arrive as an AggregateException. CustomerEmail fills response
                        // and CustomerName fills rawResponse, which holds the XML parsed below.
                        var result = QlmWebServiceUtils.Send(() => client.GetCustomerInfoFromActivationKeyAsync(request)).Result;
                        response = result.CustomerEmail;
                        rawResponse = result.CustomerName;
                    }
                    catch (AggregateException aggregateException)
                    {
                        // Only an AggregateException with this exact HResult tries the fallback
                        // call. Any other AggregateException is absorbed with rawResponse still
                        // empty, so the method returns null.
                        if (aggregateException.HResult == -2146233088)
                        {
                            try
                            {
                                var fallbackRequest = new CustomerInfoRequest(QlmWebServiceUtils.soapExtension, method, queryField, queryValue, rawResponse);
                                // The fallback asks for the customer through the encrypted
                                // operation name and the field/value query. It calls the async
                                // method directly and blocks on .Result.
                                var fallbackResult = client.GetCustomerInfoAsync(fallbackRequest).Result;
                                response = fallbackResult.CustomerEmail;
                                rawResponse = fallbackResult.CustomerName;
                            }
                            catch (Exception exception)
                            {
                                // If the fallback also fails, response carries the error text and
                                // rawResponse stays empty, so no customer is built.
                                response = CreateExceptionResponse(QlmWebServiceUtils.GetExceptionCode(), exception, webServiceUrl);
                            }
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // Only WebException is turned into an error response here. Other exceptions thrown
                // outside the inner handlers reach the caller.
                response = CreateWebExceptionResponse(QlmWebServiceUtils.GetExceptionCode(), ex, webServiceUrl);
            }

            // The payload is parsed whichever path produced it. The checks below handle a null
            // DataSet or one without rows.
            ds = ReadXml(rawResponse);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                var count = ds.Tables[0].Rows.Count;
                if (count > 0)
                {
                    // Only the first row is used; any further rows are ignored.
                    var dr = ds.Tables[0].Rows[0];
                    // Each optional column is read with the same fallback rules as in
                    // GetCustomersInfoEx.
                    var agreedTAC = false;
                    try
                    {
                        agreedTAC = bool.Parse(dr["AgreedTAC"].ToString());
                    }
                    catch
                    {
                    }
                    var enableNotification = false;
                    try
                    {
                        enableNotification = bool.Parse(dr["EnableNotification"].ToString());
                    }
                    catch
                    {
                    }
                    var company = string.Empty;
                    try
                    {
                        if (!dr.IsNull("Company"))
                        {
                            company = dr["Company"].ToString();
                        }
                    }
                    catch
                    {
                    }
                    // As above, -1 remains only for a missing or null LCID; non-numeric text
                    // yields 0.
                    var lcid = -1;
                    try
                    {
                        if (!dr.IsNull("LCID"))
                        {
                            int.TryParse(dr["LCID"].ToString(), out lcid);
                        }
                    }
                    catch
                    {
                    }
                    var language = string.Empty;
                    try
                    {
                        if (!dr.IsNull("Language"))
                        {
                            language = dr["Language"].ToString();
                        }
                    }
                    catch
                    {
                    }
                    
                    var postalAddress = string.Empty;
                    try
                    {
                        if (!dr.IsNull("PostalAddress"))
                        {
                            postalAddress = dr["PostalAddress"].ToString();
                        }
                    }
                    catch
                    {
                    }

                    var postalAddress1 = string.Empty;
                    try
                    {
                        if (!dr.IsNull("PostalAddress1"))
                        {
                            postalAddress1 = dr["PostalAddress1"].ToString();
                        }
                    }
                    catch
                    {
                    }

                    var postalAddress2 = string.Empty;
                    try
                    {
                        if (!dr.IsNull("PostalAddress2"))
                        {
                            postalAddress2 = dr["PostalAddress2"].ToString();
                        }
                    }
                    catch
                    {
                    }

                    var postalAddress3 = string.Empty;
                    try
                    {
                        if (!dr.IsNull("PostalAddress3"))
                        {
                            postalAddress3 = dr["PostalAddress3"].ToString();
                        }
                    }
                    catch
                    {
                    }

                    // Unlike the loop in GetCustomersInfoEx, there is no catch around this
                    // constructor. A required column missing from the reply throws out of the
                    // method.
                    ci = new QlmCustomerInfo(dr["CustomerID"].ToString(),
                                             dr["CustomerName"].ToString(),
                                             dr["Address"].ToString(),
                                             dr["PostCode"].ToString(),
                                             dr["Suburb"].ToString(),
                                             dr["Website"].ToString(),
                                             dr["ContactName"].ToString(),
                                             dr["ContactEmail"].ToString(),
                                             dr["ContactMobil"].ToString(),
                                             dr["ContactPhone"].ToString(),
                                             dr["ContactFax"].ToString(),
                                             dr["RegistryUsername"].ToString(),
                                             dr["RegistryEmail"].ToString(),
                                             dr["RegistryPassword"].ToString(),
                                             dr["UnknownColumn1"].ToString(),
                                             dr["UnknownColumn2"].ToString(),
                                             agreedTAC,
                                             enableNotification,
                                             lcid,
                                             postalAddress, postalAddress1, postalAddress2, postalAddress3);

                    // Language and Company are not constructor arguments, so they are set
                    // afterwards on the settings object.
                    ci.GetSettings().Language = language;
                    ci.GetSettings().Company = company;

                    // try and read optional columns
                    try
                    {
                        // Each date has its own try, so one missing or mistyped date does not stop
                        // the others from being read.
                        if (!dr.IsNull("CreatedDate"))
                            ci.CreatedDate = (DateTime)dr["CreatedDate"];
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (!dr.IsNull("ModifyDate"))
                            ci.ModifyDate = (DateTime)dr["ModifyDate"];
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (!dr.IsNull("DeleteDate"))
                            ci.DeleteDate = (DateTime)dr["DeleteDate"];
                    }
                    catch
                    {
                    }
                }
            }
            // Returns null when the payload was empty, held no rows, or the remote call failed.
            return ci;
        }


        /// <summary>
        ///     Retrieves the Order information for a single Order on a Quick License Manager Web Service.
        /// </summary>
        /// <param name="webServiceUrl">
        ///     Web address to the Quick License Manager Web Service.
        /// </param>
        /// <param name="orderID">
        ///     The order ID of the license we are retrieving information for.
        /// </param>
        /// <param name="response">
        ///     The communication error or operation result.
        /// </param>
        /// <returns>
        ///     A DataRowCollection containing Order information.        
        /// </returns>
        /// <example>
        ///     <code source="..\Quick_License_Manager_API_Examples\CSharp\GetOrder.cs"></code>
        ///     <code source="..\Quick_License_Manager_API_Examples\VB.Net\GetOrder.vb"></code>
        ///     <code source="..\Quick_License_Manager_API_Examples\VBScript\GetOrder.vbs"></code>
        /// </example>
        public DataRowCollection GetOrder(string webServiceUrl,
            string orderID,
            out string response)
        {
            // response is always assigned, even when the method returns null.
            response = string.Empty;
            var dt = default(DataRowCollection);
            ResetClient();
            SetServiceUrl(webServiceUrl);
            var rawResponse = string.Empty;

            try
            {
                // The order ID is framed by a fixed prefix and suffix. This request is encrypted
                // with GetKey, while the other requests here use GetDefaultKey.
                var request = "UnknownPrefix" + orderID + "UnknownSuffix";
                var data = Encryption.Encrypt(wsUtils, request, Encryption.GetKey(wsUtils), encryptionEncoding);

                if (IsAuthServerAuthenticated(webServiceUrl))
                {
                    // On the authenticated path, Invoke_GetOrder fills both the status text and
                    // the raw XML.
                    response = Invoke_GetOrder(GetEndpointUrl(webServiceUrl), data, out rawResponse);
                }
                else
                {
                    var client = CreateSoapClient(webServiceUrl, GetSoapExtension(), enableSoapExtension);
                    var orderRequest = new GetOrderRequest(data, rawResponse);
                    // Receive wraps the async SOAP call. OrderStatus fills response and
                    // OrderResult fills rawResponse.
                    var result = QlmWebServiceUtils.Receive(() => client.GetOrderAsync(orderRequest));
                    response = result.OrderStatus;
                    rawResponse = result.OrderResult;
                }
            }
            catch (WebException ex)
            {
                // A WebException leaves rawResponse empty and puts the error text in response. The
                // status check below then decides whether anything is returned.
                response = CreateWebExceptionResponse(QlmWebServiceUtils.GetExceptionCode(), ex, webServiceUrl);
            }
            ILicenseInfo licInfo = new LicenseInfo();
            var note = string.Empty;
            // GetLicenseInfo reads the status text. Rows are returned only if it reports success,
            // and the licInfo and note it fills are not used afterwards.
            if (GetLicenseInfo(response, ref licInfo, ref note))
            {
                // Populate the Data Set
                var ds = ReadXml(rawResponse);
                if (ds != null)
                {
                    // Only the first table is read, and it is returned only when it has at least
                    // one row.
                    var count = ds.Tables[0].Rows.Count;
                    if (count > 0)
                    {
                        // The live Rows collection of the parsed table is returned, not a copy.
                        dt = ds.Tables[0].Rows;
                    }
                }
            }

            // null means a failed status check, an unparsed payload or an empty table; response
            // tells which.
            return dt;
        }


        /// <summary>
        ///     Retrieves the user data information for a license.
        /// </summary>
        /// <param name="webServiceUrl">Web address to the Quick License Manager Web Service</param>
        /// <param name="activationKey">Generated activation key.</param>
        /// <param name="response">The communication error or operation result.</param>
        /// <returns>
        ///     The user data stored for the license.
        /// </returns>
        public string GetUserData(
            string webServiceUrl,
            string activationKey,
            out string response)
        {
            response = string.Empty;
            ResetClient();
            SetServiceUrl(webServiceUrl);
            var userData = string.Empty;
            // Dashes are removed first, then the key passes through ResovleActKey before it goes
            // into the request. A null key throws here, before the try block.
            activationKey = activationKey.Replace(@"-", "");
            activationKey = activationKey.ResovleActKey();
            var rawResponse = string.Empty;
            DataSet ds;
            try
            {
                // The key becomes the text of a Request element inside GetUserData. The whole XML
                // string is then encrypted with the default key.
                var requestXml = string.Format("<GetUserData><Request>{0}</Request></GetUserData>",
                                               activationKey);
                //Encrypt the request
                var encryptedRequest = Encryption.Encrypt(wsUtils, requestXml, Encryption.GetDefaultKey(wsUtils), encryptionEncoding);
                if (IsAuthServerAuthenticated(webServiceUrl))
                {
                    // On the authenticated path, Invoke_GetUserData returns the status and sets
                    // the raw XML through its out parameter.
                    response = Invoke_GetUserData(GetEndpointUrl(webServiceUrl), encryptedRequest, out rawResponse);
                }
                else
                {
                    var client = CreateSoapClient(webServiceUrl, GetSoapExtension(), enableSoapExtension);
                    var request = new UserDataRequest(QlmWebServiceUtils.soapExtension, encryptedRequest, rawResponse);
                    // UserEmail fills response and UserName fills rawResponse. The XML in
                    // rawResponse is parsed below.
                    var result = QlmWebServiceUtils.Receive(() => client.GetUserDataAsync(request));
                    response = result.UserEmail;
                    rawResponse = result.UserName;
                }
            }
            catch (WebException ex)
            {
                response = CreateWebExceptionResponse(QlmWebServiceUtils.GetExceptionCode(), ex, webServiceUrl);
            }
            // The payload is parsed even after a WebException. An empty rawResponse falls through
            // the checks and leaves userData empty.
            ds = ReadXml(rawResponse);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                var count = ds.Tables[0].Rows.Count;
                if (count > 0)
                {
                    var dr = ds.Tables[0].Rows[0];
                    // Only the first row is examined, and only when it is non-null.
                    if (dr != null)
                    {
                        try
                        {
                            // The column name comes from QlmRLicense.UserData. A missing column
                            // throws, the catch absorbs it, and userData stays empty.
                            userData = dr[QlmRLicense.UserData].ToString();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            // An empty string means either no data or a failed call. Callers tell these apart by
            // checking response.
            return userData;
        }

    }
}
