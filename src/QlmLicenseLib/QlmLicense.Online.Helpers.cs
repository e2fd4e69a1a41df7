using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using QlmLicenseLib;

// Helpers of QlmLicense's online calls, each one call under the name its callers use.
// The ones other parts call too are partial, so other callers' names can join them.

internal static partial class ClientResetter
{
    public static void LogBeginOfMethod(QlmLicense license) => EventLogger.Log(4, 0, "QlmLicense", "Begin of a server request.");
    public static void Reset(QlmLicense license) => license.ResetClient();
}

internal static partial class ServiceUrlSetter
{
    /// <summary>
    /// Both names do the same thing: store the service URL on the licence.
    /// </summary>
    public static void SetProxy(QlmLicense license, string webServiceUrl) => license.SetServiceUrl(webServiceUrl);
    public static void SetUrl(QlmLicense license, string webServiceUrl) => license.SetServiceUrl(webServiceUrl);
}

internal static partial class Encryptor
{
}

internal static partial class EncryptionKeyProvider
{
    public static string GetEncryptionKey(QlmWebServiceUtils utils) => utils.GetEncryptionKey();
}

internal static partial class KeyProvider
{
    public static string GetKey(QlmWebServiceUtils utils) => utils.GetKey();
}

/// <summary>
/// True when the call goes to the server's REST endpoint rather than through the SOAP client.
/// </summary>
internal static partial class ServiceAvailability
{
    /// <summary>
    /// Both names return the same answer, so callers using either name choose the same transport.
    /// </summary>
    public static bool IsLicenseActivationJsonServicesUrl(QlmLicense license, string webServiceUrl) => license.IsExtensionPendingDownload(webServiceUrl);
    public static bool IsAvailable(QlmLicense license, string webServiceUrl) => license.IsExtensionPendingDownload(webServiceUrl);
}

internal static partial class EndpointResolver
{
    /// <summary>
    /// Both names give the same address from GetEndpointUrl.
    /// </summary>
    public static string ToLicenseActivationJsonServicesUrl(QlmLicense license, string webServiceUrl) => license.GetEndpointUrl(webServiceUrl);
    public static string Resolve(QlmLicense license, string webServiceUrl) => license.GetEndpointUrl(webServiceUrl);
}

internal static partial class SoapExtensionFactory
{
    /// <summary>
    /// Both names build the same request header.
    /// </summary>
    public static string GetAuthHeader(QlmLicense license) => license.GetRequestHeader();
    public static string Create(QlmLicense license) => license.GetRequestHeader();
}

internal static partial class SoapClientFactory
{
    /// <summary>
    /// Both names build a client for one call, with the given header and soap-extension flag.
    /// </summary>
    public static LicenseServiceClient3 GetWebServiceClient(QlmLicense license, string webServiceUrl, string requestHeader, bool useSoapExtension) => license.CreateCallClient(webServiceUrl, requestHeader, useSoapExtension);
    public static LicenseServiceClient3 Create(QlmLicense license, string webServiceUrl, string requestHeader, bool useSoapExtension) => license.CreateCallClient(webServiceUrl, requestHeader, useSoapExtension);
}

/// <summary>
/// The error code a reply for a request that failed on the way carries.
/// </summary>
internal static partial class ErrorContextProvider
{
    /// <summary>
    /// Both return QLM_WEBSERVICENOCONNECTION whatever caused the failure.
    /// </summary>
    public static int GetEncryptor() => QlmLicense.QLM_WEBSERVICENOCONNECTION;
    public static int GetContext() => QlmLicense.QLM_WEBSERVICENOCONNECTION;
}

/// <summary>
/// The error reply (QlmLicenseResult) for a request that failed on the way.
/// </summary>
internal static partial class ErrorMessageBuilder
{
    /// <summary>
    /// CatchWebException turns the failure into text, which is wrapped with the code into a reply;
    /// the middle argument is passed as null.
    /// </summary>
    public static string Build(QlmLicense license, int code, WebException exception, string webServiceUrl) => license.GenerateResponse(code, null, QlmWebServiceUtils.CatchWebException("QlmLicense", exception, webServiceUrl));
    public static string GetServerInformationFromWebException(QlmLicense license, int code, WebException exception, string webServiceUrl) => Build(license, code, exception, webServiceUrl);
}

internal static partial class ServiceErrorReplyFormatter
{
    /// <summary>
    /// Only a WebException is reported as the WebException type; anything else is reported as a
    /// general Exception.
    /// </summary>
    public static string Format(int code, Exception exception, string webServiceUrl) => QlmLicense.ErrorReply(code, QlmWebServiceUtils.GetErrorMsg("QlmLicense", exception is WebException ? WebServiceExceptionType.WebException : WebServiceExceptionType.Exception, exception, webServiceUrl));
}

internal static partial class LicenseResponseParser
{
    public static bool Parse(QlmLicense license, string response, ref ILicenseInfo licenseInfo, ref string message) => license.ParseResults(response, ref licenseInfo, ref message);

    /// <summary>
    /// As Parse; a reply that is not the server's XML (the text of a failed request) is the
    /// message.
    /// </summary>
    public static bool ReadLicenseResponse(QlmLicense license, string response, ref ILicenseInfo licenseInfo, ref string message)
    {
        // The parser goes first. The raw text is examined only after a failed parse that left no
        // message.
        if (license.ParseResults(response, ref licenseInfo, ref message))
        {
            return true;
        }
        // A reply starting with '<' after leading whitespace is XML the parser has already judged,
        // so it never becomes the message. A null or empty reply leaves the message empty. For
        // example, "Unable to connect" becomes the message, while "  <error/>" does not.
        if (string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(response) && !response.TrimStart().StartsWith("<", StringComparison.Ordinal))
        {
            message = response;
        }
        return false;
    }
}

internal static partial class ExceptionHelper
{
    /// <summary>
    /// The HRESULT of the AggregateException, as the other handlers read it (ae.HResult).
    /// </summary>
    public static int GetHResultFromAggregateException(AggregateException exception) => exception.HResult;
}

internal static partial class LicenseInfoFactory
{
    /// <summary>
    /// A fresh instance on each call, so callers never share one.
    /// </summary>
    public static ILicenseInfo GetEmptyLicense() => new LicenseInfo();
}

internal static partial class LicenseCountReader
{
    public static string GetComputerKey(ILicenseInfo licenseInfo) => licenseInfo.ComputerKey;
}

/// <summary>
/// The protocol the transport uses: 1 SOAP, 2 REST, any other value chosen by the address.
/// </summary>
internal static partial class ServiceSettings
{
    /// <summary>
    /// Both setters write the same property.
    /// </summary>
    public static void SetCommunicationProtocol(QlmWebServiceUtils utils, int protocol) => utils.CommunicationProtocol = protocol;
}

internal static partial class ProtocolSettings
{
    public static void SetCommunicationProtocol(QlmWebServiceUtils utils, int protocol) => utils.CommunicationProtocol = protocol;
}

/// <summary>
/// Pings the licence's default server: exception takes the reason it did not answer, timestamp
/// the server's time.
/// </summary>
internal static partial class ServerPinger
{
    /// <summary>
    /// exception is written only when the ping fails; on success it keeps the caller's value.
    /// timestamp is always overwritten with the ping's serverDate, even on failure.
    /// </summary>
    public static void Execute(QlmLicense license, string licenseKey, ref string exception, ref DateTime timestamp)
    {
        string response;
        DateTime serverDate;
        if (!license.Ping(license.DefaultWebServiceUrl, out response, out serverDate))
        {
            exception = response;
        }
        timestamp = serverDate;
    }
}

internal static partial class ComputerIdProvider2
{
    /// <summary>
    /// The check value the server verifies a reactivation against: a SHA-256 of the computer
    /// name, as Base64.
    /// </summary>
    public static string Calculate_Verify_H()
    {
        // A SHA-256 digest is 32 bytes, and its Base64 form is 44 characters ending in "=". The
        // hash object is disposed when the block ends.
        using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
        {
            return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName)));
        }
    }
}

internal static partial class ValidateOnServerService
{
    /// <summary>
    /// Forwards unchanged to ValidateLicenseOnServerEx.
    /// </summary>
    public static bool Validate(QlmLicense license, string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, bool autoReactivate, out EServerErrorCode errorCode, out string returnMsg)
        => license.ValidateLicenseOnServerEx(webServiceUrl, activationKey, computerKey, computerID, computerName, autoReactivate, out errorCode, out returnMsg);
}

internal static partial class ValidateOnServerEx2Service
{
    public static bool Validate(QlmLicense license, string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, bool autoReactivate, ref ILicenseInfo licenseInfo, out EServerErrorCode errorCode, out string returnMsg)
        => license.ValidateLicenseOnServerEx2(webServiceUrl, activationKey, computerKey, computerID, computerName, autoReactivate, ref licenseInfo, out errorCode, out returnMsg);
}

namespace QlmLicenseLib
{
    public partial class QlmLicense
    {
        /// <summary>
        /// The reply of a call that returns one text, read through Result.
        /// </summary>
        private sealed class ServiceReply
        {
            /// <summary>
            /// A public field that callers read directly and can overwrite.
            /// </summary>
            public string Result;

            public ServiceReply(string result)
            {
                Result = result;
            }
        }

        // Server properties (QlmLicense.ServerProperties): the REST request, or the SOAP request, its sending
        // and its reply.
        private static class PropertyFetcher
        {
            /// <summary>
            /// Posts property and category as the body and returns the reply text. value is neither
            /// read nor written here.
            /// </summary>
            public static string Fetch(QlmLicense license, string endpointUrl, string property, string category, ref string value)
                => license.Rest(endpointUrl, "GetServerPropertyEx", new Dictionary<string, object> { { "property", property }, { "category", category } });
        }

        private static class RequestFactory2
        {
            public static GetServerPropertyExRequest Create(LoginSettings header, string property, string category) => new GetServerPropertyExRequest(header, property, category);
        }

        private static class RequestBuilder2
        {
            /// <summary>
            /// The client is cast to the QlmAspService.QlmServiceSoap contract to reach the async
            /// operation, and the call is started through QlmWebServiceUtils.Send.
            /// </summary>
            public static Task<GetServerPropertyExResponseMessage> Send(LicenseServiceClient3 client, GetServerPropertyExRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetServerPropertyExAsync(request));
        }

        private static class ResponseReader
        {
            public static GetServerPropertyExResponseMessage Read(Task<GetServerPropertyExResponseMessage> call) => QlmWebServiceUtils.Receive(call);
        }

        private static class PropertiesFetcher
        {
            /// <summary>
            /// dataSet goes out under the key "properties". The reply comes back as text and
            /// dataSet is left as it was.
            /// </summary>
            public static string Fetch(QlmLicense license, string endpointUrl, string filter, ref string dataSet)
                => license.Rest(endpointUrl, "DownloadServerProperties", new Dictionary<string, object> { { "filter", filter }, { "properties", dataSet } });
        }

        private static class PropertiesRequestFactory
        {
            public static DownloadServerPropertiesRequest Create(LoginSettings header, string filter, string dataSet) => new DownloadServerPropertiesRequest(header, filter, dataSet);
        }

        private static class PropertiesResponseBuilder
        {
            public static Task<DownloadServerPropertiesResponse> Send(LicenseServiceClient3 client, DownloadServerPropertiesRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).DownloadServerPropertiesAsync(request));
        }

        private static class PropertiesResponseReader
        {
            public static DownloadServerPropertiesResponse Read(Task<DownloadServerPropertiesResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        /// <summary>
        /// The expiry date is the reply itself when it reads as a date.
        /// </summary>
        private static class SubscriptionExpiryFetcher
        {
            public static string Fetch(QlmLicense license, string endpointUrl, string activationKey, string computerKey, ref DateTime expiryDate)
            {
                string reply = license.Rest(endpointUrl, "GetSubscriptionExpiryDate", new Dictionary<string, object> { { "activationKey", activationKey }, { "computerKey", computerKey } });
                DateTime date;
                // Parsed with the invariant culture, so the result does not depend on regional
                // settings. When parsing fails, expiryDate keeps the caller's value and the raw
                // reply is still returned.
                if (DateTime.TryParse(reply, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
                {
                    expiryDate = date;
                }
                return reply;
            }
        }

        private static class SubscriptionRequestFactory2
        {
            public static GetSubscriptionExpiryDateRequest Create(LoginSettings header, string activationKey, string computerKey) => new GetSubscriptionExpiryDateRequest(header, activationKey, computerKey);
        }

        private static class SubscriptionResponseBuilder
        {
            public static Task<GetSubscriptionExpiryDateResponse> Send(LicenseServiceClient3 client, GetSubscriptionExpiryDateRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetSubscriptionExpiryDateAsync(request));
        }

        private static class SubscriptionResponseReader
        {
            public static GetSubscriptionExpiryDateResponse Read(Task<GetSubscriptionExpiryDateResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        private static class UploadFetcher
        {
            public static string Fetch(QlmLicense license, string endpointUrl, string properties) => license.Rest(endpointUrl, "UploadServerProperties", new Dictionary<string, object> { { "properties", properties } });
        }

        private static class UploadRequestBuilder
        {
            public static Task<UploadServerPropertiesResponse> Send(LicenseServiceClient3 client, LoginSettings header, string properties) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).UploadServerPropertiesAsync(new UploadServerPropertiesRequest(header, properties)));
        }

        private static class UploadResponseReader
        {
            /// <summary>
            /// The upload and set readers wrap the result text in a ServiceReply, so callers always
            /// read it through Result.
            /// </summary>
            public static ServiceReply Read(Task<UploadServerPropertiesResponse> call) => new ServiceReply(QlmWebServiceUtils.Receive(call).UploadServerPropertiesResult);
        }

        private static class UploadExFetcher
        {
            public static string Fetch(QlmLicense license, string endpointUrl, string properties) => license.Rest(endpointUrl, "UploadServerPropertiesEx", new Dictionary<string, object> { { "properties", properties } });
        }

        private static class UploadExRequestBuilder
        {
            public static Task<UploadServerPropertiesExResponse> Send(LicenseServiceClient3 client, LoginSettings header, string properties) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).UploadServerPropertiesExAsync(new UploadServerPropertiesExRequest(header, properties)));
        }

        private static class UploadExResponseReader
        {
            public static ServiceReply Read(Task<UploadServerPropertiesExResponse> call) => new ServiceReply(QlmWebServiceUtils.Receive(call).UploadServerPropertiesExResult);
        }

        private static class SetFetcher
        {
            public static string Fetch(QlmLicense license, string endpointUrl, string properties) => license.Rest(endpointUrl, "SetServerProperties", new Dictionary<string, object> { { "properties", properties } });
        }

        private static class SetRequestBuilder
        {
            public static Task<SetServerPropertiesResponse> Send(LicenseServiceClient3 client, LoginSettings header, string properties) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).SetServerPropertiesAsync(new SetServerPropertiesRequest(header, properties)));
        }

        private static class SetResponseReader
        {
            public static ServiceReply Read(Task<SetServerPropertiesResponse> call) => new ServiceReply(QlmWebServiceUtils.Receive(call).SetServerPropertiesResult);
        }

        private static class SetPropertyFetcher
        {
            public static string Fetch(QlmLicense license, string endpointUrl, string name, string category, string value)
                => license.Rest(endpointUrl, "SetServerProperty", new Dictionary<string, object> { { "name", name }, { "category", category }, { "value", value } });
        }

        private static class SetPropertyRequestBuilder
        {
            /// <summary>
            /// The request takes value before category, the reverse of this method's parameter
            /// order.
            /// </summary>
            public static Task<SetServerPropertyResponse> Send(LicenseServiceClient3 client, LoginSettings header, string name, string category, string value)
                => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).SetServerPropertyAsync(new SetServerPropertyRequest(header, name, value, category)));
        }

        private static class SetPropertyResponseReader
        {
            public static ServiceReply Read(Task<SetServerPropertyResponse> call) => new ServiceReply(QlmWebServiceUtils.Receive(call).SetServerPropertyResult);
        }

        // Release, delete and validate-and-activate (QlmLicense.ServerOperations): the REST
        // request, or the SOAP request and its reply.
        private static class ReleaseKeyRestFetcher
        {
            /// <summary>
            /// action is the REST operation name itself, so one fetcher serves several release
            /// operations. The three flags go into the body as bool values.
            /// </summary>
            public static string Fetch(QlmLicense license, string endpointUrl, string action, string activationKey, string computerID, string computerKey, bool logRelease, bool useActivationCount, bool adminMode)
                => license.Rest(endpointUrl, action, new Dictionary<string, object> { { "activationKey", activationKey }, { "computerID", computerID }, { "computerKey", computerKey }, { "logRelease", logRelease }, { "useActivationCount", useActivationCount }, { "adminMode", adminMode } });
        }

        private static class ReleaseKeyEx4SoapSender
        {
            public static Task<ReleaseKeyEx4Response> Send(LicenseServiceClient3 client, LoginSettings header, string action, string activationKey, string computerID, string computerKey, bool logRelease, bool useActivationCount, bool adminMode)
                => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).ReleaseKeyEx4Async(new ReleaseKeyEx4(header, action, activationKey, computerID, computerKey, logRelease, useActivationCount, adminMode)));
        }

        private static class ReleaseKeyEx4ResponseReader
        {
            public static ReleaseKeyEx4Response Receive(Task<ReleaseKeyEx4Response> call) => QlmWebServiceUtils.Receive(call);
        }

        private static class ReleaseKeyEx2SoapSender
        {
            public static Task<ReleaseKeyEx2Response> Send(LicenseServiceClient3 client, LoginSettings header, string action, string activationKey, string computerID, string computerKey, bool logRelease)
                => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).ReleaseKeyEx2Async(new ReleaseKeyEx2Request(header, action, activationKey, computerID, computerKey, logRelease)));
        }

        private static class ReleaseKeyEx2ResponseReader
        {
            public static ReleaseKeyEx2Response Receive(Task<ReleaseKeyEx2Response> call) => QlmWebServiceUtils.Receive(call);
        }

        /// <summary>
        /// A release that went through also removes the licence file the activation downloaded.
        /// </summary>
        private static class DownloadLicenseFileSettingReader
        {
            public static bool GetDownloadLicenseFile(QlmLicense license) => license.DownloadLicenseFile;
        }

        private static class ActivatedLicenseFileDeleter
        {
            /// <summary>
            /// The ref is filled from an out, so errorMessage is always overwritten.
            /// </summary>
            public static bool DeleteActivatedLicenseFile(QlmLicense license, ref string errorMessage) => license.DeleteActivatedLicenseFile(out errorMessage);
        }

        private static class DeleteMultipleActivationsRestFetcher
        {
            /// <summary>
            /// action names the operation, so one fetcher serves more than one delete.
            /// </summary>
            public static string Fetch(QlmLicense license, string endpointUrl, string action, string activationKey, string computerID, string computerKey, bool historyTable)
                => license.Rest(endpointUrl, action, new Dictionary<string, object> { { "activationKey", activationKey }, { "computerID", computerID }, { "computerKey", computerKey }, { "historyTable", historyTable } });
        }

        private static class DeleteFromHistoryTableRestFetcher
        {
            public static string Fetch(QlmLicense license, string endpointUrl, string activationKey, string computerID)
                => license.Rest(endpointUrl, "DeleteLicenseFromHistoryTable", new Dictionary<string, object> { { "activationKey", activationKey }, { "computerID", computerID } });
        }

        private static class DeleteLicenseRestFetcher
        {
            public static string Fetch(QlmLicense license, string endpointUrl, string action, string activationKey, bool historyTable)
                => license.Rest(endpointUrl, action, new Dictionary<string, object> { { "activationKey", activationKey }, { "historyTable", historyTable } });
        }

        private static class DeleteMultipleActivationsSoapSender
        {
            public static Task<DeleteMultipleActivationsKeyLicenseExResponse> Send(LicenseServiceClient3 client, LoginSettings header, string action, string activationKey, string computerID, string computerKey, bool historyTable)
                => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).DeleteMultipleActivationsKeyLicenseExAsync(new DeleteMultipleActivationsKeyLicenseEx(header, action, activationKey, computerID, computerKey, historyTable)));
        }

        private static class DeleteMultipleActivationsResponseReader
        {
            public static DeleteMultipleActivationsKeyLicenseExResponse Receive(Task<DeleteMultipleActivationsKeyLicenseExResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        private static class DeleteFromHistoryTableSoapSender
        {
            public static Task<DeleteLicenseFromHistoryTableResponse> Send(LicenseServiceClient3 client, LoginSettings header, string activationKey, string computerID)
                => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).DeleteLicenseFromHistoryTableAsync(new DeleteLicenseFromHistoryTableRequest(header, activationKey, computerID)));
        }

        private static class DeleteFromHistoryTableResponseReader
        {
            public static DeleteLicenseFromHistoryTableResponse Receive(Task<DeleteLicenseFromHistoryTableResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        private static class DeleteLicenseSoapSender
        {
            public static Task<DeleteLicenseResponse> Send(LicenseServiceClient3 client, LoginSettings header, string action, string activationKey, bool historyTable)
                => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).DeleteLicenseAsync(new DeleteLicenseRequest(header, action, activationKey, historyTable)));
        }

        private static class DeleteLicenseResponseReader
        {
            public static DeleteLicenseResponse Receive(Task<DeleteLicenseResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        private static class DeleteFromHistoryTableExRestFetcher
        {
            public static string Fetch(QlmLicense license, string endpointUrl, string activationKey, string computerID, int licenseID)
                => license.Rest(endpointUrl, "DeleteLicenseFromHistoryTableEx", new Dictionary<string, object> { { "activationKey", activationKey }, { "computerID", computerID }, { "licenseID", licenseID } });
        }

        private static class DeleteFromHistoryTableExSoapSender
        {
            public static Task<DeleteLicenseFromHistoryTableExResponse> Send(LicenseServiceClient3 client, LoginSettings header, string activationKey, string computerID, int licenseID)
                => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).DeleteLicenseFromHistoryTableExAsync(new DeleteLicenseFromHistoryTableEx(header, activationKey, computerID, licenseID)));
        }

        private static class DeleteFromHistoryTableExResponseReader
        {
            public static DeleteLicenseFromHistoryTableExResponse Receive(Task<DeleteLicenseFromHistoryTableExResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        private static class LicenseProductIdReader
        {
            public static int GetProductID(QlmLicense license) => license.ProductID;
        }

        private static class ProductMajorVersionReader
        {
            public static int GetMajorVersion(QlmLicense license) => license.MajorVersion;
        }

        private static class ProductMinorVersionReader
        {
            public static int GetMinorVersion(QlmLicense license) => license.MinorVersion;
        }

        private static class ValidateLicenseKeyExRestFetcher
        {
            public static string Fetch(QlmLicense license, string endpointUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, string email, int productID, int majorVersion, int minorVersion, bool oaep, bool sign)
                => license.Rest(endpointUrl, "ValidateLicenseKeyEx", new Dictionary<string, object>
                {
                    { "activationKey", activationKey }, { "computerKey", computerKey }, { "computerID", computerID }, { "computerName", computerName },
                    { "qlmVersion", qlmVersion }, { "userData1", userData1 }, { "affiliateID", affiliateID }, { "email", email },
                    { "productID", productID }, { "majorVersion", majorVersion }, { "minorVersion", minorVersion }, { "oaep", oaep }, { "sign", sign }
                });
        }

        private static class ValidateLicenseKeyExSoapSender
        {
            /// <summary>
            /// The arguments are positional, so their order must match ValidateLicenseKeyExAsync.
            /// Swapping two strings would still compile.
            /// </summary>
            public static Task<string> Send(LicenseServiceClient3 client, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, string email, int productID, int majorVersion, int minorVersion, bool oaep, bool sign)
                => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).ValidateLicenseKeyExAsync(activationKey, computerKey, computerID, computerName, qlmVersion, userData1, affiliateID, email, productID, majorVersion, minorVersion, oaep, sign));
        }

        private static class ValidateLicenseKeyEx2RestFetcher
        {
            /// <summary>
            /// Ex2 adds aLogUserData1 between userData1 and affiliateID; everything else is as in
            /// the Ex call.
            /// </summary>
            public static string Fetch(QlmLicense license, string endpointUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, string userData1, string aLogUserData1, string affiliateID, string email, int productID, int majorVersion, int minorVersion, bool oaep, bool sign)
                => license.Rest(endpointUrl, "ValidateLicenseKeyEx2", new Dictionary<string, object>
                {
                    { "activationKey", activationKey }, { "computerKey", computerKey }, { "computerID", computerID }, { "computerName", computerName },
                    { "qlmVersion", qlmVersion }, { "userData1", userData1 }, { "aLogUserData1", aLogUserData1 }, { "affiliateID", affiliateID }, { "email", email },
                    { "productID", productID }, { "majorVersion", majorVersion }, { "minorVersion", minorVersion }, { "oaep", oaep }, { "sign", sign }
                });
        }

        private static class ValidateLicenseKeyEx2SoapSender
        {
            public static Task<string> Send(LicenseServiceClient3 client, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, string userData1, string aLogUserData1, string affiliateID, string email, int productID, int majorVersion, int minorVersion, bool oaep, bool sign)
                => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).ValidateLicenseKeyEx2Async(activationKey, computerKey, computerID, computerName, qlmVersion, userData1, aLogUserData1, affiliateID, email, productID, majorVersion, minorVersion, oaep, sign));
        }

        internal static class ActivationResponseReader
        {
            /// <summary>
            /// Internal rather than private, so code elsewhere in the assembly can read activation
            /// replies through it.
            /// </summary>
            public static string Read(Task<string> call) => QlmWebServiceUtils.Receive(call);
        }
    }
}

namespace QlmLicenseLib.Properties
{
    /// <summary>
    /// The messages ValidateLicenseOnServerEx2 returns. LicenseNotValid takes the key,
    /// OfflineForTooLong the product name, SystemClockHasBeenManipulated the hours the clock is
    /// ahead; UnableToConnectToServer is followed by the server's reply.
    /// </summary>
    internal static class QlmLicenseLibStrings
    {
        internal static string ValidateLicenseOnServer_LicenseNotValid => "The license key {0} is not valid.";
        internal static string ValidateLicenseOnServer_NoWebServiceUrl => "No license server URL is set.";
        internal static string ValidateLicenseOnServer_NoActivationKey => "No activation key was given.";
        internal static string ValidateLicenseOnServer_Success => "The license was validated on the server.";
        /// <summary>
        /// The trailing space keeps the appended server reply apart from this sentence.
        /// </summary>
        internal static string ValidateLicenseOnServer_UnableToConnectToServer => "Unable to connect to the license server. ";
        internal static string ValidateLicenseOnServer_OfflineForTooLong => "{0} has been offline for longer than allowed.";
        /// <summary>
        /// The {0:0} format rounds to whole hours: 2.6 shows as 3, and 2.4 shows as 2.
        /// </summary>
        internal static string ValidateLicenseOnServer_SystemClockHasBeenManipulated => "The system clock is {0:0} hours ahead of the license server's.";
    }
}
