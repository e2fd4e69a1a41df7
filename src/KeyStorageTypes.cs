using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

// Types of the key, cookie and offline-day storage helpers that no other file defines.

/// <summary>
/// Registry view flag OR-ed into the access mask of the native registry calls.
/// RegistryLicenseStore names the same flags as RegistryViewFlags.
/// </summary>
internal enum RegOp
{
    Wow6464Key = 0x0100,
    Wow6432Key = 0x0200,
}

/// <summary>
/// Kind of a filesystem entry.
/// </summary>
internal enum EntryKind
{
    File,
}

/// <summary>
/// Volume that holds a filesystem entry.
/// </summary>
internal enum EntryVolume
{
}

/// <summary>
/// Properties of a filesystem entry, as FileEntry reads them.
/// </summary>
internal sealed class EntryInfo
{
    public string Name;
    public EntryKind Kind;
    public EntryVolume Volume;
    public long Length;
}

/// <summary>
/// Flags and attributes passed to CreateFileW.
/// </summary>
[Flags]
internal enum StreamFlags : uint
{
    None = 0,
    Overlapped = 0x40000000,
}

/// <summary>
/// Storage options that locate the stored keys (see PathResolver).
/// </summary>
[Flags]
internal enum LicenseFlags
{
    FileStorage = 1,
    NoPath = 2,
    NoFile = 4,
}

/// <summary>
/// Block of characters that ChunkReader reads text from.
/// </summary>
internal sealed class Segment
{
    public char[] Data;

    public Segment(int capacity)
    {
        Data = new char[capacity];
    }
}

internal static class NativeMethods
{
    [DllImport("kernel32.dll", EntryPoint = "CreateFileW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern SafeFileHandle CreateFileW(string fileName, uint desiredAccess, FileShare shareMode, IntPtr securityAttributes, FileMode creationDisposition, StreamFlags flagsAndAttributes, IntPtr templateFile);

    public static uint GetDesiredAccess(FileAccess access)
    {
        uint desired = 0;
        if ((access & FileAccess.Read) != 0)
            desired |= 0x80000000u;
        if ((access & FileAccess.Write) != 0)
            desired |= 0x40000000u;
        return desired;
    }

    public static void LogUnsafeFile(string path)
    {
        EventLogger.Log(1, 5, nameof(CreateFileW), path);
    }
}
