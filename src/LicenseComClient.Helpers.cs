using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using QlmLicenseLib;

// Helpers of LicenseComClient, each one call under the name its caller uses. The
// license passed in is the client's own; the "url" argument is the service address that
// DefaultWebServiceUrlReader.Read reads from it. The REST helpers post to the endpoint address, the SOAP
// helpers build, send and read one service operation through the service client.

internal static class QlmLicenseFactory { public static QlmLicense Create() => new QlmLicense(); }

/// <summary>
/// The given key replaces the admin key as is; null or empty is not checked here.
/// </summary>
internal static class AdminEncryptionKeySetter { public static void SetAdminEncryptionKey(QlmLicense license, string requestKey) => license.AdminEncryptionKey = requestKey; }

/// <summary>
/// Drops the client of the previous call and points the license at the service address.
/// </summary>
internal static class ComWebServicePreparer
{
    /// <summary>
    /// The reset comes before the address is set, so a client built afterwards sees only the new
    /// address.
    /// </summary>
    public static void PrepareWebService(QlmLicense license, string webServiceUrl)
    {
        license.ResetClient();
        license.SetServiceUrl(webServiceUrl);
    }
}

internal static class WebServiceUtilsAccessor { public static QlmWebServiceUtils GetWebServiceUtils(QlmLicense license) => license.WebServiceUtils; }

/// <summary>
/// True when the address (blank: the license's default web service) is served over REST rather
/// than through the SOAP client.
/// </summary>
internal static class RestApiChecker { public static bool CanUseRestApi(QlmLicense license, string webServiceUrl) => license.IsExtensionPendingDownload(string.IsNullOrEmpty(webServiceUrl) ? license.DefaultWebServiceUrl : webServiceUrl); }

/// <summary>
/// The third argument is always false for clients made here.
/// </summary>
internal static class ComServiceClientFactory { public static LicenseServiceClient3 CreateCallClient(QlmLicense license, string webServiceUrl, string requestHeader) => license.CreateCallClient(webServiceUrl, requestHeader, false); }

internal static class RequestHeaderReader { public static string GetRequestHeader(QlmLicense license) => license.GetRequestHeader(); }

/// <summary>
/// The reply of one LicenseComClient call, under the field names the client reads.
/// </summary>
internal sealed class LicenseComReply
{
    /// <summary>
    /// Each reader fills exactly one of these fields; the rest stay null.
    /// </summary>
    public string ActivatePortalLicenseKeyResult, ReleasePortalLicenseKeyResult, PingResult, IsLicenseKeyValidResult, IsLicenseKeyActivatedResult, SubscriptionExpiryDateResult;
    public LicenseRecord AnalyticsResult;
}

// REST requests: one operation each, its arguments by name.
internal static class ActivatePortalLicenseKeyRestCall
{
    /// <summary>
    /// accessKey is sent under the name "licenseKey"; every other argument goes under its own name,
    /// bools and ints unconverted.
    /// </summary>
    public static string ActivatePortalLicenseKey(QlmLicense license, string webServiceUrl, string accessKey, string code, string tempAccessKey, string maxUsers, string validUntil, string productCodes, bool isTrial, string edition, int quantity, int hardLimit, string catalogProductCode, string trialIdentity, string callbackUrl)
        => license.Rest(license.GetEndpointUrl(webServiceUrl), "ActivatePortalLicenseKey", new Dictionary<string, object> { { "licenseKey", accessKey }, { "code", code }, { "tempAccessKey", tempAccessKey }, { "maxUsers", maxUsers }, { "validUntil", validUntil }, { "productCodes", productCodes }, { "isTrial", isTrial }, { "edition", edition }, { "quantity", quantity }, { "hardLimit", hardLimit }, { "catalogProductCode", catalogProductCode }, { "trialIdentity", trialIdentity }, { "callbackUrl", callbackUrl } });
}

internal static class ReleasePortalLicenseKeyRestCall
{
    /// <summary>
    /// Fields go out under the same names as the parameters, so renaming a parameter does not
    /// change the request.
    /// </summary>
    public static string ReleasePortalLicenseKey(QlmLicense license, string webServiceUrl, string licenseKey, string computerKey, string computerId, string computerName, string clientVersion, string userData, string comment, bool isTrial, string edition, int quantity, int hardLimit, string catalogProductCode, string trialIdentity, string callbackUrl)
        => license.Rest(license.GetEndpointUrl(webServiceUrl), "ReleasePortalLicenseKey", new Dictionary<string, object> { { "licenseKey", licenseKey }, { "computerKey", computerKey }, { "computerId", computerId }, { "computerName", computerName }, { "clientVersion", clientVersion }, { "userData", userData }, { "comment", comment }, { "isTrial", isTrial }, { "edition", edition }, { "quantity", quantity }, { "hardLimit", hardLimit }, { "catalogProductCode", catalogProductCode }, { "trialIdentity", trialIdentity }, { "callbackUrl", callbackUrl } });
}

internal static class PingRestCall { public static string Ping(QlmLicense license, string webServiceUrl, string message) => license.Rest(license.GetEndpointUrl(webServiceUrl), "Ping", new Dictionary<string, object> { { "message", message } }); }

internal static class IsLicenseKeyValidRestCall { public static string IsLicenseKeyValid(QlmLicense license, string webServiceUrl, string licenseKey) => license.Rest(license.GetEndpointUrl(webServiceUrl), "IsLicenseKeyValid", new Dictionary<string, object> { { "licenseKey", licenseKey } }); }

internal static class IsLicenseKeyActivatedRestCall { public static string IsLicenseKeyActivated(QlmLicense license, string webServiceUrl, string licenseKey) => license.Rest(license.GetEndpointUrl(webServiceUrl), "IsLicenseKeyActivated", new Dictionary<string, object> { { "licenseKey", licenseKey } }); }

/// <summary>
/// The date argument is sent under the name "computerKey".
/// </summary>
internal static class SubscriptionExpiryDateRestCall { public static string GetSubscriptionExpiryDate(QlmLicense license, string webServiceUrl, string date) => license.Rest(license.GetEndpointUrl(webServiceUrl), "GetSubscriptionExpiryDate", new Dictionary<string, object> { { "computerKey", date } }); }

/// <summary>
/// The analytics queries over REST: the reply is both the status and the data.
/// </summary>
internal static class AnalyticsGetAllInstallsRestCall
{
    /// <summary>
    /// data and the return value are the same string, so a caller can read either one.
    /// </summary>
    public static string AnalyticsGetAllInstalls(QlmLicense license, string webServiceUrl, string query, ref string data)
    {
        data = license.Rest(license.GetEndpointUrl(webServiceUrl), "AnalyticsGetAllInstalls", new Dictionary<string, object> { { "installFilter", query } });
        return data;
    }
}

internal static class AnalyticsGetInstallsByDayRestCall
{
    /// <summary>
    /// query is sent as the start date and filter as the end date; the same holds for the other
    /// by-day calls.
    /// </summary>
    public static string AnalyticsGetInstallsByDay(QlmLicense license, string webServiceUrl, string query, string filter, ref string data)
    {
        data = license.Rest(license.GetEndpointUrl(webServiceUrl), "AnalyticsGetInstallsByDay", new Dictionary<string, object> { { "startDate", query }, { "endDate", filter } });
        return data;
    }
}

internal static class AnalyticsGetUsersPerDayRestCall
{
    public static string AnalyticsGetUsersPerDay(QlmLicense license, string webServiceUrl, string query, string filter, ref string data)
    {
        data = license.Rest(license.GetEndpointUrl(webServiceUrl), "AnalyticsGetUsersPerDay", new Dictionary<string, object> { { "startDate", query }, { "endDate", filter } });
        return data;
    }
}

/// <summary>
/// The analytics record over REST, read from the reply's XML; null when it is not a record.
/// </summary>
internal static class AnalyticsInfoRestCall
{
    public static LicenseRecord GetAnalyticsInfo(QlmLicense license, string webServiceUrl, string query, string filter)
    {
        // The REST call sits outside the try, so its failures reach the caller; only parsing is
        // guarded.
        string reply = license.Rest(license.GetEndpointUrl(webServiceUrl), "GetAnalyticsInfo", new Dictionary<string, object> { { "startDate", query }, { "endDate", filter } });
        try
        {
            // A null reply is read as empty text. Deserialize then throws
            // InvalidOperationException, so it ends as null like any non-record reply.
            using (StringReader reader = new StringReader(reply ?? string.Empty))
            {
                return new XmlSerializer(typeof(LicenseRecord)).Deserialize(reader) as LicenseRecord;
            }
        }
        catch (InvalidOperationException)
        {
            // Deserialize wraps XML errors in InvalidOperationException, so this catches malformed
            // replies; other exception types still propagate.
            return null;
        }
    }
}

// SOAP requests: the operation each call sends, and the reply field it reads.
internal static class ActivatePortalLicenseKeySoapCall
{
    /// <summary>
    /// The request is built from header and accessKey alone; the remaining parameters are not read.
    /// </summary>
    public static Task<ActivatePortalLicenseKeyResponse> ActivatePortalLicenseKeyAsync(LicenseServiceClient3 client, LoginSettings header, string accessKey, string code, string tempAccessKey, string maxUsers, string validUntil, string productCodes, bool isTrial, string edition, int quantity, int hardLimit, string catalogProductCode, string trialIdentity, string callbackUrl)
        => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).ActivatePortalLicenseKeyAsync(new ActivatePortalLicenseKeyRequest(header, accessKey)));
}

/// <summary>
/// Only ActivatePortalLicenseKeyResult is filled; the reply's other fields are dropped.
/// </summary>
internal static class ActivatePortalLicenseKeyReplyReader { public static LicenseComReply Receive(Task<ActivatePortalLicenseKeyResponse> call) => new LicenseComReply { ActivatePortalLicenseKeyResult = QlmWebServiceUtils.Receive(call).ActivatePortalLicenseKeyResult }; }

internal static class ReleasePortalLicenseKeySoapCall
{
    /// <summary>
    /// Only header and licenseKey go into the request.
    /// </summary>
    public static Task<ReleasePortalLicenseKeyResponse> ReleasePortalLicenseKeyAsync(LicenseServiceClient3 client, LoginSettings header, string licenseKey, string computerKey, string computerId, string computerName, string clientVersion, string userData, string comment, bool isTrial, string edition, int quantity, int hardLimit, string catalogProductCode, string trialIdentity, string callbackUrl)
        => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).ReleasePortalLicenseKeyAsync(new ReleasePortalLicenseKeyRequest(header, licenseKey)));
}

internal static class ReleasePortalLicenseKeyReplyReader { public static LicenseComReply Receive(Task<ReleasePortalLicenseKeyResponse> call) => new LicenseComReply { ReleasePortalLicenseKeyResult = QlmWebServiceUtils.Receive(call).ReleasePortalLicenseKeyResult }; }

/// <summary>
/// The request carries only the header; message is not read.
/// </summary>
internal static class PingSoapCall { public static Task<PingResponse> PingAsync(LicenseServiceClient3 client, LoginSettings header, string message) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).PingAsync(new PingRequest(header))); }

internal static class PingReplyReader { public static LicenseComReply Receive(Task<PingResponse> call) => new LicenseComReply { PingResult = QlmWebServiceUtils.Receive(call).PingResult }; }

/// <summary>
/// This goes through the service client's own CheckLicenseKey rather than QlmWebServiceUtils.Send.
/// </summary>
internal static class IsLicenseKeyValidSoapCall { public static Task<IsLicenseKeyValidResponse> CheckLicenseKey(LicenseServiceClient3 client, LoginSettings header, string licenseKey) => client.CheckLicenseKey(header, licenseKey); }

/// <summary>
/// The validity result is read from ResultKey, not from a field named after the operation.
/// </summary>
internal static class IsLicenseKeyValidReplyReader { public static LicenseComReply Receive(Task<IsLicenseKeyValidResponse> call) => new LicenseComReply { IsLicenseKeyValidResult = QlmWebServiceUtils.Receive(call).ResultKey }; }

/// <summary>
/// The third argument of CheckLicenseKeyActivated is always null.
/// </summary>
internal static class IsLicenseKeyActivatedSoapCall { public static Task<IsLicenseKeyActivatedResponse> CheckLicenseKeyActivated(LicenseServiceClient3 client, LoginSettings header, string licenseKey) => client.CheckLicenseKeyActivated(header, licenseKey, null); }

internal static class IsLicenseKeyActivatedReplyReader { public static LicenseComReply Receive(Task<IsLicenseKeyActivatedResponse> call) => new LicenseComReply { IsLicenseKeyActivatedResult = QlmWebServiceUtils.Receive(call).ResultKey }; }

/// <summary>
/// The date goes in as the second request argument, with null after it.
/// </summary>
internal static class SubscriptionExpiryDateSoapCall { public static Task<GetSubscriptionExpiryDateResponse> GetSubscriptionExpiryDateAsync(LicenseServiceClient3 client, LoginSettings header, string date) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetSubscriptionExpiryDateAsync(new GetSubscriptionExpiryDateRequest(header, date, null))); }

/// <summary>
/// The reply's Status field becomes SubscriptionExpiryDateResult.
/// </summary>
internal static class SubscriptionExpiryDateReplyReader { public static LicenseComReply Receive(Task<GetSubscriptionExpiryDateResponse> call) => new LicenseComReply { SubscriptionExpiryDateResult = QlmWebServiceUtils.Receive(call).Status }; }

internal static class AnalyticsGetAllInstallsRequestFactory { public static AnalyticsGetAllInstallsRequest Create(LoginSettings header, string query) => new AnalyticsGetAllInstallsRequest(header, query); }

internal static class AnalyticsGetAllInstallsSoapCall { public static Task<AnalyticsGetAllInstallsResponse> AnalyticsGetAllInstallsAsync(LicenseServiceClient3 client, AnalyticsGetAllInstallsRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).AnalyticsGetAllInstallsAsync(request)); }

/// <summary>
/// Unlike the LicenseComReply readers, the whole reply is returned, so the caller picks its fields.
/// </summary>
internal static class AnalyticsGetAllInstallsReplyReader { public static AnalyticsGetAllInstallsResponse Receive(Task<AnalyticsGetAllInstallsResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class AnalyticsGetInstallsByDayRequestFactory { public static AnalyticsGetInstallsByDayRequest Create(LoginSettings header, string query, string filter) => new AnalyticsGetInstallsByDayRequest(header, query, filter); }

internal static class AnalyticsGetInstallsByDaySoapCall { public static Task<AnalyticsGetInstallsByDayResponse> AnalyticsGetInstallsByDayAsync(LicenseServiceClient3 client, AnalyticsGetInstallsByDayRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).AnalyticsGetInstallsByDayAsync(request)); }

internal static class AnalyticsGetInstallsByDayReplyReader { public static AnalyticsGetInstallsByDayResponse Receive(Task<AnalyticsGetInstallsByDayResponse> call) => QlmWebServiceUtils.Receive(call); }

/// <summary>
/// The request type here is AnalyticsGetUsersPerDay, without the Request suffix its siblings have.
/// </summary>
internal static class AnalyticsGetUsersPerDayRequestFactory { public static AnalyticsGetUsersPerDay Create(LoginSettings header, string query, string filter) => new AnalyticsGetUsersPerDay(header, query, filter); }

internal static class AnalyticsGetUsersPerDaySoapCall { public static Task<AnalyticsGetUsersPerDayResponse> AnalyticsGetUsersPerDayAsync(LicenseServiceClient3 client, AnalyticsGetUsersPerDay request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).AnalyticsGetUsersPerDayAsync(request)); }

internal static class AnalyticsGetUsersPerDayReplyReader { public static AnalyticsGetUsersPerDayResponse Receive(Task<AnalyticsGetUsersPerDayResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class AnalyticsInfoSoapCall { public static Task<AnalyticsInfoResponse> GetAnalyticsInfoAsync(LicenseServiceClient3 client, LoginSettings header, string query, string filter) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetAnalyticsInfoAsync(new AnalyticsInfoRequest(header, query, filter))); }

/// <summary>
/// AnalyticsResult is copied as the record object the reply holds.
/// </summary>
internal static class AnalyticsInfoReplyReader { public static LicenseComReply Receive(Task<AnalyticsInfoResponse> call) => new LicenseComReply { AnalyticsResult = QlmWebServiceUtils.Receive(call).AnalyticsResult }; }

/// <summary>
/// The key of an analytics query: the two texts around a value of the license.
/// </summary>
internal static class AnalyticsQueryKeyBuilder { public static string Concat(QlmLicense license, string webServiceUrl, string prefix, string suffix, string value) => string.Concat(prefix, value, suffix); }

internal static class CommunicationEncryptionKeyReader { public static string GetCommunicationEncryptionKey(QlmLicense license) => license.CommunicationEncryptionKey; }

internal static class AdminEncryptionKeyReader { public static string GetAdminEncryptionKey(QlmLicense license) => license.AdminEncryptionKey; }

/// <summary>
/// The record a reply is read into.
/// </summary>
internal static class AnalyticsLicenseFactory { public static AnalyticsLicense Create() => new AnalyticsLicense(); }

// Reply values written into the record (UpdateLicenseInfo) and read back.
internal static class ReplyRecordActivationKeyReader { public static string GetActivationKey(ILicenseRecord record) => ((AnalyticsLicense)record).ActivationKey; }
/// <summary>
/// Each record helper casts to AnalyticsLicense, so any other ILicenseRecord throws
/// InvalidCastException.
/// </summary>
internal static class ReplyRecordActivationKeyWriter { public static void SetActivationKey(ILicenseRecord record, string value) => ((AnalyticsLicense)record).ActivationKey = value; }
internal static class ReplyRecordTokenWriter { public static void SetToken(ILicenseRecord record, string value) => ((AnalyticsLicense)record).Token = value; }
internal static class ReplyRecordSignatureWriter { public static void SetSignature(ILicenseRecord record, string value) => ((AnalyticsLicense)record).Signature = value; }
internal static class ReplyRecordDescriptionWriter { public static void SetDescription(ILicenseRecord record, string value) => ((AnalyticsLicense)record).Description = value; }
internal static class ReplyRecordSerialWriter { public static void SetSerial(ILicenseRecord record, string value) => ((AnalyticsLicense)record).Serial = value; }
/// <summary>
/// The check date is stored in LastCheckDate2.
/// </summary>
internal static class ReplyRecordLastCheckDateWriter { public static void SetLastCheckDate(ILicenseRecord record, DateTime value) => ((AnalyticsLicense)record).LastCheckDate2 = value; }


// The server's analytics record copied into an AnalyticsLicense (CreateAnalyticsLicense).
internal static class ServerRecordWarningMessageReader { public static string GetWarningMessage(LicenseRecord record) => record.WarningMessage; }
/// <summary>
/// Each server-record reader is followed by the writer its value goes to; the names often differ,
/// so keep every pair together when editing.
/// </summary>
internal static class AnalyticsLicenseNotesWriter { public static void SetNotes(AnalyticsLicense license, string value) => license.Notes = value; }
internal static class ServerRecordErrorMessageReader { public static string GetErrorMessage(LicenseRecord record) => record.ErrorMessage; }
/// <summary>
/// Paired with the ErrorMessage reader above, so the error text ends up in Description.
/// </summary>
internal static class AnalyticsLicenseDescriptionWriter { public static void SetDescription(AnalyticsLicense license, string value) => license.Description = value; }
internal static class ServerRecordInfoMessageReader { public static string GetInfoMessage(LicenseRecord record) => record.InfoMessage; }
/// <summary>
/// Paired with the InfoMessage reader, so the info text goes into Token.
/// </summary>
internal static class AnalyticsLicenseTokenWriter { public static void SetToken(AnalyticsLicense license, string value) => license.Token = value; }
internal static class ServerRecordActivationKeyReader { public static string GetActivationKey(LicenseRecord record) => record.ActivationKey; }
internal static class AnalyticsLicenseActivationKeyWriter { public static void SetActivationKey(AnalyticsLicense license, string value) => license.ActivationKey = value; }
internal static class ServerRecordComputerKeyReader { public static string GetComputerKey(LicenseRecord record) => record.ComputerKey; }
/// <summary>
/// Paired with the ComputerKey reader; the value is stored in LicenseKey3.
/// </summary>
internal static class AnalyticsLicenseKeyWriter { public static void SetLicenseKey(AnalyticsLicense license, string value) => license.LicenseKey3 = value; }
internal static class ServerRecordExpiryDateReader { public static DateTime GetExpiryDate(LicenseRecord record) => record.ExpiryDate; }
internal static class AnalyticsLicenseExpiryDateWriter { public static void SetExpiryDate(AnalyticsLicense license, DateTime value) => license.ExpiryDate2 = value; }
internal static class ServerRecordInstallDateReader { public static DateTime GetInstallDate(LicenseRecord record) => record.InstallDate; }
/// <summary>
/// Paired with the InstallDate reader; the date lands in IssuedDate.
/// </summary>
internal static class AnalyticsLicenseIssuedDateWriter { public static void SetIssuedDate(AnalyticsLicense license, DateTime value) => license.IssuedDate = value; }
internal static class ServerRecordUninstallDateReader { public static DateTime GetUninstallDate(LicenseRecord record) => record.UninstallDate; }
/// <summary>
/// Paired with the UninstallDate reader; the date lands in LastCheckDate2.
/// </summary>
internal static class AnalyticsLicenseLastCheckDateWriter { public static void SetLastCheckDate(AnalyticsLicense license, DateTime value) => license.LastCheckDate2 = value; }
internal static class ServerRecordLastAccessedDateReader { public static DateTime GetLastAccessedDate(LicenseRecord record) => record.LastAccessedDate; }
/// <summary>
/// Paired with the LastAccessedDate reader; the date lands in LastActivatedDate.
/// </summary>
internal static class AnalyticsLicenseLastActivatedDateWriter { public static void SetLastActivatedDate(AnalyticsLicense license, DateTime value) => license.LastActivatedDate = value; }
internal static class ServerRecordSwVersionReader { public static string GetSwVersion(LicenseRecord record) => record.SwVersion; }
/// <summary>
/// Paired with the SwVersion reader; the text lands in ProductCode2.
/// </summary>
internal static class AnalyticsLicenseProductCodeWriter { public static void SetProductCode(AnalyticsLicense license, string value) => license.ProductCode2 = value; }
internal static class ServerRecordOsVersionReader { public static string GetOsVersion(LicenseRecord record) => record.OsVersion; }
/// <summary>
/// Paired with the OsVersion reader; the text lands in Serial.
/// </summary>
internal static class AnalyticsLicenseSerialWriter { public static void SetSerial(AnalyticsLicense license, string value) => license.Serial = value; }
internal static class ServerRecordComputerNameReader { public static string GetComputerName(LicenseRecord record) => record.ComputerName; }
/// <summary>
/// Paired with the ComputerName reader; the name lands in OwnerName.
/// </summary>
internal static class AnalyticsLicenseOwnerNameWriter { public static void SetOwnerName(AnalyticsLicense license, string value) => license.OwnerName = value; }
internal static class ServerRecordComputerIdReader { public static string GetComputerId(LicenseRecord record) => record.ComputerID; }
/// <summary>
/// Paired with the ComputerID reader; the value lands in MachineId2.
/// </summary>
internal static class AnalyticsLicenseMachineIdWriter { public static void SetMachineId(AnalyticsLicense license, string value) => license.MachineId2 = value; }
internal static class ServerRecordTrialReader { public static bool GetTrial(LicenseRecord record) => record.Trial; }
internal static class AnalyticsLicenseTrialWriter { public static void SetIsTrial(AnalyticsLicense license, bool value) => license.IsTrial = value; }
internal static class ServerRecordProductNameReader { public static string GetProductName(LicenseRecord record) => record.ProductName; }
internal static class AnalyticsLicenseProductNameWriter { public static void SetProductName(AnalyticsLicense license, string value) => license.ProductName2 = value; }
internal static class ServerRecordMajorVersionReader { public static int GetMajorVersion(LicenseRecord record) => record.MajorVersion; }
/// <summary>
/// Paired with the MajorVersion reader; the number lands in Edition2.
/// </summary>
internal static class AnalyticsLicenseEditionWriter { public static void SetEdition(AnalyticsLicense license, int value) => license.Edition2 = value; }
internal static class ServerRecordMinorVersionReader { public static int GetMinorVersion(LicenseRecord record) => record.MinorVersion; }
/// <summary>
/// Paired with the MinorVersion reader; the number lands in BuildNumber.
/// </summary>
internal static class AnalyticsLicenseBuildNumberWriter { public static void SetBuildNumber(AnalyticsLicense license, int value) => license.BuildNumber = value; }
internal static class ServerRecordInstallIdReader { public static string GetInstallId(LicenseRecord record) => record.InstallID; }
/// <summary>
/// Paired with the InstallID reader; the value lands in ReferenceCode.
/// </summary>
internal static class AnalyticsLicenseReferenceCodeWriter { public static void SetReferenceCode(AnalyticsLicense license, string value) => license.ReferenceCode = value; }
internal static class ServerRecordIdleDaysReader { public static int GetIdleDays(LicenseRecord record) => record.IdleDays; }
/// <summary>
/// Paired with the IdleDays reader; the count lands in GracePeriodDays.
/// </summary>
internal static class AnalyticsLicenseGracePeriodWriter { public static void SetGracePeriodDays(AnalyticsLicense license, int value) => license.GracePeriodDays = value; }
internal static class ServerRecordDaysInstalledReader { public static int GetDaysInstalled(LicenseRecord record) => record.DaysInstalled; }
/// <summary>
/// Paired with the DaysInstalled reader; the count lands in MaxUsers2.
/// </summary>
internal static class AnalyticsLicenseMaxUsersWriter { public static void SetMaxUsers(AnalyticsLicense license, int value) => license.MaxUsers2 = value; }
internal static class ServerRecordDaysUsedReader { public static int GetDaysUsed(LicenseRecord record) => record.DaysUsed; }
/// <summary>
/// Paired with the DaysUsed reader; the count lands in UsageCount.
/// </summary>
internal static class AnalyticsLicenseUsageCountWriter { public static void SetUsageCount(AnalyticsLicense license, int value) => license.UsageCount = value; }
internal static class ServerRecordLicenseInfoReader { public static LicenseResponse GetLicenseInfo(LicenseRecord record) => record.LicenseInfo; }

/// <summary>
/// The record's licence reply as a LicenseInfo; none is kept when the reply is missing.
/// </summary>
internal static class LicenseResponseConverter
{
    public static QlmLicenseLib.LicenseInfo ToLicenseInfo(LicenseResponse response)
    {
        // A missing reply gives null rather than an empty LicenseInfo, so whoever stores the
        // result stores null.
        if (response == null)
        {
            return null;
        }
        QlmLicenseLib.LicenseInfo info = new QlmLicenseLib.LicenseInfo();
        // Only the activation key and computer key are copied; every other LicenseInfo member
        // keeps the value a new instance has.
        info.ActivationKey = response.avkey;
        info.ComputerKey = response.computerKey;
        return info;
    }
}

internal static class AnalyticsLicenseInfoWriter { public static void SetLicense(AnalyticsLicense license, QlmLicenseLib.LicenseInfo value) => license.License = value; }

internal static class AnalyticsLicenseDescriptionReader { public static string GetDescription(AnalyticsLicense license) => license.Description; }

// Reply parsing (UpdateLicenseInfo).
internal static class XmlDocumentFactory
{
    public static XmlDocument Create() => new XmlDocument();
}

internal static partial class XmlLoader
{
    /// <summary>
    /// Setting null before LoadXml stops the document from fetching external resources such as a
    /// DTD; setting it after loading has no effect on that load.
    /// </summary>
    public static void SetResolver(XmlDocument document, XmlResolver resolver) => document.XmlResolver = resolver;
}

internal static class DocumentLoader
{
    /// <summary>
    /// Malformed text throws XmlException, and the document's earlier content is not kept.
    /// </summary>
    public static void LoadXml(XmlDocument document, string xml) => document.LoadXml(xml);
}

internal static class XmlChildSelector
{
    /// <summary>
    /// This returns null when no node matches, so callers must check before reading text.
    /// </summary>
    public static XmlNode SelectSingleNode(XmlNode node, string xpath) => node.SelectSingleNode(xpath);
}

internal static class XmlNodeTextReader
{
    /// <summary>
    /// InnerText joins the text of all descendants and drops the markup.
    /// </summary>
    public static string GetInnerText(XmlNode node) => node.InnerText;
    /// <summary>
    /// InnerXml keeps child markup; for example, "&lt;a&gt;&lt;b&gt;1&lt;/b&gt;&lt;/a&gt;" read
    /// from a gives "&lt;b&gt;1&lt;/b&gt;".
    /// </summary>
    public static string ReadText(XmlNode node) => node.InnerXml;
}


/// <summary>
/// The XML text of a reply as a DataSet; null for an empty reply.
/// </summary>
internal static class DataSetParser
{

    public static DataSet Parse(string xml)
    {
        // Both null and empty give null, not an empty DataSet. Whitespace-only text still reaches
        // ReadXml.
        if (string.IsNullOrEmpty(xml))
        {
            return null;
        }
        DataSet dataSet = new DataSet();
        using (StringReader reader = new StringReader(xml))
        {
            // Without an inline schema, ReadXml infers tables from the elements; malformed text
            // throws XmlException out of Parse.
            dataSet.ReadXml(reader);
        }
        return dataSet;
    }
}

// The remaining calls of LicenseComClient.
internal static class FileExtensionChecker { public static bool HasExtension(string path, string extension) => string.Equals(Path.GetExtension(path), extension, StringComparison.OrdinalIgnoreCase); }


/// <summary>
/// ValidateLicense: the license validates the key for the computer ID given; the key is valid
/// when the engine's status holds the valid bit (2), as QlmLicense.ResultReaders reads it. The reply of
/// the validation comes back in response.
/// </summary>
internal static class ComLicenseValidator
{
    public static bool ValidateLicense(QlmLicense license, string licenseKey, string computerID, int flags, ref bool needsActivation, ref bool needsReactivation, ref string response)
    {
        // The reply is stored before the status is read. flags, needsActivation and
        // needsReactivation are left as passed.
        response = license.ValidateLicenseEx(licenseKey, computerID);
        // The bit is tested alone. For example, status 3 gives 3 & 2 = 2, so the key is valid,
        // while status 4 gives 4 & 2 = 0, so it is not.
        return (license.GetStatus() & 2) == 2;
    }
}

/// <summary>
/// The server's message for the license, fetched as a server property.
/// </summary>
internal static class ServerMessageReader
{
    public static void GetServerMessage(QlmLicense license, string property, string category, int flags, ref string value)
    {
        string response;
        // category goes before property in this call, the reverse of this method's own parameters.
        // flags is unused, and the response text is discarded.
        value = QlmWebServiceUtils.GetServerProperty(license, license.DefaultWebServiceUrl, category, property, out response);
    }
}

internal static class HardwareFactory { public static QlmHardware Create() => new QlmHardware(); }

/// <summary>
/// The version of the library the hardware object comes from.
/// </summary>
internal static class HardwareLibraryVersionReader { public static string GetVersion(QlmHardware hardware) => hardware.GetType().Assembly.GetName().Version.ToString(); }

/// <summary>
/// The same builder is returned, so calls can be chained.
/// </summary>
internal static class ErrorContextAppender { public static System.Text.StringBuilder Append(System.Text.StringBuilder builder, string value) => builder.Append(value); }


internal static partial class PlatformChecker {  }
