using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

/// <summary>
/// The calls DynamicLoader makes by the names below, nested so they are found first. SearchPathInitializer and ModulePathResolver
/// are the two steps its constructor runs: put the library folder on the search path, then find
/// the module path.
/// </summary>
internal partial class DynamicLoader
{
    /// <summary>Adds the platform folder under the install directory to the search path.</summary>
    private static class SearchPathInitializer
    {
        public static void AddPlatformFolderToPath()
        {
            string directory = GetPlatformPath(GetInstallDirectory());
            if (!StringChecker.IsNullOrEmpty(directory))
            {
                AppendToEnvironmentPath(directory);
            }
        }
    }

    /// <summary>The module path: the platform folder of the library directory, else of the install directory.</summary>
    private static class ModulePathResolver
    {
        public static void ResolveModulePath(ref string path)
        {
            string directory;
            if (!TryGetLibraryDirectory(out directory))
            {
                directory = GetInstallDirectory();
            }
            path = GetPlatformPath(directory);
        }
    }

    private static class PointerSizeReader
    {
        public static int GetPointerSize() { return IntPtr.Size; }
    }

    private static class StringMerger
    {
        public static string Combine(string folder, string name) { return Path.Combine(folder, name); }
    }

    private static class AssemblyInfoProvider
    {
        public static AssemblyName GetName(Assembly assembly) { return assembly.GetName(); }
    }

    private static class AssemblyIdentityBuilder
    {
        public static Version GetVersion(AssemblyName name) { return name.Version; }
    }

    private static class VersionMajorReader
    {
        public static int GetMajor(Version version) { return version.Major; }
    }

    private static class VersionMinorReader
    {
        public static int GetMinor(Version version) { return version.Minor; }
    }

    private static class ExecutingAssemblyProvider
    {
        public static Assembly GetExecutingAssembly() { return Assembly.GetExecutingAssembly(); }
    }

    /// <summary>The registry key name built at run time: the name of this assembly.</summary>
    private static class AssemblySimpleNameReader
    {
        public static string GetSimpleName(Assembly assembly) { return assembly.GetName().Name; }
    }

    /// <summary>A string value under a registry key, empty when the key or the value is missing.</summary>
    private static class RegistryStringValueReader
    {
        public static string ReadString(RegistryKey root, string subKey, string valueName)
        {
            using (RegistryKey key = root.OpenSubKey(subKey))
            {
                return key == null ? string.Empty : Convert.ToString(key.GetValue(valueName, string.Empty));
            }
        }
    }

    private static class EnvironmentVariableWriter
    {
        public static void SetEnvironmentVariable(string name, string value) { Environment.SetEnvironmentVariable(name, value); }
    }

    private static class FileExistenceChecker
    {
        public static bool Exists(string path) { return File.Exists(path); }
    }

    private static class FileDeleter
    {
        public static void Delete(string path) { File.Delete(path); }
    }

    private static class FileCreator
    {
        public static Stream Create(string path) { return File.Create(path); }
    }
}
