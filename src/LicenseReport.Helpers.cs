using System;
using System.Data;
using QlmLicenseLib;

// Helpers of LicenseReport, each one call under the name its caller uses.

/// <summary>
/// Ratio: the valid keys (numerator) over the keys counted in the groups (divisor).
/// </summary>
internal static class SingletonHolder0183 { public static int aaji(LicenseReport report) => report.TotalCount; }
internal static class SingletonHolder0193 { public static int aajk(LicenseReport report) => report.ValidCount; }

internal static class fsn { public static double aago(ref TimeSpan span) => span.TotalDays; }

internal static class fmd { public static QlmCustomerInfo ztw(DataRow row) => new QlmCustomerInfo(row); }

internal static class SingletonHolder0233 { public static LicenseInfo4 aajs(IQlmCustomerInfo customerInfo, DateTime validFrom, DateTime validUntil) => new LicenseInfo4(customerInfo, validFrom, validUntil); }

internal static class SingletonHolder0253 { public static int aajw(LicenseInfo4 licenseInfo) => licenseInfo.DurationDays; }

/// <summary>
/// The rows of a table of the server's database, as the XML of a DataSet (GetDataSetEx2).
/// </summary>
internal static class SingletonHolder0363
{
    public static void aaks(QlmLicense license, string webServiceUrl, string table, string filter, int maxRecords, string distinctFieldValue, string uniqueIDField, ref string dataSet, ref string response)
        => license.GetDataSetEx2(webServiceUrl, table, filter, maxRecords, distinctFieldValue, uniqueIDField, ref dataSet, out response);
}

internal static class SingletonHolder0373 { public static DataTable aaku(DataTable table) => table.Clone(); }


internal static class SingletonHolder0423 { public static double aale(double value) => Math.Round(value); }

internal static partial class LogMessageFormatter { public static string rnk(string format, params object[] args) => string.Format(format, args); }

internal static class SingletonHolder0453 { public static DateTime aalk(LicenseInfo4 licenseInfo) => licenseInfo.ValidUntil; }
internal static class SingletonHolder0463 { public static DateTime aalm(LicenseInfo4 licenseInfo) => licenseInfo.ValidFrom; }
internal static class SingletonHolder0473 { public static IQlmCustomerInfo aalo(LicenseInfo4 licenseInfo) => licenseInfo.CustomerInfo; }
internal static class SingletonHolder456 { public static string wpm(IQlmCustomerInfo customerInfo) => customerInfo.FullName; }

internal static class fhi { public static string zkg(ref DateTime date) => date.ToShortDateString(); }

/// <summary>
/// A row's date passes when it is not earlier than the date it is compared with.
/// </summary>
internal static class SingletonHolder0493 { public static bool aals(DateTime compareDate, DateTime rowDate) => rowDate >= compareDate; }
