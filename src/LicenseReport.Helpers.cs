using System;
using System.Data;
using QlmLicenseLib;

// Helpers of LicenseReport, each one call under the name its caller uses.

/// <summary>
/// Ratio: the valid keys (numerator) over the keys counted in the groups (divisor).
/// </summary>
internal static class ReportTotalCountReader { public static int GetTotalCount(LicenseReport report) => report.TotalCount; }
internal static class ReportValidCountReader { public static int GetValidCount(LicenseReport report) => report.ValidCount; }

internal static class TimeSpanTotalDaysReader { public static double GetTotalDays(ref TimeSpan span) => span.TotalDays; }

internal static class CustomerInfoRowFactory { public static QlmCustomerInfo Create(DataRow row) => new QlmCustomerInfo(row); }

internal static class ReportLicenseInfoFactory { public static LicenseInfo4 Create(IQlmCustomerInfo customerInfo, DateTime validFrom, DateTime validUntil) => new LicenseInfo4(customerInfo, validFrom, validUntil); }

internal static class ReportLicenseDurationReader { public static int GetDurationDays(LicenseInfo4 licenseInfo) => licenseInfo.DurationDays; }

/// <summary>
/// The rows of a table of the server's database, as the XML of a DataSet (GetDataSetEx2).
/// </summary>
internal static class ReportDataSetFetcher
{
    public static void GetDataSetEx2(QlmLicense license, string webServiceUrl, string table, string filter, int maxRecords, string distinctFieldValue, string uniqueIDField, ref string dataSet, ref string response)
        => license.GetDataSetEx2(webServiceUrl, table, filter, maxRecords, distinctFieldValue, uniqueIDField, ref dataSet, out response);
}

internal static class DataTableCloner { public static DataTable Clone(DataTable table) => table.Clone(); }


internal static class ReportAverageRounder { public static double Round(double value) => Math.Round(value); }

internal static partial class LogMessageFormatter {  }

internal static class ReportLicenseValidUntilReader { public static DateTime GetValidUntil(LicenseInfo4 licenseInfo) => licenseInfo.ValidUntil; }
internal static class ReportLicenseValidFromReader { public static DateTime GetValidFrom(LicenseInfo4 licenseInfo) => licenseInfo.ValidFrom; }
internal static class ReportLicenseCustomerReader { public static IQlmCustomerInfo GetCustomerInfo(LicenseInfo4 licenseInfo) => licenseInfo.CustomerInfo; }
internal static class CustomerFullNameReader { public static string GetFullName(IQlmCustomerInfo customerInfo) => customerInfo.FullName; }

internal static class ShortDateFormatter { public static string ToShortDateString(ref DateTime date) => date.ToShortDateString(); }

/// <summary>
/// A row's date passes when it is not earlier than the date it is compared with.
/// </summary>
internal static class ReportRowDateFilter { public static bool IsOnOrAfter(DateTime compareDate, DateTime rowDate) => rowDate >= compareDate; }
