using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using QlmLicenseLib;

/// <summary>
/// Sends one named request with its (name, value) pairs to the server at webServiceUrl through
/// LicenseRequests2.TransferLicenseAsync and waits for the reply. Later pairs replace earlier ones
/// whose name differs only in case.
/// </summary>
internal static partial class LicenseServer
{
    internal static string TransferLicense(QlmLicense license, string webServiceUrl, string operation, (string Name, object Value)[] parameters)
    {
        // Names that differ only in case collapse into one entry. The indexer replaces the value,
        // so no duplicate throws: ("Key", "a") followed by ("KEY", "b") leaves one entry, named
        // "Key", holding "b".
        Dictionary<string, object> arguments = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        // A null array throws, and so does a null name when it is used as a key.
        foreach ((string name, object value) in parameters)
        {
            arguments[name] = value;
        }
        // This blocks until the reply arrives and rethrows the first failure unwrapped. It must
        // not run on a thread whose synchronization context the awaited work needs in order to
        // finish.
        return LicenseRequests2.TransferLicenseAsync(license, webServiceUrl, operation, arguments, CancellationToken.None).GetAwaiter().GetResult();
    }
}

/// <summary>
/// Exchanges a reply with the text held in message: message takes the reply, response takes what
/// message held before.
/// </summary>
internal static partial class ReferenceSwapper
{
    internal static void Swap(string reply, ref string message, ref string response)
    {
        // The old text is saved before message is replaced.
        string previous = message;
        message = reply;
        response = previous;
    }
}

/// <summary>
/// Reads a LicenseRecord from the XML a server reply carries; an empty reply gives null.
/// </summary>
internal static partial class LicenseRecordParser
{
    internal static LicenseRecord Parse(string response)
    {
        // Only null and empty text give null. Whitespace-only text reaches the serializer and
        // throws InvalidOperationException.
        if (string.IsNullOrEmpty(response))
        {
            return null;
        }
        using (StringReader reader = new StringReader(response))
        {
            // The reply's root element must match the root name LicenseRecord maps to. Otherwise,
            // Deserialize throws InvalidOperationException.
            return (LicenseRecord)new XmlSerializer(typeof(LicenseRecord)).Deserialize(reader);
        }
    }
}

/// <summary>
/// The small helpers the request classes of LicenseRequests2 call, each under the name its callers
/// use.
/// </summary>
internal static partial class LicenseRequests2
{
    /// <summary>
    /// Names the kind of a reply from its first characters: JSON object or array, XML, or empty
    /// text for anything else.
    /// </summary>
    internal static class ResponseDecoder2
    {
        internal static string DetectContentType(string body)
        {
            // Null counts as empty, and leading whitespace is skipped, so a body starting with a
            // space and then "{" still counts as JSON.
            string text = (body ?? string.Empty).TrimStart();
            // Only the first character is looked at, so text such as "{abc" is named JSON without
            // being parsed.
            if (text.StartsWith("{", StringComparison.Ordinal) || text.StartsWith("[", StringComparison.Ordinal))
            {
                return StringTable.Get(7143);
            }
            if (text.StartsWith("<", StringComparison.Ordinal))
            {
                return StringTable.Get(4518);
            }
            return string.Empty;
        }
    }

    internal static class ExceptionFactory
    {
        internal static Exception CreateInvalidOperationException(string message) { return new InvalidOperationException(message); }
    }

    internal static class ArgumentErrorFactory
    {
        internal static Exception CreateArgumentException(string message) { return new ArgumentException(message); }
    }

    internal static class RequestFailureFactory
    {
        internal static Exception CreateInvalidOperationException(string message) { return new InvalidOperationException(message); }
    }

    /// <summary>
    /// No method of the name was found: GetLicenseAsync then posts the request itself.
    /// </summary>
    internal static class MissingMethodErrorFactory
    {
        internal static Exception CreateMissingMethodException(string message) { return new MissingMethodException(message); }
    }

    /// <summary>
    /// The server address a license falls back to when a request names none.
    /// </summary>
    internal static class LicenseServiceUrlReader
    {
        /// <summary>
        /// A null license gives null.
        /// </summary>
        internal static string GetValue(QlmLicense license) { return license?.DefaultWebServiceUrl; }
    }

    internal static class RequestPathTrimmer
    {
        /// <summary>
        /// Throws on null.
        /// </summary>
        internal static string Trim(string value) { return value.Trim(); }
    }

    internal static class UrlChecker
    {
        internal static bool IsNullOrWhiteSpace(string value) { return string.IsNullOrWhiteSpace(value); }
    }

    internal static class SuffixChecker
    {
        /// <summary>
        /// The comparison is ordinal, so it is case-sensitive and does not depend on culture.
        /// </summary>
        internal static bool EndsWith(string value, string suffix) { return value.EndsWith(suffix, StringComparison.Ordinal); }
    }

    /// <summary>
    /// The disaster-recovery redirect: with EnableDRSite and a redirector address, the request
    /// goes to the same path on the redirector's host.
    /// </summary>
    internal static class DRSiteSettingReader
    {
        internal static bool IsDRSiteEnabled(QlmLicense license) { return license.EnableDRSite; }
    }

    internal static class LicenseOptionReader
    {
        internal static string GetRedirectorUrl(QlmLicense license) { return license.RedirectorUrl; }
    }

    internal static class DisasterRecoveryUrlResolver
    {
        internal static string ResolveUrl(bool enableDRSite, string url, string redirectorUrl)
        {
            // The redirect needs both the setting and a non-empty redirector. A redirector made
            // only of whitespace is not empty, so it reaches Uri and throws.
            if (!enableDRSite || string.IsNullOrEmpty(redirectorUrl))
            {
                return url;
            }
            // url must be absolute. Scheme, host and port come from the redirector, and its own
            // path is replaced, because PathAndQuery starts with "/". The path "/svc/x.asmx?op=1"
            // keeps its query and loses any fragment.
            return new Uri(new Uri(redirectorUrl), new Uri(url).PathAndQuery).ToString();
        }
    }

    /// <summary>
    /// Builds the SOAP client for one reflected call: with the license's request header and, in
    /// the four-argument form, its soap-extension setting.
    /// </summary>
    internal static class SoapEndpointClientFactory
    {
        internal static LicenseServiceClient3 CreateEndpointClient(QlmLicense license, string endpoint, string requestHeader, bool useSoapExtension)
        {
            return license.CreateEndpointClient(endpoint, requestHeader, useSoapExtension);
        }
    }

    internal static class SoapServiceClientFactory
    {
        internal static LicenseServiceClient3 CreateServiceClient(QlmLicense license, string endpoint, string requestHeader)
        {
            return license.CreateServiceClient(endpoint, requestHeader);
        }
    }

    internal static class SoapRequestHeaderReader
    {
        internal static string GetRequestHeader(QlmLicense license) { return license.GetRequestHeader(); }
    }

    internal static class SoapExtensionSettingReader
    {
        internal static bool IsSoapExtensionEnabled(QlmLicense license) { return license.EnableSoapExtension; }
    }

    /// <summary>
    /// Converts a supplied argument to the parameter type of a reflected method; by-ref types
    /// convert to their element type, enums from their name or number.
    /// </summary>
    internal static class ReflectedArgumentConverter
    {
        internal static object ConvertToParameterType(object value, Type type)
        {
            // A by-ref parameter takes its element type, and Nullable is unwrapped, so an int?
            // parameter converts to int.
            Type target = type.IsByRef ? type.GetElementType() : type;
            target = Nullable.GetUnderlyingType(target) ?? target;
            // null goes through unchanged, even for a value-type target.
            if (value == null || target.IsInstanceOfType(value))
            {
                return value;
            }
            if (target.IsEnum)
            {
                // Enum.Parse ignores case and also accepts numeric text and comma-separated flag
                // names. Numbers are not checked against the defined members, so 99 becomes the
                // enum value 99.
                return value is string name ? Enum.Parse(target, name, true) : Enum.ToObject(target, value);
            }
            // The invariant culture makes "1.5" convert to 1.5 on any machine. A value without
            // IConvertible throws InvalidCastException, and an out-of-range value throws
            // OverflowException.
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }

    internal sealed partial class LicenseClient : ConversionBase
    {
        /// <summary>
        /// The language a SOAP request asks the server to answer in.
        /// </summary>
        private static string GetLicenseValue(QlmLicense license)
        {
            // A null license gives null.
            return license?.CultureName;
        }

        /// <summary>
        /// XML text escaping for the values written into the request body.
        /// </summary>
        internal static class RequestXmlTextEscaper
        {
            /// <summary>
            /// The five characters &lt; &gt; " ' &amp; become entities, so "a&lt;b" becomes
            /// "a&amp;lt;b". Null gives null.
            /// </summary>
            internal static string Escape(string value) { return SecurityElement.Escape(value); }
        }
    }

    internal sealed partial class FormEncoder : ConversionBase
    {
        // Forwarders to this class's own members.
        internal static class FormLicenseRequestForwarder
        {
            internal static Task<string> GetLicenseAsync(FormEncoder encoder, QlmLicense license, string product, string version, IDictionary<string, object> values, CancellationToken token)
            {
                return encoder.GetLicenseAsync(license, product, version, values, token);
            }
        }

        internal static class FormLicenseFieldsBuilder
        {
            internal static Dictionary<string, string> BuildLicenseFields(FormEncoder encoder, QlmLicense license) { return encoder.BuildLicenseFields(license); }
        }

        internal static class FormReservedNameChecker
        {
            internal static bool Check(string name) { return IsReservedName(name); }
        }

        internal static class FormQueryStringBuilder
        {
            internal static string Build(IDictionary<string, object> values) { return BuildQueryString(values); }
        }

        internal static class FormJsonConverter
        {
            internal static string Format(IDictionary<string, object> values) { return ToJson(values); }
        }

        internal static class FormJsonStringEscaper
        {
            internal static string Escape(string value) { return EscapeString(value); }
        }

        internal static class FormJsonValueSerializer
        {
            internal static string Write(object value) { return Serialize(value); }
        }

        internal static class FormGetRequestSender
        {
            internal static Task<string> SendAsync(string url, IDictionary<string, string> headers, QlmLicense license, CancellationToken token)
            {
                return FetchAsync(url, headers, license, token);
            }
        }

        internal static class FormPostRequestSender
        {
            internal static Task<string> PostAsync(string url, string body, string contentType, IDictionary<string, string> headers, QlmLicense license, CancellationToken token)
            {
                return FetchKeyAsync(url, body, contentType, headers, license, token);
            }
        }

        // What the license sends with every form request.
        internal static class ComputerIdReader
        {
            internal static string GetComputerIdentifier(QlmLicense license) { return license.ComputerIdentifier; }
        }

        internal static class ApplicationVersionReader
        {
            internal static string GetApplicationVersion(QlmLicense license) { return license.ApplicationVersion; }
        }

        internal static class WebServiceCredentialsReader
        {
            internal static WebServiceCredentials GetCredentials(QlmLicense license) { return license.WSCredentials; }
        }

        internal static class CredentialUserReader
        {
            internal static string GetUser(WebServiceCredentials credentials) { return credentials.User; }
        }

        internal static class CredentialDomainReader
        {
            internal static string GetDomain(WebServiceCredentials credentials) { return credentials.Domain; }
        }

        internal static class LicenseCultureNameReader
        {
            internal static string GetCultureName(QlmLicense license) { return license.CultureName; }
        }

        internal static class UtcOffsetReader
        {
            /// <summary>
            /// The offset belongs to the given instant, so it differs on either side of a
            /// daylight-saving change.
            /// </summary>
            internal static TimeSpan GetOffset(ref DateTimeOffset now) { return now.Offset; }
        }

        internal static class TimeSpanDaysReader
        {
            /// <summary>
            /// The result is fractional: 36 hours gives 1.5.
            /// </summary>
            internal static double TotalDays(ref TimeSpan span) { return span.TotalDays; }
        }

        // Collections, text and reflection.
        internal static class IgnoreCaseComparerSource
        {
            internal static StringComparer GetOrdinalIgnoreCase() { return StringComparer.OrdinalIgnoreCase; }
        }

        internal static class StringMapFactory
        {
            internal static Dictionary<string, string> Create(IEqualityComparer<string> comparer) { return new Dictionary<string, string>(comparer); }
        }

        internal static class DictionaryFactory
        {
            internal static Dictionary<string, object> Create(IEqualityComparer<string> comparer) { return new Dictionary<string, object>(comparer); }
        }

        internal static class StringHashSetFactory
        {
            internal static HashSet<string> Create(IEqualityComparer<string> comparer) { return new HashSet<string>(comparer); }
        }

        internal static class StringMapWriter
        {
            /// <summary>
            /// The indexer lets a later value replace an earlier one for the same key, without
            /// throwing.
            /// </summary>
            internal static void SetItem(Dictionary<string, string> map, string key, string value) { map[key] = value; }
        }

        internal static class ParameterAppender
        {
            /// <summary>
            /// As with StringMapWriter, the last write for a key wins.
            /// </summary>
            internal static void SetItem(Dictionary<string, object> map, string key, object value) { map[key] = value; }
        }

        internal static class StringMapLookup
        {
            /// <summary>
            /// On a miss, value is set to null and the result is false.
            /// </summary>
            internal static bool TryGetValue(Dictionary<string, string> map, string key, ref string value) { return map.TryGetValue(key, out value); }
        }

        internal static class FormValueCounter
        {
            internal static int Count(IDictionary<string, object> values) { return values.Count; }
        }

        internal static class FieldPairKeyReader
        {
            internal static string GetKey(ref KeyValuePair<string, object> pair) { return pair.Key; }
        }

        internal static class FieldPairValueReader
        {
            internal static object GetValue(ref KeyValuePair<string, object> pair) { return pair.Value; }
        }

        internal static class DictionaryEnumeratorFactory
        {
            internal static IDictionaryEnumerator GetEnumerator(IDictionary dictionary) { return dictionary.GetEnumerator(); }
        }

        internal static class DictionaryEntryKeyReader
        {
            internal static object GetKey(ref DictionaryEntry entry) { return entry.Key; }
        }

        internal static class InvariantStringConverter
        {
            /// <summary>
            /// Null gives an empty string here, unlike StringConverter.ToText.
            /// </summary>
            internal static string ToInvariantString(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }
        }

        internal static class EnumerableEnumeratorFactory
        {
            internal static IEnumerator GetEnumerator(IEnumerable items) { return items.GetEnumerator(); }
        }

        internal static class EnumeratorMoveNext
        {
            internal static bool MoveNext(IEnumerator enumerator) { return enumerator.MoveNext(); }
        }

        internal static class EnumeratorCurrent2
        {
            internal static object GetCurrent(IEnumerator enumerator) { return enumerator.Current; }
        }

        internal static class ListFactory
        {
            internal static List<string> Create() { return new List<string>(); }
        }

        internal static class ListAppender
        {
            internal static void Add(List<string> items, string item) { items.Add(item); }
        }

        internal static class ListCounter
        {
            internal static int Count(List<string> items) { return items.Count; }
        }

        internal static class StringListJoiner
        {
            /// <summary>
            /// An empty list gives an empty string.
            /// </summary>
            internal static string Join(string separator, List<string> items) { return string.Join(separator, items); }
        }

        internal static class StringBuilderFactory
        {
            internal static StringBuilder Create() { return new StringBuilder(); }
        }

        internal static class StringBuilderWriter
        {
            internal static StringBuilder Append(StringBuilder builder, char value) { return builder.Append(value); }
        }

        internal static class Appender
        {
            internal static StringBuilder Append(StringBuilder builder, string value) { return builder.Append(value); }
        }

        internal static class StringBuilderIntAppender
        {
            internal static StringBuilder Append(StringBuilder builder, int value) { return builder.Append(value); }
        }

        internal static class StringConverter
        {
            /// <summary>
            /// Null gives null here, not the empty string InvariantStringConverter returns.
            /// </summary>
            internal static string ToText(object value) { return value?.ToString(); }
        }

        internal static class ByRefConverter
        {
            /// <summary>
            /// With the invariant culture, the minus sign and digits are the same on every machine.
            /// </summary>
            internal static string ToText(ref int value) { return value.ToString(CultureInfo.InvariantCulture); }
        }

        internal static class StringComparisonChecker
        {
            internal static bool AreEqual(string first, string second, StringComparison comparison) { return string.Equals(first, second, comparison); }
        }

        internal static class FormUrlEncoder
        {
            /// <summary>
            /// Spaces become "+", so "a b&amp;c" becomes "a+b%26c". Null gives null.
            /// </summary>
            internal static string UrlEncode(string value) { return WebUtility.UrlEncode(value); }
        }

        internal static class CultureProvider
        {
            internal static CultureInfo GetInvariantCulture() { return CultureInfo.InvariantCulture; }
        }

        internal static class FormatProviderStringConverter
        {
            /// <summary>
            /// Null gives an empty string.
            /// </summary>
            internal static string ConvertToString(object value, IFormatProvider provider) { return Convert.ToString(value, provider); }
        }

        internal static class ConvertibleCaster
        {
            /// <summary>
            /// Throws InvalidCastException for a value that does not implement IConvertible.
            /// </summary>
            internal static IConvertible AsConvertible(object value) { return (IConvertible)value; }
        }

        internal static class ConvertibleFormatter
        {
            internal static string ToFormattedString(IConvertible value, IFormatProvider provider) { return value.ToString(provider); }
        }

        internal static class Base64TextEncoder
        {
            /// <summary>
            /// Every 3 bytes become 4 characters: the bytes 1, 2, 3 give "AQID".
            /// </summary>
            internal static string ToBase64String(byte[] bytes) { return Convert.ToBase64String(bytes); }
        }

        internal static class PrimitiveTypeChecker
        {
            /// <summary>
            /// decimal, string and DateTime are not primitive.
            /// </summary>
            internal static bool IsPrimitive(Type type) { return type.IsPrimitive; }
        }

        internal static class EnumTypeChecker
        {
            internal static bool IsEnum(Type type) { return type.IsEnum; }
        }

        internal static class ClassTypeChecker
        {
            /// <summary>
            /// string, arrays and delegates count as classes, and interfaces do not.
            /// </summary>
            internal static bool IsClass(Type type) { return type.IsClass; }
        }

        internal static class TypeInequalityChecker
        {
            internal static bool AreDifferent(Type first, Type second) { return first != second; }
        }

        internal static class TypePropertyLister
        {
            /// <summary>
            /// The order of the returned properties is not guaranteed.
            /// </summary>
            internal static PropertyInfo[] GetProperties(Type type, BindingFlags flags) { return type.GetProperties(flags); }
        }

        internal static class PropertyReadabilityChecker
        {
            internal static bool CanRead(PropertyInfo property) { return property.CanRead; }
        }

        internal static class IndexParameterReader
        {
            internal static ParameterInfo[] GetIndexParameters(PropertyInfo property) { return property.GetIndexParameters(); }
        }

        internal static class IndexedPropertyChecker
        {
            /// <summary>
            /// An indexer has index parameters and cannot be read without arguments, so GetValue on
            /// it throws TargetParameterCountException.
            /// </summary>
            internal static bool HasIndexParameters(ParameterInfo[] indexParameters) { return indexParameters.Length != 0; }
        }

        internal static class PropertyAttributeReader
        {
            /// <summary>
            /// For properties, this overload ignores the inherit flag, so attributes declared on a
            /// base class's property are not found.
            /// </summary>
            internal static object[] GetCustomAttributes(PropertyInfo property, Type attributeType, bool inherit) { return property.GetCustomAttributes(attributeType, inherit); }
        }

        internal static class ReflectedPropertyValueReader
        {
            /// <summary>
            /// A null target throws for an instance property. An exception thrown by the getter
            /// arrives wrapped in TargetInvocationException.
            /// </summary>
            internal static object GetValue(PropertyInfo property, object target) { return property.GetValue(target); }
        }

        internal static class PropertyNameReader
        {
            internal static string GetName(PropertyInfo property) { return property.Name; }
        }
    }
}
