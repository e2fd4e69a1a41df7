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
// MachineIdProvider.rgk reads from it. The REST helpers post to the endpoint address, the SOAP
// helpers build, send and read one service operation through the service client.

internal static class chr { public static QlmLicense tkw() => new QlmLicense(); }

internal static class chs { public static void tky(QlmLicense license, string requestKey) => license.AdminEncryptionKey = requestKey; }

/// <summary>
/// Drops the client of the previous call and points the license at the service address.
/// </summary>
internal static class chu
{
    public static void tlc(QlmLicense license, string webServiceUrl)
    {
        license.ResetClient();
        license.SetServiceUrl(webServiceUrl);
    }
}

internal static class bgf { public static QlmWebServiceUtils rhu(QlmLicense license) => license.WebServiceUtils; }

/// <summary>
/// True when the address (blank: the license's default web service) is served over REST rather
/// than through the SOAP client.
/// </summary>
internal static class chv { public static bool tle(QlmLicense license, string webServiceUrl) => license.IsExtensionPendingDownload(string.IsNullOrEmpty(webServiceUrl) ? license.DefaultWebServiceUrl : webServiceUrl); }

internal static class chx { public static LicenseServiceClient3 tli(QlmLicense license, string webServiceUrl, string requestHeader) => license.CreateCallClient(webServiceUrl, requestHeader, false); }

internal static class afo { public static string pgm(QlmLicense license) => license.GetRequestHeader(); }

/// <summary>
/// The reply of one LicenseComClient call, under the field names the client reads.
/// </summary>
internal sealed class LicenseComReply
{
    public string jdr, jeu, jfa, jex, jfu, jfx;
    public LicenseRecord ict;
}

// REST requests: one operation each, its arguments by name.
internal static class chw
{
    public static string tlg(QlmLicense license, string webServiceUrl, string accessKey, string code, string tempAccessKey, string maxUsers, string validUntil, string productCodes, bool isTrial, string edition, int quantity, int hardLimit, string catalogProductCode, string trialIdentity, string callbackUrl)
        => license.Rest(license.GetEndpointUrl(webServiceUrl), "ActivatePortalLicenseKey", new Dictionary<string, object> { { "licenseKey", accessKey }, { "code", code }, { "tempAccessKey", tempAccessKey }, { "maxUsers", maxUsers }, { "validUntil", validUntil }, { "productCodes", productCodes }, { "isTrial", isTrial }, { "edition", edition }, { "quantity", quantity }, { "hardLimit", hardLimit }, { "catalogProductCode", catalogProductCode }, { "trialIdentity", trialIdentity }, { "callbackUrl", callbackUrl } });
}

internal static class cif
{
    public static string tly(QlmLicense license, string webServiceUrl, string licenseKey, string computerKey, string computerId, string computerName, string clientVersion, string userData, string comment, bool isTrial, string edition, int quantity, int hardLimit, string catalogProductCode, string trialIdentity, string callbackUrl)
        => license.Rest(license.GetEndpointUrl(webServiceUrl), "ReleasePortalLicenseKey", new Dictionary<string, object> { { "licenseKey", licenseKey }, { "computerKey", computerKey }, { "computerId", computerId }, { "computerName", computerName }, { "clientVersion", clientVersion }, { "userData", userData }, { "comment", comment }, { "isTrial", isTrial }, { "edition", edition }, { "quantity", quantity }, { "hardLimit", hardLimit }, { "catalogProductCode", catalogProductCode }, { "trialIdentity", trialIdentity }, { "callbackUrl", callbackUrl } });
}

internal static class cii { public static string tme(QlmLicense license, string webServiceUrl, string message) => license.Rest(license.GetEndpointUrl(webServiceUrl), "Ping", new Dictionary<string, object> { { "message", message } }); }

internal static class cil { public static string tmk(QlmLicense license, string webServiceUrl, string licenseKey) => license.Rest(license.GetEndpointUrl(webServiceUrl), "IsLicenseKeyValid", new Dictionary<string, object> { { "licenseKey", licenseKey } }); }

internal static class cjb { public static string tnq(QlmLicense license, string webServiceUrl, string licenseKey) => license.Rest(license.GetEndpointUrl(webServiceUrl), "IsLicenseKeyActivated", new Dictionary<string, object> { { "licenseKey", licenseKey } }); }

internal static class cjg { public static string toa(QlmLicense license, string webServiceUrl, string date) => license.Rest(license.GetEndpointUrl(webServiceUrl), "GetSubscriptionExpiryDate", new Dictionary<string, object> { { "computerKey", date } }); }

/// <summary>
/// The analytics queries over REST: the reply is both the status and the data.
/// </summary>
internal static class cip
{
    public static string tms(QlmLicense license, string webServiceUrl, string query, ref string data)
    {
        data = license.Rest(license.GetEndpointUrl(webServiceUrl), "AnalyticsGetAllInstalls", new Dictionary<string, object> { { "installFilter", query } });
        return data;
    }
}

internal static class cit
{
    public static string tna(QlmLicense license, string webServiceUrl, string query, string filter, ref string data)
    {
        data = license.Rest(license.GetEndpointUrl(webServiceUrl), "AnalyticsGetInstallsByDay", new Dictionary<string, object> { { "startDate", query }, { "endDate", filter } });
        return data;
    }
}

internal static class cix
{
    public static string tni(QlmLicense license, string webServiceUrl, string query, string filter, ref string data)
    {
        data = license.Rest(license.GetEndpointUrl(webServiceUrl), "AnalyticsGetUsersPerDay", new Dictionary<string, object> { { "startDate", query }, { "endDate", filter } });
        return data;
    }
}

/// <summary>
/// The analytics record over REST, read from the reply's XML; null when it is not a record.
/// </summary>
internal static class clc
{
    public static LicenseRecord trs(QlmLicense license, string webServiceUrl, string query, string filter)
    {
        string reply = license.Rest(license.GetEndpointUrl(webServiceUrl), "GetAnalyticsInfo", new Dictionary<string, object> { { "startDate", query }, { "endDate", filter } });
        try
        {
            using (StringReader reader = new StringReader(reply ?? string.Empty))
            {
                return new XmlSerializer(typeof(LicenseRecord)).Deserialize(reader) as LicenseRecord;
            }
        }
        catch (InvalidOperationException)
        {
            return null;
        }
    }
}

// SOAP requests: the operation each call sends, and the reply field it reads.
internal static class chy
{
    public static Task<ActivatePortalLicenseKeyResponse> tlk(LicenseServiceClient3 client, LoginSettings header, string accessKey, string code, string tempAccessKey, string maxUsers, string validUntil, string productCodes, bool isTrial, string edition, int quantity, int hardLimit, string catalogProductCode, string trialIdentity, string callbackUrl)
        => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).ActivatePortalLicenseKeyAsync(new ActivatePortalLicenseKeyRequest(header, accessKey)));
}

internal static class chz { public static LicenseComReply tlm(Task<ActivatePortalLicenseKeyResponse> call) => new LicenseComReply { jdr = QlmWebServiceUtils.Receive(call).ActivatePortalLicenseKeyResult }; }

internal static class cig
{
    public static Task<ReleasePortalLicenseKeyResponse> tma(LicenseServiceClient3 client, LoginSettings header, string licenseKey, string computerKey, string computerId, string computerName, string clientVersion, string userData, string comment, bool isTrial, string edition, int quantity, int hardLimit, string catalogProductCode, string trialIdentity, string callbackUrl)
        => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).ReleasePortalLicenseKeyAsync(new ReleasePortalLicenseKeyRequest(header, licenseKey)));
}

internal static class cih { public static LicenseComReply tmc(Task<ReleasePortalLicenseKeyResponse> call) => new LicenseComReply { jeu = QlmWebServiceUtils.Receive(call).ReleasePortalLicenseKeyResult }; }

internal static class cij { public static Task<PingResponse> tmg(LicenseServiceClient3 client, LoginSettings header, string message) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).PingAsync(new PingRequest(header))); }

internal static class cik { public static LicenseComReply tmi(Task<PingResponse> call) => new LicenseComReply { jfa = QlmWebServiceUtils.Receive(call).PingResult }; }

internal static class cim { public static Task<IsLicenseKeyValidResponse> tmm(LicenseServiceClient3 client, LoginSettings header, string licenseKey) => client.CheckLicenseKey(header, licenseKey); }

internal static class cin { public static LicenseComReply tmo(Task<IsLicenseKeyValidResponse> call) => new LicenseComReply { jex = QlmWebServiceUtils.Receive(call).ResultKey }; }

internal static class cjc { public static Task<IsLicenseKeyActivatedResponse> tns(LicenseServiceClient3 client, LoginSettings header, string licenseKey) => client.CheckLicenseKeyActivated(header, licenseKey, null); }

internal static class cjd { public static LicenseComReply tnu(Task<IsLicenseKeyActivatedResponse> call) => new LicenseComReply { jfu = QlmWebServiceUtils.Receive(call).ResultKey }; }

internal static class cjh { public static Task<GetSubscriptionExpiryDateResponse> toc(LicenseServiceClient3 client, LoginSettings header, string date) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetSubscriptionExpiryDateAsync(new GetSubscriptionExpiryDateRequest(header, date, null))); }

internal static class cji { public static LicenseComReply toe(Task<GetSubscriptionExpiryDateResponse> call) => new LicenseComReply { jfx = QlmWebServiceUtils.Receive(call).Status }; }

internal static class ciq { public static AnalyticsGetAllInstallsRequest tmu(LoginSettings header, string query) => new AnalyticsGetAllInstallsRequest(header, query); }

internal static class cir { public static Task<AnalyticsGetAllInstallsResponse> tmw(LicenseServiceClient3 client, AnalyticsGetAllInstallsRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).AnalyticsGetAllInstallsAsync(request)); }

internal static class cis { public static AnalyticsGetAllInstallsResponse tmy(Task<AnalyticsGetAllInstallsResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class ciu { public static AnalyticsGetInstallsByDayRequest tnc(LoginSettings header, string query, string filter) => new AnalyticsGetInstallsByDayRequest(header, query, filter); }

internal static class civ { public static Task<AnalyticsGetInstallsByDayResponse> tne(LicenseServiceClient3 client, AnalyticsGetInstallsByDayRequest request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).AnalyticsGetInstallsByDayAsync(request)); }

internal static class ciw { public static AnalyticsGetInstallsByDayResponse tng(Task<AnalyticsGetInstallsByDayResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class ciy { public static AnalyticsGetUsersPerDay tnk(LoginSettings header, string query, string filter) => new AnalyticsGetUsersPerDay(header, query, filter); }

internal static class ciz { public static Task<AnalyticsGetUsersPerDayResponse> tnm(LicenseServiceClient3 client, AnalyticsGetUsersPerDay request) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).AnalyticsGetUsersPerDayAsync(request)); }

internal static class cja { public static AnalyticsGetUsersPerDayResponse tno(Task<AnalyticsGetUsersPerDayResponse> call) => QlmWebServiceUtils.Receive(call); }

internal static class cld { public static Task<AnalyticsInfoResponse> tru(LicenseServiceClient3 client, LoginSettings header, string query, string filter) => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).GetAnalyticsInfoAsync(new AnalyticsInfoRequest(header, query, filter))); }

internal static class cle { public static LicenseComReply trw(Task<AnalyticsInfoResponse> call) => new LicenseComReply { ict = QlmWebServiceUtils.Receive(call).AnalyticsResult }; }

/// <summary>
/// The key of an analytics query: the two texts around a value of the license.
/// </summary>
internal static class cio { public static string tmq(QlmLicense license, string webServiceUrl, string prefix, string suffix, string value) => string.Concat(prefix, value, suffix); }

internal static class cbo { public static string syp(QlmLicense license) => license.CommunicationEncryptionKey; }

internal static class cbq { public static string syt(QlmLicense license) => license.AdminEncryptionKey; }

/// <summary>
/// The record a reply is read into.
/// </summary>
internal static class cib { public static AnalyticsLicense tlq() => new AnalyticsLicense(); }

// Reply values written into the record (UpdateLicenseInfo) and read back.
internal static class cid { public static string tlu(ILicenseRecord record) => ((AnalyticsLicense)record).ActivationKey; }
internal static class clh { public static void tsd(ILicenseRecord record, string value) => ((AnalyticsLicense)record).ActivationKey = value; }
internal static class cli { public static void tsf(ILicenseRecord record, string value) => ((AnalyticsLicense)record).Token = value; }
internal static class clj { public static void tsh(ILicenseRecord record, string value) => ((AnalyticsLicense)record).Signature = value; }
internal static class clk { public static void tsj(ILicenseRecord record, string value) => ((AnalyticsLicense)record).Description = value; }
internal static class cll { public static void tsl(ILicenseRecord record, string value) => ((AnalyticsLicense)record).Serial = value; }
internal static class cln { public static void tsp(ILicenseRecord record, DateTime value) => ((AnalyticsLicense)record).LastCheckDate2 = value; }


// The server's analytics record copied into an AnalyticsLicense (CreateAnalyticsLicense).
internal static class cjj { public static string tog(LicenseRecord record) => record.WarningMessage; }
internal static class cjk { public static void toi(AnalyticsLicense license, string value) => license.Notes = value; }
internal static class cjl { public static string tok(LicenseRecord record) => record.ErrorMessage; }
internal static class cjm { public static void tom(AnalyticsLicense license, string value) => license.Description = value; }
internal static class cjn { public static string too(LicenseRecord record) => record.InfoMessage; }
internal static class cjo { public static void toq(AnalyticsLicense license, string value) => license.Token = value; }
internal static class cjp { public static string tos(LicenseRecord record) => record.ActivationKey; }
internal static class cjq { public static void tou(AnalyticsLicense license, string value) => license.ActivationKey = value; }
internal static class cjr { public static string tow(LicenseRecord record) => record.ComputerKey; }
internal static class cjs { public static void toy(AnalyticsLicense license, string value) => license.LicenseKey3 = value; }
internal static class cjt { public static DateTime tpa(LicenseRecord record) => record.ExpiryDate; }
internal static class cju { public static void tpc(AnalyticsLicense license, DateTime value) => license.ExpiryDate2 = value; }
internal static class cjv { public static DateTime tpe(LicenseRecord record) => record.InstallDate; }
internal static class cjw { public static void tpg(AnalyticsLicense license, DateTime value) => license.IssuedDate = value; }
internal static class cjx { public static DateTime tpi(LicenseRecord record) => record.UninstallDate; }
internal static class cjy { public static void tpk(AnalyticsLicense license, DateTime value) => license.LastCheckDate2 = value; }
internal static class cjz { public static DateTime tpm(LicenseRecord record) => record.LastAccessedDate; }
internal static class cka { public static void tpo(AnalyticsLicense license, DateTime value) => license.LastActivatedDate = value; }
internal static class ckb { public static string tpq(LicenseRecord record) => record.SwVersion; }
internal static class ckc { public static void tps(AnalyticsLicense license, string value) => license.ProductCode2 = value; }
internal static class ckd { public static string tpu(LicenseRecord record) => record.OsVersion; }
internal static class cke { public static void tpw(AnalyticsLicense license, string value) => license.Serial = value; }
internal static class ckf { public static string tpy(LicenseRecord record) => record.ComputerName; }
internal static class ckg { public static void tqa(AnalyticsLicense license, string value) => license.OwnerName = value; }
internal static class ckh { public static string tqc(LicenseRecord record) => record.ComputerID; }
internal static class cki { public static void tqe(AnalyticsLicense license, string value) => license.MachineId2 = value; }
internal static class ckj { public static bool tqg(LicenseRecord record) => record.Trial; }
internal static class ckk { public static void tqi(AnalyticsLicense license, bool value) => license.IsTrial = value; }
internal static class ckl { public static string tqk(LicenseRecord record) => record.ProductName; }
internal static class ckm { public static void tqm(AnalyticsLicense license, string value) => license.ProductName2 = value; }
internal static class ckn { public static int tqo(LicenseRecord record) => record.MajorVersion; }
internal static class cko { public static void tqq(AnalyticsLicense license, int value) => license.Edition2 = value; }
internal static class ckp { public static int tqs(LicenseRecord record) => record.MinorVersion; }
internal static class ckq { public static void tqu(AnalyticsLicense license, int value) => license.BuildNumber = value; }
internal static class ckr { public static string tqw(LicenseRecord record) => record.InstallID; }
internal static class cks { public static void tqy(AnalyticsLicense license, string value) => license.ReferenceCode = value; }
internal static class ckt { public static int tra(LicenseRecord record) => record.IdleDays; }
internal static class cku { public static void trc(AnalyticsLicense license, int value) => license.GracePeriodDays = value; }
internal static class ckv { public static int tre(LicenseRecord record) => record.DaysInstalled; }
internal static class ckw { public static void trg(AnalyticsLicense license, int value) => license.MaxUsers2 = value; }
internal static class ckx { public static int tri(LicenseRecord record) => record.DaysUsed; }
internal static class cky { public static void trk(AnalyticsLicense license, int value) => license.UsageCount = value; }
internal static class ckz { public static LicenseResponse trm(LicenseRecord record) => record.LicenseInfo; }

/// <summary>
/// The record's licence reply as a LicenseInfo; none is kept when the reply is missing.
/// </summary>
internal static class cla
{
    public static QlmLicenseLib.LicenseInfo tro(LicenseResponse response)
    {
        if (response == null)
        {
            return null;
        }
        QlmLicenseLib.LicenseInfo info = new QlmLicenseLib.LicenseInfo();
        info.ActivationKey = response.avkey;
        info.ComputerKey = response.computerKey;
        return info;
    }
}

internal static class clb { public static void trq(AnalyticsLicense license, QlmLicenseLib.LicenseInfo value) => license.License = value; }

internal static class clg { public static string tsb(AnalyticsLicense license) => license.Description; }

// Reply parsing (UpdateLicenseInfo).
internal static class XmlDocumentFactory
{
    public static XmlDocument sdd() => new XmlDocument();
    public static XmlDocument Create() => new XmlDocument();
}

internal static partial class XmlLoader
{
    public static void sdf(XmlDocument document, XmlResolver resolver) => document.XmlResolver = resolver;
    public static void SetResolver(XmlDocument document, XmlResolver resolver) => document.XmlResolver = resolver;
}

internal static class DocumentLoader
{
    public static void sdh(XmlDocument document, string xml) => document.LoadXml(xml);
    public static void LoadXml(XmlDocument document, string xml) => document.LoadXml(xml);
}

internal static class XmlChildSelector
{
    public static XmlNode sdj(XmlNode node, string xpath) => node.SelectSingleNode(xpath);
    public static XmlNode SelectSingleNode(XmlNode node, string xpath) => node.SelectSingleNode(xpath);
}

internal static class XmlNodeTextReader
{
    public static string sdl(XmlNode node) => node.InnerText;
    public static string ReadText(XmlNode node) => node.InnerXml;
}


/// <summary>
/// The XML text of a reply as a DataSet; null for an empty reply.
/// </summary>
internal static class DataSetParser
{
    public static DataSet Parse(string xml) => tii(xml);

    public static DataSet tii(string xml)
    {
        if (string.IsNullOrEmpty(xml))
        {
            return null;
        }
        DataSet dataSet = new DataSet();
        using (StringReader reader = new StringReader(xml))
        {
            dataSet.ReadXml(reader);
        }
        return dataSet;
    }
}

// The remaining calls of LicenseComClient.
internal static class bss { public static bool sgw(string path, string extension) => string.Equals(Path.GetExtension(path), extension, StringComparison.OrdinalIgnoreCase); }


/// <summary>
/// ValidateLicense: the license validates the key for the computer ID given; the key is valid
/// when the engine's status holds the valid bit (2), as QlmLicense.27 reads it. The reply of
/// the validation comes back in response.
/// </summary>
internal static class clo
{
    public static bool tsr(QlmLicense license, string licenseKey, string computerID, int flags, ref bool needsActivation, ref bool needsReactivation, ref string response)
    {
        response = license.ValidateLicenseEx(licenseKey, computerID);
        return (license.GetStatus() & 2) == 2;
    }
}

/// <summary>
/// The server's message for the license, fetched as a server property.
/// </summary>
internal static class clp
{
    public static void tst(QlmLicense license, string property, string category, int flags, ref string value)
    {
        string response;
        value = QlmWebServiceUtils.GetServerProperty(license, license.DefaultWebServiceUrl, category, property, out response);
    }
}

internal static class HardwareFactory { public static QlmHardware rah() => new QlmHardware(); }

/// <summary>
/// The version of the library the hardware object comes from.
/// </summary>
internal static class clq { public static string tsv(QlmHardware hardware) => hardware.GetType().Assembly.GetName().Version.ToString(); }

internal static class clr { public static System.Text.StringBuilder tsx(System.Text.StringBuilder builder, string value) => builder.Append(value); }


internal static partial class PlatformChecker { public static bool rlq() => IsSupported(); }
