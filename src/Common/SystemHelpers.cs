using System;
using System.IO;
using System.Security.Principal;

/// <summary>
/// Folder-exists check (callers test a folder before creating it).
/// </summary>
internal static class DirectoryExistenceChecker
{

    public static bool Exists(string path)
    {
        return Directory.Exists(path);
    }
}

/// <summary>
/// The folder part of a path.
/// </summary>
internal static class DirectoryNameReader
{

    public static string GetDirectory(string path)
    {
        return Path.GetDirectoryName(path);
    }
}

/// <summary>
/// Creates a folder.
/// </summary>
internal static class DirectoryCreator
{

    public static void Create(string path)
    {
        Directory.CreateDirectory(path);
    }
}

/// <summary>
/// Reads an environment variable (DynamicLoader writes the same name back).
/// </summary>
internal static class EnvironmentVariableReader
{
    public static string GetEnvironmentVariable(string name)
    {
        return Environment.GetEnvironmentVariable(name);
    }
}

/// <summary>
/// Expands the environment variables in a path.
/// </summary>
internal static class ArgumentQuoteFormatter
{

    public static string ExpandEnvironmentVariables(string path)
    {
        return Environment.ExpandEnvironmentVariables(path);
    }

    /// <summary>
    /// Quotes text that holds white space and is not quoted yet, for a Win32 command line.
    /// </summary>
    public static string Win32QuoteString(string text)
    {
        if (string.IsNullOrEmpty(text) || text.StartsWith("\"", StringComparison.Ordinal) || text.IndexOfAny(new[] { ' ', '\t' }) < 0)
            return text;
        return "\"" + text + "\"";
    }
}

/// <summary>
/// Whether an identity runs as an administrator.
/// </summary>
internal static class ElevationChecker
{
    public static bool IsElevated(WindowsIdentity identity)
    {
        return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
    }

    public static bool Check(WindowsIdentity identity)
    {
        return IsElevated(identity);
    }
}

/// <summary>
/// The identity of the current user.
/// </summary>
internal static class ElevationInfo
{

    public static WindowsIdentity GetCurrent()
    {
        return WindowsIdentity.GetCurrent();
    }
}

/// <summary>
/// The length of a string.
/// </summary>
internal static class Measure
{

    public static int Length(string text)
    {
        return text.Length;
    }
}

/// <summary>
/// The character at an index of a string.
/// </summary>
internal static class CharAccessor
{

    public static char GetChar(string text, int index)
    {
        return text[index];
    }
}
