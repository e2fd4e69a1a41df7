/*
 * Lists the processes of the local terminal server, resolves each owner account and caches the
 * result for lookup by user or session id. It also queries the current session for its id, client
 * name and client protocol. EnumerateSessions fills the static sessions list and sets
 * sessionsLoaded. FindSessionByUser and FindSessionById read that cache through predicates that
 * take their target from static filter fields, so a filter must be set before each search.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

internal static partial class SessionInterop
{
    private const int CurrentServer = 0;

    [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "WTSEnumerateProcessesW", SetLastError = true)]
    private static extern bool WTSEnumerateProcesses(IntPtr server, int reserved, int version, ref IntPtr processInfo, ref int count);

    [DllImport("wtsapi32.dll", EntryPoint = "WTSFreeMemory", SetLastError = true)]
    private static extern void WTSFreeMemory(IntPtr memory);

    [DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "LookupAccountSidW", SetLastError = true)]
    private static extern bool LookupAccountSid(string systemName, IntPtr sid, StringBuilder name, ref int nameLength, StringBuilder domainName, ref int domainLength, out SID_NAME_USE use);

    [DllImport("Wtsapi32.dll", EntryPoint = "WTSQuerySessionInformation", SetLastError = true)]
    private static extern bool WTSQuerySessionInformation(IntPtr server, int sessionId, WtsInfoClass infoClass, out IntPtr buffer, out uint bytesReturned);

    public static bool TryQuerySessions()
    {
        IntPtr intPtr = IntPtr.Zero;
        uint num = default(uint);
        // The currentSession value of -1 selects the caller's own session in the WTS query API.
        WtsQueryNative.QuerySessionInformation(IntPtr.Zero, currentSession, WtsInfoClass.ClientProtocolType, ref intPtr, ref num);
        int protocol = SessionIdReader.ReadInt32(intPtr);
        // The value is read as a 32-bit integer, and only 1 or 2 return true, so a reported 0
        // gives false.
        return protocol == 1 || protocol == 2;
    }

    public static int GetSessionId()
    {
        IntPtr intPtr = IntPtr.Zero;
        uint num = default(uint);
        WtsQueryNative.QuerySessionInformation(IntPtr.Zero, currentSession, WtsInfoClass.SessionIdInfo, ref intPtr, ref num);
        return SessionIdReader.ReadInt32(intPtr);
    }

    public static string GetClientName()
    {
        uint num = default(uint);
        IntPtr intPtr = IntPtr.Zero;
        string text = "";
        WtsQueryNative.QuerySessionInformation(IntPtr.Zero, -1, WtsInfoClass.ClientName, ref intPtr, ref num);
        // The returned buffer is read as a null-terminated ANSI string.
        text = ClientNameReader.PtrToStringAnsi(intPtr);
        return text;
    }

    public static int LoadSessionTable(out Hashtable table)
    {
        table = ServerHandleProvider.Create();
        string currentUser = ResolveSettingName.Resolve(SessionArrayProvider.GetCurrentUserNames()[0]);
        // If the resolved current user matches the stored name case-insensitively, the method
        // returns 1 at once and skips the scan.
        if (Matcher.Compare(currentUser, StringTable.ouz(30436), true) == 0)
        {
            return 1;
        }
        ProcessInfo[] processes = CacheLoader.LoadSessions();
        for (int i = 0; i < processes.Length; i++)
        {
            ProcessInfo process = processes[i];
            // Only processes whose owning account differs from the current user, ignoring case,
            // are added to the table.
            if (Matcher.Compare(RecordSidSource.GetParentAccount(process), currentUser, true) != 0)
            {
                string key = ErrorMessageFormatter.Format(StringTable.ouz(30447), RecordNameSource.GetProcessName(process), RecordTagSource.GetProcessId(process));
                // The key combines process name and id, so a repeated key keeps the first process
                // seen and ignores later ones.
                if (!KeyLookup.ContainsKey(table, key))
                {
                    StoreWriter2.Add(table, key, process);
                }
            }
        }
        return CountReader.GetCount(table);
    }

    [SecuritySafeCritical]
    public static ProcessInfo[] EnumerateSessions()
    {
        List<ProcessInfo> list = ListBuilder.Create();
        IntPtr ptr = IntPtr.Zero;
        // The count stays -1 if the call fails before setting it, and the loop then never runs.
        int count = -1;
        IntPtr buffer = IntPtr.Zero;
        try
        {
            bool enumerated = WtsEnumerator.EnumerateProcesses(0, 0, 1, ref ptr, ref count);
            // The start address is kept apart because ptr moves forward each pass, and the memory
            // must be freed from its start.
            buffer = ptr;
            if (enumerated)
            {
                for (int i = 0; i < count; i++)
                {
                    SessionInfo info = (SessionInfo)PtrConverter.PtrToStructure(ptr, TypeHandleProvider.GetTypeFromHandle(typeof(SessionInfo).TypeHandle));
                    int sessionId = info.SessionId;
                    int state = info.State;
                    string userName = "";
                    string domainName = "";
                    SID_NAME_USE use = default(SID_NAME_USE);
                    string stationName = StringFromPointer.PtrToStringUni(info.WinStationNamePointer);
                    AccountLookup.Lookup(info.SidPointer, ref userName, ref domainName, ref use);
                    SessionWriter.Add(list, RecordFormatter.Create(sessionId, state, stationName, userName, domainName, use.ToString()));
                    // The pointer advances by one marshalled struct size, for example 4 + 4 + 8 +
                    // 8 = 24 bytes on 64-bit, or 16 bytes on 32-bit.
                    ptr = (IntPtr)(AddressGetter.ToInt64(ref ptr) + TypeSizeProvider.SizeOf(TypeHandleProvider.GetTypeFromHandle(typeof(SessionInfo).TypeHandle)));
                }
            }
        }
        catch
        {
        }
        finally
        {
            if (buffer != IntPtr.Zero)
            {
                MemoryReleaser.FreeMemory(buffer);
            }
            // The finally block publishes the list even after a failure, so the cache may hold a
            // partial set, and sessionsLoaded becomes true either way.
            sessions = list;
            sessionsLoaded = true;
        }
        return ArrayBuilder.ToArray(list);
    }

    public static ProcessInfo FindSessionByUser(string userName)
    {
        if (!sessionsLoaded)
        {
            CacheLoader.LoadSessions();
        }
        // MatchesUser reads this static field, so the value must be set before Find runs.
        userFilter = userName;
        // The delegate is created on first use and then reused from Predicates.
        return FirstMatchFinder.Find(sessions, Predicates.MatchUserPredicate ?? (Predicates.MatchUserPredicate = new Predicate<ProcessInfo>(MatchesUser)));
    }

    public static ProcessInfo FindSessionById(int sessionId)
    {
        if (!sessionsLoaded)
        {
            CacheLoader.LoadSessions();
        }
        sessionIdFilter = sessionId;
        return FirstMatchFinder.Find(sessions, Predicates.MatchSessionPredicate ?? (Predicates.MatchSessionPredicate = new Predicate<ProcessInfo>(MatchesSessionId)));
    }

    private static bool MatchesUser(ProcessInfo sessionInfo)
    {
        return StringMatcher.EqualsIgnoreCase(RecordSidSource.GetParentAccount(sessionInfo), userFilter);
    }

    private static bool MatchesSessionId(ProcessInfo sessionInfo)
    {
        int sessionId = RecordSessionIdSource.GetSessionId(sessionInfo);
        return IdComparer.AreEqual(ref sessionId, sessionIdFilter);
    }

    [SecuritySafeCritical]
    private static void LookupAccount(IntPtr sid, ref string accountName, ref string domainName, ref SID_NAME_USE use)
    {
        StringBuilder nameBuilder = StringBuilderFactory.Create();
        StringBuilder domainBuilder = StringBuilderFactory.Create();
        int nameLength = 0;
        int domainLength = 0;
        SID_NAME_USE sidUse = default(SID_NAME_USE);
        // The first call passes zero lengths so that the API reports the buffer sizes needed in
        // nameLength and domainLength.
        AccountNameResolver.LookupSid(null, sid, nameBuilder, ref nameLength, domainBuilder, ref domainLength, ref sidUse);
        nameBuilder = CapacityStringBuilderFactory.Create(nameLength);
        // The builders are rebuilt with the reported sizes, so if the first call reports 6, the
        // second call gets capacity 6.
        domainBuilder = CapacityStringBuilderFactory.Create(domainLength);
        AccountNameResolver.LookupSid(null, sid, nameBuilder, ref nameLength, domainBuilder, ref domainLength, ref sidUse);
        accountName = StringConverter.ConvertToString(nameBuilder);
        domainName = StringConverter.ConvertToString(domainBuilder);
        use = sidUse;
    }

    /// <summary>
    /// Set only in EnumerateSessions' finally block; until then the find methods load the cache
    /// first.
    /// </summary>
    private static bool sessionsLoaded;

    private static string userFilter;

    private static int sessionIdFilter;

    /// <summary>
    /// -1 selects the current session in the WTS session queries.
    /// </summary>
    private static int currentSession = -1;

    private static List<ProcessInfo> sessions = ListBuilder.Create();

    /// <summary>
    /// The field order sets the unmanaged layout read by PtrToStructure, so reordering fields
    /// changes which bytes each one gets.
    /// </summary>
    private struct SessionInfo
    {
        public int State;

        public int SessionId;

        public IntPtr WinStationNamePointer;

        public IntPtr SidPointer;
    }

    private static class Predicates
    {
        public static Predicate<ProcessInfo> MatchUserPredicate;

        public static Predicate<ProcessInfo> MatchSessionPredicate;
    }

    /// <summary>
    /// Numbering starts at 1 and runs to SidTypeComputer = 9; the enum name is what
    /// EnumerateSessions stores.
    /// </summary>
    internal enum SID_NAME_USE
    {
        SidTypeUser = 1,
        SidTypeGroup,
        SidTypeDomain,
        SidTypeAlias,
        SidTypeWellKnownGroup,
        SidTypeDeletedAccount,
        SidTypeInvalid,
        SidTypeUnknown,
        SidTypeComputer
    }

    /// <summary>
    /// Values are positional from 0, for example SessionIdInfo = 4, ClientName = 10 and
    /// ClientProtocolType = 16, so inserting or reordering members changes which data the queries
    /// request.
    /// </summary>
    internal enum WtsInfoClass
    {
        InitialProgram,
        ApplicationName,
        WorkingDirectory,
        OemId,
        SessionIdInfo,
        UserName,
        WinStationName,
        DomainName,
        ConnectState,
        ClientBuildNumber,
        ClientName,
        ClientDirectory,
        ClientProductId,
        ClientHardwareId,
        ClientAddress,
        ClientDisplay,
        ClientProtocolType,
        IdleTime,
        LogonTime,
        IncomingBytes,
        OutgoingBytes,
        IncomingFrames,
        OutgoingFrames,
        ClientInfo,
        SessionInfoData
    }
}
