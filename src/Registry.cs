using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;

internal static class ShellAssociations
{
    [DllImport("Shlwapi.dll", EntryPoint = "AssocQueryString", SetLastError = true, CharSet = CharSet.Auto)]
    private static extern uint AssocQueryString(AssocFlags flags, AssocStringKind kind, string? association, string? extra, [System.Runtime.InteropServices.Out] StringBuilder? result, [In][Out] ref uint length);

    public static string GetAssociatedCommand(string fileName, out string arguments)
    {
        string command = string.Empty;
        arguments = string.Empty;
        string extension = PathBuilder.GetExtension(fileName);
        string normalized = PathNormalizer.Normalize(extension);

        if (normalized == StringTable.ouz(19959))
        {
            return string.Empty;
        }

        if (normalized == StringTable.ouz(18066))
        {
            string defaultValue = ResolveDefaultValue(extension, StringTable.ouz(17247));
            command = SplitCommand(defaultValue, out arguments);
            arguments = StringTable.ouz(17771);
            return command;
        }

        command = ResolveDefaultValue(extension, null);
        if (command == StringTable.ouz(17362))
        {
            command = string.Empty;
        }
        return command;
    }

    public static string ResolveDefaultValue(string extension, string? extra = null)
    {
        string value;
#pragma warning disable CA1416 // Plattformkompatibilität überprüfen
        #region 1
        if (extension[0] != '.')
        {
            extension = $"{'.'}{extension}";
        }

        value = QueryAssociation(AssocStringKind.Executable, extension, extra);
        if (string.IsNullOrEmpty(value))
        {
            #region 1.1
            value = QueryAssociation(AssocStringKind.Command, extension, extra);
            if (!string.IsNullOrEmpty(value) && value.Length > 1)
            {
                if (value[0] == '"')
                {
                    #region 1.1.1
                    var split = value.Split('"', StringSplitOptions.None);
                    if (split.Length > 1)
                    {
                        value = split[1];
                    }
                    #endregion
                }
                else if (value[0] == '\'')
                {
                    #region 1.1.2
                    var split = value.Split('\'', StringSplitOptions.None);
                    if (split.Length > 1)
                    {
                        value = split[1];
                    }
                    #endregion
                }
            }
            #endregion
        }
        #endregion

        #region 2
        if (!string.IsNullOrEmpty(value) && File.Exists(value) && !PathNormalizer.Normalize(value).EndsWith(StringTable.ouz(17047)))
        {
            if (PathNormalizer.Normalize(value).EndsWith(StringTable.ouz(17050)))
            {
                return null;
            }
        }
        #endregion

        return value;
#pragma warning restore CA1416 // Plattformkompatibilität überprüfen
    }

    [Flags]
    public enum AssocFlags
    {
        Initial = 1,
        ByExeName = 2,
        OpenByExeName = 2,
        DefaultToStar = 4,
        DefaultToFolder = 8,
        NoUserSettings = 16,
        NoTruncate = 32,
        Verify = 64,
        RemapRunDll = 128,
        NoFixups = 256,
        IgnoreBaseClass = 512,
    }

    public enum AssocStringKind
    {
        Command = 1,
        Executable = 2,
        FriendlyClass = 3,
        FriendlyAppName = 4,
        NoOpen = 5,
        ShellNewValue = 6,
        DdeCommand = 7,
        DdeIfExec = 8,
        DdeApplication = 9,
        DdeTopic = 10,
    }

    private static string QueryAssociation(AssocStringKind kind, string association, string? extra)
    {
        uint length;
        #region 2
        length = 0;
        AssocQueryString(AssocFlags.Verify, kind, association, extra, null, ref length);
        if (length == 0)
        {
            return "";
        }
        #endregion

        #region 3
        StringBuilder result = new StringBuilder((int)length);
        AssocQueryString(AssocFlags.Verify, kind, association, extra, result, ref length);
        #endregion

        #region 4
        return result.ToString();
        #endregion
    }

    private static string SplitCommand(string command, out string arguments)
    {
        string[] parts;
        #region 2
        arguments = string.Empty;
        var path = command;

        parts = command.Split(['"'], StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length != 0)
        {
            path = parts[0];
        }
        arguments = command.Substring(path.Length);
        #endregion

        #region 3
        return path;
        #endregion
    }
}

internal class DeviceRecord
{
    public string? Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    private string? name = null;

    public string? Manufacturer
    {
        get
        {
            return manufacturer;
        }
        set
        {
            manufacturer = value;
        }
    }

    private string? manufacturer = null;

    public string? Model
    {
        get
        {
            return model;
        }
        set
        {
            model = value;
        }
    }

    private string? model = null;

    public string? SerialNumber
    {
        get
        {
            return serialNumber;
        }
        set
        {
            serialNumber = value;
        }
    }

    private string? serialNumber = null;

    private static List<DeviceRecord>? QueryRecords()
    {
        if (!OperatingSystem.IsWindows()) return null;
        List<DeviceRecord> records = [];
        ManagementObjectSearcher searcher = new ManagementObjectSearcher(StringTable.ouz(19722));
        foreach (ManagementObject item in searcher.Get())
        {
            DeviceRecord record = new DeviceRecord();
            record.Name = item[StringTable.ouz(19945)].ToString();
            record.Manufacturer = item[StringTable.ouz(19962)].ToString();
            record.SerialNumber = item[StringTable.ouz(19526)].ToString();
            records.Add(record);
        }
        searcher = new ManagementObjectSearcher(StringTable.ouz(19481));
        ManagementObjectCollection processes = searcher.Get();
        foreach (DeviceRecord record in records)
        {
            foreach (ManagementObject process in processes)
            {
                string? processName = process[StringTable.ouz(19642)].ToString();
                bool matches = string.Equals(processName, record.Manufacturer);
                if (matches)
                {
                    object? processId = process[StringTable.ouz(19646)];
                    if (processId is null || string.Equals(processId.ToString(), string.Empty) || processId.ToString()![0] == '-')
                    {
                        record.Model = StringTable.ouz(19277);
                    }
                    else
                    {
                        record.Model = KeyNormalizer.Trim(processId.ToString()!);
                    }
                    break;
                }
                record.Model = StringTable.ouz(19280);
            }
        }
        return records;
    }
}
