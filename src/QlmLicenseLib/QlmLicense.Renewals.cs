namespace QlmLicenseLib;

using System;
using System.Data;
using System.Net;

public partial class QlmLicense : IQlmLicense, IDisposable
{
    #region Web Services Methods

    /// <summary>
    /// Retrieves a license information object representing the latest activation log license based on the specified activation key.
    /// </summary>
    /// <Permissions>Public Access</Permissions>
    /// <param name="webServiceUrl">The URL that is used to communicate with the QLM web services.</param>
    /// <param name="activationKey">A value that represents a valid activation key associated with a user's license.</param>
    /// <param name="computerID">The identifier of the computer or device.</param>
    /// <param name="dataSet">This is an output parameter. It contains the serialized DataSet with the license information.</param>
    /// <param name="response">This is an output parameter. It contains the raw response text or an error message.</param>
    /// <seealso
    /// cref="M:QlmLicenseLib.QlmLicense.GetActivationLogLicenseInfo(string,string,string,out string,out string)">
    /// GetActivationLogLicenseInfo method</seealso>
    public ILicenseInfo GetActivationLogLicenseInfo(string webServiceUrl, string activationKey, string computerID, out string dataSet, out string response)
    {
        ILicenseInfo licenseInfo = null;
        response = string.Empty;
        dataSet = string.Empty;
        // Each call resets the client and points it at the given URL, so one instance can be used
        // against different servers in turn.
        ResetClient();
        SetServiceUrl(webServiceUrl);

        try
        {
            // Both required arguments are checked before any network call; an empty key or ID
            // returns null with a logged, localized message in response.
            if (!activationKey.IsSet())
            {
                response = EventLogMessage(EQlmLocalizeString.LID_Missing_ComputerKey_parameter, null, webServiceUrl);
                return null;
            }

            if (!computerID.IsSet())
            {
                response = EventLogMessage(EQlmLocalizeString.LID_Missing_ComputerID_parameter, null, webServiceUrl);
                return null;
            }

            // The separator is stripped before encryption, so a key entered with or without
            // separators gives the same encrypted value.
            activationKey = activationKey.Replace(ActivationKeySeparator, "");
            string key = wsUtils.Encrypt(activationKey, wsUtils.EncryptionKey, encryptionEncoding);
            // The encrypted path and the plain SOAP client path must fill response and dataSet in
            // the same way, because the parsing below does not know which path Length.
            bool encrypt = IsEncryptionEnabled(webServiceUrl);

            if (encrypt)
            {
                response = CallGetActivationLogLicenseInfo(FormWebServiceUrl(webServiceUrl), key, computerID, ref dataSet);
            }
            else
            {
                LicenseServiceClient3 client = CreateServiceClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                global::GetActivationLogLicenseInfo request = new global::GetActivationLogLicenseInfo(QlmWebServiceUtils.soapExtension, key, computerID, dataSet);
                GetActivationLogLicenseInfoResponse strResult = QlmWebServiceUtils.Receive(() => client.GetActivationLogLicenseInfoAsync(request));
                response = strResult.Status;
                dataSet = strResult.LicenseKey;
            }
        }
        catch (WebException webException)
        {
            // After a web failure dataSet is still empty, and the parsing below runs on it.
            response = EventLogMessage(EQlmLocalizeString.LID_GetActivationLogLicenseInfo_SoapException, webException, webServiceUrl);
        }

        // Only the first table is read, and row 0 is taken as the latest activation-log entry, so
        // the rows must arrive ordered newest first.
        DataSet dataset = DeSerializeDataSet(dataSet);
        if (dataset != null && dataset.Tables.Count > 0 && dataset.Tables[0].Rows.Count > 0)
        {
            int actualActivationLogEntryCount = dataset.Tables[0].Rows.Count;
            const int indexOfLatestActivationLogEntry = 0;
            // This repeats the row-count check above, so this branch always runs when it is
            // reached.
            if (actualActivationLogEntryCount > 0)
            {
                DataRow latestRow = dataset.Tables[0].Rows[indexOfLatestActivationLogEntry];
                licenseInfo = new LicenseInfo();
                ((LicenseInfo)licenseInfo).Initialize(latestRow);
            }
        }

        return licenseInfo;
    }

    /// <summary>
    /// Retrieves the maintenance plan's renewal date
    /// </summary>
    /// <Permissions>Public Access</Permissions>
    /// <param name="webServiceUrl">The URL that is used to communicate with the QLM web services.</param>
    /// <param name="activationKey">A string representing a valid activation key.</param>
    /// <seealso
    /// cref="M:QlmLicenseLib.QlmLicense.GetMaintenancePlanRenewalDate(string,string)">
    /// GetMaintenancePlanRenewalDate method</seealso>
    public DateTime GetMaintenancePlanRenewalDate(string webServiceUrl, string activationKey)
    {
        // DateTime.MinValue is returned when the call fails or returns no date, so callers should
        // treat it as "unknown".
        DateTime moment = DateTime.MinValue;
        ResetClient();
        SetServiceUrl(webServiceUrl);
        string strResult = string.Empty;
        try
        {
            // This lookup encrypts with EncryptionKey, but the set and renew methods use
            // wsUtils.Key; keep the key choice per method when changing these calls.
            string key = wsUtils.Encrypt(activationKey, wsUtils.EncryptionKey, encryptionEncoding);
            if (IsEncryptionEnabled(webServiceUrl))
            {
                CallGetMaintenancePlanRenewalDate(FormWebServiceUrl(webServiceUrl), key, ref moment);
            }
            else
            {
                LicenseServiceClient3 client = CreateServiceClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                global::GetMaintenancePlanRenewalDate request = new global::GetMaintenancePlanRenewalDate(QlmWebServiceUtils.soapExtension, key);
                GetMaintenancePlanRenewalDateResponse queryResult = QlmWebServiceUtils.Receive(() => client.GetMaintenancePlanRenewalDateAsync(request));
                // The renewal message is kept only locally and is not returned; only the date
                // reaches the caller.
                strResult = queryResult.RenewalMessage;
                moment = queryResult.RenewalDate;
            }
        }
        catch (WebException webExcept)
        {
            strResult = EventLogMessage(EQlmLocalizeString.LID_GetMaintenancePlanRenewalDate_SoapException, webExcept, webServiceUrl);
        }
        return moment;
    }

    /// <summary>
    /// Retrieves the maintenance plan's renewal date
    /// </summary>
    /// <Permissions>Public Access</Permissions>
    /// <param name="webServiceUrl">The URL that is used to communicate with the QLM web services.</param>
    /// <param name="computerKey">A string representing a valid computer key.</param>
    /// <seealso
    /// cref="M:QlmLicenseLib.QlmLicense.GetMaintenancePlanRenewalDateByComputerKey(string,string)">
    /// GetMaintenancePlanRenewalDateByComputerKey method</seealso>
    public DateTime GetMaintenancePlanRenewalDateByComputerKey(string webServiceUrl, string computerKey)
    {
        DateTime moment = DateTime.MinValue;
        ResetClient();
        SetServiceUrl(webServiceUrl);
        string strResult;

        try
        {
            // The computer key is encrypted with the same key as the activation-key lookup above.
            string key = wsUtils.Encrypt(computerKey, wsUtils.EncryptionKey, encryptionEncoding);
            if (IsEncryptionEnabled(webServiceUrl))
            {
                CallGetMaintenancePlanRenewalDateByComputerKey(FormWebServiceUrl(webServiceUrl), key, ref moment);
            }
            else
            {
                LicenseServiceClient3 client = CreateServiceClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                GetMaintenancePlanRenewalDateByComputerKeyRequest request = new GetMaintenancePlanRenewalDateByComputerKeyRequest(QlmWebServiceUtils.soapExtension, key);
                GetMaintenancePlanRenewalDateByComputerKeyResponse queryResult = QlmWebServiceUtils.Receive(() => client.GetMaintenancePlanRenewalDateByComputerKeyAsync(request));
                strResult = queryResult.ResponseMessage;
                moment = queryResult.RenewalDate;
            }
        }
        catch (WebException webExcept)
        {
            // A web failure is logged and the method returns DateTime.MinValue.
            strResult = EventLogMessage(EQlmLocalizeString.LID_GetMaintenancePlanRenewalDateByComputerKey_SoapException, webExcept, webServiceUrl);
        }

        return moment;
    }

    /// <summary>
    /// Sets a maintenance plan's renewal date.
    /// </summary>
    /// <param name="webServiceUrl">The URL that is used to communicate with the QLM web services.</param>
    /// <param name="activationKey">A string representing a valid activation key.</param>
    /// <param name="maintenancePlanRenewalDate">A date representing the new expiration date of the maintenance plan</param>
    /// <param name="errorMessage">An error message explaining what happened if false is returned</param>
    /// <seealso
    /// cref="M:QlmLicenseLib.QlmLicense.SetMaintenancePlanRenewalDate(string,string,System.DateTime,out string)">
    /// SetMaintenancePlanRenewalDate method</seealso>
    public bool SetMaintenancePlanRenewalDate(string webServiceUrl, string activationKey, DateTime maintenancePlanRenewalDate, out string errorMessage)
    {
        errorMessage = string.Empty;
        ResetClient();
        SetServiceUrl(webServiceUrl);
        ILicenseInfo licenseInfo;
        bool validated;
        string strResult = string.Empty;

        try
        {
            // This write uses wsUtils.Key, not EncryptionKey.
            string key = wsUtils.Encrypt(activationKey, wsUtils.Key, encryptionEncoding);
            if (IsEncryptionEnabled(webServiceUrl))
            {
                strResult = CallSetMaintenancePlanRenewalDate(FormWebServiceUrl(webServiceUrl), key, maintenancePlanRenewalDate);
            }
            else
            {
                LicenseServiceClient3 client = CreateServiceClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                strResult = QlmWebServiceUtils.Receive(() => client.SetMaintenancePlanRenewalDateDetailedAsync(QlmWebServiceUtils.soapExtension, key, maintenancePlanRenewalDate)).Result;
            }
        }
        catch (WebException webExcept)
        {
            strResult = EventLogMessage(EQlmLocalizeString.LID_SetMaintenancePlanRenewalDate_SoapException, webExcept, webServiceUrl);
        }
        // A new LicenseInfo is passed so ValidateResponse can fill it; success or failure comes
        // only from validating the response text, including a logged error message after a web
        // failure.
        licenseInfo = new LicenseInfo();
        validated = ValidateResponse(strResult, ref licenseInfo, ref errorMessage);
        return validated;
    }

    public bool RenewSubscription(string webServiceUrl, string activationKey, DateTime expiryDate, out string errorMessage)
    {
        // -1 is the quantity passed when no quantity is given, together with non-floating and
        // empty product properties.
        return RenewSubscriptionEx(webServiceUrl, activationKey, expiryDate, -1, false, string.Empty, out errorMessage);
    }

    public bool RenewSubscriptionEx(string webServiceUrl, string activationKey, DateTime expiryDate, int quantity, bool floating, string productProperties, out string errorMessage)
    {
        ILicenseInfo licenseInfo;
        bool validated;
        errorMessage = string.Empty;
        ResetClient();
        SetServiceUrl(webServiceUrl);
        string strResult = string.Empty;
        try
        {
            string key = wsUtils.Encrypt(activationKey, wsUtils.Key, encryptionEncoding);
            if (IsEncryptionEnabled(webServiceUrl))
            {
                // The system part ID is sent with the Ex call only; the fallback below does not
                // send it.
                strResult = CallRenewSubscriptionEx(FormWebServiceUrl(webServiceUrl), key, expiryDate, quantity, floating, productProperties, GetSystemPartId());
            }
            else
            {
                LicenseServiceClient3 client = CreateServiceClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                try
                {
                    strResult = QlmWebServiceUtils.Send(() => client.RenewSubscriptionEx2WithDetailsAsync(QlmWebServiceUtils.soapExtension, key, expiryDate, quantity, floating, productProperties, GetSystemPartId())).Result.Ex2Result;
                }
                catch (AggregateException ae)
                {
                    // 0x80131500 is the HRESULT of a plain System.Exception. Only that code
                    // triggers a retry with the older RenewSubscription operation. Any other
                    // AggregateException is swallowed and leaves strResult empty, which validation
                    // then rejects.
                    const int COR_E_EXCEPTION = unchecked((int) 0x80131500);
                    int hresult = Exceptions.GetHExceptionCode(ae);
                    bool isSimpleException = hresult == COR_E_EXCEPTION;
                    if (isSimpleException)
                    {
                        // The retry reuses the same client and arguments, minus the part ID.
                        strResult = QlmWebServiceUtils.Receive(() => client.RenewSubscriptionExWithDetailsAsync(QlmWebServiceUtils.soapExtension, key, expiryDate, quantity, floating, productProperties)).RenewExResult;
                    }
                }
            }
        }
        catch (WebException webExcept)
        {
            strResult = EventLogMessage(EQlmLocalizeString.LID_RenewSubscriptionEx_SoapException, webExcept, webServiceUrl);
        }

        licenseInfo = new LicenseInfo();
        validated = ValidateResponse(strResult, ref licenseInfo, ref errorMessage);
        return validated;
    }

    /// <summary>
    /// Renews a maintenance plan up to the specified renewal date
    /// </summary>
    /// <Permissions>Public Access</Permissions>
    /// <returns>true if the specified maintenance plan was renewed. false if renewal failed for some reason</returns>
    /// <param name="webServiceUrl">The URL that is used to communicate with the QLM web services.</param>
    /// <param name="activationKey">A string representing a valid activation key.</param>
    /// <param name="renewalDate">The new renewal date of the maintenance plan</param>
    /// <param name="errorMessage">This parameter is an output parameter. An error is returned if there is a problem that prevents this method from executing</param>
    public bool RenewMaintenancePlanEx(string webServiceUrl, string activationKey, DateTime renewalDate, out string errorMessage)
    {
        errorMessage = string.Empty;
        bool encryptionWorks = false;
        string response = string.Empty;
        try
        {
            // The URL is normalized once here, so both branches and the error messages use the
            // formed URL. Unlike the other methods, this one does not call ResetClient or
            // SetServiceUrl; it uses a cached client looked up by guid.
            webServiceUrl = FormWebServiceUrl(webServiceUrl);
            string key = wsUtils.Encrypt(activationKey, wsUtils.Key, encryptionEncoding);
            if (IsEncryptionEnabled(webServiceUrl))
                response = CallRenewMaintenancePlanEx(webServiceUrl, key, renewalDate);
            else
            {
                LicenseServiceClient3 client = GetServiceClient(webServiceUrl, guid);
                response = client.RenewMaintenancePlanEx(QlmWebServiceUtils.soapExtension, key, renewalDate).Result.RenewMaintenancePlanExResult;
            }
            // A null info is passed. The result depends only on whether the response validates.
            ILicenseInfo corruptLicenseInfo = null;
            encryptionWorks = ValidateResponse(response, ref corruptLicenseInfo, ref errorMessage);
        }
        catch (WebException wex)
        {
            errorMessage = EventLogMessage(EQlmLocalizeString.LID_RenewMaintenancePlan_SoapException, wex, webServiceUrl);
        }
        catch (Exception ex)
        {
            errorMessage = MethodFailedMessage(EQlmLocalizeString.LID_RenewMaintenancePlan_SoapException, ex, webServiceUrl);
        }

        // Despite the variable name, this holds the validation result of the renewal response.
        bool renewed = encryptionWorks; return renewed;
    }

    /// <summary> Determines whether the computer is registered as an illegal (blacklisted) computer
    /// 
    /// </summary>
    /// <param name="webServiceUrl">The url to the web service
    /// </param>
    /// <param name="activationKey">the activation key of the license</param>
    /// <param name="computerKey">a computer key representing a license</param>
    /// <param name="computerID">the identifier of the computer</param>
    /// <param name="computerName">the name of the computer</param>
    /// <param name="qlmVersion">the QLM version</param>
    /// <param name="response">the raw response of the web service or an error message</param>
    /// <returns> true if the computer is flagged as illegal or the response could not be validated
    /// 
    /// </returns>
    public bool IsIllegalComputer(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, out string response)
    {
        bool illegal;
        ILicenseInfo corruptLicenseInfo;
        string errorMessage;
        response = string.Empty;
        ResetClient();
        SetServiceUrl(webServiceUrl);

        try
        {
            string key = wsUtils.Encrypt(activationKey, wsUtils.EncryptionKey, this.encryptionEncoding);
            // The computer type is looked up but not sent in either request.
            EComputerType computerType = GetComputerType();
            if (IsEncryptionEnabled(webServiceUrl))
            {
                // Only the activation key is encrypted; computer key, ID, name and version go as
                // given.
                response = CallIsIllegalComputer(FormWebServiceUrl(webServiceUrl), key, computerKey, computerID, computerName, qlmVersion);
            }
            else
            {
                LicenseServiceClient3 client = CreateServiceClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                response = QlmWebServiceUtils.Receive(() => client.CheckIllegalComputerAsync(QlmWebServiceUtils.soapExtension, key, computerKey, computerID, computerName, qlmVersion)).Message;
            }
        }
        catch (WebException wex)
        {
            response = EventLogMessage(EQlmLocalizeString.LID_IsIllegalComputer_SoapException, wex, webServiceUrl);
        }

        // This fails closed. A response that does not validate, including a logged web error or an
        // empty response, reports the computer as illegal.
        corruptLicenseInfo = new LicenseInfo();
        errorMessage = string.Empty;
        bool validated = ValidateResponse(response, ref corruptLicenseInfo, ref errorMessage);
        if (validated)
        {
            // A valid response whose status is Error means the server flagged the computer; any
            // other status means it is not blacklisted.
            if (corruptLicenseInfo.Status == ReturnStatus.Error)
                illegal = true;
            else illegal = false;
        }
        else
        {
            illegal = true;
        }

        return illegal;
    }
    #endregion
}
