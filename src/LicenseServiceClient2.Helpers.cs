using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using BraraVio;
using QlmLicenseLib;

// Helpers of LicenseServiceClient2, each one call under the name its caller uses:
// the REST request of an operation, or the SOAP request, its sending through the service client
// and its reply. Where the caller names the operation (schemas, e-mail templates, send mail,
// settings templates, portal CALs) that operation is sent; the others go to the operation whose
// reply field or purpose the caller names (see LicenseServiceReply).

/// <summary>
/// The reply of a call whose operation returns one text, under the field name the caller reads.
/// </summary>
internal sealed class LicenseServiceReply
{
    /// <summary>
    /// Each result reader fills exactly one of these fields and leaves the rest null. The caller
    /// must read the field that matches the call it made.
    /// </summary>
    public string ReportResult, ValidationResult, LoadResult, LookupResult, CreateResult, TemplateResult, RepairResult, RestoreResult,
        TransferResult, ReturnResult, ExtensionResult, MachineCode, ActivationCode, NotifyResult;
}

/// <summary>
/// A value of a REST reply: the text of its first element of that name, or null.
/// </summary>
internal static class RestReplyReader
{
    public static string Read(string reply, string name)
    {
        // LoadXml throws on null or "", so both are answered here without parsing and read as an
        // absent field.
        if (string.IsNullOrEmpty(reply))
        {
            return null;
        }
        try
        {
            XmlDocument document = new XmlDocument();
            // With no resolver set, the document cannot fetch external DTDs or entities that the
            // reply names, so reading a reply starts no further requests.
            document.XmlResolver = null;
            document.LoadXml(reply);
            // Elements are matched on their qualified name anywhere in the tree, and the match is
            // case-sensitive. A prefixed element such as "a:Schema" is not found under "Schema",
            // and only the first match in document order is read.
            XmlNodeList nodes = document.GetElementsByTagName(name);
            // InnerText joins the text of all descendants, so an element with child elements
            // yields their text run together. An empty element yields "" rather than null, and
            // callers using ?? take that "" as a value.
            return nodes.Count > 0 ? nodes[0].InnerText : null;
        }
        catch (XmlException)
        {
            // A reply that is not well-formed XML reads the same as one without the field. The ??
            // and TryParse callers below then keep the value they already held.
            return null;
        }
    }
}

// The constructor's copy of another license's settings.
internal static class SettingsReader { public static string Read(QlmLicense license) => license.CommunicationEncryptionKey; }
/// <summary>
/// Counterpart of SettingsReader: both carry CommunicationEncryptionKey, so a read from one license
/// followed by this write copies the key to another.
/// </summary>
internal static class SettingsWriter { public static void Write(QlmLicense license, string value) => license.CommunicationEncryptionKey = value; }
/// <summary>
/// OptionsReader and OptionsWriter carry AdminEncryptionKey the same way.
/// </summary>
internal static class OptionsReader { public static string Read(QlmLicense license) => license.AdminEncryptionKey; }
internal static class OptionsWriter { public static void Write(QlmLicense license, string value) => license.AdminEncryptionKey = value; }
internal static partial class DefaultWebServiceUrlReader {  }
/// <summary>
/// Sets only DefaultWebServiceUrl; nothing else on the license is touched.
/// </summary>
internal static class LicenseStateStore { public static void Store(QlmLicense license, string webServiceUrl) => license.DefaultWebServiceUrl = webServiceUrl; }
internal static class ProxyHostReader { public static string Read(QlmLicense license) => license.ProxyHost; }
internal static class ProxyPortReader { public static int Read(QlmLicense license) => license.ProxyPort; }
internal static class ProxyUserReader { public static string Read(QlmLicense license) => license.ProxyUser; }
/// <summary>
/// Returns ProxyPassword; OptionValueReader below returns ProxyDomain. These match the password and
/// domain parameters of ServiceSettingsInitializer.Initialize.
/// </summary>
internal static class ExtraValueReader { public static string Read(QlmLicense license) => license.ProxyPassword; }
internal static class OptionValueReader { public static string Read(QlmLicense license) => license.ProxyDomain; }
internal static class FlagValueReader { public static bool Read(QlmLicense license) => license.UseProxyServer; }

/// <summary>
/// The proxy the source license talks through: host, port, user, password, domain and whether it
/// is used.
/// </summary>
internal static class ServiceSettingsInitializer
{
    /// <summary>
    /// All six values are written as given, none checked, so a null host or user reaches the
    /// license unchanged. UseProxyServer is set last.
    /// </summary>
    public static void Initialize(QlmLicense license, string host, int port, string user, string password, string domain, bool useProxy)
    {
        license.ProxyHost = host;
        license.ProxyPort = port;
        license.ProxyUser = user;
        license.ProxyPassword = password;
        license.ProxyDomain = domain;
        license.UseProxyServer = useProxy;
    }
}

// Shared names.
internal static partial class ServiceAvailability { public static bool IsRestAvailable(QlmLicense license, string webServiceUrl) => license.IsExtensionPendingDownload(webServiceUrl); }
internal static partial class ExceptionHelper { public static int GetHResult(AggregateException exception) => (exception.InnerException ?? exception).HResult; }
/// <summary>
/// The ref value is only read, never written. The invariant culture fixes the minus sign, so -1500
/// always gives "-1500".
/// </summary>
internal static class ByRefConverter { public static string ToText(ref int value) => value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
internal static partial class StringConverter { public static string ToText(object value) => System.Convert.ToString(value); }
internal static partial class KeyReader { public static string Read(LicenseData data) => data.LicenseKey; }
internal static partial class CustomerReader { public static string Read(LicenseData data) => data.CustomerName; }
internal static partial class ProductReader { public static string Read(LicenseData data) => data.ProductName; }
internal static partial class SeatReader { public static int Read(LicenseData data) => data.SeatCount; }
/// <summary>
/// Writes SeatCount. With NameWriter, ValueWriter and DetailWriter, it covers the same four fields
/// the readers above return: seat count, product name, key and customer name.
/// </summary>
internal static class IdWriter { public static void Write(LicenseData data, int value) => data.SeatCount = value; }
internal static class NameWriter { public static void Write(LicenseData data, string value) => data.ProductName = value; }
internal static class ValueWriter { public static void Write(LicenseData data, string value) => data.LicenseKey = value; }
internal static class DetailWriter { public static void Write(LicenseData data, string value) => data.CustomerName = value; }
/// <summary>
/// Only the message is set; ServerErrorCode keeps its value unless ServerErrorSetter is called.
/// </summary>
internal static class LicenseErrorRecorder { public static void Record(ILicenseInfo licenseInfo, string message) => licenseInfo.ErrorMessage = message; }
internal static class ServerErrorSetter { public static void SetError(ILicenseInfo licenseInfo, EServerErrorCode code) => licenseInfo.ServerErrorCode = code; }

/// <summary>
/// The schema of one table (ActivateWithKey).
/// </summary>
internal static class SchemaRequester
{
    /// <summary>
    /// Both ref values are passed on as out, so ActivateWithKey must assign them. Whatever the
    /// caller held in schema and errorMsg is always replaced.
    /// </summary>
    public static bool Request(LicenseServiceClient2 client, string webServiceUrl, string tableName, ref string schema, ref string errorMsg)
        => client.ActivateWithKey(webServiceUrl, tableName, out schema, out errorMsg);
}

/// <summary>
/// Rows of a table of the server's database (GetDataSetEx2 / GetDataSetEx).
/// </summary>
internal static class DataQueryClient
{
    /// <summary>
    /// response is passed as out and is always replaced. dataSet stays ref, so the callee may keep
    /// or change what the caller passed in.
    /// </summary>
    public static void Query(QlmLicense license, string webServiceUrl, string table, string filter, int maxRecords, string distinctFieldValue, string uniqueIDField, ref string dataSet, ref string response)
        => license.GetDataSetEx2(webServiceUrl, table, filter, maxRecords, distinctFieldValue, uniqueIDField, ref dataSet, out response);
}

internal static class LicenseListRequester
{
    /// <summary>
    /// Same rule as DataQueryClient: response is always overwritten, and dataSet may come back
    /// unchanged.
    /// </summary>
    public static void Request(QlmLicense license, string webServiceUrl, string table, string filter, ref string dataSet, ref string response)
        => license.GetDataSetEx(webServiceUrl, table, filter, ref dataSet, out response);
}

/// <summary>
/// The licences of a DataSet's first table, one per row; null with the reason in errorMsg when the
/// XML cannot be read.
/// </summary>
internal static class LicenseParser
{
    /// <summary>
    /// Returns an empty list, not null, when the XML holds no table or DataSetParser gives null.
    /// Null means an exception was caught and errorMsg holds its message. On success errorMsg is
    /// left as the caller passed it.
    /// </summary>
    public static List<ILicenseInfo> Parse(string dataXml, ref string errorMsg)
    {
        try
        {
            List<ILicenseInfo> licenses = new List<ILicenseInfo>();
            DataSet ds = DataSetParser.Parse(dataXml);
            if (ds != null && ds.Tables.Count > 0)
            {
                // Only the first table is read; rows of any further tables are ignored.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    LicenseInfo license = new LicenseInfo();
                    license.Initialize(row);
                    licenses.Add(license);
                }
            }
            return licenses;
        }
        catch (Exception ex)
        {
            // Any exception drops the rows already read, including one thrown by
            // LicenseInfo.Initialize for a single row. The caller gets null, never a partial list.
            errorMsg = ExceptionMessageFormatter.Format(ex);
            return null;
        }
    }
}

// Schemas.
internal static class SchemaRestClient
{
    public static string GetSchema(QlmLicense license, string endpointUrl, string tableName, ref string schema)
    {
        string reply = license.Rest(endpointUrl, "GetDataSetSchema", new Dictionary<string, object> { { "dataSetName", tableName } });
        // Keeps the caller's schema when the reply has no Schema element or cannot be parsed.
        schema = RestReplyReader.Read(reply, "Schema") ?? schema;
        return reply;
    }
}

internal static class DataSetSchemaRestClient
{
    public static string GetSchema(QlmLicense license, string endpointUrl, string dataSetName, ref string schema)
    {
        // Unlike SchemaRestClient, this also sends the caller's current schema along with the
        // name. The reply's Schema replaces it only when present.
        string reply = license.Rest(endpointUrl, "GetDataSetSchema", new Dictionary<string, object> { { "dataSetName", dataSetName }, { "schema", schema } });
        schema = RestReplyReader.Read(reply, "Schema") ?? schema;
        return reply;
    }
}

/// <summary>
/// Each schema trio takes the header and the current schema; only DataSetSchemaRequestBuilder also
/// takes a data set name.
/// </summary>
internal static class LicenseInfoSchemaRequestBuilder { public static LicenseInfoSchemaRequest Build(LoginSettings header, string schema) => new LicenseInfoSchemaRequest(header, schema); }
internal static class LicenseInfoSchemaInvoker { public static Task<LicenseInfoSchemaResponse> Invoke(LicenseServiceClient3 client, LicenseInfoSchemaRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetLicenseInfoSchemaAsync(request)); }
internal static class LicenseInfoSchemaResultReader { public static LicenseInfoSchemaResponse Read(Task<LicenseInfoSchemaResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class CustomersSchemaRequestBuilder { public static CustomersSchemaRequest Build(LoginSettings header, string schema) => new CustomersSchemaRequest(header, schema); }
internal static class CustomersSchemaInvoker { public static Task<CustomersSchemaResponse> Invoke(LicenseServiceClient3 client, CustomersSchemaRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetCustomersSchemaAsync(request)); }
internal static class CustomersSchemaResultReader { public static CustomersSchemaResponse Read(Task<CustomersSchemaResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class ActivationAttemptsSchemaRequestBuilder { public static ActivationAttemptsSchemaRequest Build(LoginSettings header, string schema) => new ActivationAttemptsSchemaRequest(header, schema); }
internal static class ActivationAttemptsSchemaInvoker { public static Task<ActivationAttemptsSchemaResponse> Invoke(LicenseServiceClient3 client, ActivationAttemptsSchemaRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetActivationAttemptsSchemaAsync(request)); }
internal static class ActivationAttemptsSchemaResultReader { public static ActivationAttemptsSchemaResponse Read(Task<ActivationAttemptsSchemaResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class AnalyticsInstallsSchemaRequestBuilder { public static AnalyticsInstallsSchemaRequest Build(LoginSettings header, string schema) => new AnalyticsInstallsSchemaRequest(header, schema); }
internal static class AnalyticsInstallsSchemaInvoker { public static Task<AnalyticsInstallsSchemaResponse> Invoke(LicenseServiceClient3 client, AnalyticsInstallsSchemaRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetAnalyticsInstallsSchemaAsync(request)); }
internal static class AnalyticsInstallsSchemaResultReader { public static AnalyticsInstallsSchemaResponse Read(Task<AnalyticsInstallsSchemaResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class AuditTrailSchemaRequestBuilder { public static AuditTrailSchemaRequest Build(LoginSettings header, string schema) => new AuditTrailSchemaRequest(header, schema); }
internal static class AuditTrailSchemaInvoker { public static Task<AuditTrailSchemaResponse> Invoke(LicenseServiceClient3 client, AuditTrailSchemaRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetAuditTrailSchemaAsync(request)); }
internal static class AuditTrailSchemaResultReader { public static AuditTrailSchemaResponse Read(Task<AuditTrailSchemaResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class LicenseHistorySchemaRequestBuilder { public static LicenseHistoryInfoSchemaRequest Build(LoginSettings header, string schema) => new LicenseHistoryInfoSchemaRequest(header, schema); }
internal static class LicenseHistorySchemaInvoker { public static Task<LicenseHistoryInfoSchemaResponse> Invoke(LicenseServiceClient3 client, LicenseHistoryInfoSchemaRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetLicenseHistoryInfoSchemaAsync(request)); }
internal static class LicenseHistorySchemaResultReader { public static LicenseHistoryInfoSchemaResponse Read(Task<LicenseHistoryInfoSchemaResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class IllegalComputersSchemaRequestBuilder { public static IllegalComputersSchemaRequest Build(LoginSettings header, string schema) => new IllegalComputersSchemaRequest(header, schema); }
internal static class IllegalComputersSchemaInvoker { public static Task<IllegalComputersSchemaResponse> Invoke(LicenseServiceClient3 client, IllegalComputersSchemaRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetIllegalComputersSchemaAsync(request)); }
internal static class IllegalComputersSchemaResultReader { public static IllegalComputersSchemaResponse Read(Task<IllegalComputersSchemaResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class ActivationLogSchemaRequestBuilder { public static ActivationLogSchemaRequest Build(LoginSettings header, string schema) => new ActivationLogSchemaRequest(header, schema); }
internal static class ActivationLogSchemaInvoker { public static Task<ActivationLogSchemaResponse> Invoke(LicenseServiceClient3 client, ActivationLogSchemaRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetActivationLogSchemaAsync(request)); }
internal static class ActivationLogSchemaResultReader { public static ActivationLogSchemaResponse Read(Task<ActivationLogSchemaResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class DataSetSchemaRequestBuilder { public static DataSetSchemaRequest Build(LoginSettings header, string dataSetName, string schema) => new DataSetSchemaRequest(header, dataSetName, schema); }
internal static class DataSetSchemaInvoker { public static Task<GetDataSetSchemaResponse> Invoke(LicenseServiceClient3 client, DataSetSchemaRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetDataSetSchemaAsync(request)); }
internal static class DataSetSchemaResultReader { public static GetDataSetSchemaResponse Read(Task<GetDataSetSchemaResponse> call) => QlmWebServiceUtils.Receive(call); }

// E-mail templates and mail.
internal static class SubmitFileRestClient { public static string Submit(QlmLicense license, string endpointUrl, string templateName, byte[] data) => license.Rest(endpointUrl, "UploadEmailTemplates", new Dictionary<string, object> { { "templateName", templateName }, { "emailTemplates", data == null ? null : Convert.ToBase64String(data) } }); }
/// <summary>
/// The SOAP form passes the bytes as they are. The REST form sends them base64-encoded, and a null
/// array as null rather than as encoded text.
/// </summary>
internal static class SubmitFileInvoker { public static Task<UploadEmailTemplatesResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string templateName, byte[] data) => client.UploadEmailTemplatesAsync(header, templateName, data); }
internal static class SubmitFileResultReader { public static UploadEmailTemplatesResponse Read(Task<UploadEmailTemplatesResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class DownloadEmailTemplatesRestClient
{
    public static string Download(QlmLicense license, string endpointUrl, string templateName, ref byte[] emailTemplates)
    {
        string reply = license.Rest(endpointUrl, "DownloadEmailTemplates", new Dictionary<string, object> { { "templateName", templateName } });
        string data = RestReplyReader.Read(reply, "emailTemplates");
        if (data != null)
        {
            // Text in the field that is not valid base64 makes Convert.FromBase64String throw
            // FormatException, which is not caught here. When the field is absent, emailTemplates
            // keeps what the caller passed.
            emailTemplates = Convert.FromBase64String(data);
        }
        return reply;
    }
}
internal static class DownloadEmailTemplatesRequestBuilder { public static DownloadEmailTemplatesRequest Build(LoginSettings header, string templateName, byte[] emailTemplates) => new DownloadEmailTemplatesRequest(header, templateName, emailTemplates); }
internal static class DownloadEmailTemplatesInvoker { public static Task<DownloadEmailTemplatesResponse> Invoke(LicenseServiceClient3 client, DownloadEmailTemplatesRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).DownloadEmailTemplatesAsync(request)); }
internal static class DownloadEmailTemplatesResultReader { public static DownloadEmailTemplatesResponse Read(Task<DownloadEmailTemplatesResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class TemplateNamesRestClient
{
    public static string Download(QlmLicense license, string endpointUrl, string templateName, ref string templateNames)
    {
        // templateNames is sent as the filter and then replaced by the reply's Names. On a reply
        // without Names, the caller gets its own filter text back as the result.
        string reply = license.Rest(endpointUrl, "DownloadEmailTemplatesNames", new Dictionary<string, object> { { "templateName", templateName }, { "filter", templateNames } });
        templateNames = RestReplyReader.Read(reply, "Names") ?? templateNames;
        return reply;
    }
}
internal static class TemplateNamesRequestBuilder { public static DownloadEmailTemplatesNamesRequest Build(LoginSettings header, string templateName, string filter) => new DownloadEmailTemplatesNamesRequest(header, templateName, filter); }
internal static class TemplateNamesInvoker { public static Task<DownloadEmailTemplatesNamesResponse> Invoke(LicenseServiceClient3 client, DownloadEmailTemplatesNamesRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).DownloadEmailTemplatesNamesAsync(request)); }
internal static class TemplateNamesResultReader { public static DownloadEmailTemplatesNamesResponse Read(Task<DownloadEmailTemplatesNamesResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class SendMailRestClient { public static string Send(QlmLicense license, string endpointUrl, string to, string subject, string body) => license.Rest(endpointUrl, "SendMail", new Dictionary<string, object> { { "to", to }, { "subject", subject }, { "body", body } }); }
internal static class SendMailInvoker { public static Task<SendMailResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string to, string subject, string body) => client.SendMailAsync(header, to, subject, body); }
internal static class SendMailResultReader { public static SendMailResponse Read(Task<SendMailResponse> call) => QlmWebServiceUtils.Receive(call); }

// Licence-settings templates: the product names the template, the seat value is its id.
internal static class AddTemplateRestClient { public static string Add(QlmLicense license, string endpointUrl, string templateName, string settings, string notes) => license.Rest(endpointUrl, "AddLicenseSettingsTemplate", new Dictionary<string, object> { { "templateName", templateName }, { "templateSettings", settings }, { "notes", notes } }); }
internal static class AddTemplateInvoker { public static Task<AddLicenseSettingsTemplateResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string templateName, string settings, string notes) => client.AddSettingsTemplateAsync(header, templateName, settings, notes); }
internal static class AddTemplateResultReader { public static AddLicenseSettingsTemplateResponse Read(Task<AddLicenseSettingsTemplateResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class UpdateTemplateRestClient { public static string Update(QlmLicense license, string endpointUrl, string templateName, int templateId, string description, string notes) => license.Rest(endpointUrl, "UpdateLicenseSettingsTemplate", new Dictionary<string, object> { { "templateName", templateName }, { "templateId", templateId }, { "description", description }, { "notes", notes } }); }
internal static class UpdateTemplateInvoker { public static Task<UpdateLicenseSettingsTemplateResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string templateName, int templateId, string description, string notes) => client.UpdateSettingsTemplateAsync(header, templateName, templateId, description, notes); }
internal static class UpdateTemplateResultReader { public static UpdateLicenseSettingsTemplateResponse Read(Task<UpdateLicenseSettingsTemplateResponse> call) => QlmWebServiceUtils.Receive(call); }

/// <summary>
/// templateId goes out as an int in both forms; templateName is sent alongside it, not instead of
/// it.
/// </summary>
internal static class DeleteTemplateRestClient { public static string Delete(QlmLicense license, string endpointUrl, string templateName, int templateId) => license.Rest(endpointUrl, "DeleteLicenseSettingsTemplate", new Dictionary<string, object> { { "templateName", templateName }, { "templateId", templateId } }); }
internal static class DeleteTemplateInvoker { public static Task<DeleteLicenseSettingsTemplateResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string templateName, int templateId) => client.DeleteSettingsTemplateAsync(header, templateName, templateId); }
internal static class DeleteTemplateResultReader { public static DeleteLicenseSettingsTemplateResponse Read(Task<DeleteLicenseSettingsTemplateResponse> call) => QlmWebServiceUtils.Receive(call); }

// Portal CALs of this computer.
internal static class PortalCalsRestClient
{
    /// <summary>
    /// The caller's computerId is sent as portalId, and its current calCount is sent too, so it
    /// survives unchanged when the reply gives no readable count.
    /// </summary>
    public static string Get(QlmLicense license, string endpointUrl, string computerId, ref int calCount)
    {
        string reply = license.Rest(endpointUrl, "GetNumberOfPortalCALs", new Dictionary<string, object> { { "portalId", computerId }, { "calCount", calCount } });
        int count;
        // TryParse fails on a missing field, non-integer text or a value outside int, such as
        // "4294967296", and calCount then keeps the value the caller sent. "12" sets it to 12.
        if (int.TryParse(RestReplyReader.Read(reply, "PortalCalCount"), out count))
        {
            calCount = count;
        }
        return reply;
    }
}
internal static class PortalCalsRequestBuilder { public static GetNumberOfPortalCALsRequest Build(LoginSettings header, string computerId, int calCount) => new GetNumberOfPortalCALsRequest(header, computerId, calCount); }
internal static class PortalCalsInvoker { public static Task<GetNumberOfPortalCALsResponse> Invoke(LicenseServiceClient3 client, GetNumberOfPortalCALsRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetNumberOfPortalCALsAsync(request)); }
internal static class PortalCalsResultReader { public static GetNumberOfPortalCALsResponse Read(Task<GetNumberOfPortalCALsResponse> call) => QlmWebServiceUtils.Receive(call); }

// Calls whose reply field names the operation: release (ReleaseKeyEx2), upgrade
// (UpgradeProductProperties), product version (GetServerInfoEx3).
internal static class ReleaseRestClient { public static string Release(QlmLicense license, string endpointUrl, string licenseKey) => license.Rest(endpointUrl, "ReleaseKeyEx2", new Dictionary<string, object> { { "licenseKey", licenseKey } }); }
/// <summary>
/// Only the header and key come from the caller; the three other request values are null and the
/// flag is false.
/// </summary>
internal static class ReleaseInvoker { public static Task<ReleaseKeyEx2Response> Invoke(LicenseServiceClient3 client, LoginSettings header, string licenseKey) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).ReleaseKeyEx2Async(new ReleaseKeyEx2Request(header, licenseKey, null, null, null, false))); }
internal static class ReleaseResultReader { public static ReleaseKeyEx2Response Read(Task<ReleaseKeyEx2Response> call) => QlmWebServiceUtils.Receive(call); }

/// <summary>
/// The key is sent under upgradeCode, both in REST and as the request's second value.
/// </summary>
internal static class UpgradeRestClient { public static string Upgrade(QlmLicense license, string endpointUrl, string licenseKey) => license.Rest(endpointUrl, "UpgradeProductProperties", new Dictionary<string, object> { { "upgradeCode", licenseKey } }); }
internal static class UpgradeInvoker { public static Task<UpgradeProductPropertiesResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string licenseKey) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).UpgradeProductPropertiesAsync(new UpgradeProductPropertiesRequest(header, licenseKey))); }
internal static class UpgradeResultReader { public static UpgradeProductPropertiesResponse Read(Task<UpgradeProductPropertiesResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class ProductVersionRestClient { public static string Get(QlmLicense license, string endpointUrl) => license.Rest(endpointUrl, "GetServerInfoEx3", new Dictionary<string, object>()); }
/// <summary>
/// The request carries null texts and DateTime.MinValue for both dates, while the REST form sends
/// no parameters at all.
/// </summary>
internal static class ProductVersionInvoker { public static Task<GetServerInfoEx3Response> Invoke(LicenseServiceClient3 client, LoginSettings header) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetServerInfoEx3Async(new GetServerInfoEx3Request(header, null, null, null, DateTime.MinValue, DateTime.MinValue, null, null, null, null))); }
internal static class ProductVersionResultReader { public static GetServerInfoEx3Response Read(Task<GetServerInfoEx3Response> call) => QlmWebServiceUtils.Receive(call); }

// Calls that name no operation; each goes to the operation of the same purpose.
internal static class ReportRestClient { public static string Send(QlmLicense license, string endpointUrl, string report) => license.Rest(endpointUrl, "LogToAuditTrail", new Dictionary<string, object> { { "description", report } }); }
/// <summary>
/// REST sends the report as the description. The SOAP call passes it fourth, with two nulls before
/// it and 0 after.
/// </summary>
internal static class ReportInvoker { public static Task<LogToAuditTrailResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string report) => client.SubmitAuditTrailAsync(header, null, null, report, 0); }
internal static class ReportResultReader { public static LicenseServiceReply Read(Task<LogToAuditTrailResponse> call) => new LicenseServiceReply { ReportResult = QlmWebServiceUtils.Receive(call).LogResult }; }

internal static class ValidationRestClient { public static string Validate(QlmLicense license, string endpointUrl, string licenseKey) => license.Rest(endpointUrl, "IsLicenseKeyValid", new Dictionary<string, object> { { "licenseKey", licenseKey } }); }
internal static class ValidationInvoker { public static Task<IsLicenseKeyValidResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string licenseKey) => client.CheckLicenseKey(header, licenseKey); }
internal static class ValidationResultReader { public static LicenseServiceReply Read(Task<IsLicenseKeyValidResponse> call) => new LicenseServiceReply { ValidationResult = QlmWebServiceUtils.Receive(call).ResultKey }; }

/// <summary>
/// The key goes under productKey here, but under licenseKey in the validation and lookup calls.
/// </summary>
internal static class LoadLicenseRestClient { public static string Load(QlmLicense license, string endpointUrl, string licenseKey) => license.Rest(endpointUrl, "GetLicenseKeyInformation", new Dictionary<string, object> { { "productKey", licenseKey } }); }
internal static class LoadLicenseInvoker { public static Task<GetLicenseKeyInformationResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string licenseKey) => client.GetLicenseKeyInformationAsync(new GetLicenseKeyInformation(header, licenseKey, null)); }
internal static class LoadLicenseResultReader { public static LicenseServiceReply Read(Task<GetLicenseKeyInformationResponse> call) => new LicenseServiceReply { LoadResult = QlmWebServiceUtils.Receive(call).Status }; }

internal static class LookupLicenseRestClient { public static string Lookup(QlmLicense license, string endpointUrl, string licenseKey) => license.Rest(endpointUrl, "IsLicenseKeyActivated", new Dictionary<string, object> { { "licenseKey", licenseKey } }); }
internal static class LookupLicenseInvoker { public static Task<IsLicenseKeyActivatedResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string licenseKey) => client.CheckLicenseKeyActivated(header, licenseKey, null); }
internal static class LookupLicenseResultReader { public static LicenseServiceReply Read(Task<IsLicenseKeyActivatedResponse> call) => new LicenseServiceReply { LookupResult = QlmWebServiceUtils.Receive(call).ResultKey }; }

/// <summary>
/// A licence made on the server for a key, computer and product version: the licence file of the
/// key (GetLicenseFile), the template form marked updatable.
/// </summary>
internal static class CreateLicenseRestClient { public static string Create(QlmLicense license, string endpointUrl, string licenseKey, string computerId, int productId, int majorVersion, int minorVersion, string options) => license.Rest(endpointUrl, "GetLicenseFile", new Dictionary<string, object> { { "licenseKey", licenseKey }, { "computerId", computerId }, { "productId", productId }, { "majorVersion", majorVersion }, { "minorVersion", minorVersion }, { "options", options } }); }
/// <summary>
/// The two GetLicenseFile invokers differ only in the seventh argument: false here, true in the
/// template form. Both pass true last.
/// </summary>
internal static class CreateLicenseInvoker { public static Task<string> Invoke(LicenseServiceClient3 client, LoginSettings header, string licenseKey, string computerId, int productId, int majorVersion, int minorVersion, string options) => client.GetLicenseFileAsync(licenseKey, options, computerId, productId, majorVersion, minorVersion, false, true); }
internal static class CreateLicenseResultReader { public static LicenseServiceReply Read(Task<string> call) => new LicenseServiceReply { CreateResult = QlmWebServiceUtils.Receive(call) }; }

internal static class TemplateLicenseRestClient { public static string Create(QlmLicense license, string endpointUrl, string licenseKey, string computerId, int productId, int majorVersion, int minorVersion, string options) => license.Rest(endpointUrl, "GetLicenseFile", new Dictionary<string, object> { { "licenseKey", licenseKey }, { "computerId", computerId }, { "productId", productId }, { "majorVersion", majorVersion }, { "minorVersion", minorVersion }, { "options", options }, { "updatableOnly", true } }); }
/// <summary>
/// Passes true where CreateLicenseInvoker passes false; the REST form marks the same difference
/// with updatableOnly = true.
/// </summary>
internal static class TemplateLicenseInvoker { public static Task<string> Invoke(LicenseServiceClient3 client, LoginSettings header, string licenseKey, string computerId, int productId, int majorVersion, int minorVersion, string options) => client.GetLicenseFileAsync(licenseKey, options, computerId, productId, majorVersion, minorVersion, true, true); }
internal static class TemplateLicenseResultReader { public static LicenseServiceReply Read(Task<string> call) => new LicenseServiceReply { TemplateResult = QlmWebServiceUtils.Receive(call) }; }

internal static class DeactivateRestClient { public static string Deactivate(QlmLicense license, string endpointUrl, string licenseKey) => license.Rest(endpointUrl, "DeleteSingleActivationKeyLicense", new Dictionary<string, object> { { "licenseKey", licenseKey } }); }
internal static class DeactivateInvoker
{
    /// <summary>
    /// GetAwaiter().GetResult() rethrows the call's own exception instead of an AggregateException,
    /// so the continuation faults with that exception. On success the task completes with the
    /// response's Result text. Unlike the other invokers, this one takes no LoginSettings and
    /// passes soapExtension first.
    /// </summary>
    public static Task<string> Invoke(LicenseServiceClient3 client, string licenseKey)
        => client.ActivateKeyLicenseAsync(QlmWebServiceUtils.soapExtension, licenseKey, null, null, false).ContinueWith(call => call.GetAwaiter().GetResult().Result);
}

/// <summary>
/// Repair and its plain form: the license is reactivated on the server (ReactivateLicenseEx), the
/// repair option sent as the client tag.
/// </summary>
internal static class RepairRestClient { public static string Repair(QlmLicense license, string endpointUrl, string licenseKey, int repairCode) => license.Rest(endpointUrl, "ReactivateLicenseEx", new Dictionary<string, object> { { "productKey", licenseKey }, { "clientTag", repairCode } }); }
/// <summary>
/// The repair code crosses SOAP as invariant-culture text, so 3 becomes "3" and -3 becomes "-3"
/// whatever the thread culture. The REST form sends the int itself.
/// </summary>
internal static class RepairInvoker { public static Task<ReactivateLicenseExResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string licenseKey, int repairCode) => client.ReactivateLicenseEx(header, licenseKey, null, 0, 0, 0, repairCode.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
internal static class RepairResultReader { public static LicenseServiceReply Read(Task<ReactivateLicenseExResponse> call) => new LicenseServiceReply { RepairResult = QlmWebServiceUtils.Receive(call).ReactivateLicenseExResult }; }
/// <summary>
/// Same call as RepairInvoker but with a null client tag, and that tag is all that separates
/// restore from repair.
/// </summary>
internal static class RestoreInvoker { public static Task<ReactivateLicenseExResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string licenseKey) => client.ReactivateLicenseEx(header, licenseKey, null, 0, 0, 0, null); }
internal static class RestoreResultReader { public static LicenseServiceReply Read(Task<ReactivateLicenseExResponse> call) => new LicenseServiceReply { RestoreResult = QlmWebServiceUtils.Receive(call).ReactivateLicenseExResult }; }

/// <summary>
/// A transfer frees every activation of the key (DeleteMultipleActivationsKeyLicense).
/// </summary>
internal static class TransferRestClient { public static string Transfer(QlmLicense license, string endpointUrl, string licenseKey) => license.Rest(endpointUrl, "DeleteMultipleActivationsKeyLicense", new Dictionary<string, object> { { "licenseKey", licenseKey } }); }
/// <summary>
/// After the key, the SOAP call passes null, null and false; REST sends only the key.
/// </summary>
internal static class TransferInvoker { public static Task<DeleteMultipleActivationsKeyLicenseResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string licenseKey) => client.DeleteMultipleActivationsKeyLicenseAsync2(header, licenseKey, null, null, false); }
internal static class TransferResultReader { public static LicenseServiceReply Read(Task<DeleteMultipleActivationsKeyLicenseResponse> call) => new LicenseServiceReply { TransferResult = QlmWebServiceUtils.Receive(call).Result }; }

/// <summary>
/// Returned seats go back as portal CALs (ReleasePortalCAL).
/// </summary>
internal static class ReturnRestClient { public static string Return(QlmLicense license, string endpointUrl, string count) => license.Rest(endpointUrl, "ReleasePortalCAL", new Dictionary<string, object> { { "calKey", count } }); }
/// <summary>
/// The count text goes to ReleasePortalCAL unparsed; the REST form names it calKey.
/// </summary>
internal static class ReturnInvoker { public static Task<ReleasePortalCALResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string count) => client.ReleasePortalCAL(header, count); }
internal static class ReturnResultReader { public static LicenseServiceReply Read(Task<ReleasePortalCALResponse> call) => new LicenseServiceReply { ReturnResult = QlmWebServiceUtils.Receive(call).ReleasePortalCALResult }; }

/// <summary>
/// Argument order differs between the forms. REST names each field, while SOAP takes value, count,
/// two zeros and then note.
/// </summary>
internal static class ExtensionRestClient { public static string Request(QlmLicense license, string endpointUrl, string licenseKey, string value, string note, int count) => license.Rest(endpointUrl, "ActivateExtensionLicense", new Dictionary<string, object> { { "licenseKey", licenseKey }, { "productCode", value }, { "seatCount", count }, { "email", note } }); }
internal static class ExtensionInvoker { public static Task<ActivateExtensionLicenseResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string licenseKey, string value, string note, int count) => client.ActivateExtensionLicenseAsync(header, licenseKey, value, count, 0, 0, note); }
internal static class ExtensionResultReader { public static LicenseServiceReply Read(Task<ActivateExtensionLicenseResponse> call) => new LicenseServiceReply { ExtensionResult = QlmWebServiceUtils.Receive(call).ActivationResult }; }

/// <summary>
/// The server's machine: its name (GetServerInfo).
/// </summary>
internal static class MachineCodeRestClient { public static string Get(QlmLicense license, string endpointUrl) => license.Rest(endpointUrl, "GetServerInfo", new Dictionary<string, object>()); }
/// <summary>
/// Null text and DateTime.MinValue for both dates again. Only ServerName is taken from the reply.
/// </summary>
internal static class MachineCodeInvoker { public static Task<GetServerInfoResponse> Invoke(LicenseServiceClient3 client, LoginSettings header) => client.GetServerInfoAsync(new GetServerInfoRequest(header, null, DateTime.MinValue, DateTime.MinValue)); }
internal static class MachineCodeResultReader { public static LicenseServiceReply Read(Task<GetServerInfoResponse> call) => new LicenseServiceReply { MachineCode = QlmWebServiceUtils.Receive(call).ServerName }; }

internal static class ActivationCodeRestClient { public static string Get(QlmLicense license, string endpointUrl) => license.Rest(endpointUrl, "RequestAuthorizationCodeForActivation", new Dictionary<string, object>()); }
/// <summary>
/// No caller value reaches the server besides the header: the REST body is empty, and SOAP gets
/// null texts and zeros.
/// </summary>
internal static class ActivationCodeInvoker { public static Task<ActivationCodeResponse> Invoke(LicenseServiceClient3 client, LoginSettings header) => client.RequestAuthorizationCodeForActivationAsync(header, null, null, null, 0, 0, 0); }
internal static class ActivationCodeResultReader { public static LicenseServiceReply Read(Task<ActivationCodeResponse> call) => new LicenseServiceReply { ActivationCode = QlmWebServiceUtils.Receive(call).AuthorizationCodeResult }; }

/// <summary>
/// A change of the licence's values reaches the server as an update of its info (UpdateLicenseInfo).
/// </summary>
internal static class NotifyRestClient { public static string Notify(QlmLicense license, string endpointUrl, string first, string second) => license.Rest(endpointUrl, "UpdateLicenseInfo", new Dictionary<string, object> { { "licenseKey", first }, { "productName", second } }); }
/// <summary>
/// first and second map to licenseKey and productName; the remaining three SOAP arguments are null.
/// </summary>
internal static class NotifyInvoker { public static Task<UpdateLicenseInfoExResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string first, string second) => client.UpdateLicenseInfoAsync2(header, first, second, null, null, null); }
internal static class NotifyResultReader { public static LicenseServiceReply Read(Task<UpdateLicenseInfoExResponse> call) => new LicenseServiceReply { NotifyResult = QlmWebServiceUtils.Receive(call).UpdateResult }; }

internal static partial class EmptyStringChecker { public static bool AreEqual(string first, string second) => string.Equals(first, second); }
