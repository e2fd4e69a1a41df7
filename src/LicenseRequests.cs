/*
 * Wraps single license server calls. Each method builds an array of (name, value) tuples, takes
 * the request name and every parameter name from StringTable.ouz by index, and passes them, with
 * the QlmLicense and the web service URL, to LicenseServer.TransferLicense. Most methods return
 * the reply string unchanged. The three Read methods pass the reply through ReferenceSwapper.Swap
 * to fill an out message, and FetchLicenseRecord parses it into a LicenseRecord. The methods keep
 * no fields of their own, so no call depends on an earlier one here.
 */
using QlmLicenseLib;

/// <summary>
/// Each method sends one named request with its (name, value) parameter pairs through
/// LicenseServer.TransferLicense and returns the reply. Request and parameter names come from StringTable.ouz
/// by index, so an index must not be changed on its own.
/// </summary>
internal static class LicenseRequests
{
    /// <summary>
    /// Takes thirteen values: six strings, a bool, a string, two ints and three strings. Each value
    /// is paired with its own name index, so adding or reordering a parameter means adding or
    /// moving its pair in the array below, not just changing the signature.
    /// </summary>
    public static string RequestRegistrationInfo(QlmLicense license, string webServiceUrl, string value1, string value2, string value3, string value4, string value5, string value6, bool flag, string text, int number1, int number2, string extra1, string extra2, string extra3)
    {
        // The tuple values are typed object, so the bool and the two ints are boxed and reach
        // TransferLicense as bool and int, not converted to strings.
        string response = LicenseServer.TransferLicense(license, webServiceUrl, StringTable.ouz(20984), new (string, object)[]
        {
            (StringTable.ouz(20889), value1),
            (StringTable.ouz(20920), value2),
            (StringTable.ouz(20621), value3),
            (StringTable.ouz(26937), value4),
            (StringTable.ouz(25097), value5),
            (StringTable.ouz(25259), value6),
            (StringTable.ouz(25069), flag),
            (StringTable.ouz(32337), text),
            (StringTable.ouz(32405), number1),
            (StringTable.ouz(32416), number2),
            (StringTable.ouz(32012), extra1),
            (StringTable.ouz(32024), extra2),
            (StringTable.ouz(32036), extra3)
        });
        return response;
    }

    /// <summary>
    /// Has the same shape as RequestRegistrationInfo plus a seventh string value, which makes
    /// fourteen pairs. Its request and parameter indices are all different, so the two lists cannot
    /// be copied across.
    /// </summary>
    public static string RequestLicenseUpdate(QlmLicense license, string webServiceUrl, string value1, string value2, string value3, string value4, string value5, string value6, string value7, bool flag, string text, int number1, int number2, string extra1, string extra2, string extra3)
    {
        string response = LicenseServer.TransferLicense(license, webServiceUrl, StringTable.ouz(32145), new (string, object)[]
        {
            (StringTable.ouz(31809), value1),
            (StringTable.ouz(31818), value2),
            (StringTable.ouz(31834), value3),
            (StringTable.ouz(31870), value4),
            (StringTable.ouz(30285), value5),
            (StringTable.ouz(30417), value6),
            (StringTable.ouz(29551), value7),
            (StringTable.ouz(29563), flag),
            (StringTable.ouz(29637), text),
            (StringTable.ouz(29205), number1),
            (StringTable.ouz(29039), number2),
            (StringTable.ouz(29050), extra1),
            (StringTable.ouz(28934), extra2),
            (StringTable.ouz(28946), extra3)
        });
        return response;
    }

    /// <summary>
    /// Sends only the key and hands back whatever TransferLicense returns, with no checking or
    /// parsing.
    /// </summary>
    public static string RequestFeatureStatus(QlmLicense license, string webServiceUrl, string key)
    {
        string response = LicenseServer.TransferLicense(license, webServiceUrl, StringTable.ouz(28777), new (string, object)[]
        {
            (StringTable.ouz(28900), key)
        });
        return response;
    }

    /// <summary>
    /// Like RequestFeatureStatus, it sends one key under its own request and parameter indices and
    /// returns the reply as is.
    /// </summary>
    public static string RequestProductDetails(QlmLicense license, string webServiceUrl, string key)
    {
        string response = LicenseServer.TransferLicense(license, webServiceUrl, StringTable.ouz(28837), new (string, object)[]
        {
            (StringTable.ouz(1956), key)
        });
        return response;
    }

    public static string ReadLicenseField(QlmLicense license, string webServiceUrl, string key, out string message)
    {
        message = string.Empty;
        string response = LicenseServer.TransferLicense(license, webServiceUrl, StringTable.ouz(1554), new (string, object)[]
        {
            (StringTable.ouz(266), key)
        });
        // Swap splits the raw reply into message and response by reference, so the value returned
        // is no longer the raw reply. message starts as string.Empty, so it stays empty if Swap
        // leaves it unset.
        ReferenceSwapper.Swap(response, ref message, ref response);
        return response;
    }

    /// <summary>
    /// Sends key and option as two parameters, then splits the reply as ReadLicenseField does, so
    /// the caller gets the parts Swap produces rather than the server's raw string.
    /// </summary>
    public static string ReadLicenseValue(QlmLicense license, string webServiceUrl, string key, string option, out string message)
    {
        message = string.Empty;
        string response = LicenseServer.TransferLicense(license, webServiceUrl, StringTable.ouz(68), new (string, object)[]
        {
            (StringTable.ouz(244), key),
            (StringTable.ouz(6437), option)
        });
        ReferenceSwapper.Swap(response, ref message, ref response);
        return response;
    }

    /// <summary>
    /// Follows the same flow as ReadLicenseValue; only the request and parameter indices differ.
    /// </summary>
    public static string ReadLicenseStatus(QlmLicense license, string webServiceUrl, string key, string option, out string message)
    {
        message = string.Empty;
        string response = LicenseServer.TransferLicense(license, webServiceUrl, StringTable.ouz(5683), new (string, object)[]
        {
            (StringTable.ouz(5036), key),
            (StringTable.ouz(4453), option)
        });
        ReferenceSwapper.Swap(response, ref message, ref response);
        return response;
    }

    /// <summary>
    /// Sends the key alone and returns the raw reply unchanged.
    /// </summary>
    public static string RequestCustomerName(QlmLicense license, string webServiceUrl, string key)
    {
        string response = LicenseServer.TransferLicense(license, webServiceUrl, StringTable.ouz(4401), new (string, object)[]
        {
            (StringTable.ouz(4551), key)
        });
        return response;
    }

    /// <summary>
    /// Sends the key alone and returns the raw reply; no date parsing happens here, so any
    /// conversion is left to the caller.
    /// </summary>
    public static string RequestExpiryDate(QlmLicense license, string webServiceUrl, string key)
    {
        string response = LicenseServer.TransferLicense(license, webServiceUrl, StringTable.ouz(4182), new (string, object)[]
        {
            (StringTable.ouz(4100), key)
        });
        return response;
    }

    /// <summary>
    /// Sends the user name and the key in that order as two pairs. The result is whatever
    /// LicenseRecordParser.Parse builds from the reply, including from an empty or error reply.
    /// </summary>
    public static LicenseRecord FetchLicenseRecord(QlmLicense license, string webServiceUrl, string userName, string key)
    {
        string response = LicenseServer.TransferLicense(license, webServiceUrl, StringTable.ouz(4147), new (string, object)[]
        {
            (StringTable.ouz(4329), userName),
            (StringTable.ouz(4228), key)
        });
        // The reply is parsed into a LicenseRecord with Parse, unlike the other calls, which return
        // a string.
        return LicenseRecordParser.Parse(response);
    }
}
