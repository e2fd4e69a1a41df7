/// <summary>
/// Writes one entry to the library's event log. Every name stands for the same call, which the
/// callers make with the shape of QlmLicense.LogEvent (entry type, event id, module, message), so
/// each forwards there. The enum overloads take the log-level enums some callers pass; their
/// numbers are the entry types (1 error, 4 information).
/// </summary>
internal static class EventLogger
{
    public static void Log(int level, int eventId, string module, string message)
    {
        QlmLicenseLib.QlmLicense.LogEvent(level, eventId, module, message);
    }

    public static void Log(System.Enum level, int eventId, string module, string message)
    {
        Log(System.Convert.ToInt32(level), eventId, module, message);
    }

    public static void Write(int level, int eventId, string module, string message)
    {
        Log(level, eventId, module, message);
    }

    public static void WriteEntry(int level, int eventId, string module, string message)
    {
        Log(level, eventId, module, message);
    }

    public static void AddLog(int level, int eventId, string module, string message)
    {
        Log(level, eventId, module, message);
    }

    public static void TraceCatch(int level, int eventId, string module, string message)
    {
        Log(level, eventId, module, message);
    }

    public static void TraceXml(int level, int eventId, string module, string message)
    {
        Log(level, eventId, module, message);
    }

    public static void LogEntry(System.Enum level, int eventId, string module, string message)
    {
        Log(System.Convert.ToInt32(level), eventId, module, message);
    }

    public static void LogMessage(System.Enum level, int eventId, string module, string message)
    {
        Log(System.Convert.ToInt32(level), eventId, module, message);
    }

    public static void LogError(System.Enum level, int eventId, string module, string message)
    {
        Log(System.Convert.ToInt32(level), eventId, module, message);
    }
}

/// <summary>
/// Log levels passed to EventLogger; the numbers are the event log entry types.
/// </summary>
internal enum LogLevel
{
    Fatal = 1,
    Error = 1,
    Information = 4,
}

internal enum VerboseLevel
{
    Error = 1,
    Informational = 4,
}

internal enum EventLoggerType
{
    Error = 1,
    Info = 4,
}

internal enum Severity
{
    Error = 1,
}
