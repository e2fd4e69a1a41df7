using System;
using System.Net;
using System.Xml;
using QlmLicenseLib;

// Helpers of the vendor and server administration calls and their records, under the
// names their callers use.

/// <summary>
/// Text helpers of the customer record (QlmCustomerInfo).
/// </summary>
internal static class MiscFunctions
{
    public static bool IsStringNullOrEmpty(string value) => StringChecker.IsNullOrEmpty(value);

    /// <summary>
    /// The trimmed text of a column value or an XML node; empty for null or DBNull.
    /// </summary>
    public static string SafeTrim(object value)
    {
        if (value == null || value is DBNull)
            return string.Empty;
        XmlNode node = value as XmlNode;
        return (node != null ? node.InnerText : value.ToString()).Trim();
    }

    public static string SafeAppend(string text, string addition) => StringAppender.Append(text ?? string.Empty, addition ?? string.Empty);

    public static string GetExceptionMessage(Exception ex) => ExceptionMessageFormatter.GetMessage(ex);
}

/// <summary>
/// Turns a request that failed on the way into the error reply of the server's form.
/// </summary>
internal sealed class WebServiceMessageConverter
{
    public static readonly WebServiceMessageConverter Default = new WebServiceMessageConverter("QlmLicense");

    private WebServiceMessageConverter(string location)
    {
        Location = location;
    }

    /// <summary>
    /// Where the failure is reported from.
    /// </summary>
    public string Location { get; }

    public string ProcessWebException(WebException exception)
        => QlmLicense.ErrorReply(QlmLicense.QLM_WEBSERVICENOCONNECTION, QlmWebServiceUtils.CatchWebException(Location, exception, string.Empty));
}

/// <summary>
/// The ciphers the administration requests are protected with (QlmWebServiceUtils).
/// </summary>
internal static class Encryption
{
    public static string DESEncrypt(QlmWebServiceUtils utils, string text, string keyVector, System.Text.Encoding encoding) => utils.EncryptString(text, keyVector, encoding);

    public static string GetKeyVector(QlmWebServiceUtils utils) => utils.GetKeyVector();

    public static string Encrypt(QlmWebServiceUtils utils, string text, string key, System.Text.Encoding encoding) => utils.EncryptString(text, key, encoding);

    public static string GetDefaultKey(QlmWebServiceUtils utils) => utils.DefaultKey;

    public static string GetKey(QlmWebServiceUtils utils) => utils.GetKey();
}

/// <summary>
/// Column names of the licence table.
/// </summary>
internal static class QlmRLicense
{
    public const string UserData = "UserData";
}

internal static class ActivationKeyExtensions
{
    /// <summary>
    /// True for a value that is neither null nor empty.
    /// </summary>
    public static bool IsSet(this string value) => !string.IsNullOrEmpty(value);

    /// <summary>
    /// The activation key as the server looks it up: without surrounding blanks.
    /// </summary>
    public static string ResovleActKey(this string activationKey) => activationKey == null ? null : activationKey.Trim();
}

/// <summary>
/// The cipher the mobile app calls protect the user name with.
/// </summary>
internal static class PortableCrypto
{
    public static string Encrypt(QlmWebServiceUtils utils, string text, string key, System.Text.Encoding encoding) => utils.EncryptString(text, key, encoding);

    public static string GService1Key(QlmWebServiceUtils utils) => utils.EncryptionKey;
}

/// <summary>
/// Stands for the library's resource strings named by key, which are not in this tree: each text
/// is a stable token, its key (as StringTable's are).
/// </summary>
internal static class QlmResourceHelper
{
    public static string GetResourceString(string name) => name;
}

internal static partial class KeyNormalizer
{
    public static string Normalize(string value) => (value ?? string.Empty).Trim();
}

internal static class StringEx
{
    public static bool IsEmpty(string value) => StringChecker.IsEmpty(value);

    public static bool IsNullOrWhiteSpace(string value) => StringChecker.IsNullOrWhiteSpace(value);

    public static int Length(string value) => value == null ? 0 : value.Length;

    public static string FormatWith(string format, params object[] args) => string.Format(format, args);
}

internal static class ExceptionExtensions
{
    public static string GetExceptionMessage(this Exception ex) => ExceptionMessageFormatter.GetMessage(ex);
}

namespace QlmLicenseLib
{
    /// <summary>
    /// A licence info that starts with the given status, for a reply to be parsed into.
    /// </summary>
    internal static class LicenseValidationInfo
    {
        public static ILicenseInfo CreateInstance(ReturnStatus status)
        {
            ILicenseInfo info = new LicenseInfo();
            info.Status = status;
            return info;
        }
    }

    /// <summary>
    /// The dashboard record a reply is read into (DashboardInfo).
    /// </summary>
    internal static class QlmLicenseObject
    {
        public static DashboardInfo CreateInstance() => new DashboardInfo();
    }

    /// <summary>
    /// Stands for the library's string resources of the data set and customer queries, which are
    /// not in this tree: each text is a stable token, its own name (as StringTable's are).
    /// </summary>
    internal static class Res
    {
        public static string QlmLicense360 => nameof(QlmLicense360);
        public static string OperationFailed => nameof(OperationFailed);
        public static string AND => nameof(AND);
        public static string PrimaryKeyRowNumberAND => nameof(PrimaryKeyRowNumberAND);
        public static string Int32TypeName => nameof(Int32TypeName);
        public static string CustomerEmailsArgument => nameof(CustomerEmailsArgument);
        public static string CustomerEmailsOptions => nameof(CustomerEmailsOptions);
        public static string CustomerEmailsKeyColumn => nameof(CustomerEmailsKeyColumn);
        public static string GetCustomerEmailsSource => nameof(GetCustomerEmailsSource);
        public static string GetCustomerEmailsFailed => nameof(GetCustomerEmailsFailed);
        public static string CustomersInfoKeyColumn => nameof(CustomersInfoKeyColumn);
        public static string GetCustomersInfoSource => nameof(GetCustomersInfoSource);
        public static string GetCustomersInfoFailed => nameof(GetCustomersInfoFailed);
        public static string QlmLicenseSourceFileCouldNotBeFound => nameof(QlmLicenseSourceFileCouldNotBeFound);
        public static string BinaryFileExtension => nameof(BinaryFileExtension);
        public static string BinaryFileExtension2 => nameof(BinaryFileExtension2);
    }
}

// The dashboard counters (DashboardInfo): the first six codes are set through their properties.
internal static class ValueAssignerOne { public static void SetFirstCode(DashboardInfo info, int value) => info.FirstCode = value; }

internal static class ValueAssignerTwo { public static void SetSecondCode(DashboardInfo info, int value) => info.SecondCode = value; }

internal static class ValueAssignerThree { public static void SetThirdCode(DashboardInfo info, int value) => info.ThirdCode = value; }

internal static class ValueAssignerFour { public static void SetFourthCode(DashboardInfo info, int value) => info.FourthCode = value; }

internal static class ValueAssignerFive { public static void SetFifthCode(DashboardInfo info, int value) => info.FifthCode = value; }

internal static class ValueAssignerSix { public static void SetSixthCode(DashboardInfo info, int value) => info.SixthCode = value; }

/// <summary>
/// The format of a settings load error: the exception message, then the settings text.
/// </summary>
internal static class ReporterContext { public static string GetSettingsLoadErrorFormat() => "{0} {1}"; }

internal static class ItemListFactory { public static System.Collections.Generic.List<DatabaseProfile> CreateDatabaseProfileList() => new System.Collections.Generic.List<DatabaseProfile>(); }

internal static partial class StringConverter
{
    public static string Convert(string value) => value;
}

/// <summary>
/// Prepares a large data set file for upload in batches (QlmLicense.UpdateDataSet).
/// </summary>
internal static class Helper
{
    /// <summary>
    /// The intermediate document of a data set file: a copy of it in the temporary folder.
    /// </summary>
    public static string PreProcessXlsDocument(string dataSetFile, string password)
    {
        string document = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + System.IO.Path.GetExtension(dataSetFile));
        System.IO.File.Copy(dataSetFile, document, true);
        return document;
    }

    /// <summary>
    /// Splits the first table of a data set document into files of at most batchSize rows each,
    /// named after the operation they are sent with; an unreadable document gives no files and the
    /// reason in errorMessage.
    /// </summary>
    public static System.Collections.Generic.List<string> Proc(string document, string operation, int batchSize, out string errorMessage)
    {
        errorMessage = string.Empty;
        System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>();
        System.Data.DataSet dataSet = new System.Data.DataSet();
        try
        {
            dataSet.ReadXml(document);
        }
        catch (Exception ex) when (ex is XmlException || ex is System.Data.DataException || ex is System.IO.IOException)
        {
            errorMessage = ex.Message;
            return files;
        }
        if (dataSet.Tables.Count == 0)
            return files;
        System.Data.DataTable table = dataSet.Tables[0];
        int size = batchSize > 0 ? batchSize : Math.Max(1, table.Rows.Count);
        for (int first = 0; first < table.Rows.Count; first += size)
        {
            System.Data.DataSet batch = dataSet.Clone();
            for (int row = first; row < Math.Min(first + size, table.Rows.Count); row++)
                batch.Tables[0].ImportRow(table.Rows[row]);
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), operation + "_" + (first / size) + "_" + System.IO.Path.GetRandomFileName() + ".xml");
            batch.WriteXml(file);
            files.Add(file);
        }
        return files;
    }
}

internal static partial class ErrorContextProvider
{
    public static int Get() => QlmLicense.QLM_WEBSERVICENOCONNECTION;
}

internal static partial class ActivationKeyReader
{
    public static string Read(ILicenseInfo info) => info.ActivationKey;
}

internal static partial class BitFlagChecker
{
    public static bool HasFlag(int flag, int flags) => (flags & flag) == flag;
}

// The licence table of a GetLicenseInfo reply (QlmLicense.UpgradeAndLicenseInfo): its tables, first table, rows and first row.
internal static partial class DataRowAccessor { public static System.Data.DataTableCollection GetTables(System.Data.DataSet dataSet) => dataSet.Tables; }

internal static partial class ColumnAccessor { public static System.Data.DataTable GetItem(System.Data.DataTableCollection tables, int index) => tables[index]; }

internal static partial class DataValueAccessor { public static System.Data.DataRowCollection GetRows(System.Data.DataTable table) => table.Rows; }

internal static partial class DataRowReader { public static System.Data.DataRow GetRow(System.Data.DataRowCollection rows, int index) => rows[index]; }

internal static partial class RowCounter
{
    public static int Count(System.Data.DataTableCollection tables) => tables.Count;

    public static int Count(System.Data.DataRowCollection rows) => rows.Count;
}

/// <summary>
/// Fills a licence info from a row of the licence table.
/// </summary>
internal static partial class LicenseInfoRowFiller { public static void Fill(ILicenseInfo info, System.Data.DataRow row) => ((LicenseInfo)info).Initialize(row); }

/// <summary>
/// The extra information a licence reply carries for the computer asked about: its computer key.
/// </summary>
internal static partial class LicenseInfoComputerKeyGetter { public static string Get(ILicenseInfo info) => info.ComputerKey; }

internal static partial class LicenseInfoComputerKeySetter { public static void Set(ILicenseInfo info, string computerKey) => info.ComputerKey = computerKey; }

/// <summary>
/// A log entry of labelled values: each label followed by its value.
/// </summary>
internal static partial class ExceptionReportFormatter { public static string Format(string label1, string value1, string label2, string value2) => string.Concat(label1, value1, label2, value2); }

/// <summary>
/// The HRESULT of a failed service call.
/// </summary>
internal static class Exceptions
{
    public static int GetHExceptionCode(AggregateException exception) => exception.HResult;
}

/// <summary>
/// The REST POST of the catalogue uploads and key look-ups: the (encrypted) data as a form field,
/// posted to the endpoint's operation path; a failure on the way is the WebException the callers handle.
/// </summary>
internal static class RestHelper
{
    public static string HttpPost(string endpointUrl, string operation, string data)
        => Post(endpointUrl, operation, "data=" + Uri.EscapeDataString(data ?? string.Empty));

    public static string HttpPost(string endpointUrl, string operation, string data, long lastUpdate)
        => Post(endpointUrl, operation, "data=" + Uri.EscapeDataString(data ?? string.Empty) + "&lastUpdate=" + lastUpdate.ToString(System.Globalization.CultureInfo.InvariantCulture));

    private static string Post(string endpointUrl, string operation, string body)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(endpointUrl.TrimEnd('/') + "/" + operation);
        request.Method = "POST";
        request.ContentType = "application/x-www-form-urlencoded";
        byte[] content = System.Text.Encoding.UTF8.GetBytes(body);
        request.ContentLength = content.Length;
        using (System.IO.Stream stream = request.GetRequestStream())
        {
            stream.Write(content, 0, content.Length);
        }
        using (WebResponse response = request.GetResponse())
        using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
        {
            return reader.ReadToEnd();
        }
    }
}

internal static class QLMLicenseLibUtilities
{
    /// <summary>
    /// "true" (any case) or "1" reads as true; anything else as false.
    /// </summary>
    public static bool StrToBool(string value)
    {
        bool result;
        return bool.TryParse(value, out result) ? result : value == "1";
    }
}

/// <summary>
/// The product and version of the application, where a caller gives none (-1).
/// </summary>
internal static class qlmResource
{
    public static int wsApp_ProductID(QlmLicense license) => license.ProductID;

    public static int wsApp_MajorVersion(QlmLicense license) => license.MajorVersion;

    public static int wsApp_MinorVersion(QlmLicense license) => license.MinorVersion;
}

internal static class qlm_Utils
{
    /// <summary>
    /// The message of an exception followed by those of its inner exceptions.
    /// </summary>
    public static string GetFullExceptionMessage(Exception exception)
    {
        System.Text.StringBuilder message = new System.Text.StringBuilder();
        for (Exception current = exception; current != null; current = current.InnerException)
        {
            if (message.Length > 0)
                message.Append(" ---> ");
            message.Append(current.Message);
        }
        return message.ToString();
    }
}

internal static class UrlUtility
{
    public static bool IsSecureHttp(string webServiceUrl) => QlmLicense.CheckIfSecureServiceEndpoint(webServiceUrl);
}

/// <summary>
/// The table a licence information update is applied to.
/// </summary>
internal static class QlmLicenseTableType
{
    public const string Activation = nameof(Activation);
}

internal static class QlmUtility
{
    /// <summary>
    /// The HRESULT of a failed service call.
    /// </summary>
    public static int FindInnerQlmExceptionCode(AggregateException exception) => exception.HResult;
}
