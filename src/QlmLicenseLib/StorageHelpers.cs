using System;
using System.Globalization;

namespace QlmLicenseLib
{
    // Helpers of QlmLicense's key, cookie and offline-day storage.

    internal static class QlmLicenseHelper
    {
        public static void WriteEventLog(EEventLogEntryType entryType, int eventId, string module, string message)
        {
            // The logger takes the entry type as its numeric value.
            EventLogger.Log((int)entryType, eventId, module, message);
        }
    }

    internal static partial class Utils
    {
        /// <summary>
        /// Joins two values with the separator ReadKeysEx splits stored keys on.
        /// </summary>
        public static string CombineKeyValues(string first, string second)
        {
            // For example, ("A", "B") gives "A;B". A value that itself holds ';' is read back as
            // more than two parts.
            return $"{first};{second}";
        }

        public static bool NonBlank(string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        public static bool IsBlank(string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        public static void WriteDebug(int level, int eventId, string module, string message)
        {
            EventLogger.Log(level, eventId, module, message);
        }

        /// <summary>
        /// Reads the date stored under name in the common-data folder qlmFile; throws when it is
        /// missing or is not a date.
        /// </summary>
        public static DateTime ReadDateTime(string qlmFile, string name)
        {
            // The stored text is parsed with the invariant culture, so the result does not depend
            // on the machine's regional settings.
            return DateTime.Parse(FileAccessHelper.ReadTextFile(qlmFile, name), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Where a product's cookies are kept: the isolated storage file and registry key are named
    /// "product-cookie"; in the common-data store the product names the folder and the cookie the
    /// file.
    /// </summary>
    internal static class QlmDirectories
    {
        public static string GetProductDataFileNamePath(string productName, string cookieName)
        {
            // For example, product "App" and cookie "Trial" give "App-Trial". The registry subkeys
            // below are built the same way.
            return $"{productName}-{cookieName}";
        }

        public static string GetProductCommonDataFileNamePath(string productName)
        {
            return productName;
        }

        public static string GetProductDataKeyInCommonFile(string qlmFile, string cookieName)
        {
            return cookieName;
        }

        public static string GetProductSubKey_LocalMachine(string productName, string cookieName)
        {
            return $"{productName}-{cookieName}";
        }

        public static string GetProductSubKey_LocalUser(string productName, string cookieName)
        {
            return $"{productName}-{cookieName}";
        }
    }

    internal static class RegistryEx
    {
        public enum RegistryLocation
        {
            LocalMachine,
            CurrentUser,
        }

        /// <summary>
        /// The machine hive when running as an administrator, else the user's.
        /// </summary>
        public static RegistryLocation CheckHive()
        {
            return ElevationChecker.IsElevated(ElevationInfo.GetCurrent()) ? RegistryLocation.LocalMachine : RegistryLocation.CurrentUser;
        }
    }

    internal static class EncodingExtensions
    {
        /// <summary>
        /// Whether the encoding is UTF-16 (Encoding.Unicode or its big-endian form).
        /// </summary>
        public static bool IsUnicode(this System.Text.Encoding encoding)
        {
            // UTF-8 and UTF-32 encodings are other types, so they give false.
            return encoding is System.Text.UnicodeEncoding;
        }
    }

    internal static class QlmTimeSpanTicksReader
    {
        /// <summary>
        /// One tick is 100 ns, so a day is 864,000,000,000 ticks.
        /// </summary>
        public static long GetTicks(ref TimeSpan span)
        {
            return span.Ticks;
        }
    }

    internal static class QlmTimeSpanDaysReader
    {
        /// <summary>
        /// Days counts whole days, truncated toward zero. 1 day 23 hours gives 1, and minus 1.5
        /// days gives -1.
        /// </summary>
        public static int GetDays(ref TimeSpan span)
        {
            return span.Days;
        }
    }

    /// <summary>
    /// The deactivation code a computer hands over as proof that its activation was removed: the
    /// UTC time it was made (yyyyMMddHHmm) and the first 8 bytes, as hex, of an HMAC-SHA256 of the
    /// key, the computer and that time under the passphrase, so the holder of the passphrase can
    /// compute it again.
    /// </summary>
    internal static class QlmKeyCode
    {
        public static string GenerateDeactivationCode(string activationKey, string computerID, string passphrase, DateTime utcTime)
        {
            // The time is formatted as given and its Kind is not checked, so the caller must pass
            // UTC. Seconds are dropped, so a verifier needs only the stamp to recompute the code.
            string stamp = utcTime.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture);
            using (var hmac = new System.Security.Cryptography.HMACSHA256(System.Text.Encoding.UTF8.GetBytes(passphrase ?? string.Empty)))
            {
                // The fields are joined in the order key, computer, stamp with "|" and encoded as
                // UTF-8. A verifier must build the same text byte for byte. A null field is hashed
                // like an empty one.
                byte[] hash = hmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes((activationKey ?? string.Empty) + "|" + (computerID ?? string.Empty) + "|" + stamp));
                // BitConverter gives "AB-CD-…" in upper case. Dropping its dashes leaves 16 hex
                // digits for the 8 bytes, so the code is 12 + 1 + 16 = 29 characters and its only
                // dash is the one after the stamp.
                return stamp + "-" + BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty);
            }
        }
    }

    // The archive, e-mail provider and order-count calls of QlmLicense.ArchiveAndProviders: the REST request, or the
    // SOAP request, its sending and its reply.

    internal static class ArchiveServiceUrlSetter
    {
        public static void SetServiceUrl(QlmLicense license, string webServiceUrl) => license.SetServiceUrl(webServiceUrl);
    }

    internal static class ArchiveLicensesRestFetcher
    {
        public static string Fetch(QlmLicense license, string endpointUrl, string activationKeys, bool revoked, bool expiredTrials, int expiredDays, DateTime from, DateTime to, bool simulate)
            => license.Rest(endpointUrl, "ArchiveLicenses", new System.Collections.Generic.Dictionary<string, object> { { "activationKeys", activationKeys }, { "revoked", revoked }, { "expiredTrials", expiredTrials }, { "expiredDays", expiredDays }, { "from", from }, { "to", to }, { "simulate", simulate } });
    }

    internal static class ArchiveLicensesSoapSender
    {
        public static System.Threading.Tasks.Task<ArchiveLicensesResponse> Send(LicenseServiceClient3 client, LoginSettings header, string activationKeys, bool revoked, bool expiredTrials, int expiredDays, DateTime from, DateTime to, bool simulate)
            => QlmWebServiceUtils.Send(() => client.ArchiveLicenses(header, activationKeys, revoked, expiredTrials, expiredDays, from, to, simulate));
    }

    internal static class ArchiveLicensesResponseReader
    {
        public static ArchiveLicensesResponse Receive(System.Threading.Tasks.Task<ArchiveLicensesResponse> call) => QlmWebServiceUtils.Receive(call);
    }

    internal static class UnarchiveLicensesRestFetcher
    {
        public static string Fetch(QlmLicense license, string endpointUrl, string activationKeys)
            => license.Rest(endpointUrl, "UnarchiveLicenses", new System.Collections.Generic.Dictionary<string, object> { { "activationKeys", activationKeys } });
    }

    internal static class UnarchiveLicensesSoapSender
    {
        public static System.Threading.Tasks.Task<UnarchiveLicensesResponse> Send(LicenseServiceClient3 client, LoginSettings header, string activationKeys)
            => QlmWebServiceUtils.Send(() => client.UnarchiveLicenses(header, activationKeys));
    }

    internal static class UnarchiveLicensesResponseReader
    {
        public static UnarchiveLicensesResponse Receive(System.Threading.Tasks.Task<UnarchiveLicensesResponse> call) => QlmWebServiceUtils.Receive(call);
    }

    /// <summary>
    /// The generic e-mail providers over REST; providers takes the texts of the reply's Providers
    /// entries.
    /// </summary>
    internal static class GenericEmailProvidersRestFetcher
    {
        public static string Fetch(QlmLicense license, string endpointUrl, ref string[] providers)
        {
            string reply = license.Rest(endpointUrl, "GetGenericEmailProviders", new System.Collections.Generic.Dictionary<string, object>());
            // When the reply has no Providers element, the caller's array is kept. An empty
            // Providers element gives an empty array, which does replace it.
            providers = ProviderListReader.Read(reply) ?? providers;
            return reply;
        }
    }

    internal static class GenericEmailProvidersRequestFactory
    {
        public static GetGenericEmailProvidersRequest Create(LoginSettings header, string[] names) => new GetGenericEmailProvidersRequest(header, names);
    }

    internal static class GenericEmailProvidersSoapSender
    {
        public static System.Threading.Tasks.Task<GetGenericEmailProvidersResponse> Send(LicenseServiceClient3 client, GetGenericEmailProvidersRequest request)
            => QlmWebServiceUtils.Send(() => client.GetGenericEmailProvidersAsync(request));
    }

    internal static class GenericEmailProvidersResponseReader
    {
        public static GetGenericEmailProvidersResponse Receive(System.Threading.Tasks.Task<GetGenericEmailProvidersResponse> call) => QlmWebServiceUtils.Receive(call);
    }

    internal static class EmailProviderCollectionAppender
    {
        /// <summary>
        /// StringCollection.AddRange throws ArgumentNullException for a null array. It appends to
        /// what is there and keeps duplicates.
        /// </summary>
        public static void AddRange(System.Collections.Specialized.StringCollection collection, string[] values) => collection.AddRange(values);
    }

    internal static class BannedEmailProvidersRestFetcher
    {
        public static string Fetch(QlmLicense license, string endpointUrl, ref string[] providers)
        {
            string reply = license.Rest(endpointUrl, "GetBannedEmailProviders", new System.Collections.Generic.Dictionary<string, object>());
            providers = ProviderListReader.Read(reply) ?? providers;
            return reply;
        }
    }

    internal static class BannedEmailProvidersRequestFactory
    {
        public static GetBannedEmailProvidersRequest Create(LoginSettings header, string[] names) => new GetBannedEmailProvidersRequest(header, names);
    }

    internal static class BannedEmailProvidersSoapSender
    {
        public static System.Threading.Tasks.Task<GetBannedEmailProvidersResponse> Send(LicenseServiceClient3 client, GetBannedEmailProvidersRequest request)
            => QlmWebServiceUtils.Send(() => client.GetBannedEmailProvidersAsync(request));
    }

    internal static class BannedEmailProvidersResponseReader
    {
        public static GetBannedEmailProvidersResponse Receive(System.Threading.Tasks.Task<GetBannedEmailProvidersResponse> call) => QlmWebServiceUtils.Receive(call);
    }

    /// <summary>
    /// The count of orders not yet activated over REST; count takes the reply's
    /// NonInstalledOrdersCount when it is a number.
    /// </summary>
    internal static class NonInstalledOrdersCountExRestFetcher
    {
        public static string Fetch(QlmLicense license, string endpointUrl, string filter, ref int count)
        {
            string reply = license.Rest(endpointUrl, "GetNonInstalledOrdersCountEx", new System.Collections.Generic.Dictionary<string, object> { { "filter", filter } });
            ProviderListReader.ReadCount(reply, ref count);
            return reply;
        }
    }

    internal static class NonInstalledOrdersCountExSoapSender
    {
        public static System.Threading.Tasks.Task<GetNonInstalledOrdersCountExResponse> Send(LicenseServiceClient3 client, LoginSettings header, string filter)
            => QlmWebServiceUtils.Send(() => client.GetNonInstalledOrdersCountEx(header, filter));
    }

    internal static class NonInstalledOrdersCountExResponseReader
    {
        public static GetNonInstalledOrdersCountExResponse Receive(System.Threading.Tasks.Task<GetNonInstalledOrdersCountExResponse> call) => QlmWebServiceUtils.Receive(call);
    }

    internal static class NonInstalledOrdersCountReader
    {
        /// <summary>
        /// This throws InvalidCastException when the ILicenseInfo is not a LicenseInfo.
        /// </summary>
        public static int GetNonInstalledOrdersCount(ILicenseInfo licenseInfo) => ((LicenseInfo)licenseInfo).NonInstalledOrdersCount;
    }

    internal static class NonInstalledOrdersCountRestFetcher
    {
        public static string Fetch(QlmLicense license, string endpointUrl, int licenseModel, DateTime minDate, DateTime maxDate, ref int count)
        {
            string reply = license.Rest(endpointUrl, "GetNonInstalledOrdersCount", new System.Collections.Generic.Dictionary<string, object> { { "licenseModel", licenseModel }, { "minDate", minDate }, { "maxDate", maxDate } });
            ProviderListReader.ReadCount(reply, ref count);
            return reply;
        }
    }

    internal static class NonInstalledOrdersCountSoapSender
    {
        public static System.Threading.Tasks.Task<GetNonInstalledOrdersCountResponse> Send(LicenseServiceClient3 client, LoginSettings header, LicenseModelCode licenseModel, DateTime minDate, DateTime maxDate)
            => QlmWebServiceUtils.Send(() => client.GetNonInstalledOrdersCount(header, licenseModel, minDate, maxDate));
    }

    internal static class NonInstalledOrdersCountResponseReader
    {
        public static GetNonInstalledOrdersCountResponse Receive(System.Threading.Tasks.Task<GetNonInstalledOrdersCountResponse> call) => QlmWebServiceUtils.Receive(call);
    }

    /// <summary>
    /// Values of a REST reply (XML): the child texts of its Providers element, or null when the
    /// reply has none; the number in its NonInstalledOrdersCount element.
    /// </summary>
    internal static class ProviderListReader
    {
        public static string[] Read(string reply)
        {
            System.Xml.XmlElement list = FindElement(reply, "Providers");
            if (list == null)
            {
                return null;
            }
            var names = new System.Collections.Generic.List<string>();
            foreach (System.Xml.XmlNode child in list.ChildNodes)
            {
                // Text, comment and white-space nodes between entries are skipped. An empty entry
                // element still adds "".
                if (child.NodeType == System.Xml.XmlNodeType.Element)
                {
                    names.Add(child.InnerText);
                }
            }
            return names.ToArray();
        }

        public static void ReadCount(string reply, ref int count)
        {
            System.Xml.XmlElement element = FindElement(reply, "NonInstalledOrdersCount");
            int value;
            // NumberStyles.Integer allows surrounding white space and a leading sign, so " -3 " is
            // read as -3. Text outside the Int32 range or not a number leaves count unchanged.
            if (element != null && int.TryParse(element.InnerText, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                count = value;
            }
        }

        private static System.Xml.XmlElement FindElement(string reply, string name)
        {
            // Null or blank replies are not parsed at all, and no element is found.
            if (string.IsNullOrWhiteSpace(reply))
            {
                return null;
            }
            try
            {
                var document = new System.Xml.XmlDocument();
                // With no resolver, the parser does not fetch external entities or DTDs that a
                // reply refers to; any reference it cannot resolve ends in the XmlException caught
                // below.
                document.XmlResolver = null;
                document.LoadXml(reply);
                // The tag name is matched anywhere in the document, and the first match in
                // document order is used. Item(0) is null when nothing matches.
                return document.GetElementsByTagName(name).Item(0) as System.Xml.XmlElement;
            }
            catch (System.Xml.XmlException)
            {
                // A malformed reply counts as having no such element. Read then returns null so
                // callers keep their old providers, and ReadCount leaves count as it was.
                return null;
            }
        }
    }
}
