using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text;

namespace QlmLicenseLib
{
    /// <summary>
    /// This class represents a single QLM license that implements the IQlmLicense interface.
    /// </summary>
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region PUBLIC METHODS
        #region LicenseManagement

        public bool IsIllegalComputerEx(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, out string response)
        {
            response = string.Empty;
            var webProxy = SetProxy();
            SetWebServiceUrl(webServiceUrl);
            // The info starts as Illegal so that a reply that fills in nothing keeps that status.
            ILicenseInfo info = LicenseValidationInfo.CreateInstance(QlmLicenseLib.ReturnStatus.Illegal);
            string message = String.Empty;

            bool result;
            try
            {
                // The activation key is always encoded with wsLicenseKeys before it goes to either
                // REST or SOAP, so both transports receive the same form.
                var encActKey = wsUtils.FixKey(activationKey, wsUtils.wsLicenseKeys, encryptionEncoding);
                if (UseRestApi(webServiceUrl))
                {
                    response = IsIllegalComputerExRest(GetEndpointAddress(webServiceUrl), encActKey, computerKey, computerID, computerName, qlmVersion, autoActivate);
                }
                else
                {
                    var ci = CreateDotNetSoapClient(webServiceUrl, clientCredentialType, enableSoapExtension);
                    // .Result blocks the calling thread until the SOAP call finishes, which keeps
                    // this method synchronous.
                    response = QlmWebServiceUtils.Receive(() => ci.CheckIllegalComputerExAsync(QlmWebServiceUtils.soapExtension, encActKey, computerKey, computerID, computerName, qlmVersion, autoActivate)).Message;
                }
            }
            catch (WebException ex)
            {
                // A SOAP fault comes back from Receive as a WebException and is turned into a
                // response here.
                response = HandleRestException(QlmLicenseObject.CreateInstance(), ex, webServiceUrl);
            }

            #region Check Result
            try
            {
                bool success = ParseResultsEx(response, ref info, ref message);
                // The computer counts as illegal unless parsing succeeds and the status is not
                // Error, so an empty or unparsable reply is treated as illegal rather than legal.
                result = !success || info.Status == QlmLicenseLib.ReturnStatus.Error;
            }
            catch
            {
                // A parse that throws is also treated as illegal; the method never throws out of
                // this block.
                result = true;
            }

            #endregion

            return result;
        }

        /// <summary>
        /// Use this synchronous method to determine if this is an illegal or hacked computer.
        /// As soon as an application is put on an unlicensed computer, this method will instruct it to consume one license.
        /// A license is only consumed when an existing SetProducID or IllegalComputer 
        /// function is called with a new unique calling computer in control of a valid activation key and license code.
        /// </summary>
        /// <param name="webServiceUrl">This is the complete URL to the QLM WebServiceApi.</param>
        /// <param name="activationKey">Specifies the activation key that this application is associated with.</param>
        /// <param name="computerKey">Customer defined data. Send in a unique computer key the library uses for fast look-up of unique computer keys.</param>
        /// <param name="computerID">If the client wants to use HardLock, this sets a unique key for the licensed application as the computerID.  
        /// Should be a unique, persistent number, such as is returned by wsUtils.GetUprotectNetHardLock() 
        /// or the return of QlmLicense.ComputerID to set computerID. This string has a 255 character limitation in length.</param>
        /// <param name="computerName">Optionally sets the computer name for easy identification.</param>
        /// <param name="qlmVersion">Used by the product as an indication of compatibility. 
        /// The value is the client DLL version. Set this to Application.ProductVersion unless you have good reason to do otherwise,
        /// and inform your distributors and resellers about what you are doing.</param>
        /// <param name="autoActivate">If set to true, the current product ID will get activated, otherwise the product will be deactivated.</param>
        /// <param name="computerType">The computer type of the caller (Desktop, Laptop or Server)</param>
        /// <param name="response">The response from the server that has a value of 1 (if this is an illegal computer), or -1 (if the product is legal).</param>
        /// <returns></returns>
        public bool IsIllegalComputerEx2(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, EComputerType computerType, out string response)
        {
            response = string.Empty;
            var webProxy = SetProxy();
            SetWebServiceUrl(webServiceUrl);
            ILicenseInfo info = LicenseValidationInfo.CreateInstance(QlmLicenseLib.ReturnStatus.Illegal);
            string message = String.Empty;

            bool result;
            try
            {
                var encActKey = wsUtils.FixKey(activationKey, wsUtils.wsLicenseKeys, encryptionEncoding);
                if (UseRestApi(webServiceUrl))
                {
                    response = IsIllegalComputerEx2Rest(GetEndpointAddress(webServiceUrl), encActKey, computerKey, computerID, computerName, qlmVersion, autoActivate, computerType);
                }
                else
                {
                    var ci = CreateDotNetSoapClient(webServiceUrl, clientCredentialType, enableSoapExtension);
                    response = QlmWebServiceUtils.Receive(() => ci.CheckIllegalComputerEx2Async(QlmWebServiceUtils.soapExtension, encActKey, computerKey, computerID, computerName, qlmVersion, autoActivate, (int)computerType)).Message;
                }
            }
            catch (WebException ex)
            {
                response = HandleRestException(QlmLicenseObject.CreateInstance(), ex, webServiceUrl);
            }

            #region Check Result
            try
            {
                bool success = ParseResultsEx(response, ref info, ref message);
                // Same rule as in IsIllegalComputerEx: anything but a successful parse with a
                // non-Error status counts as illegal.
                result = !success || info.Status == QlmLicenseLib.ReturnStatus.Error;
            }
            catch
            {
                result = true;
            }

            #endregion

            return result;
        }
        /// <summary>
        /// Use this synchronous method to determine if this is an illegal or hacked computer.
        /// As soon as an application is put on an unlicensed computer, this method will instruct it to consume one license.
        /// A license is only consumed when an existing SetProducID or IllegalComputer 
        /// function is called with a new unique calling computer in control of a valid activation key and license code.
        /// </summary>
        /// <param name="webServiceUrl">This is the complete URL to the QLM WebServiceApi.</param>
        /// <param name="activationKey">Specifies the activation key that this application is associated with.</param>
        /// <param name="computerKey">Customer defined data. Send in a unique computer key the library uses for fast look-up of unique computer keys.</param>
        /// <param name="computerID">If the client wants to use HardLock, this sets a unique key for the licensed application as the computerID.  
        /// Should be a unique, persistent number, such as is returned by wsUtils.GetUprotectNetHardLock() 
        /// or the return of QlmLicense.ComputerID to set computerID. This string has a 255 character limitation in length.</param>
        /// <param name="computerName">Optionally sets the computer name for easy identification.</param>
        /// <param name="qlmVersion">Used by the product as an indication of compatibility. 
        /// The value is the client DLL version. Set this to Application.ProductVersion unless you have good reason to do otherwise,
        /// and inform your distributors and resellers about what you are doing.</param>
        /// <param name="autoActivate">If set to true, the current product ID will get activated, otherwise the product will be deactivated.</param>
        /// <param name="computerType">The computer type of the caller (Desktop, Laptop or Server)</param>
        /// <param name="_applicationVersion">The version of the calling application</param>
        /// <param name="response">The response from the server that has a value of 1 (if this is an illegal computer), or -1 (if the product is legal).</param>
        /// <returns></returns>
        public bool IsIllegalComputerEx3(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, EComputerType computerType, string _applicationVersion, out string response)
        {
            response = string.Empty;
            var webProxy = SetProxy();
            SetWebServiceUrl(webServiceUrl);
            ILicenseInfo info = LicenseValidationInfo.CreateInstance(QlmLicenseLib.ReturnStatus.Illegal);
            string message = String.Empty;

            bool result;
            try
            {
                var encActKey = wsUtils.FixKey(activationKey, wsUtils.wsLicenseKeys, encryptionEncoding);
                // A null, empty or whitespace version falls back to the applicationVersion field,
                // so callers may pass an empty string.
                var appVersion = String.IsNullOrWhiteSpace(_applicationVersion) ? applicationVersion : _applicationVersion;
                // EComputerType.None means the type is looked up from this license; any other
                // value is sent as given, cast to int for both transports.
                var type = computerType == EComputerType.None ? WebServiceUtils.GetComputerType(this) : computerType;
                if (UseRestApi(webServiceUrl))
                {
                    response = IsIllegalComputerEx3Rest(GetEndpointAddress(webServiceUrl), encActKey, computerKey, computerID, computerName, qlmVersion, autoActivate, (int)type, appVersion);
                }
                else
                {
                    var ci = CreateDotNetSoapClient(webServiceUrl, clientCredentialType, enableSoapExtension);
                    response = QlmWebServiceUtils.Receive(() => ci.CheckIllegalComputerEx3Async(QlmWebServiceUtils.soapExtension, encActKey, computerKey, computerID, computerName, qlmVersion, autoActivate, (int)type, appVersion)).Message;
                }
            }
            catch (WebException ex)
            {
                response = HandleRestException(QlmLicenseObject.CreateInstance(), ex, webServiceUrl);
            }

            #region Check Result
            try
            {
                bool success = ParseResultsEx(response, ref info, ref message);
                // Same rule as in IsIllegalComputerEx: an empty reply, a failed parse or an Error
                // status all count as illegal.
                result = !success || info.Status == QlmLicenseLib.ReturnStatus.Error;
            }
            catch
            {
                // A parse that throws counts as illegal, so this method only throws from the
                // transport calls above.
                result = true;
            }

            #endregion

            return result;
        }
        #endregion

        #region License Key Database

        /// <summary>
        /// Gets dashboard info for the Activation Key.
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <param name="recentOrders">The number of recent orders to return</param>
        /// <param name="upcomingRenewals">The number of upcoming renewals to return</param>
        /// <returns></returns>
        public ILicenseSettings GetDashboardInfo(string webServiceUrl, int recentOrders, int upcomingRenewals)
        {
            // Passes an empty filter, so no SKU filtering is applied through this overload.
            return GetDashboardInfoEx(webServiceUrl, recentOrders, upcomingRenewals, string.Empty);
        }

        /// <summary>
        /// Gets dashboard info for the Activation Key.
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <param name="recentOrders">The number of recent orders to return</param>
        /// <param name="upcomingRenewals">The number of upcoming renewals to return</param>
        /// <param name="filter">This is the stock keeping unit (SKU) to filter by</param>
        /// <returns></returns>
        public ILicenseSettings GetDashboardInfoEx(string webServiceUrl, int recentOrders, int upcomingRenewals, string filter)
        {
            // Passes an empty affiliate ID down to GetDashboardInfoEx2.
            return GetDashboardInfoEx2(webServiceUrl, recentOrders, upcomingRenewals, filter, string.Empty);
        }

        /// <summary>
        /// Gets dashboard info for the Activation Key.
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <param name="recentOrders">The number of recent orders to return</param>
        /// <param name="upcomingRenewals">The number of upcoming renewals to return</param>
        /// <param name="filter">This is the stock keeping unit (SKU) to filter by</param>
        /// <param name="affiliateID">The Affiliate ID</param>
        /// <returns></returns>
        public ILicenseSettings GetDashboardInfoEx2(string webServiceUrl, int recentOrders, int upcomingRenewals, string filter, string affiliateID)
        {
            var webProxy = SetProxy();
            SetWebServiceUrl(webServiceUrl);

            #region Dashboard License Info
            var responseStr = string.Empty;

            try
            {
                // The filter is encoded with keyEncoder, unlike the activation keys elsewhere in
                // this class, which use wsLicenseKeys.
                var encodedFilter = wsUtils.FixKey(filter, wsUtils.keyEncoder, encryptionEncoding);
                if (UseRestApi(webServiceUrl))
                {
                    responseStr = GetDashboardInfoExRest(GetEndpointAddress(webServiceUrl), encodedFilter, recentOrders, upcomingRenewals, affiliateID);
                }
                else
                {
                    var dotNetSoapClient = CreateDotNetSoapClient(webServiceUrl, clientCredentialType, enableSoapExtension);

                    try
                    {
                        var response = QlmWebServiceUtils.Send(() => dotNetSoapClient.GetDashboardInfoExAsync2(QlmWebServiceUtils.soapExtension, encodedFilter, recentOrders, upcomingRenewals, affiliateID)).Result;
                        responseStr = response.Info;
                        // When the server answers GetDashboardInfoEx with this string-table value,
                        // the call is repeated with GetDashboardInfo and an empty key, which drops
                        // the filter and the affiliate ID; a failure of that retry keeps the first
                        // reply in responseStr.
                        if (responseStr == StringTable.GetString(85288))
                        {
                            try
                            {
                                // The fallback encodes an empty key with wsLicenseKeys, not
                                // keyEncoder as the filter above, so both branches must keep their
                                // own encoder if either is changed.
                                encodedFilter = wsUtils.FixKey(string.Empty, wsUtils.wsLicenseKeys, encryptionEncoding);
                                responseStr = dotNetSoapClient.GetDashboardInfoAsync2(QlmWebServiceUtils.soapExtension, encodedFilter, recentOrders, upcomingRenewals).Result.Info;
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (System.AggregateException ex)
                    {
                        int hr = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
                        // The SOAP call's failure arrives wrapped in an AggregateException because
                        // of .Result; only this one HRESULT falls back to GetDashboardInfo, and
                        // any other HRESULT leaves responseStr empty, which is then parsed as an
                        // empty reply.
                        if (hr == -2146233088)
                        {
                            //we are using the latest DLL to call an old webservice, so use the old call.
                            responseStr = QlmWebServiceUtils.Receive(() => dotNetSoapClient.GetDashboardInfoAsync2(QlmWebServiceUtils.soapExtension, encodedFilter, recentOrders, upcomingRenewals)).Info;
                        }
                    }
                    catch (System.ServiceModel.FaultException<DashboardInfoExRequest>)
                    {
                        try
                        {
                            // This fallback reuses encodedFilter, which here still holds the
                            // filter encoded with keyEncoder; any failure of the retry is
                            // swallowed and leaves responseStr empty.
                            responseStr = dotNetSoapClient.GetDashboardInfoAsync2(QlmWebServiceUtils.soapExtension, encodedFilter, recentOrders, upcomingRenewals).Result.Info;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // A WebException is converted into a reply string, which is then parsed like any
                // other response.
                responseStr = HandleRestException(QlmLicenseObject.CreateInstance(), ex, webServiceUrl);
            }
            #endregion

            #region Decrypt Response
            var message = String.Empty;
            var keyInfo = QlmLicenseObject.CreateInstance();
            // The reply is parsed even when every call failed and responseStr is still empty, so
            // callers always get an instance rather than null.
            keyInfo.TryLoadSettings(responseStr, ref message);
            return keyInfo;
            #endregion
        }

        /// <summary>
        /// Gets license info from the database.
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <param name="activationKey"></param>
        /// <param name="computerKey">An optional key to send back that a client application can use to uniquely identify the computer</param>
        /// <param name="computerID">An optional property a client application can use to assign to a unique hardware device.</param>
        public ILicenseOptions GetDashboardLicenseInfo(string webServiceUrl, string activationKey, string computerKey, string computerID)
        {
            var webProxy = SetProxy();
            SetWebServiceUrl(webServiceUrl);

            #region Dashboard License Info
            string response = string.Empty;
            DashboardLicenseInfo lvInfo = new DashboardLicenseInfo();
            try
            {
                var encActKey = wsUtils.FixKey(activationKey, wsUtils.wsLicenseKeys, encryptionEncoding);
                if (UseRestApi(webServiceUrl))
                {
                    response = GetDashboardLicenseInfoRest(GetEndpointAddress(webServiceUrl), encActKey, computerKey, computerID);
                }
                else
                {
                    var dotNetSoapClient = CreateDotNetSoapClient(webServiceUrl, clientCredentialType, enableSoapExtension);
                    response = dotNetSoapClient.GetDashboardLicenseInfoAsync2(QlmWebServiceUtils.soapExtension, encActKey, computerKey, computerID).Result.LicenseInfo;
                }
            }
            catch (WebException ex)
            {
                response = HandleRestException(QlmLicenseObject.CreateInstance(), ex, webServiceUrl);
                // The status is set to false before parsing, and the error reply from
                // HandleRestException is still parsed afterwards.
                lvInfo.IsActive = false;
            }
            catch (Exception)
            {
                // Any other exception also sets the status to false; response stays empty and is
                // still parsed, so this method never throws from the calls above.
                lvInfo.IsActive = false;
            }
            #endregion

            #region Decrypt Response
            string info = string.Empty;
            lvInfo.ParseXml(response, ref info);

            return lvInfo;
            #endregion
        }

        #endregion

        #region Event Log

        /// <summary>
        /// Logs events to the Software License Manager
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <param name="source">The application source logging the event</param>
        /// <param name="eventID">The event ID of the event to log</param>
        /// <param name="type">The event type being Information, Warning or an Error</param>
        /// <param name="category">The event category</param>
        /// <param name="details">A detailed description of the event being logged</param>
        /// <returns></returns>
        public bool LogEvent(string webServiceUrl, string source, int eventID, QlmEventType type, string category, string details)
        {
            // The result is always true: a WebException is swallowed, and other exceptions
            // propagate instead of turning it false.
            var bReturn = true;

            try
            {
                // Only the source is encoded; category and details are sent as given.
                var encSource = wsUtils.FixKey(source, wsUtils.keyEncoder, encryptionEncoding);
                if (UseRestApi(webServiceUrl))
                {
                    LogEventRest(GetEndpointAddress(webServiceUrl), encSource, eventID, (int)type, category, details);
                }
                else
                {
                    var dotNetSoapClient = CreateDotNetSoapClient(webServiceUrl, clientCredentialType, enableSoapExtension);
                    // The event type is cast straight to LogSeverity, so both enums must keep
                    // matching numeric values.
                    var eventResponse = QlmWebServiceUtils.Receive(() => dotNetSoapClient.RemoteLogEventAsync(QlmWebServiceUtils.soapExtension, encSource, eventID, (LogSeverity)type, category, details));
                }
            }
            catch (WebException)
            {
            }
            return bReturn;
        }
        #endregion

        #region Parse Results

        /// <summary>
        /// Parses a response of the license server into the given license info.
        /// </summary>
        /// <param name="results">The response of the license server</param>
        /// <param name="licenseInfo">The license info to fill</param>
        /// <param name="message">Receives the message of the response</param>
        /// <returns></returns>
        public bool ParseResultsEx(string results, ILicenseInfo licenseInfo, ref string message)
        {
            // Passing the argument by ref only matters to the overload called here; a replacement
            // object it assigns does not reach the caller, who keeps the original instance.
            return ParseResultsEx(results, ref licenseInfo, ref message);
        }

        /// <summary>
        /// Parses a response of the license server into a new license info.
        /// </summary>
        /// <param name="results">The response of the license server</param>
        /// <param name="message">Receives the message of the response</param>
        /// <returns></returns>
        public ILicenseInfo ParseResultsEx2(string results, ref string message)
        {
            // The new info starts as Illegal, so a reply that sets no status leaves it Illegal.
            ILicenseInfo licenseInfo = LicenseValidationInfo.CreateInstance(QlmLicenseLib.ReturnStatus.Illegal);
            // The success flag is dropped; callers see the outcome only through the returned info
            // and message.
            ParseResultsEx(results, ref licenseInfo, ref message);
            return licenseInfo;
        }

        #endregion

        #endregion
    }
}
