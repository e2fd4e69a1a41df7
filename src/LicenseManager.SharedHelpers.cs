using System;
using System.IO;
using System.Reflection;
using System.Security;
using System.Text;
using Microsoft.Win32;
using QlmLicenseLib;

// Helpers the licence manager shares with other parts of the program: the classes no other file defines, and
// parts of partial classes other parts define (ComputerIdProvider2, ExceptionLogger,
// PlatformChecker, StringMerger) with the names only the manager's files call. Each is one call
// under the name its callers use; partial, so other callers' names can join them.

internal static partial class ActivationKeyReader
{
}

internal static partial class BindingKeyProvider
{
    public static string GetComputerId(QlmLicense license, ELicenseBinding binding) => license.GetComputerID(binding);
}

internal static partial class ComputerIdProvider2
{
    /// <summary>
    /// The machine name is not unique across networks, and GetComputerId returns the same value.
    /// </summary>
    public static string GetId() => Environment.MachineName;
    public static string GetComputerId() => Environment.MachineName;
}

internal static partial class CustomerQueryBuilder
{
    /// <summary>
    /// string.Concat treats null as empty, so ("a", null, "c") gives "ac".
    /// </summary>
    public static string Build(string first, string second, string third) => string.Concat(first, second, third);
    public static string GetProtectedRegKeyString(string first, string second, string third) => string.Concat(first, second, third);
}

internal static partial class CustomerReader {  }
internal static partial class KeyReader {  }
internal static partial class ProductReader {  }
internal static partial class SeatReader {  }

internal static partial class DayCounter
{
    /// <summary>
    /// The Kind of both values is ignored. The result is negative when earlier is the later time.
    /// </summary>
    public static TimeSpan Subtract(DateTime later, DateTime earlier) => later - earlier;
}

internal static partial class DurationConverter
{
    /// <summary>
    /// The result is fractional: 90 minutes gives 1.5.
    /// </summary>
    public static double TotalHours(ref TimeSpan span) => span.TotalHours;
}

internal static partial class DecryptValue
{
    public static string Decrypt(string value, string key, Encoding encoding) => new QlmWebServiceUtils().DecryptString(value, key, encoding);
}

internal static partial class WebServiceDecryptor
{
    public static string DecryptString(string value, string key, Encoding encoding) => new QlmWebServiceUtils().DecryptString(value, key, encoding);
}

internal static partial class EncodingProvider
{
    /// <summary>
    /// Both methods return the same UTF-8 instance, so text is turned into bytes the same way for
    /// encryption and decryption.
    /// </summary>
    public static Encoding Get() => Encoding.UTF8;
    public static Encoding GetEncoding() => Encoding.UTF8;
}

internal static partial class EncryptionKeyProvider
{
    public static string GetKey(QlmWebServiceUtils utils) => utils.GetEncryptionKey();
}

internal static partial class Encryptor
{
    public static string Encrypt(QlmWebServiceUtils utils, string text, string key, Encoding encoding) => utils.EncryptString(text, key, encoding);
}

internal static partial class EntryAssemblyProvider
{
    /// <summary>
    /// The result can be null when the process was not started from a managed entry point.
    /// </summary>
    public static Assembly GetAssembly() => Assembly.GetEntryAssembly();
}

internal static partial class ExceptionLogger
{
    /// <summary>
    /// Output reaches only the configured trace listeners. The call is compiled only where the
    /// TRACE symbol is defined.
    /// </summary>
    public static void WriteLine(string message) => System.Diagnostics.Trace.WriteLine(message);
}

internal static partial class FileCopier
{
    /// <summary>
    /// An existing destination file is replaced, but a read-only destination throws.
    /// </summary>
    public static void Copy(string source, string destination) => File.Copy(source, destination, true);
}

internal static partial class FileExistenceChecker
{
    /// <summary>
    /// Gives false rather than throwing for a null, empty or invalid path, and when access is
    /// denied.
    /// </summary>
    public static bool Exists(string path) => File.Exists(path);
}

/// <summary>
/// The key material of the manager's hidden product key. No value for it exists in the tree.
/// </summary>
internal static partial class GetCipherKey
{
    public static string Get() => string.Empty;
}

internal static partial class GetCipherIv
{
    public static string Get(string key) => key;
    public static string Resolve(string key) => key;
}

internal static partial class GetEncryptionMode
{
    public static QlmEncryptionAlgorigthm Read(QlmLicense license) => license.EncryptionAlgorithm;
}

internal static partial class IntParser
{
    public static bool TryParse(string text, ref int value) => int.TryParse(text, out value);
}

internal static partial class LicenseCacheCleaner
{
    public static void Clean(QlmLicense license, string activationKey, string computerKey) => license.StoreKeys(activationKey, computerKey);
}

internal static partial class LicenseCountReader
{
}

internal static partial class LicenseDateChecker
{
    /// <summary>
    /// response and serverDate always take Ping's out values, whatever the result.
    /// </summary>
    public static bool Check(QlmLicense license, string webServiceUrl, ref string response, ref DateTime serverDate) => license.Ping(webServiceUrl, out response, out serverDate);
}

internal static partial class LicenseFactory
{
    public static QlmLicense Create(bool initialize) => new QlmLicense();
}

internal static partial class LicenseFileReader
{
    public static bool ParseResults(QlmLicense license, string response, ref ILicenseInfo info, ref string message) => license.ParseResults(response, ref info, ref message);
}

internal static partial class LicenseInfoFactory
{
    public static ILicenseInfo Create() => new LicenseInfo();
}

internal static partial class LicenseKeyFormatter
{
    /// <summary>
    /// Any ILicenseInfo other than LicenseInfo gives empty text.
    /// </summary>
    public static string Format(ILicenseInfo info) => info is LicenseInfo record ? record.ErrorMessage : string.Empty;
}

internal static partial class LicenseNameSetter
{
    public static void Set(QlmLicense license, string url) => license.DefaultWebServiceUrl = url;
    public static void Apply(QlmLicense license, string url) => Set(license, url);
}

internal static partial class DefaultWebServiceUrlReader
{
    public static string Read(QlmLicense license) => license.DefaultWebServiceUrl;
}

internal static partial class PlatformChecker
{
    public static bool IsSupported() => IsWindows();
}

internal static partial class ProductKeySetter
{
    public static void Set(QlmLicense license, string key) => license.CommunicationEncryptionKey = key;
}

internal static partial class ProductNameReader
{
    public static string Read(QlmLicense license) => license.ProductName;
}

internal static partial class SecureStringAllocator
{
    public static SecureString Create() => new SecureString();
}

internal static partial class SecureStringBytes
{
    public static string SecureStringToString(SecureString value) => CryptoHelper.SecureStringToString(value);
}

internal static partial class SecureStringWriter
{
    public static void AppendChar(SecureString value, char c) => value.AppendChar(c);
}

internal static partial class ServerCodeProvider
{
    public static int GetNumberOfLicenses(QlmLicense license) => license.NumberOfLicenses;
}

internal static partial class StringComparer2
{
    /// <summary>
    /// The match is ordinal and case-sensitive. An empty value always matches, and a null value
    /// throws.
    /// </summary>
    public static bool Matches(string text, string value) => text.Contains(value);
}

internal static partial class StringMerger
{
    /// <summary>
    /// If second is rooted, first is dropped, so combining a folder with an absolute path gives
    /// just that absolute path.
    /// </summary>
    public static string Merge(string first, string second) => Path.Combine(first, second);
}

internal static partial class StringSplitter
{
    /// <summary>
    /// With RemoveEmptyEntries, "a,,b" split on ',' gives "a" and "b".
    /// </summary>
    public static string[] Split(string text, char[] separators, StringSplitOptions options) => text.Split(separators, options);
}

internal static partial class TimeSourceProvider
{
    /// <summary>
    /// This is local time, so it jumps with daylight-saving changes and clock changes.
    /// </summary>
    public static DateTime GetNow() => DateTime.Now;
}

internal static partial class UrlChecker
{
    /// <summary>
    /// Text made only of whitespace counts as blank.
    /// </summary>
    public static bool IsBlank(string value) => string.IsNullOrWhiteSpace(value);
}

internal static partial class UserInfoLoader
{
    public static bool Load(QlmLicense license, ref string activationKey, ref string computerKey) => license.ReadKeys(ref activationKey, ref computerKey);
}

internal static partial class AssemblyLocationReader
{
    /// <summary>
    /// Location is empty for an assembly loaded from bytes or bundled into a single file.
    /// </summary>
    public static string GetLocation(Assembly assembly) => assembly.Location;
}

/// <summary>
/// Records a failed activation of the library's own licence against the licence object. The
/// licence keeps no such record, and the failure is already logged by the caller.
/// </summary>
internal static partial class ErrorMessageBuilder
{
    public static void AddLicenseActivity(QlmLicense license, string message, Exception exception, string key) { }
}
