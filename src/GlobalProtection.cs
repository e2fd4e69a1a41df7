/*
 * Manages access rules on folders under the machine-wide application data directory, builds a
 * sorted list of region names, reads XML attribute values, and checks an MD5 hash of three strings
 * plus a date against an expected value. GrantAppDataAccess and IsAppDataDirectoryReady each build
 * a folder path and pass it to AddDirectoryAccessRule or HasDirectoryAccessRule. Those helpers
 * catch exceptions and append the message to a ref error string instead of throwing.
 * TryUpdateSetting calls TryProcessRecord, which hashes through FormatLogEntry and ComputeMd5Hash.
 * The only state kept between calls is the static region table.
 */
using System.IO;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Security.Principal;

using System.Globalization;
using System.Xml;

internal class GlobalProtection

{
    /// <summary>
    /// Extra names that GetCultureNames appends after the culture-derived names. They skip the
    /// duplicate check, so a name already produced from a culture can appear twice.
    /// </summary>
    private static string[] AdditionalRegionNames = new string[]
    {
        StringTable.ouz(87830), StringTable.ouz(87838), StringTable.ouz(87847), StringTable.ouz(87867), StringTable.ouz(88002),
        StringTable.ouz(88008), StringTable.ouz(88023), StringTable.ouz(88031), StringTable.ouz(88040), StringTable.ouz(87939),
        StringTable.ouz(87942), StringTable.ouz(87950), StringTable.ouz(87959), StringTable.ouz(87966), StringTable.ouz(87973),
        StringTable.ouz(87979), StringTable.ouz(87984), StringTable.ouz(87990), StringTable.ouz(87998), StringTable.ouz(87623),
        StringTable.ouz(87637), StringTable.ouz(87642), StringTable.ouz(87653), StringTable.ouz(87661), StringTable.ouz(87669),
        StringTable.ouz(87678), StringTable.ouz(87559), StringTable.ouz(87574), StringTable.ouz(87587), StringTable.ouz(87597),
        StringTable.ouz(87606), StringTable.ouz(87747), StringTable.ouz(87755), StringTable.ouz(87761), StringTable.ouz(87767),
        StringTable.ouz(87773), StringTable.ouz(87788), StringTable.ouz(87682), StringTable.ouz(87694), StringTable.ouz(87729),
        StringTable.ouz(87735), StringTable.ouz(87360), StringTable.ouz(87382), StringTable.ouz(87395), StringTable.ouz(87406),
        StringTable.ouz(87422), StringTable.ouz(87300), StringTable.ouz(87311), StringTable.ouz(87321), StringTable.ouz(87328),
        StringTable.ouz(87335), StringTable.ouz(87340), StringTable.ouz(87349), StringTable.ouz(87357), StringTable.ouz(87496)
    };

[SupportedOSPlatform("windows")]
    public static void GrantAppDataAccess()
    {
        var programDataTempPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        programDataTempPath = Path.Combine(programDataTempPath, StringTable.ouz(88262));
        if (Directory.Exists(programDataTempPath))
        {
            var myDir = new DirectoryInfo(programDataTempPath);
            // These rights allow listing, creating and appending files, and reading or writing
            // attributes. They do not include deleting files or changing permissions.
            var rights = FileSystemRights.ListDirectory | FileSystemRights.CreateFiles | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.ReadPermissions;
            var sError = string.Empty;
            // InheritanceFlags.None limits the rule to the directory itself, so files and
            // subfolders created later do not receive it.
            if (!AddDirectoryAccessRule(myDir, StringTable.ouz(88297), rights, InheritanceFlags.None,
                     PropagationFlags.None, AccessControlType.Allow, ref sError))
            {
                // sError now holds the exception message gathered by AddDirectoryAccessRule.
                ExceptionLogger.WriteLine(sError);
            }
            else
            {
                ExceptionLogger.WriteLine(StringTable.ouz(88304));
            }
        }
        else
        {
            ExceptionLogger.WriteLine(MessageFormatter.Format(StringTable.ouz(88200), programDataTempPath));
        }
    }

    [SupportedOSPlatform("windows")]
    public static bool IsAppDataDirectoryReady()
    {
        var hasRule = false;
        var programDataTempPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        programDataTempPath = Path.Combine(programDataTempPath, StringTable.ouz(88234));
        if (Directory.Exists(programDataTempPath))
        {
            var myDir = new DirectoryInfo(programDataTempPath);
            var sError = string.Empty;
            // This is true when any explicit or inherited rule names the account, whatever its
            // rights and whether it allows or denies.
            hasRule = HasDirectoryAccessRule(myDir, StringTable.ouz(87885), ref sError);
            return hasRule;
        }
        // When the folder is missing, the path is logged and hasRule is still false.
        ExceptionLogger.WriteLine(MessageFormatter.Format(StringTable.ouz(87892), programDataTempPath));
        return hasRule;
    }

    /// <summary>
    /// Returns the value of the attribute named sKeyFeatureID on key. It falls back to sFeatureID
    /// when key is null, the attribute is absent, or any step throws. The attribute lookup runs
    /// twice: once to test and once to read.
    /// </summary>
    public static string GetXmlNodeValue(XmlNode key, string sKeyFeatureID, string sFeatureID)
    {
        var tempFeatureID = sFeatureID;
        try
        {
            if (key != null && FindAttribute.Find(XmlAttributesReader.GetAttributes(key), sKeyFeatureID) != null)
            {
                tempFeatureID = XmlAttributeValueReader.GetValue(FindAttribute.Find(XmlAttributesReader.GetAttributes(key), sKeyFeatureID));
            }
        }
        catch { }
        return tempFeatureID;
    }

    public static List<string> GetCultureNames()
    {
        List<string> oList = new List<string>();
        try
        {
            CultureInfo[] allCultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
            foreach (var culture in allCultures)
            {
                try
                {
                    // A culture whose LCID cannot produce a RegionInfo throws here and is skipped,
                    // so one bad culture does not end the loop.
                    RegionInfo ri = new RegionInfo(culture.LCID);
                    if (!oList.Contains(ri.EnglishName))
                        oList.Add(ri.EnglishName);
                }
                catch
                {
                }
            }
            oList.AddRange(AdditionalRegionNames);
            // The list is sorted after the extra names are added, so they are interleaved with the
            // culture names rather than placed at the end.
            oList.Sort();

            foreach (var s in oList)
            {
                ExceptionLogger.WriteLine(s);
            }
        }
        catch { }
        // If an exception escapes the outer try, the caller gets whatever names were collected
        // before it.
        return oList;
    }

    [SupportedOSPlatform("windows")]
    public static bool AddDirectoryAccessRule(DirectoryInfo folderPath, string username, FileSystemRights rights,
                                                InheritanceFlags inherits,
                                                PropagationFlags propagationFlags,
                                                AccessControlType controlType, ref string sError)
    {
        var success = false;
        try
        {
            // The change is a read-modify-write: the rule is added to security data read from disk
            // and only takes effect when SetAccessControl writes it back. A failure at any step
            // leaves success false.
            var directorySecurity = folderPath.GetAccessControl();
            directorySecurity.AddAccessRule(new FileSystemAccessRule(username, rights, inherits, propagationFlags, controlType));
            folderPath.SetAccessControl(directorySecurity);
            success = true;
        }
        catch (Exception e)
        {
            sError = StringAppender.Append(sError, ExceptionMessageFormatter.GetMessage(e));
        }
        return success;
    }

    [SupportedOSPlatform("windows")]
    public static bool HasDirectoryAccessRule(DirectoryInfo folderPath, string username, ref string sError)
    {
        bool canTakeAction = false;
        try
        {
            var directorySecurity = folderPath.GetAccessControl();
            // Passing true, true includes both explicit and inherited rules. Translating to
            // NTAccount yields names in account form, which are compared with username below.
            AuthorizationRuleCollection rules = directorySecurity.GetAccessRules(true, true, typeof(NTAccount));
            foreach (FileSystemAccessRule rule in rules)
            {
                // The third argument makes the name comparison case-insensitive.
                if (string.Compare(rule.IdentityReference.Value, username, true) == 0)
                {
                    return true;
                }
            }
        }
        catch (Exception e)
        {
            sError = StringAppender.Append(sError, ExceptionMessageFormatter.GetMessage(e));
        }
        return canTakeAction;
    }

    [SupportedOSPlatform("windows")]
    public static bool AddFileAccessRule(string filePath, string username, FileSystemRights rights,
                                         AccessControlType controlType, ref string sError)
    {
        var success = false;
        try
        {
            var fileInfo = new FileInfo(filePath);
            var fileSecurity = fileInfo.GetAccessControl();
            // This constructor takes no inheritance or propagation flags, which suits a single
            // file.
            fileSecurity.AddAccessRule(new FileSystemAccessRule(username, rights, controlType));
            fileInfo.SetAccessControl(fileSecurity);
            success = true;
        }
        catch (Exception e)
        {
            sError = StringAppender.Append(sError, ExceptionMessageFormatter.GetMessage(e));
        }
        return success;
    }

    /// <summary>
    /// Fills the format string with first (after one substring is removed), second, third, and the
    /// date rendered with a fixed format. It then returns the MD5 hex of that text. Two dates that
    /// format to the same text give the same hash.
    /// </summary>
    public static string FormatLogEntry(string first, string second, string third, DateTime date)
    {
        string format = StringTable.ouz(87926);
        string entry = string.Format(format,
            first.Replace(StringTable.ouz(87814), ""),
            second,
            third,
            date.ToString(StringTable.ouz(87816)));
        return ComputeMd5Hash(entry);
    }

    /// <summary>
    /// Accepts the expected hash if it matches now, yesterday or tomorrow, tried in that order. For
    /// example, if now fails and yesterday matches, failedYesterday is false and result stays true.
    /// Tomorrow is only tried when both earlier checks fail. An exception makes the result false.
    /// </summary>
    public static bool TryUpdateSetting(string first, string second, string third, string expected)
    {
        bool result = true;
        try
        {
            if (!TryProcessRecord(first, second, third, expected, TimeSourceProvider.GetNow()))
            {
                // GetNow is called again for each attempt, so the day offsets are taken from the
                // current time at that moment.
                bool failedYesterday = !TryProcessRecord(first, second, third, expected, TimeSourceProvider.GetNow().AddDays(-1d));
                if (failedYesterday)
                {
                    result = TryProcessRecord(first, second, third, expected, TimeSourceProvider.GetNow().AddDays(1d));
                }
            }
        }
        catch
        {
            result = false;
        }
        return result;
    }

    public static bool TryProcessRecord(string first, string second, string third, string expected, DateTime date)
    {
        string computed = FormatLogEntry(first, second, third, date);
        // string.Compare here is case-sensitive, so expected must use the same hex letter case
        // that ComputeMd5Hash produces.
        return string.Compare(computed, expected) == 0;
    }

    public static string ComputeMd5Hash(string input)
    {
        var md5 = MD5.Create();
        // The bytes come from Encoding.Default, so a stored hash only matches if it was made from
        // text encoded the same way.
        byte[] data = Encoding.Default.GetBytes(input);
        data = md5.ComputeHash(data);
        var sb = new StringBuilder();
        foreach (byte b in data)
        {
            // Each of the 16 hash bytes is formatted with the format string and passed through
            // PathNormalizer.Normalize before being appended.
            sb.Append(PathNormalizer.Normalize(b.ToString(StringTable.ouz(87829))));
        }
        return sb.ToString();
    }
}
