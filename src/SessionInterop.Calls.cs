using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

// The calls SessionInterop makes by name: each forwards to a wtsapi32/advapi32 import or method
// of the class itself, or to the marshalling and collection call it names.
internal static partial class SessionInterop
{
    private static class WtsQueryNative
    {
        /// <summary>
        /// WTSQuerySessionInformation fills both values as out parameters. The ref signature lets
        /// callers pass variables they already hold. The buffer it returns is allocated by WTS and
        /// must go back through FreeMemory.
        /// </summary>
        public static bool QuerySessionInformation(IntPtr server, int sessionId, WtsInfoClass infoClass, ref IntPtr buffer, ref uint bytesReturned) => WTSQuerySessionInformation(server, sessionId, infoClass, out buffer, out bytesReturned);
    }

    private static class WtsEnumerator
    {
        /// <summary>
        /// The int server is widened to a handle, so 0 becomes IntPtr.Zero, which WTS reads as the
        /// local server. On return, count holds the number of entries written to processInfo.
        /// </summary>
        public static bool EnumerateProcesses(int server, int reserved, int version, ref IntPtr processInfo, ref int count) => WTSEnumerateProcesses(new IntPtr(server), reserved, version, ref processInfo, ref count);
    }

    private static class MemoryReleaser
    {
        /// <summary>
        /// Only for buffers allocated by the WTS calls; other memory must not be passed here.
        /// </summary>
        public static void FreeMemory(IntPtr memory) => WTSFreeMemory(memory);
    }

    private static class AccountNameResolver
    {
        /// <summary>
        /// The name and domain lengths are read as buffer sizes and written back. When a buffer is
        /// too small, the call returns false and writes the sizes it needs.
        /// </summary>
        public static bool LookupSid(string systemName, IntPtr sid, StringBuilder name, ref int nameLength, StringBuilder domainName, ref int domainLength, ref SID_NAME_USE use) => LookupAccountSid(systemName, sid, name, ref nameLength, domainName, ref domainLength, out use);
    }

    private static class AccountLookup
    {
        public static void Lookup(IntPtr sid, ref string accountName, ref string domainName, ref SID_NAME_USE use) => LookupAccount(sid, ref accountName, ref domainName, ref use);
    }

    private static class CacheLoader
    {
        /// <summary>
        /// Each call runs EnumerateSessions again; nothing is kept between calls.
        /// </summary>
        public static ProcessInfo[] LoadSessions() => EnumerateSessions();
    }

    private static class SessionIdReader
    {
        public static int ReadInt32(IntPtr buffer) => Marshal.ReadInt32(buffer);
    }

    private static class ClientNameReader
    {
        /// <summary>
        /// Reads up to the first NUL byte; a zero pointer gives null.
        /// </summary>
        public static string PtrToStringAnsi(IntPtr buffer) => Marshal.PtrToStringAnsi(buffer);
    }

    private static class StringFromPointer
    {
        public static string PtrToStringUni(IntPtr pointer) => Marshal.PtrToStringUni(pointer);
    }

    private static class PtrConverter
    {
        public static object PtrToStructure(IntPtr pointer, Type structureType) => Marshal.PtrToStructure(pointer, structureType);
    }

    private static class TypeSizeProvider
    {
        /// <summary>
        /// The unmanaged size of the type, which can differ from its managed size.
        /// </summary>
        public static int SizeOf(Type type) => Marshal.SizeOf(type);
    }

    private static class AddressGetter
    {
        /// <summary>
        /// The pointer is passed by ref but is only read, never written.
        /// </summary>
        public static long ToInt64(ref IntPtr pointer) => pointer.ToInt64();
    }

    private static class ServerHandleProvider
    {
        public static Hashtable Create() => new Hashtable();
    }

    private static class SessionArrayProvider
    {
        public static string[] GetCurrentUserNames() => new[] { System.Security.Principal.WindowsIdentity.GetCurrent().Name };
    }

    private static class RecordSidSource
    {
        public static string GetParentAccount(ProcessInfo process) => process.ParentAccount;
    }

    private static class RecordNameSource
    {
        public static string GetProcessName(ProcessInfo process) => process.ProcessName;
    }

    private static class RecordTagSource
    {
        public static int GetProcessId(ProcessInfo process) => process.ProcessId;
    }

    private static class RecordSessionIdSource
    {
        public static int GetSessionId(ProcessInfo process) => process.SessionId;
    }

    private static class RecordFormatter
    {
        public static ProcessInfo Create(int processId, int sessionId, string processName, string parentAccount, string parentDomain, string sidType) => new ProcessInfo(processId, sessionId, processName, parentAccount, parentDomain, sidType);
    }

    private static class KeyLookup
    {
        /// <summary>
        /// Hashtable compares string keys with default equality, so this is case-sensitive, unlike
        /// StringMatcher.
        /// </summary>
        public static bool ContainsKey(Hashtable table, string key) => table.ContainsKey(key);
    }

    private static class StoreWriter2
    {
        /// <summary>
        /// Hashtable.Add throws ArgumentException on a duplicate key, so check ContainsKey first.
        /// </summary>
        public static void Add(Hashtable table, string key, ProcessInfo process) => table.Add(key, process);
    }

    private static class CountReader
    {
        public static int GetCount(Hashtable table) => table.Count;
    }

    private static class ListBuilder
    {
        public static List<ProcessInfo> Create() => new List<ProcessInfo>();
    }

    private static class SessionWriter
    {
        public static void Add(List<ProcessInfo> list, ProcessInfo process) => list.Add(process);
    }

    private static class ArrayBuilder
    {
        public static ProcessInfo[] ToArray(List<ProcessInfo> list) => list.ToArray();
    }

    private static class FirstMatchFinder
    {
        /// <summary>
        /// Gives default(ProcessInfo) when no entry matches.
        /// </summary>
        public static ProcessInfo Find(List<ProcessInfo> list, Predicate<ProcessInfo> match) => list.Find(match);
    }

    private static class StringMatcher
    {
        /// <summary>
        /// Ordinal and case-insensitive; two nulls count as equal.
        /// </summary>
        public static bool EqualsIgnoreCase(string first, string second) => string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
    }

    private static class IdComparer
    {
        /// <summary>
        /// first is not written, so the ref only passes the variable itself.
        /// </summary>
        public static bool AreEqual(ref int first, int second) => first.Equals(second);
    }
}
