/*
 * Wraps advapi32 registry calls in static helpers that read, write and delete values under a
 * caller-supplied root handle. Reads open the subkey, query the value through ReadRegKeyValue and
 * convert it to a string. Writes create or open the subkey, then set an ANSI string value. The
 * RegOp argument is OR-ed into the access mask of every open, create and delete, and opened
 * handles are closed in finally blocks.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Microsoft.Win32;

// Reads, writes and deletes registry values through advapi32.
internal static class RegistryNative
{
    // Open a registry key; returned handle must be released with RegCloseKey.
    [DllImport("Advapi32.dll", EntryPoint = "RegOpenKeyEx")]
    private static extern uint RegOpenKeyExA(nuint hKey, string subKey, uint ulOptions, int samDesired, out nuint hkResult);

    // Delete a registry key, allowing for optional flags
    [DllImport("advapi32.dll", EntryPoint = "RegDeleteKeyEx", SetLastError = true)]
    private static extern int RegDeleteKeyExA(nuint hKey, string subKey, int samDesired, uint Reserved);

    // Close an open registry key
    [DllImport("Advapi32.dll", EntryPoint = "RegCloseKey")]
    private static extern uint RegCloseKey(nuint hKey);

    // Retrieve the data and type for a specified registry value
    [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx", SetLastError = true)]
    private static extern uint RegQueryValueExA(nuint hKey, string lpValueName, int lpReserved, ref RegistryValueKind lpType, IntPtr lpData, ref int lpcbData);

    // Set the data and type of a specified value under a registry key
    [DllImport("advapi32.dll", EntryPoint = "RegSetValueEx", SetLastError = true)]
    private static extern int RegSetValueExA(nuint hKey, [MarshalAs(UnmanagedType.LPStr)] string lpValueName, int Reserved, RegistryValueKind dwType, [MarshalAs(UnmanagedType.LPStr)] string lpData, int cbData);

    // Create or open a subkey under the given root
    [DllImport("advapi32.dll", EntryPoint = "RegCreateKeyEx")]
    public static extern int RegCreateKeyEx(nuint hKey, string subKey, uint Reserved, string lpClass, uint dwOptions, int samDesired, IntPtr lpSecurityAttributes, out nuint phkResult, out KeyDisposition lpdwDisposition);

    [SupportedOSPlatform("windows")]
    public static string ReadStringValue(nuint root, string subpath, string value)
    {
        // Uses the Wow6464Key view; ReadLargeStringValue differs only by passing Wow6432Key.
        return ReadStringValueFromKey(root, subpath, RegOp.Wow6464Key, value);
    }

    [SupportedOSPlatform("windows")]
    public static string ReadLargeStringValue(nuint root, string subpath, string value)
    {
        return ReadStringValueFromKey(root, subpath, RegOp.Wow6432Key, value);
    }

    [SupportedOSPlatform("windows")]
    public static string ReadStringValueFromKey(nuint root, string subpath, RegOp regOp, string value)
    {
        // Stays empty for a missing value, an unsupported type or a caught exception, so these
        // cases look the same as an empty stored string.
        string str = string.Empty;
        nuint hKey = 0;
        try
        {
            // The access mask is 1 combined with the regOp flag.
            RegOpenKeyExA(root, subpath, 0u, 1 | (int)regOp, out hKey);
            object? obj = ReadRegKeyValue(hKey, value);
            if (obj != null)
            {
                // DWord and QWord values arrive boxed as int or long, and the converter produces
                // their text.
                str = StringConverter.GetStringValue(obj);
            }
            return str;
        }
        catch (Exception ex)
        {
            // Exceptions are logged and swallowed here, whereas WriteStringValue has no catch and
            // lets them propagate.
            ExceptionLogger.WriteLog(ExceptionMessageFormatter.GetErrorInfo(ex));
            return str;
        }
        finally
        {
            if (UIntPtr.Zero != hKey)
            {
                RegCloseKey(hKey);
            }
        }
    }

    [SupportedOSPlatform("windows")]
    public static bool WriteStringValue(nuint root, string subkey, RegOp regop, string valueName, string value)
    {
        int result = 0;
        bool varRetvalue = false;
        nuint result2 = 0;

        RegistryValueKind type;
        try
        {
            KeyDisposition op = KeyDisposition.CreatedNewKey;
            // The mask is 131078 combined with regop; the reported disposition is not used
            // afterwards.
            result = RegCreateKeyEx(root, subkey, 0u, string.Empty, 0u, 131078 | (int)regop, IntPtr.Zero, out result2, out op);
            if (result != 0)
            {
                return varRetvalue;
            }

            type = RegistryValueKind.String;
            // cbData is the character count plus the terminating null, which matches the byte
            // count only for single-byte ANSI text.
            result = RegSetValueExA(result2, valueName, 0, type, value, value.Length + 1);
            varRetvalue = result == 0;
        }
        finally
        {
            if (UIntPtr.Zero != result2)
            {
                RegCloseKey(result2);
            }
        }
        return varRetvalue;
    }

    /// <summary>
    /// Returns the native status widened to long, with zero meaning success; no handle is opened
    /// here, so none is closed.
    /// </summary>
    public static long DeleteKey(nuint root, string subkey, RegOp regop)
    {
        uint reserved = 0u;
        return RegDeleteKeyExA(root, subkey, 983103 | (int)regop, reserved);
    }

    [SupportedOSPlatform("windows")]
    private static object? ReadRegKeyValue(nuint root, string valueName)
    {
        RegistryValueKind type = RegistryValueKind.Unknown;
        uint warn;
        int size;
        IntPtr zero = IntPtr.Zero;

        try
        {
            // A null buffer makes the API only report the needed byte count; a missing value
            // leaves size at zero and yields null.
            size = 0;
            warn = RegQueryValueExA(root, valueName, 0, ref type, IntPtr.Zero, ref size);
            if (size == 0)
            {
                return null;
            }

            // One extra byte fits a terminator: a 3-byte string stored without one gets a 4-byte
            // buffer with byte 3 set to zero.
            zero = Marshal.AllocHGlobal(size + 1);
            warn = RegQueryValueExA(root, valueName, 0, ref type, zero, ref size);
            if (warn == 0)
            {
                // Only String, DWord and QWord are decoded; other kinds, or a failed second query,
                // fall through to null.
                switch (type)
                {
                    case RegistryValueKind.String:
                        Marshal.WriteByte(zero, size, 0);
                        return Marshal.PtrToStringAnsi(zero);

                    case RegistryValueKind.DWord:
                        return Marshal.ReadInt32(zero);

                    case RegistryValueKind.QWord:
                        return Marshal.ReadInt64(zero);
                }
            }
        }
        finally
        {
            // The buffer is freed even after a return from inside the switch, since the returned
            // values are copies of its contents.
            if (IntPtr.Zero != zero)
            {
                Marshal.FreeHGlobal(zero);
            }
        }
        return null;
    }

    /// <summary>
    /// Mirrors the disposition codes RegCreateKeyEx reports: 1 for a new key, 2 for an existing
    /// one.
    /// </summary>
    [Flags]
    public enum KeyDisposition : uint
    {
        CreatedNewKey = 1u,
        OpenedExistingKey = 2u,
    }
}
