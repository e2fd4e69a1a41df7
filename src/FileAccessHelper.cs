/*
 * Resolves a per-alias storage folder and reads, writes or deletes text files inside it, granting
 * the local Users group Modify rights on Windows. Every public method first calls
 * GetQLMKeysFolderFromSpecialFolder, which maps the alias to a folder under common application
 * data (or takes a rooted alias as-is) and falls back to GetDefaultQlmFolderAndCreateIfNeeded when
 * that folder is missing or cannot be created. Failures are mostly caught, logged through
 * FileLogger and folded into returned message strings rather than thrown, so callers learn of
 * problems through bool results and text.
 */
using System.Diagnostics;
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;

internal class FileAccessHelper
{
    private const string QUALNETIV_ISCOMMONSTORE_CONFIG_SETTING_NAME = "IsCommonStore";

    /// <summary>
    /// Returns the file's text, or an empty string when the file is absent or reading throws. The
    /// folder is resolved without creating it, though an existing folder still gets the Users
    /// access rule added on Windows. The log entry includes both the path and the full file text.
    /// </summary>
    public static string ReadTextFile(string alias, string fileName)
    {
        string returnVal = string.Empty;
        string folderErrMsg = string.Empty;
        string filePath = Path.Combine(GetQLMKeysFolderFromSpecialFolder(alias, false, ref folderErrMsg), fileName);

        try
        {
            if (File.Exists(filePath))
            {
                // Encoding.Default is also used by TrySecureFolder for writing, so reads and
                // writes use the same encoding.
                string fileText = File.ReadAllText(filePath, Encoding.Default);

                FileLogger.WriteLog(EventLogEntryType.Information, 90, StringTable.Get(50837),
                    string.Format(StringTable.Get(57201), filePath, fileText));

                return fileText;
            }

            FileLogger.WriteLog(EventLogEntryType.Warning, 95, StringTable.Get(50837),
                string.Format(StringTable.Get(57124), filePath));
        }
        catch (Exception ex)
        {
            FileLogger.WriteLog(EventLogEntryType.Error, 5, StringTable.Get(50837),
                ExceptionMessageFormatter.FormatExceptionMessage(ex));
        }

        return returnVal;
    }

    /// <summary>
    /// Overwrites the file with text and then adds a Users Modify rule to it on Windows. messages
    /// accumulates every step's text in order, including folder-resolution errors. The result is
    /// true once the write succeeds, even if the ACL step only records an error, because
    /// SetAccessControl catches its own exceptions.
    /// </summary>
    public static bool TrySecureFolder(string alias, string fileName, string text, out string messages)
    {
        bool wasSuccessful = false;
        messages = string.Empty;

        try
        {
            messages += string.Format(StringTable.Get(57226), alias, fileName);

            string folderErrMsg = string.Empty;
            // Passing true lets the helper create the folder or fall back to the
            // user-profile-based folder when creation fails.
            string folder = GetQLMKeysFolderFromSpecialFolder(alias, true, ref folderErrMsg);
            messages += folderErrMsg;
            string filePath = Path.Combine(folder, fileName);

            string message = string.Format(StringTable.Get(56901), filePath);
            FileLogger.WriteLog(EventLogEntryType.Information, 85, StringTable.Get(56939), message);
            messages += message;

            try
            {
                File.WriteAllText(filePath, text, Encoding.Default);

                message = string.Format(StringTable.Get(56953), filePath);
                FileLogger.WriteLog(EventLogEntryType.Information, 86, StringTable.Get(56939), message);
                messages += message;

                if (OperatingSystem.IsWindows())
                {
                    try
                    {
                        SetAccessControl(filePath, GetBuiltinUsersIdentityRef(), FileSystemRights.Modify, AccessControlType.Allow, ref messages);
                    }
                    catch (Exception aclEx)
                    {
                        FileLogger.WriteLog(EventLogEntryType.Error, 11, StringTable.Get(56939),
                            ExceptionMessageFormatter.FormatExceptionMessage(aclEx));

                        messages += ExceptionMessageFormatter.FormatExceptionMessage(aclEx);
                        SetAccessControl(filePath, GetBuiltinUsersIdentityRef(), FileSystemRights.Modify, AccessControlType.Allow, ref messages);
                    }
                }

                wasSuccessful = true;
            }
            catch (Exception writeEx)
            {
                messages += ExceptionMessageFormatter.FormatExceptionMessage(writeEx);
                FileLogger.WriteLog(EventLogEntryType.Error, 10, StringTable.Get(56939),
                    ExceptionMessageFormatter.FormatExceptionMessage(writeEx));
            }
        }
        catch (Exception ex)
        {
            // Covers failures before the write, such as folder resolution, which are appended to
            // messages but not logged here.
            messages += ExceptionMessageFormatter.FormatExceptionMessage(ex);
        }

        return wasSuccessful;
    }

    /// <summary>
    /// Resolves the folder (creating it if needed) and then deletes fileName from it. File.Delete
    /// does not throw for a file that does not exist, so a missing file still returns true.
    /// </summary>
    public static bool TryCheckFile(string alias, string fileName, out string errMessage)
    {
        bool wasSuccessful = false;
        errMessage = string.Empty;

        string filePath = Path.Combine(GetQLMKeysFolderFromSpecialFolder(alias, true, ref errMessage), fileName);

        try
        {
            File.Delete(filePath);
            wasSuccessful = true;
        }
        catch (Exception ex)
        {
            // Assignment replaces any folder-resolution text already placed in errMessage with the
            // delete error.
            errMessage = ExceptionMessageFormatter.FormatExceptionMessage(ex);
            FileLogger.WriteLog(EventLogEntryType.Error, 25, StringTable.Get(56997),
                ExceptionMessageFormatter.FormatExceptionMessage(ex));
        }

        return wasSuccessful;
    }

    /// <summary>
    /// Adds one rule to the directory's existing ACL and writes it back. Without inheritance flags
    /// the rule covers the directory itself, not files created inside it, which is why files
    /// written later get their own rule. Errors are appended to errorMsg and logged, never
    /// rethrown.
    /// </summary>
    private static void SetAccessControl(DirectoryInfo info, IdentityReference identity, FileSystemRights rights, AccessControlType accessControlType, ref string errorMsg)
    {
        try
        {
            DirectorySecurity dirSecurity = info.GetAccessControl();

            dirSecurity.AddAccessRule(new FileSystemAccessRule(
                identity,
                rights,
                accessControlType));

            info.SetAccessControl(dirSecurity);
        }
        catch (Exception ex)
        {
            errorMsg += ExceptionMessageFormatter.FormatExceptionMessage(ex);
            FileLogger.WriteLog(EventLogEntryType.Error, 15, StringTable.Get(56749),
                ExceptionMessageFormatter.FormatExceptionMessage(ex));
        }
    }

    /// <summary>
    /// File counterpart of the directory overload: reads the file's ACL, adds the rule and saves
    /// it, swallowing and recording any exception.
    /// </summary>
    private static void SetAccessControl(string path, IdentityReference identity, FileSystemRights rights, AccessControlType accessControlType, ref string errorMsg)
    {
        try
        {
            FileInfo fileInfo = new FileInfo(path);
            var fsAcl = fileInfo.GetAccessControl();
            fsAcl.AddAccessRule(new FileSystemAccessRule(
            identity,
            rights,
            accessControlType));

            fileInfo.SetAccessControl(fsAcl);
        }
        catch (Exception ex)
        {
            errorMsg += ExceptionMessageFormatter.FormatExceptionMessage(ex);
            FileLogger.WriteLog(EventLogEntryType.Error, 20, StringTable.Get(56405),
                ExceptionMessageFormatter.FormatExceptionMessage(ex));
        }
    }

    /// <summary>
    /// Translates the well-known BUILTIN Users SID into an account name; Translate can throw if the
    /// SID cannot be mapped.
    /// </summary>
    static IdentityReference GetBuiltinUsersIdentityRef()
    {
        return new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null)
            .Translate(typeof(NTAccount));
    }

    /// <summary>
    /// Returns the folder for alias. A rooted alias is used unchanged; otherwise alias is sanitized
    /// with '_' and placed under CommonApplicationData. For a missing folder with createFolder
    /// true, creation is attempted and failure switches to the default folder. With createFolder
    /// false, the default folder is used only if it already exists, else the missing path is
    /// returned as-is.
    /// </summary>
    private static string GetQLMKeysFolderFromSpecialFolder(string alias, bool createFolder, ref string errorMsg)
    {
        DirectoryInfo createdFolderInfo = null;
        string returnVal = string.Empty;

        if (Path.IsPathRooted(alias))
        {
            returnVal = alias;
        }
        else
        {
            // Existence is only logged here; the path is used either way, and the later
            // Directory.Exists check handles a missing result.
            var commonAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            if (Directory.Exists(commonAppDataFolder))
            {
                FileLogger.WriteLog(EventLogEntryType.Information, 71, StringTable.Get(56354),
                    string.Format(StringTable.Get(56520), commonAppDataFolder));
            }
            else
            {
                FileLogger.WriteLog(EventLogEntryType.Warning, 72, StringTable.Get(56354),
                    string.Format(StringTable.Get(56473), commonAppDataFolder));
            }

            returnVal = Path.Combine(commonAppDataFolder, FolderNameHelper.ReplaceInvalidChars(alias, '_'));
        }

        if (!Directory.Exists(returnVal))
        {
            FileLogger.WriteLog(EventLogEntryType.Warning, 75, StringTable.Get(56354),
                string.Format(StringTable.Get(56181), returnVal));

            if (createFolder)
            {
                try
                {
                    createdFolderInfo = Directory.CreateDirectory(returnVal);
                }
                catch
                {
                    // The fallback folder is used even if its own creation failed; that error
                    // lands in errorMsg.
                    returnVal = GetDefaultQlmFolderAndCreateIfNeeded(alias, createFolder, ref errorMsg);
                }

                if (OperatingSystem.IsWindows())
                {
                    // createdFolderInfo stays null when creation fell back, so the ACL rule is
                    // added only to a folder this branch created.
                    if (createdFolderInfo != null)
                    {
                        SetAccessControl(createdFolderInfo, GetBuiltinUsersIdentityRef(), FileSystemRights.Modify, AccessControlType.Allow, ref errorMsg);
                    }
                }
            }
            else
            {
                string defaultFolder = GetDefaultQlmFolderAndCreateIfNeeded(alias, createFolder, ref errorMsg);

                if (Directory.Exists(defaultFolder))
                {
                    returnVal = defaultFolder;
                }
            }
        }
        else
        {
            DirectoryInfo existingFolderInfo = new DirectoryInfo(returnVal);

            FileLogger.WriteLog(EventLogEntryType.Information, 80, StringTable.Get(56354),
                string.Format(StringTable.Get(56252), returnVal));

            if (OperatingSystem.IsWindows())
            {
                if (existingFolderInfo != null)
                {
                    FileLogger.WriteLog(EventLogEntryType.Information, 82, StringTable.Get(56354),
                        string.Format(StringTable.Get(55612), returnVal));

                    // Runs on every call that finds the folder present, including read-only calls
                    // from ReadTextFile, re-adding the same Modify rule each time.
                    SetAccessControl(existingFolderInfo, GetBuiltinUsersIdentityRef(), FileSystemRights.Modify, AccessControlType.Allow, ref errorMsg);
                }
            }
        }

        return returnVal;
    }

    /// <summary>
    /// Probes write access by creating a randomly named file that the OS deletes when the stream
    /// closes, so nothing is left behind on success. Returns false on any failure unless
    /// throwOnFailure asks for the original exception.
    /// </summary>
    public bool TestWriteAccess(string folderPath, bool throwOnFailure = false)
    {
        try
        {
            using (FileStream testStream = File.Create(Path.Combine(folderPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
            {
            }

            return true;
        }
        catch
        {
            if (throwOnFailure)
            {
                throw;
            }

            return false;
        }
    }

    /// <summary>
    /// Picks a fallback folder: UserProfile plus the sanitized alias when alias is not blank. If
    /// that does not exist, it switches to LocalApplicationData (retrying with DoNotVerify, then
    /// the temp path, when that is blank and the process is not elevated) and appends the sanitized
    /// alias. The folder is created only when createFolder is true.
    /// </summary>
    private static string GetDefaultQlmFolderAndCreateIfNeeded(string alias, bool createFolder, ref string errorMsg)
    {
        string returnVal = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

        if (!string.IsNullOrWhiteSpace(alias))
        {
            returnVal = Path.Combine(returnVal, FolderNameHelper.ReplaceInvalidChars(alias, '_'));
        }

        if (!Directory.Exists(returnVal))
        {
            FileLogger.WriteLog(EventLogEntryType.Information, 40, StringTable.Get(55303),
                string.Format(StringTable.Get(55325), returnVal));

            returnVal = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            // Only a non-elevated process tries the further fallbacks; an elevated process with a
            // blank LocalApplicationData keeps an empty path.
            if (string.IsNullOrWhiteSpace(returnVal))
            {
                if (!ElevationChecker.IsElevated(ElevationInfo.GetCurrent()))
                {
                    returnVal = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify);

                    if (string.IsNullOrWhiteSpace(returnVal))
                    {
                        returnVal = Path.GetTempPath() + StringTable.Get(55531);
                        FileLogger.WriteLog(EventLogEntryType.Information, 43, StringTable.Get(55303),
                            string.Format(StringTable.Get(55262), returnVal));
                    }
                    else
                    {
                        FileLogger.WriteLog(EventLogEntryType.Information, 44, StringTable.Get(55303),
                            string.Format(StringTable.Get(55262), returnVal));
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(returnVal))
            {
                FileLogger.WriteLog(EventLogEntryType.Information, 41, StringTable.Get(55303),
                    string.Format(StringTable.Get(55262), returnVal));

                returnVal = Path.Combine(returnVal, FolderNameHelper.ReplaceInvalidChars(alias, '_'));
            }
            else
            {
                // returnVal is empty here, so a later CreateDirectory call throws on the empty
                // path and that error is recorded in errorMsg.
                FileLogger.WriteLog(EventLogEntryType.Information, 42, StringTable.Get(55303),
                    string.Format(StringTable.Get(55282)));
            }
        }
        else
        {
            FileLogger.WriteLog(EventLogEntryType.Information, 35, StringTable.Get(55303),
                string.Format(StringTable.Get(55262), returnVal));
        }

        if (createFolder)
        {
            try
            {
                // CreateDirectory succeeds without error when the folder already exists, so
                // calling it on an existing path is harmless.
                Directory.CreateDirectory(returnVal);
            }
            catch (Exception ex)
            {
                FileLogger.WriteLog(EventLogEntryType.Error, 65, StringTable.Get(55303),
                    string.Format(StringTable.Get(54863), returnVal, ExceptionMessageFormatter.FormatExceptionMessage(ex)));

                errorMsg += ExceptionMessageFormatter.FormatExceptionMessage(ex);
            }
        }

        return returnVal;
    }

    /// <summary>
    /// Applies the same sanitize-and-combine step used inline elsewhere in this class, joining
    /// folder with alias after invalid characters become '_'.
    /// </summary>
    private static string CombineWithAlias(string folder, string alias)
    {
        return Path.Combine(folder, FolderNameHelper.ReplaceInvalidChars(alias, '_'));
    }
}
