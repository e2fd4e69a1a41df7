/// <summary>
/// Empty-string check; every name is one call under the name its callers use.
/// </summary>
internal static class StringChecker
{

    public static bool IsEmpty(string value)
    {
        return string.IsNullOrEmpty(value);
    }

    public static bool IsNullOrEmpty(string value)
    {
        return string.IsNullOrEmpty(value);
    }

    public static bool IsNullOrWhiteSpace(string value)
    {
        return string.IsNullOrWhiteSpace(value);
    }
}

/// <summary>
/// Joins two strings; a null side counts as empty.
/// </summary>
internal static class StringAppender
{

    public static string Append(string first, string second)
    {
        return first + second;
    }

    public static string Concat(string first, string second)
    {
        return first + second;
    }
}

/// <summary>
/// Formats a message with one argument, or joins two strings.
/// </summary>
internal static class MessageFormatter
{

    public static string Format(string format, object arg)
    {
        return string.Format(format, arg);
    }

    public static string Concat(string first, string second)
    {
        return first + second;
    }
}

/// <summary>
/// Formats a message with two arguments.
/// </summary>
internal static class ErrorMessageFormatter
{

    public static string Format(string format, object arg0, object arg1)
    {
        return string.Format(format, arg0, arg1);
    }

    public static string Format(System.IFormatProvider provider, string format, object arg0)
    {
        return string.Format(provider, format, arg0);
    }
}

/// <summary>
/// Reads the message of an exception.
/// </summary>
internal static class ExceptionMessageFormatter
{

    public static string Format(System.Exception ex)
    {
        return ex.Message;
    }

    public static string GetMessage(System.Exception ex)
    {
        return ex.Message;
    }

    public static string FormatExceptionMessage(System.Exception ex)
    {
        return ex.Message;
    }

    public static string FormatCatchString(System.Exception ex)
    {
        return ex.Message;
    }

    public static string GetExceptionInfo(System.Exception ex)
    {
        return ex.Message;
    }

    public static string GetErrorInfo(System.Exception ex)
    {
        return ex.Message;
    }
}

/// <summary>
/// Every caller takes the result as a string in the place of a key or computer id that is not
/// given (a stored value is read or computed when it is empty), so it yields string.Empty.
/// </summary>
internal static class EmptyTextSource
{

    public static string Get()
    {
        return string.Empty;
    }
}
