/*
 * Locates and unpacks a native library for the loader, choosing a platform subfolder from the
 * process pointer size and looking up an install directory in the machine registry with two
 * fallback keys. All settings live in static fields, so the constructor's arguments and the
 * resolved module path are shared by every instance. ExtractLibrary copies a resource stream into
 * a folder, falling back to a backup folder when the first cannot be created, and records success
 * in the shared loaded flag.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

internal partial class DynamicLoader
{
    /// <summary>
    /// Static state is reset by the static constructor and then overwritten by each instance
    /// constructor, so the last constructed instance's flags win for all callers.
    /// </summary>
    private const string loaderName = "QlmDynamicLoader";
    private static string errorMessage;
    private static bool isLibraryLoaded;
    private static string modulePath;
    private static bool use64Bit;
    private static bool openLibrary;
    private static bool openXml;
    private static bool deprecatedHkcu;

    /// <summary>
    /// Writes its four flags into the shared static fields, then updates the search path before
    /// resolving the module path, so resolution runs after the platform folder has been added.
    /// </summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public DynamicLoader(bool is64, bool isOpenLibrary, bool isOpenXml, bool isDeprecatedHkcu)
    {
        use64Bit = is64;
        openLibrary = isOpenLibrary;
        openXml = isOpenXml;
        deprecatedHkcu = isDeprecatedHkcu;
        SearchPathInitializer.AddPlatformFolderToPath();
        // The resolved path is written straight into the static field through the ref argument,
        // which ModulePath then returns.
        ModulePathResolver.ResolveModulePath(ref modulePath);
    }
    public string ModulePath
    {
        get
        {
            return modulePath;
        }
    }



    /// <summary>
    /// Returns an empty string for a null or empty directory; otherwise appends one of two fixed
    /// subfolder names, chosen by bitness. For example, an 8-byte pointer gives 64, index 0 and the
    /// first name; a 4-byte pointer gives 32 and the second.
    /// </summary>
    private static string GetPlatformPath(string directory)
    {
        string ttver;

        int vpwd_index;

        if (!StringChecker.IsNullOrEmpty(directory))
        {
            int gbit = PointerSizeReader.GetPointerSize() * 8;

            if (gbit == 64)
            {
                vpwd_index = 0;
            }
            else
            {
                vpwd_index = 1;
            }


            if (vpwd_index == 0)
            {
                ttver = StringMerger.Combine(directory, StringTable.ouz(27266));
            }
            else
            {
                ttver = StringMerger.Combine(directory, StringTable.ouz(27300));
            }
        }
        else
        {
            ttver = string.Empty;
        }

        return ttver;
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static string GetInstallDirectory()
    {
        System.Version lv_assemblyVersion;
        string vtmp, wkey, lm64wkey;

        // The key name is built from the executing assembly's major and minor version, so it
        // changes whenever either number changes.
        lv_assemblyVersion = AssemblyIdentityBuilder.GetVersion(AssemblyInfoProvider.GetName(Assembly.GetExecutingAssembly()));
        lm64wkey = ErrorMessageFormatter.Format(StringTable.ouz(26825), VersionMajorReader.GetMajor(lv_assemblyVersion), VersionMinorReader.GetMinor(lv_assemblyVersion));
        wkey = AssemblySimpleNameReader.GetSimpleName(ExecutingAssemblyProvider.GetExecutingAssembly());
        // Keys are tried in order: prefix plus assembly simple name, then prefix plus versioned
        // key, then a fixed key, each reading the same value name; the first non-empty result is
        // returned.
        vtmp = RegistryStringValueReader.ReadString(Microsoft.Win32.Registry.LocalMachine, StringAppender.Append(StringTable.ouz(26842), wkey), StringTable.ouz(26785));

        if (StringChecker.IsNullOrEmpty(vtmp))
        {
            vtmp = RegistryStringValueReader.ReadString(Microsoft.Win32.Registry.LocalMachine, StringAppender.Append(StringTable.ouz(26842), lm64wkey), StringTable.ouz(26785));

            if (StringChecker.IsNullOrEmpty(vtmp))
            {
                vtmp = RegistryStringValueReader.ReadString(Microsoft.Win32.Registry.LocalMachine, StringTable.ouz(26804), StringTable.ouz(26785));
            }
        }

        return vtmp;
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static bool TryGetLibraryDirectory(out string directory)
    {
        directory = string.Empty;

        return false;
    }
    private static void AppendToEnvironmentPath(string directory)
    {
        string tmp = EnvironmentVariableReader.GetEnvironmentVariable(StringTable.ouz(26130));
        // The current value, a separator string and the new directory are combined and written
        // back, so the directory is appended and existing entries are kept.
        tmp = CustomerQueryBuilder.Build(tmp, StringTable.ouz(26558), directory);
        EnvironmentVariableWriter.SetEnvironmentVariable(StringTable.ouz(26130), tmp);
        EventLogger.Log(4, 25, StringTable.ouz(26137), MessageFormatter.Format(StringTable.ouz(26152), tmp));
    }


    private static void DeleteFileIfExists(string path)
    {
        // Deletion failures are swallowed, so the caller gets no signal whether the file is
        // actually gone.
        if (FileExistenceChecker.Exists(path))
        {
            try
            {
                FileDeleter.Delete(path);
            }
            catch
            {

            }
        }
        return;
    }

    private static bool ExtractLibrary(string folder, string backupFolder, System.IO.Stream source, out string filePath, ref string errorDetail)
    {
        bool return_st = false;
        filePath = string.Empty;
        try
        {
            filePath = StringMerger.Combine(folder, StringTable.ouz(26344));
            // An existing file returns true at once without reading the source stream or setting
            // isLibraryLoaded.
            if (FileExistenceChecker.Exists(filePath))
            {
                EventLogger.Log(4, 20, StringTable.ouz(26246), MessageFormatter.Format(StringTable.ouz(26265), filePath));
                return true;
            }

            if (!DirectoryExistenceChecker.Exists(folder))
            {
                try
                {
                    DirectoryCreator.Create(folder);
                }
                catch
                {
                    // Only the folder and file path are switched here; the backup folder is not
                    // created, so a missing backup makes the file creation below throw.
                    folder = backupFolder;
                    filePath = StringMerger.Combine(folder, StringTable.ouz(26344));
                }
            }
            EventLogger.Log(4, 30, StringTable.ouz(26246), MessageFormatter.Format(StringTable.ouz(26274), filePath));

            using (System.IO.Stream oStreamOut = FileCreator.Create(filePath))
            {
                byte[] buffer = new byte[4096];
                int bytesRead;

                // Copies in chunks of up to 4096 bytes until Read returns 0; a 10000-byte stream
                // takes reads of 4096, 4096 and 1808.
                while ((bytesRead = StreamReader2.Read(source, buffer, 0, 4096)) > 0)
                {
                    StreamWriter2.Write(oStreamOut, buffer, 0, bytesRead);
                }
            }
            isLibraryLoaded = true;
            return_st = true;
        }
        catch (Exception e_ex)
        {
            // On failure the message is appended to errorDetail, false is returned, and filePath
            // may still hold the attempted path.
            errorDetail = StringAppender.Append(errorDetail, ExceptionMessageFormatter.GetMessage(e_ex));
        }
        return return_st;
    }

    static DynamicLoader()
    {
        errorMessage = string.Empty;
        isLibraryLoaded = false;
        modulePath = string.Empty;
        use64Bit = true;
        openLibrary = false;
        openXml = false;
        deprecatedHkcu = false;
    }
}
