using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Timers;
using System.Xml;
using QlmLicenseLib;

/// <summary>
/// The members of the floating licence manager that its XML and database managers build on: the
/// periodic seat check, the database provider, the seat counts and the retry policy for a
/// licence file that another node holds open.
/// </summary>
public partial class FloatingLicenseManager
{
    private static readonly Random _retryDelay = new Random();
    private int _validationRunning = 0;

    /// <summary>
    /// The provider of the licence database; the same setting as DbProvider.
    /// </summary>
    protected string Provider
    {
        get { return _floatingDbProvider; }
        set { _floatingDbProvider = value; }
    }

    /// <summary>
    /// The seat limit and the seats in use as last read from the licence database, -1 until then.
    /// </summary>
    protected int MaxActivations
    {
        get { return maxActivations; }
    }

    protected int CurrentActivations
    {
        get { return currentActivations; }
    }

    /// <summary>
    /// Ends construction. The base constructor started the validation timer before the manager had
    /// its licence settings and node name; it starts again here, so the first check comes one full
    /// interval after the manager is complete.
    /// </summary>
    protected void Initialize()
    {
        if (_validationTimer.Enabled)
        {
            _validationTimer.Stop();
            _validationTimer.Start();
        }
    }

    /// <summary>
    /// The periodic seat check. A node that has lost its seat takes one again when automatic
    /// registration is on; when it still holds none, the violation event is raised. A manager that
    /// has no licence database yet is not checked, and a check that is still running when the
    /// timer fires again is not overlapped.
    /// </summary>
    private void OnValidationTimerElapsed(object sender, ElapsedEventArgs e)
    {
        if (licenseSettings == null || string.IsNullOrEmpty(settingsPath))
            return;

        if (Interlocked.Exchange(ref _validationRunning, 1) == 1)
            return;

        try
        {
            string message;
            LicenseResultCode result = IsFloatingLicenseActivated(floatingNodeName, out message);
            if (result != LicenseResultCode.AlreadyActivated && EnableAutomaticRegistration)
            {
                result = ActivateFloatingLicense(floatingNodeName, out message);
            }

            if (result != LicenseResultCode.AlreadyActivated && result != LicenseResultCode.Success && result != LicenseResultCode.Activated)
            {
                RaiseLicenseEvent(new QlmFloatingLicenseViolationEventArgs(result, message));
            }
        }
        catch (Exception ex)
        {
            EventLogger.Log(1, 5, ProgIdName, ex.Message);
        }
        finally
        {
            Interlocked.Exchange(ref _validationRunning, 0);
        }
    }

    /// <summary>
    /// How many times a read of the licence file is tried before it counts as failed.
    /// </summary>
    protected int GetRetryLimit()
    {
        return ConcurrentAccessRetries;
    }

    /// <summary>
    /// The wait before the next try, in milliseconds. It varies, so nodes that collided on the
    /// licence file do not collide again.
    /// </summary>
    protected int ResolveRetryKey()
    {
        lock (_retryDelay)
        {
            return _retryDelay.Next(50, 250);
        }
    }

    /// <summary>
    /// Logs a failed try and waits before the next one.
    /// </summary>
    protected void LogFailure(int delay)
    {
        EventLogger.Log(4, 10, ProgIdName, string.Format("Access to {0} failed, retrying in {1} ms.", settingsPath, delay));
        Thread.Sleep(delay);
    }

    /// <summary>
    /// The name of the element an XPath ends in, without a predicate: "A/B[@n='x']" gives "B".
    /// </summary>
    protected static string ResolveSettingName(string xpath)
    {
        string name = xpath.Substring(xpath.LastIndexOf('/') + 1);
        int predicate = name.IndexOf('[');
        return predicate < 0 ? name : name.Substring(0, predicate);
    }

    #region Helpers the managers call by name

    // The managers call these small helpers by the names below. They are nested here, so the
    // managers find them before any class of the same name elsewhere in the program.

    protected static class ArgumentErrorFactory2
    {
        public static Exception Create(string message) { return new ArgumentException(message); }
        public static Exception Invoke(string message) { return new ArgumentException(message); }
    }

    protected static class ArgumentNullThrower
    {
        public static Exception Create(string name) { return new ArgumentNullException(name); }
    }

    protected static class ComputerIdProvider2
    {
        public static string GetId() { return Environment.MachineName; }
        public static string GetComputerId() { return Environment.MachineName; }
        public static string GetComputerName() { return Environment.MachineName; }
    }

    /// <summary>A new licence object; the managers load its settings or hand it a licence afterwards.</summary>
    protected static class LicenseFactory
    {
        public static QlmLicense Create(bool initialize) { return new QlmLicense(); }
        public static QlmLicense Create(bool initialize, bool readSettings) { return new QlmLicense(); }
    }

    /// <summary>The licence server's answer to a location request, read into a licence record.</summary>
    protected static class LicenseFileReader
    {
        public static bool Read(QlmLicense license, string response, ref ILicenseInfo licenseInfo, out string message)
        {
            message = string.Empty;
            return license.ParseResults(response, ref licenseInfo, ref message);
        }
    }

    /// <summary>Whether the licence server answers, and its date.</summary>
    protected static class LicenseDateChecker
    {
        public static bool Check(QlmLicense license, string webServiceUrl, out string response, out DateTime serverDate)
        {
            return license.PingEx(webServiceUrl, out response, out serverDate);
        }
    }

    /// <summary>This computer's identifier in the binding that a computer key carries.</summary>
    protected static class BindingKeyProvider
    {
        public static string GetComputerId(QlmLicense license, string computerKey)
        {
            return license.GetComputerID(license.GetBindingFromFeature(computerKey));
        }
    }

    protected static class ServerCodeProvider
    {
        public static int GetLicenseCount(QlmLicense license) { return license.NumberOfLicenses; }
    }

    protected static class QlmPublicKey
    {
        public static string GetPublicKeyFromLicense(QlmLicense license) { return license.PublicKey; }
    }

    /// <summary>The key material of the file and user-data cipher: the manager's public key.</summary>
    protected static class GetCipherKey
    {
        public static string Invoke() { return _licensingGuidPublicKey; }
    }

    protected static class GetCipherIv
    {
        public static string Invoke(string key) { return key; }
    }

    protected static class EncodingProvider
    {
        public static Encoding Invoke() { return Encoding.UTF8; }
    }

    /// <summary>
    /// AES of a text under a pass phrase: the key is the SHA-256 of the phrase, the IV the MD5 of
    /// it, and the result is Base64.
    /// </summary>
    protected static class EncryptValue
    {
        public static string Encrypt(string value, string phrase, Encoding encoding) { return Invoke(value, phrase, encoding); }

        public static string Invoke(string value, string phrase, Encoding encoding)
        {
            using (Aes aes = PasswordCipher.Create(phrase, encoding))
            using (ICryptoTransform transform = aes.CreateEncryptor())
            {
                byte[] data = encoding.GetBytes(value);
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }

    protected static class DecryptValue
    {
        public static string Decrypt(string value, string phrase, Encoding encoding) { return Invoke(value, phrase, encoding); }

        public static string Invoke(string value, string phrase, Encoding encoding)
        {
            using (Aes aes = PasswordCipher.Create(phrase, encoding))
            using (ICryptoTransform transform = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(value);
                return encoding.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }

    protected static class SecureStringAllocator
    {
        public static SecureString Allocate() { return new SecureString(); }
        public static SecureString Create() { return new SecureString(); }
    }

    protected static class SecureStringBytes
    {
        public static string ToPlainText(SecureString value)
        {
            IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }
    }

    protected static class FileAttributeReader
    {
        public static FileAttributes GetAttributes(string path) { return File.GetAttributes(path); }
    }

    protected static class PathBuilder
    {
        public static string GetExtension(string path) { return Path.GetExtension(path); }
        public static string GetPart(string path) { return Path.GetExtension(path); }
    }

    protected static class PathNormalizer
    {
        public static string Normalize(string value) { return value.ToLower(); }
        public static string ToLower(string value) { return value.ToLower(); }
    }

    protected static class StringComparer2
    {
        public static bool AreEqual(string first, string second) { return string.Equals(first, second); }
    }

    protected static class EmptyStringChecker
    {
        public static bool AreEqual(string first, string second) { return string.Equals(first, second); }
    }

    protected static class StringSplitter
    {
        public static string[] Split(string text, char[] separators, StringSplitOptions options) { return text.Split(separators, options); }
    }

    protected static class StringConverter
    {
        public static string ToText(object value) { return Convert.ToString(value, CultureInfo.CurrentCulture); }
    }

    protected static class LogMessageFormatter
    {
        public static string Format(string format, object arg0, object arg1, object arg2) { return string.Format(format, arg0, arg1, arg2); }
    }

    protected static class ByRefConverter
    {
        public static string Convert(ref int value) { return value.ToString(); }
        public static string ToText(ref int value) { return value.ToString(); }
    }

    protected static class BoolTextConverter
    {
        public static string ToText(ref bool value) { return value.ToString(); }
    }

    protected static class DateFormatter
    {
        public static string Format(ref DateTime value, string format, IFormatProvider culture) { return value.ToString(format, culture); }
    }

    protected static class CultureProvider
    {
        public static CultureInfo Current() { return CultureInfo.CurrentCulture; }
        public static CultureInfo GetCulture() { return CultureInfo.InvariantCulture; }
    }

    protected static class TimeSourceProvider
    {
        public static DateTime Now() { return DateTime.Now; }
        public static DateTime GetNow() { return DateTime.Now; }
        public static DateTime GetTime() { return DateTime.Now; }
    }

    protected static class Clock
    {
        public static DateTime Now() { return DateTime.Now; }
    }

    protected static class DayCounter
    {
        public static TimeSpan Subtract(DateTime later, DateTime earlier) { return later - earlier; }
    }

    protected static class TimeSpanDaysReader
    {
        public static int Days(ref TimeSpan span) { return span.Days; }
    }

    protected static class DurationConverter
    {
        public static double TotalDays(ref TimeSpan span) { return span.TotalDays; }
    }

    protected static class XmlChildSelector
    {
        public static XmlNode Select(XmlNode node, string xpath) { return node.SelectSingleNode(xpath); }
    }

    protected static class DataValueAccessor
    {
        public static DataRowCollection GetRows(DataTable table) { return table.Rows; }
    }

    protected static class DataRowReader
    {
        public static DataRow GetRow(DataRowCollection rows, int index) { return rows[index]; }
    }

    protected static class DataRowColumnReader
    {
        public static object Read(DataRow row, string column) { return row[column]; }
    }

    protected static class RowCounter
    {
        public static int Count(DataRowCollection rows) { return rows.Count; }
    }

    protected static class RowEnumeratorFactory
    {
        public static IEnumerator GetEnumerator(DataRowCollection rows) { return rows.GetEnumerator(); }
    }

    protected static class EnumeratorCurrent2
    {
        public static object Current(IEnumerator enumerator) { return enumerator.Current; }
    }

    protected static class EnumeratorMoveNext2
    {
        public static bool MoveNext(ref List<string>.Enumerator enumerator) { return enumerator.MoveNext(); }
    }

    protected static class EnumeratorCurrent
    {
        public static string Current(ref List<string>.Enumerator enumerator) { return enumerator.Current; }
    }

    protected static class ListFactory
    {
        public static List<string> Create() { return new List<string>(); }
    }

    protected static class ListAppender
    {
        public static void Add(List<string> list, string value) { list.Add(value); }
    }

    protected static class ListCounter
    {
        public static int Count(List<string> list) { return list.Count; }
    }

    protected static class ListEnumeratorFactory
    {
        public static List<string>.Enumerator GetEnumerator(List<string> list) { return list.GetEnumerator(); }
    }

    protected static class ExceptionHelper
    {
        public static int GetHResult(Exception ex) { return ex.HResult; }
    }

    #endregion
}

/// <summary>
/// Reads the text of a licence-file attribute as a number or a flag.
/// </summary>
internal static class FloatingAttributeConversions
{
    public static int ConvertInt(this string value)
    {
        return Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }

    public static bool ConvertBool(this string value)
    {
        return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
    }
}
