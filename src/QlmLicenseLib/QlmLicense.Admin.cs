using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;

namespace QlmLicenseLib
{
    /// <summary>
    /// The vendor and server administration calls: the names they call the shared online
    /// members of QlmLicense (QlmLicense.Online.cs) by.
    /// </summary>
    public partial class QlmLicense
    {
        /// <summary>
        /// The error reply for a request that failed on the way, named after where it failed.
        /// </summary>
        private string errorMessageHandle(EErrorLocation location, WebException exception, string webServiceUrl)
        {
            // The location is the name of the enum value.
            return HandleWebException(location.ToString(), exception, webServiceUrl);
        }

        #region Client, address and replies (QlmLicense.Organizations)

        private bool CanUseRestApi(string webServiceUrl) => IsExtensionPendingDownload(webServiceUrl);

        private string GetRestApiBaseUrl(string webServiceUrl) => GetEndpointUrl(webServiceUrl);

        private string GetAppSettingsOrDefault() => GetRequestHeader();

        private LicenseServiceClient3 CreateLicenseServicePortClient(string webServiceUrl, string requestHeader, bool useSoapExtension)
            => CreateCallClient(webServiceUrl, requestHeader, useSoapExtension);

        private void PrepareWebService(string webServiceUrl) => SetServiceUrl(webServiceUrl);

        private string LogWebException(MethodBase method, WebException exception, string webServiceUrl)
            => HandleWebException(method.Name, exception, webServiceUrl);

        private bool CheckResponseForError(string response, ref ILicenseInfo licenseInfo, ref string message)
            => ParseResults(response, ref licenseInfo, ref message);

        #endregion

        #region REST requests (QlmLicense.Organizations)

        private string SubmitWebRequestEx3(string endpointUrl, string previousEmail, string companyName, string firstName, string lastName,
            string address1, string address2, string address3, string city, string state, string postalCode, string country,
            string phoneNumber, string phoneExt, string fax, string email, string website, string notes, string reference, string hide)
        {
            // The request keys differ from some parameter names: firstName and lastName are sent
            // as contactFirstName and contactLastName.
            return Rest(endpointUrl, "UpdateUserEx3", new Dictionary<string, object>
            {
                { "previousEmail", previousEmail }, { "companyName", companyName }, { "contactFirstName", firstName }, { "contactLastName", lastName },
                { "address1", address1 }, { "address2", address2 }, { "address3", address3 }, { "city", city }, { "state", state },
                { "postalCode", postalCode }, { "country", country }, { "phoneNumber", phoneNumber }, { "phoneExt", phoneExt }, { "fax", fax },
                { "email", email }, { "website", website }, { "notes", notes }, { "reference", reference }, { "hide", hide }
            });
        }

        private string SubmitOrganizationRequest(string endpointUrl, string operation, IQlmOrganizationInfo organization)
        {
            // Add, update and delete all send the same ten arguments; only the operation name
            // differs.
            return Rest(endpointUrl, operation, new Dictionary<string, object>
            {
                { "orgID", organization.OrganizationID }, { "organization", organization.OrganizationName }, { "name", organization.Name },
                { "email", organization.Email }, { "phone", organization.Phone }, { "address", organization.Address }, { "city", organization.City },
                { "country", organization.Country }, { "url", organization.Url }, { "organizationLoginInfo", organization.OrganizationLoginInfo }
            });
        }

        private string SubmitAddOrganizationRequest(string endpointUrl, IQlmOrganizationInfo organization)
            => SubmitOrganizationRequest(endpointUrl, "AddOrganization", organization);

        private string SubmitUpdateOrganizationRequest(string endpointUrl, IQlmOrganizationInfo organization)
            => SubmitOrganizationRequest(endpointUrl, "UpdateOrganization", organization);

        private string SubmitDeleteOrganizationRequest(string endpointUrl, IQlmOrganizationInfo organization)
            => SubmitOrganizationRequest(endpointUrl, "DeleteOrganization", organization);

        private string SubmitGetOrganizationRequest(string endpointUrl, int orgID, string organizationLoginInfo)
            => Rest(endpointUrl, "GetOrganization", new Dictionary<string, object> { { "orgID", orgID }, { "organizationLoginInfo", organizationLoginInfo } });

        #endregion

        #region Client, address and replies (QlmLicense.UserUpdates)

        private bool IsAllUsersInternal(string webServiceUrl) => IsExtensionPendingDownload(webServiceUrl);

        private string ResolveEndpoint(string webServiceUrl) => GetEndpointUrl(webServiceUrl);

        private string PreferredApi_internal() => GetRequestHeader();

        internal LicenseServiceClient3 CreateServiceClient(string webServiceUrl, string requestHeader, bool useSoapExtension)
            => CreateCallClient(webServiceUrl, requestHeader, useSoapExtension);

        private string ProcessWebException(WebServiceMessageConverter converter, WebException exception, string webServiceUrl)
            => HandleWebException(converter.Location, exception, webServiceUrl);

        private bool ProcessActivationResponse(string response, ref ILicenseInfo licenseInfo, ref string message)
            => ParseResults(response, ref licenseInfo, ref message);

        /// <summary>
        /// The status of an argument as the web service's argument record carries it (text).
        /// </summary>
        private static string ConvertArgumentStatus(string status) => status;

        private string UpdateUserAllUsers(string endpointUrl, string previousEmail, IQlmCustomerInfo customerInfo)
            => Rest(endpointUrl, "UpdateUserEx4", new Dictionary<string, object> { { "previousEmail", previousEmail }, { "customer", customerInfo.ToXml() } });

        private string UpdatePrivacyConsentAllUsers(string endpointUrl, string email, bool consent)
            => Rest(endpointUrl, "UpdatePrivacyConsent", new Dictionary<string, object> { { "email", email }, { "consent", consent } });

        private string DeleteUserAllUsers(string endpointUrl, string email, bool deleteUserAccount)
            => Rest(endpointUrl, "DeleteUserEx", new Dictionary<string, object> { { "email", email }, { "deleteUserAccount", deleteUserAccount } });

        private string IsLicenseKeyValidAllUsers(string endpointUrl, string activationKey)
            => Rest(endpointUrl, "IsLicenseKeyValid", new Dictionary<string, object> { { "activationKey", activationKey } });

        #endregion

        #region Client, address and replies (QlmLicense.CustomerInfo)

        private bool IsAuthServerAuthenticated(string webServiceUrl) => IsExtensionPendingDownload(webServiceUrl);

        private string GetSoapExtension() => GetRequestHeader();

        /// <summary>
        /// The reply carries no licence information (null), only the code and the failure text.
        /// </summary>
        private string CreateExceptionResponse(int code, Exception exception, string webServiceUrl)
            => GenerateResponse(code, null, QlmWebServiceUtils.GetErrorMsg("QlmLicense", WebServiceExceptionType.Exception, exception, webServiceUrl));

        private string CreateWebExceptionResponse(int code, WebException exception, string webServiceUrl)
            => GenerateResponse(code, null, QlmWebServiceUtils.CatchWebException("QlmLicense", exception, webServiceUrl));

        /// <summary>
        /// The data set an XML reply holds; null for an empty or unreadable reply.
        /// </summary>
        private static DataSet ReadXml(string xml)
        {
            // A null or empty reply gives null without an attempt to parse it.
            if (string.IsNullOrEmpty(xml))
                return null;
            try
            {
                DataSet dataSet = new DataSet();
                using (StringReader reader = new StringReader(xml))
                {
                    // Only XmlException, InvalidOperationException and DataException mean "not a
                    // data set". Any other exception from the read reaches the caller.
                    dataSet.ReadXml(reader);
                }
                return dataSet;
            }
            catch (Exception ex) when (ex is XmlException || ex is InvalidOperationException || ex is DataException)
            {
                return null;
            }
        }

        private bool GetLicenseInfo(string response, ref ILicenseInfo licenseInfo, ref string message)
            => ParseResults(response, ref licenseInfo, ref message);

        /// <summary>
        /// The REST requests reply with the result and its data set in one text.
        /// </summary>
        private string Invoke_GetCustomerInfo(string endpointUrl, string method, string queryField, string queryValue, out string rawResponse)
        {
            // The reply is both the return value and the raw response, and the two hold the same
            // text.
            rawResponse = Rest(endpointUrl, "GetCustomerInfo", new Dictionary<string, object> { { "method", method }, { "queryField", queryField }, { "queryValue", queryValue } });
            return rawResponse;
        }

        private string Invoke_GetOrder(string endpointUrl, string request, out string rawResponse)
        {
            rawResponse = Rest(endpointUrl, "GetOrder", new Dictionary<string, object> { { "request", request } });
            return rawResponse;
        }

        private string Invoke_GetUserData(string endpointUrl, string request, out string rawResponse)
        {
            rawResponse = Rest(endpointUrl, "GetUserData", new Dictionary<string, object> { { "request", request } });
            return rawResponse;
        }

        #endregion

        #region Client, address and replies (QlmLicense_SecurityEnhancered, QlmLicense.ParsingAndCompression)

        private bool UseRestService(string webServiceUrl) => IsExtensionPendingDownload(webServiceUrl);

        private string GetRestServiceUrl(string webServiceUrl) => GetEndpointUrl(webServiceUrl);

        /// <summary>
        /// The error code a reply for a request that failed on the way carries.
        /// </summary>
        private int GetErrorContext() => QLM_WEBSERVICENOCONNECTION;

        private string FormatWebException(int code, WebException exception, string webServiceUrl)
            => GenerateResponse(code, null, QlmWebServiceUtils.CatchWebException("QlmLicense", exception, webServiceUrl));

        private bool ProcessWebResponse(string response, ref ILicenseInfo licenseInfo, ref string message)
            => ParseResults(response, ref licenseInfo, ref message);

        private static object XMLParser(string xml) => ReadXml(xml);

        /// <summary>
        /// A data set of at most maxRecords rows of a table (GetDataSetEx2 without distinct or unique fields).
        /// </summary>
        private void GetDataSet(string webServiceUrl, string table, string filter, int maxRecords, ref string dataSet, ref string response)
            => GetDataSetEx2(webServiceUrl, table, filter, maxRecords, string.Empty, string.Empty, ref dataSet, out response);

        private byte[] EncodeFileContent(string content) => encryptionEncoding.GetBytes(content);

        private string GetCustomersEmailsRest(string endpointUrl, string argument, string options, ref string emails)
        {
            // The emails are the whole reply text, including when the reply is an error.
            emails = Rest(endpointUrl, "GetCustomersEmails", new Dictionary<string, object> { { "argument", argument }, { "options", options } });
            return emails;
        }

        private string GetCustomersInfoRest(string endpointUrl, string fieldName, string fieldOperator, string fieldValue, ref string customersInfo)
        {
            // The customers' information is the whole reply text, error replies included.
            customersInfo = Rest(endpointUrl, "GetCustomersInfo", new Dictionary<string, object> { { "fieldName", fieldName }, { "fieldOperator", fieldOperator }, { "fieldValue", fieldValue } });
            return customersInfo;
        }

        /// <summary>
        /// fileData must not be null, since Convert.ToBase64String throws ArgumentNullException on
        /// it. Base64 makes the data about a third larger: 3 bytes become 4 characters, and 10
        /// bytes become 16.
        /// </summary>
        private string PostFileData(string endpointUrl, string data, byte[] fileData)
            => Rest(endpointUrl, "UploadEmailTemplates", new Dictionary<string, object> { { "data", data }, { "fileData", Convert.ToBase64String(fileData) } });

        #endregion

        #region Client, address and replies (QlmLicenseClass)

        /// <summary>
        /// The instance that made the last customer or illegal computer request.
        /// </summary>
        internal static QlmLicense CurrentInstance { get; set; }

        private bool UseFormattedRequest(string webServiceUrl) => IsExtensionPendingDownload(webServiceUrl);

        private string FetchWebServiceUrl(string webServiceUrl) => GetEndpointUrl(webServiceUrl);

        private LicenseServiceClient3 GetServerSoap(string webServiceUrl, string requestHeader, bool useSoapExtension)
            => CreateCallClient(webServiceUrl, requestHeader, useSoapExtension);

        private string GetSoapError(MethodBase method, WebException exception, string webServiceUrl)
            => HandleWebException(method.Name, exception, webServiceUrl);

        private bool ParseServerResponse(string response, ref ILicenseInfo licenseInfo, ref string message)
            => ParseResults(response, ref licenseInfo, ref message);

        private CustomerRecord GetCustomerRecord(IQlmCustomerInfo customerInfo) => BuildCustomerRequest(customerInfo);

        // The product the licence file is requested for: its ID and version.
        private int RequestDatabase() => ProductID;

        private int RequestDatabaseLogin() => MajorVersion;

        private int RequestDatabasePassword() => MinorVersion;

        private string GetFormattedSoapResponse(string endpointUrl, string activationKey, string computerKey, string computerID,
            int productID, int majorVersion, int minorVersion, bool flag1, bool flag2)
        {
            return Rest(endpointUrl, "GetLicenseFile", new Dictionary<string, object>
            {
                { "activationKey", activationKey }, { "computerKey", computerKey }, { "computerID", computerID }, { "productID", productID },
                { "majorVersion", majorVersion }, { "minorVersion", minorVersion }, { "flag1", flag1 }, { "flag2", flag2 }
            });
        }

        /// <summary>
        /// DeleteIllegalComputer calls this outside any handler: a request that fails on the way
        /// gives its error reply, as the SOAP branch's handler does.
        /// </summary>
        private string GetFormattedSoapResponse(string endpointUrl, string id)
        {
            try
            {
                return Rest(endpointUrl, "DeleteIllegalComputer", new Dictionary<string, object> { { "id", id } });
            }
            catch (WebException ex)
            {
                // Only a WebException becomes the error reply, reported as from
                // DeleteIllegalComputer with the endpoint as its address. Other exceptions reach
                // the caller.
                return HandleWebException("DeleteIllegalComputer", ex, endpointUrl);
            }
        }

        private string GetFormattedSoapResponse(string endpointUrl, string activationKey, string computerKey)
            => Rest(endpointUrl, "ResolveIllegalComputer", new Dictionary<string, object> { { "activationKey", activationKey }, { "computerKey", computerKey } });

        private string GetFormattedSoapResponse(string endpointUrl, QlmCustomerInfo customerInfo, bool updateIfExists, bool createUserAccount)
        {
            return Rest(endpointUrl, "AddUserEx3", new Dictionary<string, object>
            {
                { "customer", customerInfo.ToXml() }, { "updateIfExists", updateIfExists }, { "createUserAccount", createUserAccount }
            });
        }

        private string GetFormattedSoapResponse(string endpointUrl, string previousEmail, string name, string email, string phone, string fax,
            string mobile, string company, string address1, string address2, string city, string state, string zip, string country,
            string ip, string notes, bool includeInMailList, string affiliateID, bool privacyConsent)
        {
            return Rest(endpointUrl, "UpdateUserEx2", new Dictionary<string, object>
            {
                { "previousEmail", previousEmail }, { "name", name }, { "email", email }, { "phone", phone }, { "fax", fax },
                { "mobile", mobile }, { "company", company }, { "address1", address1 }, { "address2", address2 }, { "city", city },
                { "state", state }, { "zip", zip }, { "country", country }, { "ip", ip }, { "notes", notes },
                { "includeInMailList", includeInMailList }, { "affiliateID", affiliateID }, { "privacyConsent", privacyConsent }
            });
        }

        #endregion

        #region Client, address and replies (QlmLicense.UserAccounts)

        /// <summary>
        /// The address must be an absolute http(s) URL; otherwise the call is refused before any request.
        /// </summary>
        private static void VerifyWebServiceUrl(string webServiceUrl)
        {
            Uri address;
            if (string.IsNullOrEmpty(webServiceUrl) || !Uri.TryCreate(webServiceUrl, UriKind.Absolute, out address)
                || (address.Scheme != Uri.UriSchemeHttp && address.Scheme != Uri.UriSchemeHttps))
            {
                // The exception message is the refused address itself. A null address gives the
                // default ArgumentException message.
                throw new ArgumentException(webServiceUrl, nameof(webServiceUrl));
            }
        }

        /// <summary>
        /// The plain client (no SOAP extension) of the call.
        /// </summary>
        private QlmWebService getWebService(string webServiceUrl)
            => new QlmWebService(CreateCallClient(webServiceUrl, GetRequestHeader(), false));

        private LicenseServiceClient3 getPremiumWebService(string webServiceUrl, LoginSettings header, bool useSoapExtension)
            => CreateCallClient(webServiceUrl, GetRequestHeader(), useSoapExtension);

        private string GetErrorResponseString(eQlmErrorCodes errorCode, WebException exception, string webServiceUrl)
            => GenerateResponse((int)errorCode, null, QlmWebServiceUtils.CatchWebException("QlmLicense", exception, webServiceUrl));

        /// <summary>
        /// Both outs are set to a new info and an empty message before the parse, so they hold
        /// values even when the reply is rejected.
        /// </summary>
        private bool VerifyLicenseResult(string response, out ILicenseInfo licenseInfo, out string message)
        {
            licenseInfo = new LicenseInfo();
            message = string.Empty;
            return ParseResults(response, ref licenseInfo, ref message);
        }

        #endregion

        #region Client, address and replies (QlmLicense.ParsingAndCompression)

        /// <summary>
        /// This group works through UseSoapRequest, GetWebServiceUrl and GetServiceBinding. The
        /// other groups use IsExtensionPendingDownload, GetEndpointUrl and GetRequestHeader.
        /// </summary>
        private bool UseService1(string webServiceUrl) => UseSoapRequest(webServiceUrl);

        private string GetService1Url(string webServiceUrl) => GetWebServiceUrl(webServiceUrl);

        private string GetServiceKey() => GetServiceBinding();

        private LicenseServiceClient3 CreateLicenseService(string webServiceUrl, string requestHeader, bool useSoapExtension)
            => GetServiceClient(webServiceUrl, requestHeader, useSoapExtension);

        private string GetResultsFromException(int code, WebException exception, string webServiceUrl)
            => FormatWebException(code, exception, webServiceUrl);

        private string Service1MobileAppLogout(string webServiceUrl, string user, string deviceId, string sessionToken)
        {
            // The user goes as "userName".
            return PostSoap(webServiceUrl, "MobileAppLogout", new Dictionary<string, object>
            {
                { "userName", user }, { "deviceId", deviceId }, { "sessionToken", sessionToken }
            });
        }

        /// <summary>
        /// A reply is accepted when it parses as a licence reply that reports no error; the info
        /// then holds what it carries.
        /// </summary>
        private bool VerifyXmlSignature(string results, ref ILicenseInfo licenseInfo, ref string message)
            => ParseResults(results, ref licenseInfo, ref message);

        #endregion

        #region Client, address and replies (QlmLicenseObject)

        private bool UseRestApi(string webServiceUrl) => IsExtensionPendingDownload(webServiceUrl);

        private string GetEndpointAddress(string webServiceUrl) => GetEndpointUrl(webServiceUrl);

        /// <summary>
        /// The header the SOAP client of these calls is created with.
        /// </summary>
        private string clientCredentialType => GetRequestHeader();

        private LicenseServiceClient3 CreateDotNetSoapClient(string webServiceUrl, string requestHeader, bool useSoapExtension)
            => CreateCallClient(webServiceUrl, requestHeader, useSoapExtension);

        /// <summary>
        /// The proxy the settings ask for (none when no proxy server is set).
        /// </summary>
        private IWebProxy SetProxy()
        {
            // There is no proxy (null) when the proxy setting is off or its host is empty, even if
            // a proxy user is set.
            if (!UseProxyServer || string.IsNullOrEmpty(ProxyHost))
                return null;
            WebProxy proxy = new WebProxy(ProxyHost, ProxyPort);
            // Credentials go with the proxy only when a user name is set, and a null password or
            // domain is sent as an empty text.
            if (!string.IsNullOrEmpty(ProxyUser))
                proxy.Credentials = new NetworkCredential(ProxyUser, ProxyPassword ?? string.Empty, ProxyDomain ?? string.Empty);
            return proxy;
        }

        private string HandleRestException(ILicenseSettings record, WebException exception, string webServiceUrl)
            => HandleWebException("QlmLicense", exception, webServiceUrl);

        /// <summary>
        /// Parses a response of the license server into the given license info (ParseResults).
        /// </summary>
        public bool ParseResultsEx(string results, ref ILicenseInfo licenseInfo, ref string message)
            => ParseResults(results, ref licenseInfo, ref message);

        /// <summary>
        /// This is the same request as IsIllegalComputerEx3, under the older operation name and
        /// without the computer type or application version.
        /// </summary>
        private string IsIllegalComputerExRest(string endpointUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate)
            => IsIllegalComputerEx3Rest(endpointUrl, activationKey, computerKey, computerID, computerName, qlmVersion, autoActivate, -1, null, "IsIllegalComputerEx");

        /// <summary>
        /// The enum goes as its integer. An EComputerType whose integer is -1 would be left out,
        /// like an absent type.
        /// </summary>
        private string IsIllegalComputerEx2Rest(string endpointUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, EComputerType computerType)
            => IsIllegalComputerEx3Rest(endpointUrl, activationKey, computerKey, computerID, computerName, qlmVersion, autoActivate, (int)computerType, null, "IsIllegalComputerEx2");

        private string IsIllegalComputerEx3Rest(string endpointUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, int computerType, string applicationVersion, string operation = "IsIllegalComputerEx3")
        {
            // The keys must stay distinct. Dictionary.Add, used for the optional arguments below,
            // throws ArgumentException on a key that is already present.
            Dictionary<string, object> arguments = new Dictionary<string, object>
            {
                { "activationKey", activationKey }, { "computerKey", computerKey }, { "computerID", computerID }, { "computerName", computerName },
                { "qlmVersion", qlmVersion }, { "autoActivate", autoActivate }
            };
            // -1 means no computer type, and the argument is then left out of the request rather
            // than sent as -1. This is how IsIllegalComputerEx gets its shorter list: Ex sends 6
            // arguments, Ex2 sends 7, and Ex3 with an application version sends 8.
            if (computerType != -1)
                arguments.Add("computerType", computerType);
            // A null application version is left out the same way, but an empty string is still
            // sent.
            if (applicationVersion != null)
                arguments.Add("applicationVersion", applicationVersion);
            return Rest(endpointUrl, operation, arguments);
        }

        private string GetDashboardInfoExRest(string endpointUrl, string filter, int recentOrders, int upcomingRenewals, string affiliateID)
        {
            return Rest(endpointUrl, "GetDashboardInfoEx", new Dictionary<string, object>
            {
                { "filter", filter }, { "recentOrders", recentOrders }, { "upcomingRenewals", upcomingRenewals }, { "affiliateID", affiliateID }
            });
        }

        private string GetDashboardLicenseInfoRest(string endpointUrl, string activationKey, string computerKey, string computerID)
        {
            return Rest(endpointUrl, "GetDashboardLicenseInfo", new Dictionary<string, object>
            {
                { "activationKey", activationKey }, { "computerKey", computerKey }, { "computerID", computerID }
            });
        }

        private void LogEventRest(string endpointUrl, string source, int eventID, int type, string category, string details)
        {
            // The reply is discarded; whatever Rest throws reaches the caller.
            Rest(endpointUrl, "LogEventEx", new Dictionary<string, object>
            {
                { "source", source }, { "eventID", eventID }, { "type", type }, { "category", category }, { "details", details }
            });
        }

        #endregion

        #region Client, address and replies (QlmLicense.QueriesAndVendors)

        /// <summary>
        /// A server that is not a SOAP (.asmx) service is called over REST at its endpoint address.
        /// </summary>
        private bool IsDefaultHttpWebSite(string webServiceUrl) => IsExtensionPendingDownload(webServiceUrl);

        /// <summary>
        /// The REST "client" of a call: the endpoint address the requests go to.
        /// </summary>
        private string GetQLMWebServiceClient(string webServiceUrl) => GetEndpointUrl(webServiceUrl);

        private LicenseServiceClient3 GetQlmSoapClient(string webServiceUrl, string requestHeader, bool useSoapExtension)
            => CreateSoapClient(webServiceUrl, requestHeader, useSoapExtension);

        /// <summary>
        /// A fresh licence info to read a reply into.
        /// </summary>
        private ILicenseInfo GetLicenseInfo() => new LicenseInfo();

        private bool RetrieveLicenseFromWebResponse(string response, ref ILicenseInfo licenseInfo, ref string message)
            => ParseResults(response, ref licenseInfo, ref message);

        private string WebExceptionMessage(string location, WebException exception, string webServiceUrl)
            => HandleWebException(location, exception, webServiceUrl);

        /// <summary>
        /// A product reply is a licence reply; when it is accepted, the product it names replaces the values given.
        /// </summary>
        private void GetProductInfoResults(string response, ref int productID, ref int majorVersion, ref int minorVersion, ref string productName)
        {
            ILicenseInfo licenseInfo = new LicenseInfo();
            string message = string.Empty;
            // When the reply is rejected, the four values are left as the caller gave them.
            if (ParseResults(response, ref licenseInfo, ref message))
            {
                // The cast requires ParseResults to leave a LicenseInfo in the reference. Any
                // other ILicenseInfo would throw InvalidCastException here.
                LicenseInfo product = (LicenseInfo)licenseInfo;
                productID = product.ProductID;
                majorVersion = product.MajorVersion;
                minorVersion = product.MinorVersion;
                productName = product.ProductName;
            }
        }

        /// <summary>
        /// True when the reply is accepted; the features it names then replace those of the product.
        /// </summary>
        private bool RetrieveProductInfoFromWebResponse(string response, ref IQlmProductInfo productInfo, ref string message)
        {
            ILicenseInfo licenseInfo = new LicenseInfo();
            // The message holds whatever ParseResults set, including when the reply is rejected.
            if (!ParseResults(response, ref licenseInfo, ref message))
                return false;
            // An empty feature list in the reply leaves the product's features unchanged instead
            // of clearing them. productInfo must not be null when an accepted reply names
            // features.
            if (!string.IsNullOrEmpty(licenseInfo.Features))
                productInfo.Features = licenseInfo.Features;
            return true;
        }

        private string InvokeUpdateOrganizationContacts(string endpointUrl, string organization, int primaryContactID, int secondaryContactID)
        {
            return Rest(endpointUrl, "UpdateOrganizationContacts", new Dictionary<string, object>
            {
                { "organization", organization }, { "primaryContactID", primaryContactID }, { "secondaryContactID", secondaryContactID }
            });
        }

        private string InvokeUploadQueries(string endpointUrl, string queries)
            => Rest(endpointUrl, "UploadQueries", new Dictionary<string, object> { { "queries", queries } });

        private string InvokeDownloadQueriesEx(string endpointUrl, string request, ref DateTime lastUpdate, ref string queries)
        {
            // The queries are the whole reply text. lastUpdate is only sent and is not changed by
            // the reply.
            queries = Rest(endpointUrl, "DownloadQueriesEx", new Dictionary<string, object> { { "request", request }, { "lastUpdate", lastUpdate } });
            return queries;
        }

        private string InvokeDownloadVendors(string endpointUrl, string request, ref DateTime lastUpdate, ref string vendors)
        {
            // The vendors are the whole reply text. lastUpdate is only sent and is not changed by
            // the reply.
            vendors = Rest(endpointUrl, "DownloadVendors", new Dictionary<string, object> { { "request", request }, { "lastUpdate", lastUpdate } });
            return vendors;
        }

        private string InvokeGetProductInfo(string endpointUrl, string vendorProductID)
            => Rest(endpointUrl, "GetProductByVendorProductID", new Dictionary<string, object> { { "vendorProductID", vendorProductID } });

        private string InvokeGetProductInfoEx(string endpointUrl, string productName, int productID, int majorVersion, int minorVersion)
        {
            return Rest(endpointUrl, "GetProductInfo", new Dictionary<string, object>
            {
                { "productName", productName }, { "productID", productID }, { "majorVersion", majorVersion }, { "minorVersion", minorVersion }
            });
        }

        private string InvokeDownloadUserAccounts(string endpointUrl, string request, ref string dataSet)
        {
            // The data set is the reply text as it comes back, without the Base64 step that the
            // compressed requests take.
            dataSet = Rest(endpointUrl, "DownloadUserAccounts", new Dictionary<string, object> { { "request", request } });
            return dataSet;
        }

        private string InvokeGetVendorID(string endpointUrl, string user)
            => Rest(endpointUrl, "GetVendorID", new Dictionary<string, object> { { "user", user } });

        private string InvokeGetActivationKeyFromOrderID(string endpointUrl, string orderID)
            => Rest(endpointUrl, "GetActivationKeyFromOrder", new Dictionary<string, object> { { "orderID", orderID } });

        #endregion

        #region Client, address and replies (QlmLicense.DataSets)

        private void UpdateWebServiceUrl(string webServiceUrl) => SetServiceUrl(webServiceUrl);

        private bool IsWebApiEnabled(string webServiceUrl) => IsExtensionPendingDownload(webServiceUrl);

        /// <summary>
        /// The Web API "client" of a call: the endpoint address the requests go to.
        /// </summary>
        private string GetWebApiClient(string webServiceUrl) => GetEndpointUrl(webServiceUrl);

        private LicenseServiceClient3 GetWebServiceClient(string webServiceUrl, string requestHeader, bool useSoapExtension)
            => CreateCallClient(webServiceUrl, requestHeader, useSoapExtension);

        /// <summary>
        /// Where a failed data set request is reported from.
        /// </summary>
        private string GetErrorPrefix() => "QlmLicense";

        private string GetWebExceptionError(string location, WebException exception, string webServiceUrl)
            => HandleWebException(location, exception, webServiceUrl);

        private bool TryGetLicenseInfo(string response, ref ILicenseInfo licenseInfo, ref string message)
            => ParseResults(response, ref licenseInfo, ref message);

        /// <summary>
        /// The text of a compressed (gzip) data set.
        /// </summary>
        private string ConvertToDataSetString(byte[] compressedDataSet)
        {
            // The bytes must be gzip data whose content is UTF-8 text. A null array throws
            // ArgumentNullException, and bytes that are not gzip throw InvalidDataException;
            // neither is caught here.
            using (MemoryStream compressed = new MemoryStream(compressedDataSet))
            using (GZipStream unzip = new GZipStream(compressed, CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(unzip, Encoding.UTF8))
            {
                // The whole decompressed text is read into memory at once.
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// A compressed data set sent over REST as Base64; a reply that is not Base64 gives none.
        /// </summary>
        private static byte[] ReadCompressedDataSet(string reply)
        {
            try
            {
                // A null or empty reply gives null without an exception, and so does a reply that
                // is not Base64. The callers still return the reply text itself, so an error it
                // holds is not lost.
                return string.IsNullOrEmpty(reply) ? null : Convert.FromBase64String(reply);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private string GetDataSetEx2WebApi(string endpointUrl, string table, string filter, int maxRecords, string distinctFieldValue, string uniqueIDField, ref string dataSet)
        {
            dataSet = Rest(endpointUrl, "GetDataSetEx2", new Dictionary<string, object>
            {
                { "table", table }, { "filter", filter }, { "maxRecords", maxRecords }, { "distinctFieldValue", distinctFieldValue }, { "uniqueIDField", uniqueIDField }
            });
            return dataSet;
        }

        private string GetCompressedDataSetEx2WebApi(string endpointUrl, string table, string filter, int maxRecords, ref byte[] compressedDataSet)
        {
            string reply = Rest(endpointUrl, "GetCompressedDataSetEx", new Dictionary<string, object> { { "table", table }, { "filter", filter }, { "maxRecords", maxRecords } });
            // compressedDataSet is null when the reply is empty or not Base64; the reply text is
            // returned either way.
            compressedDataSet = ReadCompressedDataSet(reply);
            return reply;
        }

        private string GetTableDataForBackupWebApi(string endpointUrl, string table, string filter, int maxRecords, ref byte[] compressedDataSet)
        {
            string reply = Rest(endpointUrl, "GetTableDataForBackup", new Dictionary<string, object> { { "table", table }, { "filter", filter }, { "maxRecords", maxRecords } });
            // As with the compressed data set, a backup reply that is empty or not Base64 leaves
            // the bytes null while its text is still returned.
            compressedDataSet = ReadCompressedDataSet(reply);
            return reply;
        }

        private string CancelMaintenancePlanWebApi(string endpointUrl, string activationKey)
            => Rest(endpointUrl, "CancelMaintenancePlan", new Dictionary<string, object> { { "activationKey", activationKey } });

        private string EnableGenericWebApi(string endpointUrl, string fieldName, string fieldValue, bool enable)
            => Rest(endpointUrl, "EnableGeneric", new Dictionary<string, object> { { "fieldName", fieldName }, { "fieldValue", fieldValue }, { "enable", enable } });

        private string GetActivationLogWebApi(string endpointUrl, string activationKey, ref string dataSet)
        {
            dataSet = Rest(endpointUrl, "GetActivationLog", new Dictionary<string, object> { { "activationKey", activationKey } });
            return dataSet;
        }

        private string GetActivatedSystemsWebApi(string endpointUrl, string activationKey, ref string systems)
        {
            systems = Rest(endpointUrl, "GetActivatedSystems", new Dictionary<string, object> { { "activationKey", activationKey } });
            return systems;
        }

        #endregion

        #region Client, address and replies (QlmLicense.ServerInfo)

        /// <summary>
        /// A server that is not a SOAP (.asmx) service is called directly, over REST.
        /// </summary>
        private bool WebServiceIsAlive(string webServiceUrl) => IsExtensionPendingDownload(webServiceUrl);

        /// <summary>
        /// The direct web service of a call: the endpoint address the requests go to.
        /// </summary>
        private string GetQlmWebService(string webServiceUrl) => GetEndpointUrl(webServiceUrl);

        private LicenseServiceClient3 GetQlmWebServiceClient(string webServiceUrl, string requestHeader, bool useSoapExtension)
            => CreateCallClient(webServiceUrl, requestHeader, useSoapExtension);

        /// <summary>
        /// The info comes from QlmLicenseInfo.Create, not from new LicenseInfo. Both outs are set
        /// before the parse, so they hold values even for a rejected reply.
        /// </summary>
        private bool IsValidResponse(string response, out ILicenseInfo licenseInfo, out string message)
        {
            licenseInfo = QlmLicenseInfo.Create();
            message = string.Empty;
            return ParseResults(response, ref licenseInfo, ref message);
        }

        /// <summary>
        /// The server's versions and update dates, as the elements of the GetServerInfoEx reply name them.
        /// </summary>
        private void FetchServerInfo(string endpointUrl, out string qlmVersion, out string productVersion, out DateTime productLastUpdate, out DateTime affiliatesLastUpdate)
        {
            // The request has no arguments, and all four values come from this one reply.
            string reply = Rest(endpointUrl, "GetServerInfoEx", new Dictionary<string, object>());
            string error;
            // A tag missing from the reply gives the default: an empty text for the two versions
            // and DateTime.MinValue for the two dates. The error text of each read is not used.
            qlmVersion = GetTagValue(reply, "ServerName", string.Empty, out error);
            productVersion = GetTagValue(reply, "Category", string.Empty, out error);
            productLastUpdate = GetTagValue(reply, "StartTime", DateTime.MinValue, out error);
            affiliatesLastUpdate = GetTagValue(reply, "EndTime", DateTime.MinValue, out error);
        }

        /// <summary>
        /// The server information record (DbInfo XML) of the reply; null when the reply is not one.
        /// </summary>
        private DbInfo FetchServerInfoDetails(string endpointUrl)
        {
            string reply = Rest(endpointUrl, "GetServerInfoEx3", new Dictionary<string, object>());
            try
            {
                // If LoadFromXml fails with InvalidOperationException or NullReferenceException,
                // the result is null. Any other exception reaches the caller.
                DbInfo info = new DbInfo();
                info.LoadFromXml(reply);
                return info;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (NullReferenceException)
            {
                return null;
            }
        }

        private void FetchServerMessage(string endpointUrl, string encryptionKey, out string serverMessage)
        {
            string reply = Rest(endpointUrl, "GetServerInfoEx5", new Dictionary<string, object> { { "encryptionKey", encryptionKey } });
            string error;
            // A reply without the ServerMessage tag gives an empty message.
            serverMessage = GetTagValue(reply, "ServerMessage", string.Empty, out error);
        }

        private string SendDataSet(string endpointUrl, string table, byte[] dataSet, bool optionsRecordSent)
        {
            // A null data set is sent as the empty Base64 text "" instead of making
            // Convert.ToBase64String throw.
            return Rest(endpointUrl, "UpdateDataSetEx", new Dictionary<string, object>
            {
                { "table", table }, { "dataSet", Convert.ToBase64String(dataSet ?? new byte[0]) }, { "optionsRecordSent", optionsRecordSent }
            });
        }

        /// <summary>
        /// An encrypted data set file gives its decrypted text; any other text is used as it is.
        /// </summary>
        private string DecryptData(string data)
        {
            string value;
            string error;
            // The data comes back unchanged when decryption fails or gives an empty text, so a
            // data set that is not encrypted passes through as it is.
            return wsUtils.TryDecrypt(data, wsUtils.GetEncryptionKey(), encryptionEncoding, out value, out error) && !string.IsNullOrEmpty(value) ? value : data;
        }

        private byte[] EncodeDataSet(string xml) => encryptionEncoding.GetBytes(xml);

        /// <summary>
        /// Merges the data set of the file into the intermediate document made from it (DataSet.Merge)
        /// and saves the document; a file or document that is not a data set is left as it is.
        /// </summary>
        private static void MergeDataToPreviousDocument(string dataSetFile, string document)
        {
            // A missing file reads as null, and ReadXml gives null for it. A missing document or
            // data set file therefore ends the merge below without anything being written.
            DataSet previous = ReadXml(File.Exists(document) ? File.ReadAllText(document) : null);
            DataSet data = ReadXml(File.Exists(dataSetFile) ? File.ReadAllText(dataSetFile) : null);
            // Nothing is written unless both texts parse as data sets. An unreadable file leaves
            // the document as it was rather than overwriting it.
            if (previous == null || data == null)
                return;
            // The file's rows go into the document's data set: rows that match by primary key take
            // the file's values, and the others are added. The result is then written back over
            // the document.
            previous.Merge(data);
            previous.WriteXml(document);
        }

        /// <summary>
        /// Sends the whole data set file in one request (UpdateDataSet).
        /// </summary>
        private void RegisterDataSetEx2(string webServiceUrl, string dataSetFile, string table, out string response)
        {
            response = string.Empty;
            // The file is read and the table name encrypted before the try. A missing file or an
            // encryption failure therefore propagates instead of becoming an error reply.
            byte[] content = File.ReadAllBytes(dataSetFile);
            // Both branches below send the encrypted table name, never the plain one.
            string encryptedTable = wsUtils.Encrypt(table, wsUtils.GetEncryptionKey(), encryptionEncoding);
            try
            {
                // A server that is not a SOAP (.asmx) service gets the file as Base64 in a REST
                // request. An .asmx server gets the raw bytes through the SOAP client.
                if (WebServiceIsAlive(webServiceUrl))
                {
                    response = Rest(GetQlmWebService(webServiceUrl), "UpdateDataSet", new Dictionary<string, object> { { "table", encryptedTable }, { "dataSet", Convert.ToBase64String(content) } });
                }
                else
                {
                    LicenseServiceClient3 service = GetQlmWebServiceClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    // The call waits on the task's result before the response is set.
                    response = QlmWebServiceUtils.Receive(() => service.UpdateDataSetAsync2(QlmWebServiceUtils.soapExtension, encryptedTable, content)).Result;
                }
            }
            catch (WebException ex)
            {
                // Only a WebException becomes the error reply, and it is reported from
                // "QlmLicense".
                response = HandleWebException("QlmLicense", ex, webServiceUrl);
            }
        }

        #endregion

        #region Settings, client and replies (QlmLicense.FloatingLicenseLocation)

        /// <summary>
        /// The connect timeout of the requests in ms (-1: none set).
        /// </summary>
        private int ConnectTimeoutMS => Timeout;

        /// <summary>
        /// The template of the licence text, with the product name and version as placeholders.
        /// </summary>
        public string LicenseText { get; set; }

        /// <summary>
        /// The template of the licence message, with the product name and version as placeholders.
        /// </summary>
        public string LicenseMessage { get; set; }

        /// <summary>
        /// The version of the application (ApplicationVersion).
        /// </summary>
        internal string ProductVersion => ApplicationVersion;

        private string CommonDataPath => wsUtils.GetSettingsCommonDataDirectoryPath();

        private void ResetWebServiceClient() => ResetClient();

        private void ApplyOptions(string webServiceUrl) => SetServiceUrl(webServiceUrl);

        private string WebSvcAsmxUrl(string webServiceUrl) => GetWebServiceUrl(webServiceUrl);

        /// <summary>
        /// The SOAP client for the product version given.
        /// </summary>
        private LicenseServiceClient3 WebSvcSoapUrl(string webServiceUrl, string productVersion, bool useSoapExtension)
            => CreateCallClient(webServiceUrl, GetRequestHeader(), useSoapExtension);

        private string WebErrorStatus(MethodBase method, WebException exception, string webServiceUrl)
            => HandleWebException(method.Name, exception, webServiceUrl);

        private bool DecryptResponse(string response, ref ILicenseInfo licenseInfo, ref string message)
            => ParseResults(response, ref licenseInfo, ref message);

        /// <summary>
        /// The plain HTTP request of the service (SOAP envelope posted to the address); the reply
        /// is a licence reply that names the location.
        /// </summary>
        private string HttpGetFloatingLicenseLocation(string webServiceUrl, string activationKey, ref string location)
            => PostSoap(webServiceUrl, "GetFloatingLicenseLocation", new Dictionary<string, object> { { "activationKey", activationKey } });

        private string HttpSetFloatingLicenseLocation(string webServiceUrl, string activationKey, string location)
            => PostSoap(webServiceUrl, "SetFloatingLicenseLocation", new Dictionary<string, object> { { "activationKey", activationKey }, { "location", location } });

        /// <summary>
        /// One SOAP request posted to the address (Soap); a refusal of the server or a failure on
        /// the way comes back as the WebException the callers handle.
        /// </summary>
        private string PostSoap(string webServiceUrl, string operation, IDictionary<string, object> arguments)
        {
            try
            {
                // A WebException thrown by Soap does not match the filter below and reaches the
                // caller as it is.
                return Soap(webServiceUrl, operation, arguments);
            }
            catch (Exception ex) when (!(ex is WebException))
            {
                // The chain is walked from the outer exception inwards. The first level that is a
                // FaultException or a WebException decides the result, so a fault found before any
                // WebException makes the failure a protocol error even when a WebException lies
                // deeper.
                for (Exception inner = ex; inner != null; inner = inner.InnerException)
                {
                    if (inner is System.ServiceModel.FaultException)
                    {
                        // A fault the service sent back becomes a ProtocolError WebException with
                        // no response object. Callers that only catch WebException therefore still
                        // turn a server refusal into their error reply. The whole outer exception
                        // stays as the inner exception, for the log.
                        throw new WebException(inner.Message, ex, WebExceptionStatus.ProtocolError, null);
                    }
                    WebException webException = inner as WebException;
                    if (webException != null)
                    {
                        // The status of the inner WebException is kept while the message is the
                        // outer one's. A timeout deep in the chain, for example, still reaches the
                        // caller as a Timeout status.
                        throw new WebException(ex.Message, ex, webException.Status, null);
                    }
                }
                // An exception with no fault or WebException anywhere in its chain is rethrown
                // unchanged, with its stack. The callers' WebException handlers do not turn it
                // into an error reply.
                throw;
            }
        }

        #endregion

        #region Client, address and replies (QlmLicense.Renewals)

        /// <summary>
        /// The separator of the groups of an activation key.
        /// </summary>
        private const string ActivationKeySeparator = "-";

        private bool IsEncryptionEnabled(string webServiceUrl) => IsExtensionPendingDownload(webServiceUrl);

        private string FormWebServiceUrl(string webServiceUrl) => GetEndpointUrl(webServiceUrl);

        /// <summary>
        /// The client of the calls made for this licence (its persistence key).
        /// </summary>
        private LicenseServiceClient3 GetServiceClient(string webServiceUrl, string persistenceKey)
            => GetServiceClient(webServiceUrl, GetServiceBinding(), enableSoapExtension);

        /// <summary>
        /// The identifier of this computer the subscription renewal is sent with.
        /// </summary>
        private string GetSystemPartId() => wsUtils.GetComputerID();

        private static DataSet DeSerializeDataSet(string dataSet) => ReadXml(dataSet);

        private bool ValidateResponse(string response, ref ILicenseInfo licenseInfo, ref string message)
        {
            // A null info is replaced by a new one, so the parse always has a target.
            if (licenseInfo == null)
                licenseInfo = new LicenseInfo();
            return ParseResults(response, ref licenseInfo, ref message);
        }

        /// <summary>
        /// Logs the failure named by the string id and returns it as the error reply of the call.
        /// </summary>
        private string EventLogMessage(EQlmLocalizeString id, WebException exception, string webServiceUrl)
        {
            // Without an exception, the message is the name of the string id and the reply carries
            // the missing-argument code. With one, the message is the WebException text and the
            // reply carries the no-connection code.
            string message = exception == null ? id.ToString() : QlmWebServiceUtils.CatchWebException(id.ToString(), exception, webServiceUrl);
            // The failure is logged before the reply is built, so it is logged even when the
            // caller drops the reply.
            EventLogger.Log(1, (int)id, "QlmLicense", message);
            return GenerateResponse(exception == null ? (int)EServerErrorCode.License_MissingArgument : QLM_WEBSERVICENOCONNECTION, null, message);
        }

        private string MethodFailedMessage(EQlmLocalizeString id, Exception exception, string webServiceUrl)
        {
            // Unlike EventLogMessage, this returns the message text itself rather than a reply
            // built with GenerateResponse.
            string message = QlmWebServiceUtils.GetErrorMsg(id.ToString(), WebServiceExceptionType.Exception, exception, webServiceUrl);
            EventLogger.Log(1, (int)id, "QlmLicense", message);
            return message;
        }

        private string CallGetActivationLogLicenseInfo(string endpointUrl, string activationKey, string computerID, ref string dataSet)
        {
            dataSet = Rest(endpointUrl, "GetActivationLogLicenseInfo", new Dictionary<string, object> { { "activationKey", activationKey }, { "computerID", computerID } });
            return dataSet;
        }

        private void CallGetMaintenancePlanRenewalDate(string endpointUrl, string activationKey, ref DateTime renewalDate)
        {
            string reply = Rest(endpointUrl, "GetMaintenancePlanRenewalDate", new Dictionary<string, object> { { "activationKey", activationKey } });
            string error;
            // The current date is the default, so a reply without a RenewalDate tag leaves the
            // date as it was.
            renewalDate = GetTagValue(reply, "RenewalDate", renewalDate, out error);
        }

        private void CallGetMaintenancePlanRenewalDateByComputerKey(string endpointUrl, string computerKey, ref DateTime renewalDate)
        {
            string reply = Rest(endpointUrl, "GetMaintenancePlanRenewalDateByComputerKey", new Dictionary<string, object> { { "computerKey", computerKey } });
            string error;
            // The date given is also the default here, so a reply without a RenewalDate tag leaves
            // it unchanged.
            renewalDate = GetTagValue(reply, "RenewalDate", renewalDate, out error);
        }

        private string CallSetMaintenancePlanRenewalDate(string endpointUrl, string activationKey, DateTime renewalDate)
            => Rest(endpointUrl, "SetMaintenancePlanRenewalDate", new Dictionary<string, object> { { "activationKey", activationKey }, { "renewalDate", renewalDate } });

        private string CallRenewSubscriptionEx(string endpointUrl, string activationKey, DateTime expiryDate, int quantity, bool floating, string productProperties, string systemPartId)
        {
            return Rest(endpointUrl, "RenewSubscriptionEx", new Dictionary<string, object>
            {
                { "activationKey", activationKey }, { "expiryDate", expiryDate }, { "quantity", quantity }, { "floating", floating },
                { "productProperties", productProperties }, { "systemPartId", systemPartId }
            });
        }

        private string CallRenewMaintenancePlanEx(string endpointUrl, string activationKey, DateTime renewalDate)
            => Rest(endpointUrl, "RenewMaintenancePlanEx", new Dictionary<string, object> { { "activationKey", activationKey }, { "renewalDate", renewalDate } });

        private string CallIsIllegalComputer(string endpointUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion)
        {
            return Rest(endpointUrl, "IsIllegalComputer", new Dictionary<string, object>
            {
                { "activationKey", activationKey }, { "computerKey", computerKey }, { "computerID", computerID }, { "computerName", computerName }, { "qlmVersion", qlmVersion }
            });
        }

        #endregion

        #region Client, address and replies (QlmLicense.Uploads)

        /// <summary>
        /// A server that is not a SOAP (.asmx) service takes the request as a REST POST.
        /// </summary>
        private bool UsesSLL(string webServiceUrl) => IsExtensionPendingDownload(webServiceUrl);

        private string NormalizeWebServiceUrl(string webServiceUrl) => GetEndpointUrl(webServiceUrl);

        /// <summary>
        /// The path of an operation below the REST endpoint.
        /// </summary>
        private static string WSMethodUrl(string operation) => operation;

        private LicenseServiceClient3 GetClient(string webServiceUrl, string requestHeader, bool useSoapExtension)
            => CreateSoapClient(webServiceUrl, requestHeader, useSoapExtension);

        private string FixUpWebException(string webServiceUrl, WebException exception)
            => HandleWebException("QlmLicense", exception, webServiceUrl);

        /// <summary>
        /// Reads a reply of the server into a new licence info; true when it reports no error.
        /// </summary>
        private bool Deserialize_license_file(string response, out ILicenseInfo licenseInfo, out string message)
        {
            licenseInfo = new LicenseInfo();
            message = string.Empty;
            // The new info and the empty message are set first, so every call starts from fresh
            // values whatever the reply holds.
            return ParseResults(response, ref licenseInfo, ref message);
        }

        #endregion

        #region Client, requests and replies (QlmLicense.UserDataAndProperties)

        /// <summary>
        /// The client of the current call (none after ResetClient; CreateWebServiceReference then makes one).
        /// </summary>
        private LicenseServiceClient3 GetSoapClient() => currentClient;

        /// <summary>
        /// The error code a reply for a request that failed on the way carries.
        /// </summary>
        private int GetLicenseKeyTableRowID() => QLM_WEBSERVICENOCONNECTION;

        /// <summary>
        /// The error reply in the form the user data and version replies are read in
        /// (QlmWebServiceUtils.ParseXMLResponse): the failure as the response, the code as its info.
        /// </summary>
        private string HandleWebError(int code, WebException exception, string webServiceUrl)
        {
            string message = QlmWebServiceUtils.CatchWebException("QlmLicense", exception, webServiceUrl);
            // Escape replaces <, >, &, the double quote and the apostrophe, so a failure text such
            // as "a<b" goes in as "a&lt;b" and cannot break the element. The code is written as
            // its decimal integer text.
            return "<QlmLicenseResult><response>" + System.Security.SecurityElement.Escape(message) + "</response><responseCodeInfo>" + code + "</responseCodeInfo></QlmLicenseResult>";
        }

        // The requests go with the SOAP header the client was configured with (SoapUser).
        private SetUserDataRequest CreateSetUserDataRequest(string SoapUser, string ActivationKey, string UserData)
            => new SetUserDataRequest(QlmWebServiceUtils.soapExtension, ActivationKey, UserData);

        private SetUserDataInActivationLogRequest CreateSetUserDataInActivationLogRequest(string SoapUser, string ActivationKey, string ComputerID, string UserData)
            => new SetUserDataInActivationLogRequest(QlmWebServiceUtils.soapExtension, ActivationKey, ComputerID, UserData);

        private UserDataFromActivationLogRequest CreateGetUserDataFromActivationLogRequest(string SoapUser, string ActivationKey, string ComputerID)
            => new UserDataFromActivationLogRequest(ActivationKey, ComputerID);

        private GetProductPropertiesRequest CreateGetProductPropertiesRequest(string SoapUser, string ActivationKey)
            => new GetProductPropertiesRequest(QlmWebServiceUtils.soapExtension, ActivationKey);

        private SetProductPropertiesRequest CreateSetProductPropertiesRequest(string SoapUser, string ActivationKey, string CustomProperties)
            => new SetProductPropertiesRequest(QlmWebServiceUtils.soapExtension, ActivationKey, CustomProperties);

        private UpgradeProductPropertiesRequest CreateUpgradeProductPropertiesRequest(string SoapUser, string ActivationKey)
            => new UpgradeProductPropertiesRequest(QlmWebServiceUtils.soapExtension, ActivationKey);

        #endregion

        #region Key requests of the first service versions (QlmLicense.LegacyKeyCreation)

        /// <summary>
        /// Reports a message of the key requests to the log.
        /// </summary>
        private void QlmLicenseOutput(string message) => EventLogger.Log(2, 0, "QlmLicense", message);

        /// <summary>
        /// An https address is a secure endpoint, which the engine's own requests go to.
        /// </summary>
        internal static bool CheckIfSecureServiceEndpoint(string webServiceUrl)
            => !string.IsNullOrEmpty(webServiceUrl) && webServiceUrl.StartsWith(Uri.UriSchemeHttps + ":", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// A missing GUID gives an empty text instead of null.
        /// </summary>
        private string GetApplicationGUID() => GUID ?? string.Empty;

        /// <summary>
        /// The product name serves as the product GUID of these requests, and it is an empty text
        /// when not set.
        /// </summary>
        private string GetProductGUID() => ProductName ?? string.Empty;

        private WebServiceProvider CreateWebServiceInstance(string webServiceUrl)
            => new WebServiceProvider(CreateCallClient(webServiceUrl, GetRequestHeader(), enableSoapExtension), ProductID, MajorVersion, MinorVersion);

        private OnlineActivation CreateOnlineActivationInstance(string webServiceUrl)
            => new OnlineActivation(CreateCallClient(webServiceUrl, GetRequestHeader(), enableSoapExtension), ProductID, MajorVersion, MinorVersion);

        /// <summary>
        /// The machine code the key requests need: this computer's identifier.
        /// </summary>
        private static class Functions
        {
            /// <summary>
            /// A null computer identifier gives an empty text.
            /// </summary>
            public static string RequestCurrentMachineCodeIfEmpty(QlmLicense license) => license.wsUtils.GetComputerID() ?? string.Empty;
        }

        #endregion

        #region Client, address and replies (QlmLicense.LicenseInfoUpdates)

        /// <summary>
        /// The plain HTTP service of the licence information calls (REST at the endpoint address).
        /// </summary>
        private LicenseInfoService webService => new LicenseInfoService(this);

        /// <summary>
        /// The address the plain HTTP requests of the assembly go to.
        /// </summary>
        private string GetAssemblyGuidString(string webServiceUrl) => GetEndpointUrl(webServiceUrl);

        private string GetWSHttpBindingName() => GetServiceBinding();

        private string GetWebExceptionDetails(WebException exception, string webServiceUrl)
            => HandleWebException("QlmLicense", exception, webServiceUrl);

        /// <summary>
        /// The failure text is built without an address (an empty text) and carries the
        /// no-connection code.
        /// </summary>
        private string GetQlmExceptionDetails(Exception exception)
            => ErrorReply(QLM_WEBSERVICENOCONNECTION, QlmWebServiceUtils.GetErrorMsg("QlmLicense", WebServiceExceptionType.Exception, exception, string.Empty));

        private bool ParseQlmLicenseInfo(string response, out ILicenseInfo licenseInfo, out string message)
        {
            licenseInfo = new LicenseInfo();
            message = string.Empty;
            // The outs are fresh before the parse, so a rejected reply still leaves a non-null
            // info and a defined message.
            return ParseResults(response, ref licenseInfo, ref message);
        }

        /// <summary>
        /// The licence information as the plain HTTP service returns it: the values a licence reply names.
        /// </summary>
        private ILicenseInfo UpdateLicenseInfoExStandalone(string activationKey, string response, string serverMessage, LicenseMode exLicenseInfo)
        {
            ILicenseInfo licenseInfo = new LicenseInfo();
            string message = string.Empty;
            // The parse result is not checked, so a rejected reply still gives an info holding
            // whatever the parse filled in.
            ParseResults(response, ref licenseInfo, ref message);
            // The activation key given is used only when the reply names none.
            if (string.IsNullOrEmpty(licenseInfo.ActivationKey))
                licenseInfo.ActivationKey = activationKey;
            return licenseInfo;
        }

        /// <summary>
        /// The licence information calls over plain HTTP, each sent to the address given.
        /// </summary>
        private sealed class LicenseInfoService
        {
            private readonly QlmLicense license;

            public LicenseInfoService(QlmLicense license)
            {
                // The service keeps the licence only to reach its Rest and GetTagValue. A new
                // service is made each time webService is read.
                this.license = license;
            }

            public string GetEligibleVersion(string address, string activationKey, string computerKey, int productID, int majorVersion, int minorVersion,
                out string latestVersion, out string downloadUrl, out string notes)
            {
                string reply = license.Rest(address, "GetEligibleVersion", new Dictionary<string, object>
                {
                    { "activationKey", activationKey }, { "computerKey", computerKey }, { "productID", productID }, { "majorVersion", majorVersion }, { "minorVersion", minorVersion }
                });
                string error;
                // Missing tags give empty texts. The whole reply is still returned, so the caller
                // can parse its result.
                latestVersion = license.GetTagValue(reply, "latestVersion", string.Empty, out error);
                downloadUrl = license.GetTagValue(reply, "latestVersionUrl", string.Empty, out error);
                notes = license.GetTagValue(reply, "latestVersionNotes", string.Empty, out error);
                return reply;
            }

            public string SubscribeToMailList(string address, string customerEmail, bool includeInMailList)
                => license.Rest(address, "SubscribeToMailList", new Dictionary<string, object> { { "customerEmail", customerEmail }, { "includeInMailList", includeInMailList } });

            public string UpdateLicenseInfoEx(string address, string activationKey, string licenseData, bool historyTable, string filter)
            {
                return license.Rest(address, "UpdateLicenseInfoEx", new Dictionary<string, object>
                {
                    { "activationKey", activationKey }, { "licenseData", licenseData }, { "historyTable", historyTable }, { "filter", filter }
                });
            }

            public string UpdateLicenseInfoEx2(string address, string activationKey, string licenseData, bool historyTable, string filter, out string serverMessage)
            {
                string reply = license.Rest(address, "UpdateLicenseInfoEx2", new Dictionary<string, object>
                {
                    { "activationKey", activationKey }, { "licenseData", licenseData }, { "historyTable", historyTable }, { "filter", filter }
                });
                string error;
                // A reply without the serverMessage tag gives an empty server message.
                serverMessage = license.GetTagValue(reply, "serverMessage", string.Empty, out error);
                return reply;
            }

            public string UpdateActivationLogInfo(string address, string activationKey, string computerID, string computerKey, string computerName, string licenseData)
            {
                return license.Rest(address, "UpdateActivationLogInfo", new Dictionary<string, object>
                {
                    { "activationKey", activationKey }, { "computerID", computerID }, { "computerKey", computerKey }, { "computerName", computerName }, { "licenseData", licenseData }
                });
            }

            public string UpdateLoggingLevel(string address, int loggingLevel)
                => license.Rest(address, "UpdateLoggingLevel", new Dictionary<string, object> { { "loggingLevel", loggingLevel } });
        }

        #endregion
    }
}
