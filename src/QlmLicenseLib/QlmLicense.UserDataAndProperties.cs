using System;
using System.Net;
using System.Web;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Net.Sockets;
using System.Linq;
using System.Security.Cryptography;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region ClientServices

        /// <summary>
        /// Stores custom client information in the LicenseKeys table.
        /// </summary>
        /// <param name="webServiceUrl">URL of the web service</param>
        /// <param name="activationKey">License Key</param>
        /// <param name="userData">User Data</param>
        /// <param name="errorMessage">Will hold any error messages encountered during processing.</param>
        /// <returns>True if the information was stored, otherwise false.</returns>
        /// <remarks>
        /// 	<para>Call this method to store client information in the database. For example, if the client is an individual, you could 
        /// call this method passing the user's first and last name as well as e-mail address. This would then store that information in the LicenseKeys database.
        /// <note>The userData field in the LicenseKeys table is limited to 1000 characters.</note>
        /// </para>
        /// </remarks>
        public bool SetUserData(string webServiceUrl, string activationKey, string userData, out string errorMessage)
        {
            // The client is reset and pointed at webServiceUrl before anything is sent, so each
            // call starts from the URL it was given.
            string strXML = string.Empty;
            string encryptedLicenseKey;
            errorMessage = string.Empty; // No errors yet.
            string response;
            QlmWebServiceUtils.XmlResponse objResp;

            ResetClient();
            SetServiceUrl(webServiceUrl);

            try
            {
                // Encrypt the license key. The web server will decrypt the key before it's processed.
                encryptedLicenseKey = wsUtils.EncryptText(activationKey, wsUtils.GetComputerID(), encryptionEncoding);

                // UseSOAPCalls decides the transport from the URL alone. Both branches must leave
                // an XML result in strXML, because the code after the try block parses it the same
                // way.
                if (!wsUtils.UseSOAPCalls(webServiceUrl))
                {
                    strXML = wsUtils.SendAndReceive(wsUtils.GetLicenseAdminUri(webServiceUrl, ActivationKey: encryptedLicenseKey, UserData: userData));
                }
                else
                {
                    SetUserDataRequest objRequest;

                    SetUserDataResponse objResponse;

                    
                    var objWS = wsUtils.CreateWebServiceReference(webServiceUrl, GetSoapClient(), enableSoapExtension);
                    // The SOAP user is taken from wsUtils, so the shared utilities must be set up
                    // before the request is built.
                    objRequest = CreateSetUserDataRequest(SoapUser: wsUtils.SoapUser, ActivationKey: encryptedLicenseKey, UserData: userData);
                    objResponse = objWS.SetUserData(objRequest);
                    strXML = objResponse.UserDataResult;
                }
            }
            catch (WebException wex)
            {
                // The error text from HandleWebError takes the place of the server reply. It then
                // runs through the same parsing, so a network failure comes back as false with a
                // message.
                strXML = HandleWebError(GetLicenseKeyTableRowID(), wex, webServiceUrl);
            }

            // ParseResponseCode fills errorMessage and gives the result. The method returns true
            // only when the parsed response code counts as success.
            objResp = wsUtils.ParseXMLResponse(strXML);
            return wsUtils.ParseResponseCode(objResp.response, ref errorMessage);
        }

        /// <summary>
        /// Stores custom client information in the ActivationLog table.
        /// </summary>
        /// <param name="webServiceUrl">URL of the web service</param>
        /// <param name="activationKey">License Key</param>
        /// <param name="computerID">Computer ID</param>
        /// <param name="userData">User Data</param>
        /// <param name="errorMessage">Will hold any error messages encountered during processing.</param>
        /// <returns>True if the information was stored, otherwise false.</returns>
        /// <remarks>
        ///<para>Call this method to store client information in the database. For example, if the client is an individual, you could 
        /// call this method passing the user's first and last name as well as e-mail address. This would then store that information in the ActivationLog database.
        /// 
        /// The activation log is associated with a specific computer.
        /// 
        /// <note>The userData field in the ActivationLog table is limited to 1000 characters.</note></para>
        /// </remarks>
        public bool SetUserDataInActivationLog(string webServiceUrl, string activationKey, string computerID, string userData, out string errorMessage)
        {
            string strXML = string.Empty;
            string strEncryptedLicenseKey;
            errorMessage = string.Empty; // No errors yet.
            string response;
            QlmWebServiceUtils.XmlResponse objResp;
            // This follows the same order as SetUserData: reset, set the URL, encrypt, send, then
            // parse. Here the target is the activation log row for the given computer.
            ResetClient();
            SetServiceUrl(webServiceUrl);
            try
            {
                // Encrypt the license key. The web server will decrypt the key before it's processed.
                strEncryptedLicenseKey = wsUtils.EncryptText(activationKey, wsUtils.GetComputerID(), encryptionEncoding);
                if (!wsUtils.UseSOAPCalls(webServiceUrl))
                {
                    // The computer ID goes in as ComputerIDForActivationLog, which sends this
                    // request to the activation log and not the LicenseKeys table.
                    strXML = wsUtils.SendAndReceive(wsUtils.GetLicenseAdminUri(webServiceUrl, ActivationKey: strEncryptedLicenseKey, UserData: userData, ComputerIDForActivationLog: computerID));
                }
                else
                {
                    SetUserDataInActivationLogRequest objRequest;
                    SetUserDataInActivationLogResponse objResponse;

                    var objWS = wsUtils.CreateWebServiceReference(webServiceUrl, GetSoapClient(), enableSoapExtension);
                    objRequest = CreateSetUserDataInActivationLogRequest(SoapUser: wsUtils.SoapUser, ActivationKey: strEncryptedLicenseKey, ComputerID: computerID, UserData: userData);
                    objResponse = objWS.SetUserDataInActivationLog(objRequest);
                    strXML = objResponse.ActivationLogResult;
                }
            }
            catch (WebException wex)
            {
                // A web failure becomes the reply text and is parsed like a server response, so it
                // returns false with errorMessage set.
                strXML = HandleWebError(GetLicenseKeyTableRowID(), wex, webServiceUrl);
            }
            objResp = wsUtils.ParseXMLResponse(strXML);
            return wsUtils.ParseResponseCode(objResp.response, ref errorMessage);
        }

        /// <summary>
        /// Retrieves custom client information from the ActivationLog table.
        /// </summary>
        /// <param name="webServiceUrl">URL of the web service</param>
        /// <param name="activationKey">License Key</param>
        /// <param name="computerID">Computer ID</param>
        /// <param name="response">Will hold any error messages encountered during processing. Can also hold the user's stored data if any was stored using <see cref="SetUserData"/></param>
        /// <returns>On success, the stored user data will be returned. The response parameter will also contain the stored data. If no key is found, and empty string ("") will be returned.</returns>
        public string GetUserDataFromActivationLog(string webServiceUrl, string activationKey, string computerID, out string response)
        {
            // userData stays empty unless a first row with a readable field1 comes back. So an
            // empty return covers both "no data stored" and any failure.
            string userData = string.Empty;
            string encryptedLicenseKey;
            string getResponse = string.Empty;
            response = string.Empty;
            ResetClient();
            SetServiceUrl(webServiceUrl);
            try
            {
                encryptedLicenseKey = wsUtils.EncryptText(activationKey, wsUtils.GetComputerID(), encryptionEncoding);
                if (!wsUtils.UseSOAPCalls(webServiceUrl))
                {
                    // SendAndReceive's return value goes into response, while the raw reply is
                    // written through getResponse. Only getResponse is parsed below.
                    response = wsUtils.SendAndReceive(wsUtils.GetLicenseAdminUri(webServiceUrl, ActivationKey: encryptedLicenseKey, ComputerIDForActivationLog: computerID), ref getResponse);
                }
                else
                {
                    UserDataFromActivationLogRequest objRequest;
                    UserDataFromActivationLogResponse objResponse;

                    var objWS = wsUtils.CreateWebServiceReference(webServiceUrl, GetSoapClient(), enableSoapExtension);
                    objRequest = CreateGetUserDataFromActivationLogRequest(SoapUser: wsUtils.SoapUser, ActivationKey: encryptedLicenseKey, ComputerID: computerID);
                    objResponse = objWS.GetUserDataFromActivationLog(objRequest);
                    // On the SOAP path, response takes the UserEmail member and getResponse takes
                    // UserName. Only getResponse is parsed for the user data.
                    response = objResponse.UserEmail;
                    getResponse = objResponse.UserName;
                }
            }
            catch (WebException wex)
            {
                // After a web error, getResponse is still empty, so the parse below finds no rows
                // and the method returns an empty string.
                response = HandleWebError(GetLicenseKeyTableRowID(), wex, webServiceUrl);
            }
            // Only the first row of the first table is used. Any further rows are ignored.
            DataSet ds = wsUtils.ParseXMLUserDataResponse(getResponse);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr;
                dr = ds.Tables[0].Rows[0];
                bool isDataOK = dr != null;
                if (isDataOK)
                {
                    // If the field1 column is missing or cannot be read, the error is swallowed
                    // and userData stays empty.
                    try
                    {
                        userData = Convert.ToString(dr["field1"]);
                    }
                    catch
                    {
                        // Something went wrong.
                    }
                }
            }
            return userData;
        }

        /// <summary>
        /// Retrieves the user data in the license keys table as well as the user's stored product properties. 
        /// </summary>
        /// <param name="webServiceUrl">URL of the web service</param>
        /// <param name="activationKey">License Key</param>
        /// <param name="response">Will hold any error messages encountered during processing. Can also hold the user's stored data if any was stored using <see cref="SetUserData"/></param>
        /// <returns>Returns a string by null terminated brackets of the form value=attribute="value". 
        /// <para>
        /// <example>
        /// For example: <strong><code>"userData=John Doe" "firstAndLastName=John Doe"</code>.</strong>
        /// </example>
        /// The string is a list of name/value pairs separated by null terminated brackets. 
        /// To break the string apart, use the following function:
        /// 
        /// <strong><code>SplitString(source: MyPropertyList, delimiter: ""+Chr(0)+"", trimResults: True) As String()</code></strong>
        /// </para>
        /// </returns>
        public string GetProductProperties(string webServiceUrl, string activationKey, out string response)
        {
            // The return value is the raw property string from the server, not anything held in
            // response. Callers split it themselves, as the remarks describe.
            string userData = string.Empty;
            string encryptedLicenseKey;
            string getResponse = string.Empty;
            response = string.Empty;

            ResetClient();
            SetServiceUrl(webServiceUrl);

            try
            {
                encryptedLicenseKey = wsUtils.EncryptText(activationKey, wsUtils.GetComputerID(), encryptionEncoding);
                if (!wsUtils.UseSOAPCalls(webServiceUrl))
                {
                    // GetUserData: true asks for the stored user data along with the product
                    // properties for this key.
                    response = wsUtils.SendAndReceive(wsUtils.GetLicenseAdminUri(webServiceUrl, ActivationKey: encryptedLicenseKey, GetUserData: true), ref getResponse);
                }
                else
                {
                    GetProductPropertiesRequest objRequest;
                    GetProductPropertiesResponse objResponse;

                    var objWS = wsUtils.CreateWebServiceReference(webServiceUrl, GetSoapClient(), enableSoapExtension);
                    objRequest = CreateGetProductPropertiesRequest(SoapUser: wsUtils.SoapUser, ActivationKey: encryptedLicenseKey);
                    objResponse = objWS.GetProductProperties(objRequest);
                    // On the SOAP path, the properties and the server message come back as
                    // separate members. They go to the return value and to response.
                    getResponse = objResponse.Properties;
                    response = objResponse.Message;
                }
            }
            catch (WebException wex)
            {
                // After a web error, getResponse is still empty. The method returns "" and the
                // error text is in response.
                response = HandleWebError(GetLicenseKeyTableRowID(), wex, webServiceUrl);
            }
            return getResponse;
        }

        #endregion

        #region Generic

        /// <summary>
        /// Sets custom client information in the LicenseKeys table.
        /// </summary>
        /// <param name="webServiceUrl">URL of the web service</param>
        /// <param name="activationKey">License Key</param>
        /// <param name="customProperties">String to store in product properties. No spaces or special characters.</param>
        /// <param name="errorMessage">Will hold any error messages encountered during processing.</param>
        /// <returns>True if the information was stored, otherwise false.</returns>
        /// <remarks>
        /// For example, you can call this method to upgrade a license key to professional level by passing in the string 'Pro' to the customField parameter.
        /// 
        /// <note>Once you have stored a value, you must retrieve that value to check for upgrades. Use the GetProductProperties on the client to retrieve the value. There is no need to call this method again unless the properties field is going to change.</note>
        /// <note>The productProperties field in the LicenseKeys table is limited to 1000 characters.</note>
        /// </remarks>
        public bool SetProductProperties(string webServiceUrl, string activationKey, string customProperties, out string errorMessage)
        {
            string strXML = string.Empty;
            string encryptedLicenseKey;
            errorMessage = string.Empty; // No errors yet.
            string response;
            QlmWebServiceUtils.XmlResponse objResp;
            ResetClient();
            SetServiceUrl(webServiceUrl);
            try
            {
                // Encrypt the license key. The web server will decrypt the key before it's processed.
                encryptedLicenseKey = wsUtils.EncryptText(activationKey, wsUtils.GetComputerID(), encryptionEncoding);
                if (wsUtils.UseSOAPCalls(webServiceUrl) == false)
                {
                    // This is the only call here that names the operation explicitly
                    // ("SetProductProperties") when building the admin URI.
                    strXML = wsUtils.SendAndReceive(wsUtils.GetLicenseAdminUri(webServiceUrl, "SetProductProperties", ActivationKey: encryptedLicenseKey, CustomProperties: customProperties));
                }
                else
                {
                    SetProductPropertiesRequest objRequest;
                    SetProductPropertiesResponse objResponse;

                    var objWS = wsUtils.CreateWebServiceReference(webServiceUrl, GetSoapClient(), enableSoapExtension);
                    objRequest = CreateSetProductPropertiesRequest(SoapUser: wsUtils.SoapUser, ActivationKey: encryptedLicenseKey, CustomProperties: customProperties);
                    objResponse = objWS.SetProductProperties(objRequest);
                    strXML = objResponse.ProductPropertiesResult;
                }
            }
            catch (WebException wex)
            {
                // Web failures flow into the same parse, so the result is false and the reason is
                // in errorMessage.
                strXML = HandleWebError(GetLicenseKeyTableRowID(), wex, webServiceUrl);
            }
            objResp = wsUtils.ParseXMLResponse(strXML);
            return wsUtils.ParseResponseCode(objResp.response, ref errorMessage);
        }

        /// <summary>
        /// Upgrades the product properties of all keys matching a filter.
        /// </summary>
        /// <param name="webServiceUrl">URL of the web service</param>
        /// <param name="filter">Filter used to identify the keys to modify.</param>
        /// <param name="errorMessage">Will hold any error messages encountered during processing.</param>
        /// <returns>True if the keys were modified. Any errors will be recorded in the errorMessage parameter.</returns>
        /// <remarks>
        /// <para>
        /// The filter is made up of name value pairs. The following example would find all keys that have a trialDay
        /// that is greater than 5.
        /// 
        /// searchType="custom" searchMask="brand=Super and trialDay&gt;5" searchProductProperties="true"
        /// 
        /// To upgrade all keys that match this filter, the trialDay should be increased by 15 days. Only the keys that
        /// match the filter will be modified.
        /// 
        /// productPropertiesKey1="brand" productPropertiesKey1Issue="false" productPropertiesKey1Value="Super"
        /// productPropertiesKey2="trialDay" productPropertiesKey2Issue="false" productPropertiesKey2IsValueOffset="true" productPropertiesKey2Value="15"
        /// </para>
        /// </remarks>
        public bool UpgradeProductProperties(string webServiceUrl, string filter, out string errorMessage)
        {
            string strXML = string.Empty;
            string response;
            string encryptedLicenseKey;
            errorMessage = string.Empty; // No errors yet.
            QlmWebServiceUtils.XmlResponse objResp;
            ResetClient();
            SetServiceUrl(webServiceUrl);
            try
            {
                // The filter string, not a license key, is encrypted and sent in the ActivationKey
                // slot. The server reads it as the search and upgrade description shown in the
                // remarks.
                encryptedLicenseKey = wsUtils.EncryptText(filter, wsUtils.GetComputerID(), encryptionEncoding);
                if (!wsUtils.UseSOAPCalls(webServiceUrl))
                {
                    // On the web path, the reply is fetched with SendAndReceive and parsed like
                    // the SOAP XML result.
                    strXML = wsUtils.SendAndReceive(wsUtils.GetLicenseAdminUri(webServiceUrl, ActivationKey: encryptedLicenseKey));
                }
                else
                {
                    UpgradeProductPropertiesRequest objRequest;
                    UpgradeProductPropertiesResponse objResponse;

                    var objWS = wsUtils.CreateWebServiceReference(webServiceUrl, GetSoapClient(), enableSoapExtension);
                    objRequest = CreateUpgradeProductPropertiesRequest(SoapUser: wsUtils.SoapUser, ActivationKey: encryptedLicenseKey);
                    objResponse = objWS.UpgradeProductProperties(objRequest);
                    strXML = objResponse.UpgradeResult;
                }
            }
            catch (WebException wex)
            {
                // A web error turns into reply text, so the call returns false and does not throw.
                strXML = HandleWebError(GetLicenseKeyTableRowID(), wex, webServiceUrl);
            }
            objResp = wsUtils.ParseXMLResponse(strXML);
            return wsUtils.ParseResponseCode(objResp.response, ref errorMessage);
        }

        /// <summary>
        /// Retrieves the latest version of the client application from the product versioning table on the server.
        /// </summary>
        /// <param name="webServiceUrl">URL of the web service</param>
        /// <param name="productID">Unique ID of the product. If Nothing is passed, the ID returned by the product ID property will be used.</param>
        /// <param name="majorVersion">Major version number of the client. If Nothing is passed, the version returned by the major version property of the application will be used.</param>
        /// <param name="minorVersion">Minor version number of client. If Nothing is passed, the version returned by the minor version property of the application will be used.</param>
        /// <param name="downloadUrl">Returns the web address that the updated client can be downloaded from. You would then pass this to a web browser to download the client program from the website.</param>
        /// <param name="notes">Returns a descriptions of any changes applied to the new version of the client program.</param>
        /// <param name="response">Response from the server including any errors encountered while processing this method.</param>
        /// <returns>If successful, will return a version string identifying the latest version available of the client program. For example, if 1.5 is returned, that means the latest version is 1.5. This will then also correlate to the majorVersion and minorVersion output parameter.</returns>
        /// <remarks>
        /// <example>
        /// For example, to upgrade your client to the lastet version:
        /// 
        /// <code language="vb.net">
        ///Dim strNotes As String
        ///Dim strDownload As String
        ///Dim strResponse As String = String.Empty
        ///
        ///Dim objWsiClient As QlmLicense = New QlmLicense()
        ///Dim latestVersion As String
        ///latestVersion = objWsiClient.GetLatestVersion(webServiceUrl, out strNotes, out strResponse, out strDownload)
        ///If latestVersion = String.Empty Then
        ///    MessageBox.Show(strResponse)
        ///Else
        ///    If MessageBox.Show("There is a new version, " &amp; latestVersion &amp; " available of this product." &amp; Environment.NewLine &amp; Environment.NewLine &amp; "Notes:" &amp; Environment.NewLine &amp; strNotes &amp; Environment.NewLine &amp; Environment.NewLine &amp; "Do you want to download from the following site: " &amp; Environment.NewLine &amp; strDownload, "Product upgrade available", MessageBoxButtons.YesNo) = DialogResult.Yes Then
        ///
        ///        Process.Start(strDownload)
        ///        End
        ///    End If
        ///    Return False
        ///End If
        /// </code>
        /// 
        /// </example>
        /// 
        /// </remarks>
        public String GetLatestVersion(string webServiceUrl, int productID, int majorVersion, int minorVersion, out string downloadUrl, out string notes, out string response)
        {
            string strVersion = string.Empty;
            downloadUrl = string.Empty;
            notes = string.Empty;
            response = string.Empty;
            QlmWebServiceUtils.XmlResponse objResp;
            try
            {
                // Everything from here on sits inside a catch-all. Any exception, not just a web
                // error, ends up as text in response, and the method returns an empty version.
                ResetClient();
                SetServiceUrl(webServiceUrl);
                // -1 is how a caller says "not given". The value then comes from the application
                // through qlmResource. For example, passing (-1, 2, -1) keeps major version 2 and
                // takes the product ID and minor version from the application.
                bool blIsProductIDNothing = productID == -1;
                if (blIsProductIDNothing)
                {
                    productID = qlmResource.wsApp_ProductID(this);
                }
                bool blIsMajorVersionNothing = majorVersion == -1;
                if (blIsMajorVersionNothing)
                {
                    majorVersion = qlmResource.wsApp_MajorVersion(this);
                }
                bool blIsMinorVersionNothing = minorVersion == -1;
                if (blIsMinorVersionNothing)
                {
                    minorVersion = qlmResource.wsApp_MinorVersion(this);
                }
                try
                {
                    bool useSoapCalls = wsUtils.UseSOAPCalls(webServiceUrl);
                    if (useSoapCalls == false)
                    {
                        // ProcessRequest may fill strVersion, downloadUrl and notes by ref. If the
                        // later parse does not count as success, those values are left as they
                        // are.
                        response = wsUtils.ProcessRequest(wsUtils.GetLicenseAdminUri(webServiceUrl, ProductID: productID, MajorVersion: majorVersion, MinorVersion: minorVersion), ref strVersion, ref downloadUrl, ref notes);
                    }
                    else
                    {
                        GetLatestVersionResponse objResponse;
                        var objWsProxy = wsUtils.CreateWebServiceReference(webServiceUrl, GetSoapClient(), enableSoapExtension);
                        // The SOAP proxy takes the plain product and version numbers. Nothing in
                        // this method is encrypted.
                        objResponse = objWsProxy.GetLatestVersion(QlmWebServiceUtils.soapExtension, productID, majorVersion, minorVersion);
                        response = objResponse.LatestVersion;
                    }
                }
                catch (WebException wex)
                {
                    response = HandleWebError(GetLicenseKeyTableRowID(), wex, webServiceUrl);
                }
                // parseMessage takes the parse error text, but it is not copied into response.
                // response keeps the raw reply or the error text.
                string parseMessage = string.Empty;
                objResp = wsUtils.ParseXMLResponse(response);
                bool isSuccess = wsUtils.ParseResponseCode(objResp.response, ref parseMessage);
                if (isSuccess == true)
                {
                    // The reply reuses general fields. field1 carries the version string,
                    // statusMessage the notes, and responseCodeInfo the download URL.
                    strVersion = objResp.field1;
                    notes = objResp.statusMessage;
                    downloadUrl = objResp.responseCodeInfo;
                }
            }
            catch (Exception ex)
            {
                // The full exception message, including inner exceptions as the helper's name
                // suggests, goes to response. The outputs that have not been filled stay empty.
                response = qlm_Utils.GetFullExceptionMessage((ex));
            }
            return strVersion;
        }

        /// <summary>
        /// Retrieves the latest eligible version from the product versioning table on the server.
        /// </summary>
        /// <param name="webServiceUrl">URL of the web service</param>
        /// <param name="activationKey">License Key</param>
        /// <param name="computerKey">User ID</param>
        /// <param name="productID">Unique ID of the product. If Nothing is passed, the ID returned by the product ID property will be used.</param>
        /// <param name="majorVersion">Major version number of the client. If Nothing is passed, the version returned by the major version property of the application will be used.</param>
        /// <param name="minorVersion">Minor version number of client. If Nothing is passed, the version returned by the minor version property of the application will be used.</param>
        /// <param name="downloadUrl">Returns the web address that the updated client can be downloaded from. You would then pass this to a web browser to download the client program from the website.</param>
        /// <param name="notes">Returns a descriptions of any changes applied to the new version of the client program.</param>
        /// <param name="response">Response from the server including any errors encountered while processing this method.</param>
        /// <returns>If successful, will return a version string identifying the latest version available of the client program. For example, if 1.5 is returned, that means the latest version is 1.5. This will then also correlate to the majorVersion and minorVersion output parameter.</returns>
        /// <remarks>
        /// 
        /// This method will return the latest version of the product that the client is eligible for using. 
        /// Unlike the GetLatestVersion method, this method will check the activationKey and computerKey properties 
        /// to ensure that the client is only entitled to the version of the product he has purchased. 
        /// 
        /// A version is deemed eligible for an update based on the begin and end date of the version. 
        /// If the activation date is within the range then the key is eligible for the update.
        /// </remarks>
        public String GetLatestEligibleVersion(string webServiceUrl, string activationKey, string computerKey, int productID, int majorVersion, int minorVersion, out string downloadUrl, out string notes, out string response)
        {
            string strVersion = string.Empty;
            downloadUrl = string.Empty;
            notes = string.Empty;
            response = string.Empty;
            QlmWebServiceUtils.XmlResponse objResp;
            try
            {
                ResetClient();
                SetServiceUrl(webServiceUrl);
                // This uses the same -1 rule as GetLatestVersion. Each of productID, majorVersion
                // and minorVersion falls back to the application's value on its own.
                bool blIsProductIDNothing = productID == -1;
                if (blIsProductIDNothing)
                {
                    productID = qlmResource.wsApp_ProductID(this);
                }
                bool blIsMajorVersionNothing = majorVersion == -1;
                if (blIsMajorVersionNothing)
                {
                    majorVersion = qlmResource.wsApp_MajorVersion(this);
                }
                bool blIsMinorVersionNothing = minorVersion == -1;
                if (blIsMinorVersionNothing)
                {
                    minorVersion = qlmResource.wsApp_MinorVersion(this);
                }
                try
                {
                    bool useSoapCalls = wsUtils.UseSOAPCalls(webServiceUrl);
                    if (useSoapCalls == false)
                    {
                        // Unlike the set and get methods above, activationKey and computerKey are
                        // sent here exactly as passed, with no encryption step.
                        response = wsUtils.ProcessRequest(wsUtils.GetLicenseAdminUri(webServiceUrl, ActivationKey: activationKey, ComputerKey: computerKey, ProductID: productID, MajorVersion: majorVersion, MinorVersion: minorVersion), ref strVersion, ref downloadUrl, ref notes);
                    }
                    else
                    {
                        GetLatestEligibleVersionResponse objResponse;
                        var objWsProxy = wsUtils.CreateWebServiceReference(webServiceUrl, GetSoapClient(), enableSoapExtension);
                        // The SOAP call gets the same key, computer key, product and version
                        // values as the web path, in this order.
                        objResponse = objWsProxy.GetLatestEligibleVersion(QlmWebServiceUtils.soapExtension, activationKey, computerKey, productID, majorVersion, minorVersion);
                        response = objResponse.Version;
                    }
                }
                catch (WebException wex)
                {
                    // A web failure becomes reply text. Parsing it does not count as success, so
                    // the version stays empty.
                    response = HandleWebError(GetLicenseKeyTableRowID(), wex, webServiceUrl);
                }
                string parseMessage = string.Empty;
                objResp = wsUtils.ParseXMLResponse(response);
                bool isSuccess = wsUtils.ParseResponseCode(objResp.response, ref parseMessage);
                if (isSuccess == true)
                {
                    // The field mapping is the same as GetLatestVersion: field1 is the version,
                    // statusMessage the notes, responseCodeInfo the download URL.
                    strVersion = objResp.field1;

                    notes = objResp.statusMessage;
                    downloadUrl = objResp.responseCodeInfo;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here. The method returns an empty version and never throws to
                // the caller.
                response = qlm_Utils.GetFullExceptionMessage((ex));
            }
            return strVersion;
        }
        #endregion 
    }
}
