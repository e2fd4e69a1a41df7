/// <summary>
/// Each extension sends one named call to the licensing service through LicenseServiceClient.Query
/// and hands back the reply string unchanged, except UpdateLicenseCounter. The service address
/// comes from the caller on every call and is not stored here.
/// </summary>
internal static partial class LicenseExtensions {
    public static string GetLicenseField(this QlmLicenseLib.QlmLicense license, string url, string value) {
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82752), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82776), value)});
    }

    public static string GetLicenseStatus(this QlmLicenseLib.QlmLicense license, string url, string value) {
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82780), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82795), value)});
    }

    public static string GetActivationInfo(this QlmLicenseLib.QlmLicense license, string url, string value) {
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82803), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82690), value)});
    }

    public static string SubmitRegistration(this QlmLicenseLib.QlmLicense license, string url, string firstValue, string secondValue, string thirdValue, int number) {
        // Arguments are (name, value) pairs boxed to object, so strings and ints can share one
        // array. Here number is boxed as an int, not turned into text first. The pairs are listed
        // in the same order as the parameters.
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82698), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82714), firstValue), new System.ValueTuple<string, object>(StringTable.ouz(82731), secondValue), new System.ValueTuple<string, object>(StringTable.ouz(82746), thirdValue), new System.ValueTuple<string, object>(StringTable.ouz(82887), number)});
    }

    public static string GetLicenseKey(this QlmLicenseLib.QlmLicense license, string url) {
        // Array.Empty gives a shared zero-length array for calls that take no arguments, so
        // nothing new is allocated per call.
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82895), System.Array.Empty<System.ValueTuple<string, object>>());
    }

    public static string GetProductCode(this QlmLicenseLib.QlmLicense license, string url) {
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82914), System.Array.Empty<System.ValueTuple<string, object>>());
    }

    public static string SetLicenseValue(this QlmLicenseLib.QlmLicense license, string url, string name, string value) {
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82934), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82827), name), new System.ValueTuple<string, object>(StringTable.ouz(82855), value)});
    }

    /// <summary>
    /// The reply goes through LicenseIntFieldReader.GetInt before it is returned. Both counter and the returned string
    /// are passed by ref there, so the caller gets whatever GetInt leaves in them, not the raw reply.
    /// If GetInt does not assign counter, it keeps the value the caller passed in.
    /// </summary>
    public static string UpdateLicenseCounter(this QlmLicenseLib.QlmLicense license, string url, string value, ref int counter) {
        // The reply is held in response so that GetInt can read it and also overwrite it in place.
        string response = LicenseServiceClient.Query(license, url, StringTable.ouz(82508), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82530), value)});
        // StringTable.ouz(82875) is handed to GetInt together with the reply. Keep this call before
        // the return, or counter and the result will not reflect the reply.
        LicenseIntFieldReader.GetInt(response, StringTable.ouz(82875), ref counter, ref response);
        // result is whatever GetInt left in response, which may differ from what Query returned.
        return response;
    }

    public static string GetExpiryDate(this QlmLicenseLib.QlmLicense license, string url, string value) {
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82543), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82439), value)});
    }

    public static string GetLicenseType(this QlmLicenseLib.QlmLicense license, string url, string value) {
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82457), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82472), value)});
    }

    public static string GetUserName(this QlmLicenseLib.QlmLicense license, string url, string value) {
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82490), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82645), value)});
    }

    public static string GetMachineId(this QlmLicenseLib.QlmLicense license, string url, string value) {
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82663), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82680), value)});
    }

    /// <summary>
    /// SendLicenseRecord and SendLicenseUpdate take the same parameter list, but each uses its own
    /// call name and its own argument names. Changing one does not change the other.
    /// </summary>
    public static string SendLicenseRecord(this QlmLicenseLib.QlmLicense license, string url, string firstValue, string secondValue, int firstNumber, int secondNumber, int thirdNumber, string thirdValue) {
        // The three int parameters are sent as boxed ints, placed between the second and third
        // string values.
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82573), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82596), firstValue), new System.ValueTuple<string, object>(StringTable.ouz(82608), secondValue), new System.ValueTuple<string, object>(StringTable.ouz(82622), firstNumber), new System.ValueTuple<string, object>(StringTable.ouz(82248), secondNumber), new System.ValueTuple<string, object>(StringTable.ouz(82263), thirdNumber), new System.ValueTuple<string, object>(StringTable.ouz(82274), thirdValue)});
    }

    public static string SendLicenseUpdate(this QlmLicenseLib.QlmLicense license, string url, string firstValue, string secondValue, int firstNumber, int secondNumber, int thirdNumber, string thirdValue) {
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82284), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82183), firstValue), new System.ValueTuple<string, object>(StringTable.ouz(82195), secondValue), new System.ValueTuple<string, object>(StringTable.ouz(82209), firstNumber), new System.ValueTuple<string, object>(StringTable.ouz(82219), secondNumber), new System.ValueTuple<string, object>(StringTable.ouz(82230), thirdNumber), new System.ValueTuple<string, object>(StringTable.ouz(82373), thirdValue)});
    }

    /// <summary>
    /// All three values are sent as strings under their own argument names. No checks are made
    /// here, so null or empty values are passed to Query as they are.
    /// </summary>
    public static string RequestTrialExtension(this QlmLicenseLib.QlmLicense license, string url, string firstValue, string secondValue, string thirdValue) {
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82383), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82408), firstValue), new System.ValueTuple<string, object>(StringTable.ouz(82422), secondValue), new System.ValueTuple<string, object>(StringTable.ouz(82313), thirdValue)});
    }

    public static string CheckLicenseStatus(this QlmLicenseLib.QlmLicense license, string url, string firstValue, int number, string secondValue, string thirdValue) {
        // The int goes second in the list, between the first and second string values, matching
        // the parameter order.
        return LicenseServiceClient.Query(license, url, StringTable.ouz(82326), new System.ValueTuple<string, object>[]{new System.ValueTuple<string, object>(StringTable.ouz(82356), firstValue), new System.ValueTuple<string, object>(StringTable.ouz(81986), number), new System.ValueTuple<string, object>(StringTable.ouz(81999), secondValue), new System.ValueTuple<string, object>(StringTable.ouz(82014), thirdValue)});
    }
}
