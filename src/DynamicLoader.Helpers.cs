using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

/// <summary>
/// The calls DynamicLoader makes by the names below, nested so they are found first. fkw and fkx
/// are the two steps its constructor runs: put the library folder on the search path, then find
/// the module path.
/// </summary>
internal partial class DynamicLoader
{
    /// <summary>Adds the platform folder under the install directory to the search path.</summary>
    private static class fkw
    {
        public static void zri()
        {
            string directory = GetPlatformPath(GetInstallDirectory());
            if (!StringChecker.pfo(directory))
            {
                AppendToEnvironmentPath(directory);
            }
        }
    }

    /// <summary>The module path: the platform folder of the library directory, else of the install directory.</summary>
    private static class fkx
    {
        public static void zrk(ref string path)
        {
            string directory;
            if (!TryGetLibraryDirectory(out directory))
            {
                directory = GetInstallDirectory();
            }
            path = GetPlatformPath(directory);
        }
    }

    private static class bwf
    {
        public static int snw() { return IntPtr.Size; }
    }

    private static class StringMerger
    {
        public static string rhk(string folder, string name) { return Path.Combine(folder, name); }
    }

    private static class AssemblyInfoProvider
    {
        public static AssemblyName rad(Assembly assembly) { return assembly.GetName(); }
    }

    private static class AssemblyIdentityBuilder
    {
        public static Version raf(AssemblyName name) { return name.Version; }
    }

    private static class SingletonHolder050
    {
        public static int vkg(Version version) { return version.Major; }
    }

    private static class SingletonHolder051
    {
        public static int vki(Version version) { return version.Minor; }
    }

    private static class ffo
    {
        public static Assembly zgr() { return Assembly.GetExecutingAssembly(); }
    }

    /// <summary>The registry key name built at run time: the name of this assembly.</summary>
    private static class ffr
    {
        public static string zgx(Assembly assembly) { return assembly.GetName().Name; }
    }

    /// <summary>A string value under a registry key, empty when the key or the value is missing.</summary>
    private static class bvv
    {
        public static string snc(RegistryKey root, string subKey, string valueName)
        {
            using (RegistryKey key = root.OpenSubKey(subKey))
            {
                return key == null ? string.Empty : Convert.ToString(key.GetValue(valueName, string.Empty));
            }
        }
    }

    private static class fky
    {
        public static void zrm(string name, string value) { Environment.SetEnvironmentVariable(name, value); }
    }

    private static class FileExistenceChecker
    {
        public static bool pfq(string path) { return File.Exists(path); }
    }

    private static class FileDeleter
    {
        public static void sqe(string path) { File.Delete(path); }
    }

    private static class fkz
    {
        public static Stream zro(string path) { return File.Create(path); }
    }
}
