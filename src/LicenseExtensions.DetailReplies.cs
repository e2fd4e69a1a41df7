internal static partial class LicenseExtensions
{
    /// <summary>
    /// The byte array and flag are passed as objects in the pair list; no copy is made here, so
    /// changes to data before Query finishes reach the request.
    /// </summary>
    public static string SubmitBinaryRequest(this QlmLicenseLib.QlmLicense license, string endpoint, string key, byte[] data, bool flag)
    {
        // Each helper passes a name and value pairs built from StringTable entries; the names must
        // stay paired with their own values, and the pair order is kept as written.
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46993), new (string, object)[] { (StringTable.ouz(47009), key), (StringTable.ouz(47014), data), (StringTable.ouz(47032), flag) });
    }

    public static string ResolveResponse(this QlmLicenseLib.QlmLicense license, string endpoint, string key, string value, ref string detail)
    {
        string response = LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46657), new (string, object)[] { (StringTable.ouz(46674), key), (StringTable.ouz(46685), value) });
        // Both ref arguments point at locals the caller sees, so Swap may rewrite the returned
        // reply as well as fill detail; the caller must read response only after this call.
        ReferenceSwapper.Swap(response, ref detail, ref response);
        return response;
    }

    public static string ExchangeAndCapture(this QlmLicenseLib.QlmLicense license, string endpoint, string key, string firstValue, string secondValue, ref string detail)
    {
        string response = LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46690), new (string, object)[] { (StringTable.ouz(46709), key), (StringTable.ouz(46718), firstValue), (StringTable.ouz(46604), secondValue) });
        ReferenceSwapper.Swap(response, ref detail, ref response);
        return response;
    }

    /// <summary>
    /// Identical in shape to ExchangeAndCapture except for the request and parameter names taken
    /// from StringTable.
    /// </summary>
    public static string PollRequestStatus(this QlmLicenseLib.QlmLicense license, string endpoint, string key, string firstValue, string secondValue, ref string detail)
    {
        string response = LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46795), new (string, object)[] { (StringTable.ouz(46811), key), (StringTable.ouz(46820), firstValue), (StringTable.ouz(46834), secondValue) });
        ReferenceSwapper.Swap(response, ref detail, ref response);
        return response;
    }

    public static string FetchOutcome(this QlmLicenseLib.QlmLicense license, string endpoint, string key, out string detail)
    {
        // detail is cleared before the request so the out parameter is assigned on every path,
        // including when Query throws after this point.
        detail = string.Empty;
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46847), new (string, object)[] { (StringTable.ouz(46732), key) });
    }

    public static string ProcessReturnedToken(this QlmLicenseLib.QlmLicense license, string endpoint, string key, ref string detail)
    {
        string response = LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46749), new (string, object)[] { (StringTable.ouz(46756), key) });
        ReferenceSwapper.Swap(response, ref detail, ref response);
        return response;
    }

    public static string ReadLicenseStatus(this QlmLicenseLib.QlmLicense license, string endpoint, string key, ref string detail)
    {
        string response = LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46413), new (string, object)[] { (StringTable.ouz(46425), key) });
        ReferenceSwapper.Swap(response, ref detail, ref response);
        return response;
    }

    public static string ComposeLicenseMessage(this QlmLicenseLib.QlmLicense license, string endpoint, string key, string value)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46433), new (string, object)[] { (StringTable.ouz(46445), key), (StringTable.ouz(46458), value) });
    }

    public static string SendExtendedRequest(this QlmLicenseLib.QlmLicense license, string endpoint, string key, string firstValue, string secondValue)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46341), new (string, object)[] { (StringTable.ouz(46366), key), (StringTable.ouz(46383), firstValue), (StringTable.ouz(46392), secondValue) });
    }

    public static string ParseServerReply(this QlmLicenseLib.QlmLicense license, string endpoint, string key, ref string detail)
    {
        string response = LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46560), new (string, object)[] { (StringTable.ouz(46591), key) });
        ReferenceSwapper.Swap(response, ref detail, ref response);
        return response;
    }

    public static string TryGetCachedValue(this QlmLicenseLib.QlmLicense license, string endpoint, string key, ref string value)
    {
        string extracted = null;
        string response = LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46489), new (string, object)[] { (StringTable.ouz(46508), key) });
        // The reply replaces response only through Check's ref argument, and value is left untouched
        // unless Check returns true, so callers should preset it to a sensible default.
        if (CompareResultChecker.Check(response, StringTable.ouz(46471), ref extracted, ref response))
        {
            value = extracted;
        }
        return response;
    }

    public static string BuildStatusQuery(this QlmLicenseLib.QlmLicense license, string endpoint, string key, string value)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46525), new (string, object)[] { (StringTable.ouz(46160), key), (StringTable.ouz(46177), value) });
    }

    public static string LoadLicenseNotice(this QlmLicenseLib.QlmLicense license, string endpoint, string key)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46323), new (string, object)[] { (StringTable.ouz(46218), key) });
    }

    /// <summary>
    /// Callers must pass initialized variables for the three ref fields, since ExtractFields may leave some
    /// of them unchanged.
    /// </summary>
    public static string UnpackLicenseFields(this QlmLicenseLib.QlmLicense license, string endpoint, int firstNumber, int secondNumber, int thirdNumber, ref string firstField, ref string secondField, ref string thirdField)
    {
        string remaining = null;
        string response = LicenseServiceClient.Query(license, endpoint, StringTable.ouz(46226), new (string, object)[] { (StringTable.ouz(46245), firstNumber), (StringTable.ouz(46255), secondNumber), (StringTable.ouz(46266), thirdNumber) });
        // ExtractFields receives the raw reply and may fill all three fields by ref; remaining is discarded
        // here, so any extra text beyond the third field is not returned.
        FieldExtractor.ExtractFields(response, ref firstField, ref secondField, ref thirdField, ref remaining);
        return response;
    }

    /// <summary>
    /// Same extraction as UnpackLicenseFields, but key and value are sent ahead of the three
    /// numbers in a single call.
    /// </summary>
    public static string RunValidationChain(this QlmLicenseLib.QlmLicense license, string endpoint, string key, string value, int firstNumber, int secondNumber, int thirdNumber, ref string firstField, ref string secondField, ref string thirdField)
    {
        string remaining = null;
        // Six pairs go out in one request; the three numbers are boxed as int objects, so the
        // remote side receives integers rather than text.
        string response = LicenseServiceClient.Query(license, endpoint, StringTable.ouz(45897), new (string, object)[] { (StringTable.ouz(45920), key), (StringTable.ouz(45934), value), (StringTable.ouz(45946), firstNumber), (StringTable.ouz(45828), secondNumber), (StringTable.ouz(45843), thirdNumber) });
        FieldExtractor.ExtractFields(response, ref firstField, ref secondField, ref thirdField, ref remaining);
        return response;
    }
}
