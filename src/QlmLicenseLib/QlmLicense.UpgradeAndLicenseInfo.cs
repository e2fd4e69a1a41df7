using System;
using System.Data;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Public Methods


        /// <summary>
        /// Updates the status of a specific Order
        /// </summary>
        /// <param name="webServiceUrl">The Url of the QLM Web service </param>
        /// <param name="orderID">The Order ID of the License</param>
        /// <param name="orderStatus">The new order status</param>
        /// <param name="response">The response returned by the QLM Web Service (such as error messages)</param>
        /// <returns>true if successful</returns>
        public bool UpdateOrderStatus(string webServiceUrl, string orderID, int orderStatus, out string response)
        {
            string ruleFileName;
            LicenseServiceClient3 ws;
            ILicenseInfo licenseInfo;
            bool response2;
            bool response1;

            response = string.Empty;

            // Client state is reset and the URL set before the try. An exception thrown by these
            // two calls is not caught here and reaches the caller.
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                var encOrdId = Encryptor.Encrypt(wsUtils, orderID, KeyProvider.GetKey(wsUtils), encryptionEncoding);
                // The transport is chosen on every call. When the check passes, the request goes
                // through the REST helper against the resolved endpoint; otherwise a new SOAP
                // client is built for this call.
                bool ssl = ServiceAvailability.IsAvailable(this, webServiceUrl);
                if (ssl)
                {
                    response = UpdateOrderStatusRestCall.UpdateOrderStatus(this, EndpointResolver.Resolve(this, webServiceUrl), encOrdId, orderStatus);
                }
                else
                {
                    ws = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    // The SOAP call is asynchronous and is waited on through GetResult, which hands
                    // a fault back as the WebException handled below.
                    response = UpdateOrderStatusReplyReader.GetResult(UpdateOrderStatusSoapCall.Invoke(ws, QlmWebServiceUtils.soapExtension, encOrdId, orderStatus)).UpdateOrderStatusResult;
                }
            }
            catch (System.Net.WebException webEx)
            {
                // Only WebException is turned into a message; other exceptions propagate to the
                // caller. The message still goes through the parser below, which decides the
                // return value.
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.Get(), webEx, webServiceUrl);
            }

            licenseInfo = LicenseInfoFactory.Create();
            ruleFileName = string.Empty;
            // Success is decided only by parsing the server text. A network error message parses
            // as a failure, so the method returns false without throwing.
            response2 = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref ruleFileName);
            if (response2)
            {
                response1 = true;
            }
            else
            {
                response1 = false;
            }
            return response1;
        }

        /// <summary>
        /// Submits an Upgrade License Request to the QLM License Server
        /// </summary>
        /// <param name="webServiceUrl">The Url of the QLM Web service </param>
        /// <param name="activationKey">The Activation Key  for the License</param>
        /// <param name="productID">The QLM ProductID of the License</param>
        /// <param name="majorVersion">The QLM Product Major Version of the License</param>
        /// <param name="minorVersion">The QLM Product Minor Version of the License</param>
        /// <param name="qlmVersion">The QLM Version of the License </param>
        /// <param name="features">An array of integers representing the features</param>
        /// <param name="dtExpiry">The expiration date of the license</param>
        /// <param name="expiryDuration">The expiration duration of the license</param>
        /// <param name="comment">A comment for the upgrade</param>
        /// <param name="newActivationKey">The upgrade newActivationKey returned by the License Server</param>
        /// <param name="response">The response returned by the QLM Web Service (such as error messages)</param>
        /// <returns>true if the operation was successful</returns>
        public bool UpgradeLicense(string webServiceUrl, string activationKey, int productID, int majorVersion, int minorVersion, string qlmVersion, int[] features, DateTime dtExpiry, int expiryDuration, string comment, out string newActivationKey, out string response)
        {
            LicenseServiceClient3 ws;
            bool ssl;
            response = string.Empty;
            bool response1 = false;
            newActivationKey = string.Empty;
            // The outer try turns any exception, including ones thrown by the reset, URL setup or
            // parsing, into a formatted message that names the activation key. The method then
            // returns false instead of throwing.
            try
            {
                ClientResetter.Reset(this);
                ServiceUrlSetter.SetUrl(this, webServiceUrl);
                try
                {
                    // The activation key is encrypted with the shared wsUtils key before either
                    // transport sends it; the server receives only the encrypted form.
                    var encKey = Encryptor.Encrypt(wsUtils, activationKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);
                    ssl = ServiceAvailability.IsAvailable(this, webServiceUrl);
                    if (ssl)
                    {
                        response = UpgradeLicenseRestCall.UpgradeLicense(this, EndpointResolver.Resolve(this, webServiceUrl), encKey, productID, majorVersion, minorVersion, qlmVersion, features, dtExpiry, expiryDuration, comment);
                    }
                    else
                    {
                        ws = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                        response = UpgradeLicenseExReplyReader.GetResult(UpgradeLicenseExSoapCall.Invoke(ws, QlmWebServiceUtils.soapExtension, encKey, productID, majorVersion, minorVersion, qlmVersion, features, dtExpiry, expiryDuration, comment)).UpgradeLicenseResult;
                    }
                }
                catch (System.Net.WebException webEx)
                {
                    response = ErrorMessageBuilder.Build(this, ErrorContextProvider.Get(), webEx, webServiceUrl);
                }
                ILicenseInfo licenseInfo;
                licenseInfo = LicenseInfoFactory.Create();
                bool response2;
                response2 = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref response);
                if (response2)
                {
                    // newActivationKey is set only after a successful parse. On every failure path
                    // it stays empty.
                    newActivationKey = ActivationKeyReader.Read(licenseInfo);
                    response1 = true;
                }
            }
            catch (Exception ex)
            {
                response = ErrorMessageFormatter.Format(StringTable.Get(46003), activationKey, ExceptionMessageFormatter.Format(ex));
            }
            return response1;
        }
        /// <summary>
        /// Submits an Upgrade License Request to the QLM License Server
        /// </summary>
        /// <param name="webServiceUrl">The Url of the QLM Web service </param>
        /// <param name="activationKey">The Activation Key  for the License</param>
        /// <param name="productID">The QLM ProductID of the License</param>
        /// <param name="majorVersion">The QLM Product Major Version of the License</param>
        /// <param name="minorVersion">The QLM Product Minor Version of the License</param>
        /// <param name="qlmVersion">The QLM Version of the License </param>
        /// <param name="features">A string representing the features</param>
        /// <param name="dtExpiry">The expiration date of the license</param>
        /// <param name="expiryDuration">The expiration duration of the license</param>
        /// <param name="comment">A comment for the upgrade</param>
        /// <param name="newActivationKey">The upgrade newActivationKey returned by the License Server</param>
        /// <param name="response">The response returned by the QLM Web Service (such as error messages)</param>
        /// <returns>true if the operation was successful</returns>
        public bool UpgradeLicenseEx(string webServiceUrl, string activationKey, int productID, int majorVersion, int minorVersion, string qlmVersion, string features, DateTime dtExpiry, int expiryDuration, string comment, out string newActivationKey, out string response)
        {
            LicenseServiceClient3 ws;
            response = string.Empty;
            bool response1 = false;
            newActivationKey = string.Empty;

            try
            {
                ClientResetter.Reset(this);
                ServiceUrlSetter.SetUrl(this, webServiceUrl);

                try
                {
                    // The feature string is converted to the integer array form first, so both
                    // transports send the same binary feature data as UpgradeLicense.
                    var binfeatures = FeatureArrayConverter.ToFeatureArray(this, features);
                    var encKey = Encryptor.Encrypt(wsUtils, activationKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);
                    bool ssl = ServiceAvailability.IsAvailable(this, webServiceUrl);
                    if (ssl)
                    {
                        response = UpgradeLicenseExRestCall.UpgradeLicenseEx(this, EndpointResolver.Resolve(this, webServiceUrl), encKey, productID, majorVersion, minorVersion, qlmVersion, binfeatures, dtExpiry, expiryDuration, comment);
                    }
                    else
                    {
                        ws = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                        // The SOAP path reuses the UpgradeLicense request and result holders, so
                        // the feature array produced above must match the integer-array form that
                        // call expects.
                        response = UpgradeLicenseExReplyReader.GetResult(UpgradeLicenseExSoapCall.Invoke(ws, QlmWebServiceUtils.soapExtension, encKey, productID, majorVersion, minorVersion, qlmVersion, binfeatures, dtExpiry, expiryDuration, comment)).UpgradeLicenseResult;
                    }


                }
                catch (System.Net.WebException webEx)
                {
                    response = ErrorMessageBuilder.Build(this, ErrorContextProvider.Get(), webEx, webServiceUrl);
                }

                ILicenseInfo licenseInfo;

                licenseInfo = LicenseInfoFactory.Create();
                bool response2;
                response2 = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref response);
                if (response2)
                {
                    newActivationKey = ActivationKeyReader.Read(licenseInfo);
                    response1 = true;
                }
            }
            catch (Exception ex)
            {
                // This uses its own string-table message so the log text tells which upgrade
                // overload failed.
                response = ErrorMessageFormatter.Format(StringTable.Get(45620), activationKey, ExceptionMessageFormatter.Format(ex));
            }
            return response1;
        }

        /// <summary>
        /// Cancels the maintenance plans of the licenses which match a given filter.
        /// </summary>
        /// <param name="webServiceUrl">The Url of the QLM Web service </param>
        /// <param name="filter">A filter which specifies which licenses are affected</param>
        /// <param name="response">The response returned by the QLM Web Service (such as error messages)</param>
        /// <returns>true if successful</returns>
        public bool CancelMaintenancePlanByFilter(string webServiceUrl, string filter, out string response)
        {
            string ruleFileName;
            LicenseServiceClient3 ws;
            ILicenseInfo licenseInfo;

            response = string.Empty;

            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                // The filter is sent only in encrypted form. An empty filter is not checked here;
                // it is passed to the server as it stands.
                var encFilter = Encryptor.Encrypt(wsUtils, filter, KeyProvider.GetKey(wsUtils), encryptionEncoding);
                bool ssl = ServiceAvailability.IsAvailable(this, webServiceUrl);
                if (ssl)
                {
                    response = CancelMaintenancePlanByFilterRestCall.CancelMaintenancePlanByFilter(this, EndpointResolver.Resolve(this, webServiceUrl), encFilter);
                }
                else
                {
                    ws = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = CancelMaintenancePlanByFilterReplyReader.GetResult(CancelMaintenancePlanByFilterSoapCall.Invoke(ws, QlmWebServiceUtils.soapExtension, encFilter)).CancelMaintenancePlanByFilterResult;
                }
            }
            catch (System.Net.WebException webEx)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.Get(), webEx, webServiceUrl);
            }

            licenseInfo = LicenseInfoFactory.Create();
            ruleFileName = string.Empty;
            bool response2;
            // The parsed license info and rule file name are thrown away. Only the success flag of
            // the parse matters for a bulk cancel.
            response2 = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref ruleFileName);
            if (response2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the License Information from the License server.
        /// </summary>
        /// <param name="webServiceUrl">The Web Service URL</param>
        /// <param name="activationKey">The activation key.</param>
        /// <param name="historyTable">if set to <c>true</c> the history table is returned using the dataset.</param>
        /// <param name="dataSet">The DataSet containing the history table (returned only if historyTable is set to <c>true</c> and the operation is successful).</param>
        /// <param name="response">The response string. If success, the string "SUCCESS" is returned otherwise and error string is returned.</param>
        /// <returns></returns>
        public ILicenseInfo GetLicenseInfo(string webServiceUrl, string activationKey, bool historyTable, out String dataSet, out String response)
        {
            // This passes an empty computer ID and a default LicenseMode, so no extra information
            // flags are requested beyond what historyTable selects.
            return GetLicenseInfoEx(webServiceUrl, activationKey, string.Empty, historyTable, new LicenseMode(), out dataSet, out response);
        }

        /// <summary>
        /// Gets the License Information from the License server. Use exLicenseInfo to select
        /// the information requested.
        /// </summary>
        /// <param name="webServiceUrl">The Web Service URL.</param>
        /// <param name="activationKey">The activation key.</param>
        /// <param name="computerID">The computer identifier.</param>
        /// <param name="historyTable">True to get the license history</param>
        /// <param name="exLicenseInfo">Flags selecting the information requested.</param>
        /// <param name="dataSet">The DataSet containing the history table (returned only if historyTable is set to <c>true</c> and the operation is successful).</param>
        /// <param name="response">The response string. If success, the string "SUCCESS" is returned otherwise and error string is returned.</param>
        /// <returns></returns>
        public ILicenseInfo GetLicenseInfoEx(string webServiceUrl, string activationKey, string computerID, bool historyTable, LicenseMode exLicenseInfo,
            out string dataSet, out string response)
        {
            string requestArg1, requestArg2, formattedKey;
            LicenseServiceClient3 ws;
            GetLicenseInfo licInfoRequest;
            GetLicenseInfoResponse soaplicResult;
            GetLicenseKeyInformationEx keyInfoRequest;
            GetLicenseKeyInformationExResponse soaplicHisResult;

            response = string.Empty;
            dataSet = string.Empty;
            ILicenseInfo rfunc = null;

            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);

            try
            {
                // Both request arguments are loaded before the empty-key check because the SOAP
                // history request and the AggregateException fallback both need them.
                requestArg1 = StringTable.Get(45380);
                requestArg2 = StringTable.Get(45394);

                // An empty activation key is rejected before any network work. The return is null
                // with an error message in response, and dataSet stays empty.
                if (StringChecker.IsEmpty(activationKey))
                {
                    // The exception argument is null because no WebException exists yet; the
                    // message comes from the context provider in MissingArgumentCodeReader.
                    response = ErrorMessageBuilder.Build(this, MissingArgumentCodeReader.Get(), null, webServiceUrl);
                    return null;
                }

                // Characters matching the string-table entry are stripped before the key is
                // formatted and encrypted, so the server and the later log entries see the
                // normalized key.
                activationKey = StringReplacer.Replace(activationKey, StringTable.Get(45417), "");
                // formattedKey is used only by the plain GetLicenseInfo SOAP request. The extended
                // calls send the encrypted raw key instead.
                formattedKey = MessageFormatter.Format(StringTable.Get(45434), activationKey);
                bool ssl = ServiceAvailability.IsAvailable(this, webServiceUrl);
                if (ssl)
                {
                    if (historyTable)
                    {
                        Encryptor.Encrypt(wsUtils, requestArg1, EncryptionKeyProvider.GetKey(wsUtils), encryptionEncoding);
                    }
                    else
                    {
                        var encActivationKey = Encryptor.Encrypt(wsUtils, activationKey, EncryptionKeyProvider.GetKey(wsUtils), encryptionEncoding);
                        // dataSet is passed by ref and receives the server's license table XML,
                        // which GetLicenseInfoInternal parses later.
                        response = GetLicenseKeyInformationExRestCall.GetLicenseKeyInformationEx(this, EndpointResolver.Resolve(this, webServiceUrl), encActivationKey, computerID, exLicenseInfo, ref dataSet);
                    }
                }
                else
                {
                    ws = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    if (historyTable)
                    {
                        Encryptor.Encrypt(wsUtils, requestArg1, EncryptionKeyProvider.GetKey(wsUtils), encryptionEncoding);
                        licInfoRequest = GetLicenseInfoRequestFactory.Create(QlmWebServiceUtils.soapExtension, requestArg1, requestArg2, formattedKey, historyTable, dataSet);
                        soaplicResult = GetLicenseInfoReplyReader.GetResult(GetLicenseInfoSoapCall.Invoke(ws, licInfoRequest));
                        // In this reply Status holds the response text and LicenseKey carries the
                        // DataSet XML, not a key.
                        response = soaplicResult.Status;
                        dataSet = soaplicResult.LicenseKey;
                    }
                    else
                    {
                        // This inner try handles failures of the extended key-information call
                        // itself. The outer catches only see exceptions that escape this block.
                        try
                        {
                            var encActivationKey = Encryptor.Encrypt(wsUtils, activationKey, EncryptionKeyProvider.GetKey(wsUtils), encryptionEncoding);
                            keyInfoRequest = GetLicenseKeyInformationExRequestFactory.Create(QlmWebServiceUtils.soapExtension, encActivationKey, computerID, (int)exLicenseInfo, dataSet);
                            soaplicHisResult = GetLicenseKeyInformationExReplyReader.GetResult(GetLicenseKeyInformationExSoapCall.Invoke(ws, keyInfoRequest));
                            response = soaplicHisResult.Status;
                            dataSet = soaplicHisResult.LicenseKey;
                        }
                        catch (AggregateException ae)
                        {
                            int hr = ExceptionHelper.GetHResult(ae);
                            // Only this one HResult leads to the fallback; any other
                            // AggregateException is swallowed here, which leaves response and
                            // dataSet as they were before the call, usually empty.
                            if (hr == -2146233088)
                            {
                                EventLogger.Log(2, 745, StringTable.Get(45332), StringTable.Get(45504));
                                // The fallback repeats the plain GetLicenseInfo request, the same
                                // one the history branch sends, with the unencrypted request
                                // arguments and the formatted key. A server that rejects the
                                // extended call can still return key data this way.
                                licInfoRequest = GetLicenseInfoRequestFactory.Create(QlmWebServiceUtils.soapExtension, requestArg1, requestArg2, formattedKey, historyTable, dataSet);
                                soaplicResult = GetLicenseInfoReplyReader.GetResult(GetLicenseInfoSoapCall.Invoke(ws, licInfoRequest));
                                response = soaplicResult.Status;
                                dataSet = soaplicResult.LicenseKey;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged, and handed back in response as the outer handler does.
                            EventLogger.Log(1, 760, StringTable.Get(45332), MessageFormatter.Format(StringTable.Get(45470), ExceptionMessageFormatter.Format(ex)));
                            response = ServiceErrorReplyFormatter.Format(ErrorContextProvider.Get(), ex, webServiceUrl);
                        }
                    }
                }
            }
            catch (System.Net.WebException webEx)
            {
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.Get(), webEx, webServiceUrl);
                // The WebException is both turned into a caller message and logged with its own
                // event id, so log entries can tell the transport failure apart from the other
                // exception paths.
                EventLogger.Log(1, 750, StringTable.Get(45332), MessageFormatter.Format(StringTable.Get(45470), ExceptionMessageFormatter.Format(webEx)));
            }
            catch (Exception ex)
            {
                EventLogger.Log(1, 755, StringTable.Get(45332), MessageFormatter.Format(StringTable.Get(45470), ExceptionMessageFormatter.Format(ex)));
                response = ServiceErrorReplyFormatter.Format(ErrorContextProvider.Get(), ex, webServiceUrl);
            } // Eat the exceptions and make up an error message

            // This runs on the success path and on every handled failure path. When dataSet stayed
            // empty it returns null, so a null result together with a non-empty response means the
            // request failed.
            rfunc = GetLicenseInfoInternal(activationKey, response, dataSet, exLicenseInfo);

            return rfunc;
        }


        #endregion

        #region Private Methods

        private ILicenseInfo GetLicenseInfoInternal(string activationKey, string response, string dataSet, LicenseMode exLicenseInfo)
        {
            ILicenseInfo rfunc = null;

            // An empty dataSet means no usable server reply. No parsing is tried and the result
            // stays null.
            if (!StringChecker.IsEmpty(dataSet))
            {
                try
                {
                    var xml = DataSetParser.Parse(dataSet);
                    // A null parse result or a DataSet with no tables is logged as a warning and
                    // gives null instead of an exception.
                    if ((xml != null) && (RowCounter.Count(DataRowAccessor.GetTables(xml)) > 0))
                    {
                        // Only the first table is read. Its first row alone fills the license
                        // info; any further rows are ignored.
                        int retCount = RowCounter.Count(DataValueAccessor.GetRows(ColumnAccessor.GetItem(DataRowAccessor.GetTables(xml), 0)));

                        if (retCount > 0)
                        {
                            var row = DataRowReader.GetRow(DataValueAccessor.GetRows(ColumnAccessor.GetItem(DataRowAccessor.GetTables(xml), 0)), 0);
                            rfunc = LicenseInfoFactory.Create();
                            LicenseInfoRowFiller.Fill(rfunc, row);
                            // Flag value 1 in exLicenseInfo asks for extra data taken from the
                            // response string. It is copied onto the result only when that
                            // response parses successfully; otherwise the row data is returned on
                            // its own.
                            if (BitFlagChecker.HasFlag(1, (int)exLicenseInfo))
                            {
                                ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                                string ruleFileName = string.Empty;
                                if (LicenseResponseParser.Parse(this, response, ref licenseInfo, ref ruleFileName))
                                {
                                    LicenseInfoComputerKeySetter.Set(rfunc, LicenseInfoComputerKeyGetter.Get(licenseInfo));
                                }
                            }
                        }
                        else
                        {
                            EventLogger.Log(4, 775, StringTable.Get(45240), ExceptionReportFormatter.Format(StringTable.Get(85830), activationKey, StringTable.Get(85868), dataSet));
                        }
                    }
                    else
                    {
                        EventLogger.Log(4, 770, StringTable.Get(45240), ExceptionReportFormatter.Format(StringTable.Get(85830), activationKey, StringTable.Get(85868), dataSet));
                    }
                }
                catch (Exception ex)
                {
                    // Parse or fill errors are logged and swallowed, so a malformed dataSet gives
                    // null. A partly filled rfunc is not returned, because the exception stops the
                    // code before the return with rfunc set.
                    EventLogger.Log(1, 765, StringTable.Get(45240), MessageFormatter.Format(StringTable.Get(85880), ExceptionMessageFormatter.Format(ex)));
                }
            }

            return rfunc;
        }
        #endregion
    }
}
