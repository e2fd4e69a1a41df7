/*
 * Wraps LicenseServiceClient.Query in a set of extension methods on QlmLicenseLib.QlmLicense. Each
 * method makes exactly one Query call, passing the license and endpoint as given, a string from
 * StringTable.ouz as the third argument, and an array of (string, object) pairs. Each pair joins a
 * StringTable.ouz string with one caller value. The methods keep no state and do no checks, so
 * null or empty arguments reach Query as they are. Query's string result is returned unchanged.
 */
using System;

internal static partial class LicenseExtensions {
    /// <summary>
    /// Differs from SubmitTwoFieldsChecked and SubmitPairRecord only in the StringTable indexes it
    /// reads (44158, 44060, 44077), since all three take two strings. Swapping indexes between them
    /// would change what Query receives.
    /// </summary>
    public static string SubmitTwoFields(this QlmLicenseLib.QlmLicense license, string endpoint, string first, string second)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(44158), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(44060), first),
            new ValueTuple<string, object>(StringTable.ouz(44077), second) });
    }

    /// <summary>
    /// The int is stored in an object slot, so it is boxed. Query gets it as an object, not as an
    /// int parameter.
    /// </summary>
    public static string SubmitThreeFields(this QlmLicenseLib.QlmLicense license, string endpoint, string first, string second, int number)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(44280), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(44184), first),
            new ValueTuple<string, object>(StringTable.ouz(44201), second),
            new ValueTuple<string, object>(StringTable.ouz(44210), number) });
    }

    /// <summary>
    /// The array keeps the parameter order: three strings, then three ints, then two bools. Eight
    /// entries in total, each with its own StringTable index.
    /// </summary>
    public static string SubmitEightFields(this QlmLicenseLib.QlmLicense license, string endpoint, string first, string second, string third, int count1, int count2, int count3, bool flag1, bool flag2)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(43858), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(43875), first),
            new ValueTuple<string, object>(StringTable.ouz(43889), second),
            new ValueTuple<string, object>(StringTable.ouz(43901), third),
            new ValueTuple<string, object>(StringTable.ouz(43782), count1),
            new ValueTuple<string, object>(StringTable.ouz(43792), count2),
            new ValueTuple<string, object>(StringTable.ouz(43807), count3),
            new ValueTuple<string, object>(StringTable.ouz(43818), flag1),
            new ValueTuple<string, object>(StringTable.ouz(43825), flag2) });
    }

    /// <summary>
    /// This is the smallest form of the pattern, with one pair in the array. A null first value is
    /// still sent as an entry, not left out.
    /// </summary>
    public static string SubmitOneField(this QlmLicenseLib.QlmLicense license, string endpoint, string first)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(43828), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(43994), first) });
    }

    /// <summary>
    /// Nothing here checks its inputs, whatever the name says. Only the indexes (43998, 44023,
    /// 43908) set it apart from the other two-string methods.
    /// </summary>
    public static string SubmitTwoFieldsChecked(this QlmLicenseLib.QlmLicense license, string endpoint, string first, string second)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(43998), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(44023), first),
            new ValueTuple<string, object>(StringTable.ouz(43908), second) });
    }

    /// <summary>
    /// The IQlmCustomerInfo value goes into the array as an object reference. Whatever Query does
    /// with that object, such as reading it or serializing it, happens outside this method.
    /// </summary>
    public static string SubmitCustomerInfoFlags(this QlmLicenseLib.QlmLicense license, string endpoint, QlmLicenseLib.IQlmCustomerInfo customerInfo, bool flag1, bool flag2)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(43920), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(43933), customerInfo),
            new ValueTuple<string, object>(StringTable.ouz(43944), flag1),
            new ValueTuple<string, object>(StringTable.ouz(43961), flag2) });
    }

    /// <summary>
    /// The array has eighteen entries in parameter order: fifteen strings, flag1, field16, then
    /// flag2. Because the bool sits between strings, a caller who passes arguments by position must
    /// match this exact sequence.
    /// </summary>
    public static string SubmitWideRecord(this QlmLicenseLib.QlmLicense license, string endpoint, string field1, string field2, string field3, string field4, string field5, string field6, string field7,
        string field8, string field9, string field10, string field11, string field12, string field13, string field14,
        string field15, bool flag1, string field16, bool flag2)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(43611), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(43625), field1),
            new ValueTuple<string, object>(StringTable.ouz(43638), field2),
            new ValueTuple<string, object>(StringTable.ouz(43525), field3),
            new ValueTuple<string, object>(StringTable.ouz(43539), field4),
            new ValueTuple<string, object>(StringTable.ouz(43553), field5),
            new ValueTuple<string, object>(StringTable.ouz(43565), field6),
            new ValueTuple<string, object>(StringTable.ouz(43578), field7),
            new ValueTuple<string, object>(StringTable.ouz(43722), field8),
            new ValueTuple<string, object>(StringTable.ouz(43757), field9),
            new ValueTuple<string, object>(StringTable.ouz(43772), field10),
            new ValueTuple<string, object>(StringTable.ouz(43659), field11),
            new ValueTuple<string, object>(StringTable.ouz(43673), field12),
            new ValueTuple<string, object>(StringTable.ouz(43685), field13),
            new ValueTuple<string, object>(StringTable.ouz(43701), field14),
            new ValueTuple<string, object>(StringTable.ouz(43710), field15),
            new ValueTuple<string, object>(StringTable.ouz(43340), flag1),
            new ValueTuple<string, object>(StringTable.ouz(43358), field16),
            new ValueTuple<string, object>(StringTable.ouz(43370), flag2) });
    }

    /// <summary>
    /// This builds the same eighteen-value shape as SubmitWideRecord with count added as a
    /// nineteenth entry. Every index is different from SubmitWideRecord's, including the
    /// third-argument one (43278 rather than 43611), so the two do not share names.
    /// </summary>
    public static string SubmitWideRecordWithCount(this QlmLicenseLib.QlmLicense license, string endpoint, string field1, string field2, string field3, string field4, string field5, string field6, string field7,
        string field8, string field9, string field10, string field11, string field12, string field13, string field14,
        string field15, bool flag1, string field16, bool flag2, int count)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(43278), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(43292), field1),
            new ValueTuple<string, object>(StringTable.ouz(43309), field2),
            new ValueTuple<string, object>(StringTable.ouz(43320), field3),
            new ValueTuple<string, object>(StringTable.ouz(43462), field4),
            new ValueTuple<string, object>(StringTable.ouz(43476), field5),
            new ValueTuple<string, object>(StringTable.ouz(43488), field6),
            new ValueTuple<string, object>(StringTable.ouz(43505), field7),
            new ValueTuple<string, object>(StringTable.ouz(43393), field8),
            new ValueTuple<string, object>(StringTable.ouz(43408), field9),
            new ValueTuple<string, object>(StringTable.ouz(43427), field10),
            new ValueTuple<string, object>(StringTable.ouz(43438), field11),
            new ValueTuple<string, object>(StringTable.ouz(43097), field12),
            new ValueTuple<string, object>(StringTable.ouz(43109), field13),
            new ValueTuple<string, object>(StringTable.ouz(43125), field14),
            new ValueTuple<string, object>(StringTable.ouz(43134), field15),
            new ValueTuple<string, object>(StringTable.ouz(43020), flag1),
            new ValueTuple<string, object>(StringTable.ouz(43038), field16),
            new ValueTuple<string, object>(StringTable.ouz(43050), flag2),
            new ValueTuple<string, object>(StringTable.ouz(43067), count) });
    }

    /// <summary>
    /// This pairs a string with an IQlmCustomerInfo object, using indexes 43208, 43222 and 43239.
    /// </summary>
    public static string SubmitCustomerRecord(this QlmLicenseLib.QlmLicense license, string endpoint, string first, QlmLicenseLib.IQlmCustomerInfo customerInfo)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(43208), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(43222), first),
            new ValueTuple<string, object>(StringTable.ouz(43239), customerInfo) });
    }

    /// <summary>
    /// SubmitFlagRecord has the same signature, a string and a bool. The two differ only in the
    /// indexes they read (43136, 43171, 43184 here).
    /// </summary>
    public static string SubmitFlagRequest(this QlmLicenseLib.QlmLicense license, string endpoint, string first, bool flag)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(43136), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(43171), first),
            new ValueTuple<string, object>(StringTable.ouz(43184), flag) });
    }

    /// <summary>
    /// This is the twin of SubmitFlagRequest, but it reads indexes 43192, 42823 and 42836.
    /// </summary>
    public static string SubmitFlagRecord(this QlmLicenseLib.QlmLicense license, string endpoint, string first, bool flag)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(43192), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(42823), first),
            new ValueTuple<string, object>(StringTable.ouz(42836), flag) });
    }

    /// <summary>
    /// This is a one-value call like SubmitOneField and SubmitLookupKey, but with its own indexes
    /// (42854, 42872).
    /// </summary>
    public static string SubmitKeyOnly(this QlmLicenseLib.QlmLicense license, string endpoint, string first)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(42854), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(42872), first) });
    }

    /// <summary>
    /// This is another two-string wrapper; the first value goes under index 42783 and the second
    /// under 42796.
    /// </summary>
    public static string SubmitPairRecord(this QlmLicenseLib.QlmLicense license, string endpoint, string first, string second)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(42761), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(42783), first),
            new ValueTuple<string, object>(StringTable.ouz(42796), second) });
    }

    /// <summary>
    /// This is the last one-value wrapper, with Query's third argument from index 42951 and the
    /// single pair named by index 42975.
    /// </summary>
    public static string SubmitLookupKey(this QlmLicenseLib.QlmLicense license, string endpoint, string first)
    {
        return LicenseServiceClient.Query(license, endpoint, StringTable.ouz(42951), new ValueTuple<string, object>[] {
            new ValueTuple<string, object>(StringTable.ouz(42975), first) });
    }
}
