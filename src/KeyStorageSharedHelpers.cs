using System;
using System.Collections;
using System.IO;
using System.Reflection;

// Small helpers that the key, cookie and offline-day storage calls and other parts call
// too. Each class is partial so another part can add the members its callers use in a part of
// its own. Each member forwards to the framework call it names.

internal static partial class Matcher
{
    public static int Compare(string first, string second, bool ignoreCase) => string.Compare(first, second, ignoreCase);
}

internal static partial class FilterMatcher
{
    public static bool IsMatch(string first, string second) => string.Equals(first, second);
}

internal static partial class ValueComparer
{
    public static bool AreEqual(string first, string second) => string.Equals(first, second);
}

internal static partial class EmptyStringChecker
{
}

internal static partial class PathNormalizer
{

    public static string Normalize(string text) => text.ToLowerInvariant();
}

internal static partial class PathBuilder
{
    public static string GetExtension(string path) => Path.GetExtension(path);
}

/// <summary>
/// The last part of a path, after the last '\' or '/'.
/// </summary>
internal static partial class ResolveSettingName
{
    public static string Resolve(string path) => path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
}

/// <summary>
/// Joins registry key names with '\'.
/// </summary>
internal static partial class StringMerger
{
    public static string CombinePath(string first, string second) => string.IsNullOrEmpty(first) ? second : first.TrimEnd('\\') + "\\" + second;
}

internal static partial class LogMessageFormatter
{
    public static string Format(string format, params object[] args) => string.Format(format, args);
}

internal static partial class KeyNormalizer
{
    public static string Trim(string text) => text.Trim();
}

internal static partial class TypeGetter
{

    public static Type GetObjectType(object value) => value.GetType();
}

internal static partial class TypeHandleProvider
{
    public static Type GetTypeFromHandle(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);
}

internal static partial class Int32ValueConverter
{
    public static int ToInt32(object value) => Convert.ToInt32(value);
}

internal static partial class AssemblyInfoProvider
{
    public static AssemblyName GetInfo(Assembly assembly) => assembly.GetName();
}

internal static partial class AssemblyIdentityBuilder
{
    public static string Build(AssemblyName name) => name.FullName;
}

internal static partial class EnumeratorMoveNext
{
    public static bool MoveNext(IEnumerator enumerator) => enumerator.MoveNext();
}

internal static partial class EnumeratorCurrent2
{
    public static object GetCurrent(IEnumerator enumerator) => enumerator.Current;
}

internal static partial class ResourceDisposer
{
    public static void Dispose(IDisposable disposable) => disposable.Dispose();
}

internal static partial class ArgumentErrorFactory2
{
    public static Exception Create(string message) => new ArgumentException(message);
}

internal static partial class StreamReader2
{
    public static int Read(Stream stream, byte[] buffer, int offset, int count) => stream.Read(buffer, offset, count);
}

internal static partial class StreamWriter2
{
    public static void Write(Stream stream, byte[] buffer, int offset, int count) => stream.Write(buffer, offset, count);
}

internal static partial class FileDeleter
{
    public static void Delete(string path) => File.Delete(path);
}

/// <summary>
/// Reads the text of a file.
/// </summary>
internal static partial class Base64Decoder
{
    public static string Decode(string path) => File.ReadAllText(path);
}

/// <summary>
/// Logs an exception's text to the event log.
/// </summary>
internal static partial class ExceptionLogger
{
    public static void Log(string message) => EventLogger.Log(1, 0, nameof(ExceptionLogger), message);

    public static void WriteLog(string message) => EventLogger.Log(1, 0, nameof(ExceptionLogger), message);
}

internal static partial class PlatformChecker
{
    public static bool IsWindows() => OperatingSystem.IsWindows();
}

/// <summary>
/// OperatingSystem.IsWindows, which net48 lacks.
/// </summary>
internal static class OperatingSystemPolyfill
{
    extension(OperatingSystem)
    {
        public static bool IsWindows() => Environment.OSVersion.Platform == PlatformID.Win32NT;
    }
}

/// <summary>
/// string.Split(char, StringSplitOptions), which net48 lacks.
/// </summary>
internal static class StringSplitPolyfill
{
    public static string[] Split(this string text, char separator, StringSplitOptions options) => text.Split(new[] { separator }, options);
}

internal static partial class StringConverter
{

    public static string GetStringValue(object value) => System.Convert.ToString(value);
}

internal static partial class FormatHelper
{
    public static string Format(string format, ReadOnlySpan<object> args) => string.Format(format, args.ToArray());
}

internal static partial class CultureProvider
{
    public static System.Globalization.CultureInfo GetInvariantCulture() => System.Globalization.CultureInfo.InvariantCulture;
}

internal static partial class DateFormatter
{
    public static string Format(ref DateTime value, string format, IFormatProvider provider) => value.ToString(format, provider);
}

internal static partial class NumericConverter
{
    public static DateTime ParseExact(string text, string format, IFormatProvider provider) => DateTime.ParseExact(text, format, provider);
}

internal static partial class DateChecker
{
    public static bool AreEqual(DateTime first, DateTime second) => first == second;
}
