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
    internal static string tsz(QlmLicense license, string webServiceUrl, string operation, (string Name, object Value)[] parameters)
    {
        Dictionary<string, object> arguments = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach ((string name, object value) in parameters)
        {
            arguments[name] = value;
        }
        return LicenseRequests2.TransferLicenseAsync(license, webServiceUrl, operation, arguments, CancellationToken.None).GetAwaiter().GetResult();
    }
}

/// <summary>
/// Exchanges a reply with the text held in message: message takes the reply, response takes what
/// message held before.
/// </summary>
internal static partial class ReferenceSwapper
{
    internal static void ttb(string reply, ref string message, ref string response)
    {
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
    internal static LicenseRecord ttd(string response)
    {
        if (string.IsNullOrEmpty(response))
        {
            return null;
        }
        using (StringReader reader = new StringReader(response))
        {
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
            string text = (body ?? string.Empty).TrimStart();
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
        internal static Exception qzl(string message) { return new InvalidOperationException(message); }
    }

    internal static class ArgumentErrorFactory
    {
        internal static Exception ryx(string message) { return new ArgumentException(message); }
    }

    internal static class SingletonHolder1622
    {
        internal static Exception xkg(string message) { return new InvalidOperationException(message); }
    }

    /// <summary>
    /// No method of the name was found: GetLicenseAsync then posts the request itself.
    /// </summary>
    internal static class SingletonHolder2503
    {
        internal static Exception abbe(string message) { return new MissingMethodException(message); }
    }

    /// <summary>
    /// The server address a license falls back to when a request names none.
    /// </summary>
    internal static class MachineIdProvider
    {
        internal static string GetValue(QlmLicense license) { return license?.DefaultWebServiceUrl; }
        internal static string rgk(QlmLicense license) { return license?.DefaultWebServiceUrl; }
    }

    internal static class SingletonHolder2683
    {
        internal static string abco(string value) { return value.Trim(); }
    }

    internal static class UrlChecker
    {
        internal static bool pgo(string value) { return string.IsNullOrWhiteSpace(value); }
    }

    internal static class SuffixChecker
    {
        internal static bool sgw(string value, string suffix) { return value.EndsWith(suffix, StringComparison.Ordinal); }
    }

    /// <summary>
    /// The disaster-recovery redirect: with EnableDRSite and a redirector address, the request
    /// goes to the same path on the redirector's host.
    /// </summary>
    internal static class LicenseInfoReader
    {
        internal static bool rhu(QlmLicense license) { return license.EnableDRSite; }
    }

    internal static class LicenseOptionReader
    {
        internal static string pgm(QlmLicense license) { return license.RedirectorUrl; }
    }

    internal static class SingletonHolder3113
    {
        internal static string abfw(bool enableDRSite, string url, string redirectorUrl)
        {
            if (!enableDRSite || string.IsNullOrEmpty(redirectorUrl))
            {
                return url;
            }
            return new Uri(new Uri(redirectorUrl), new Uri(url).PathAndQuery).ToString();
        }
    }

    /// <summary>
    /// Builds the SOAP client for one reflected call: with the license's request header and, in
    /// the four-argument form, its soap-extension setting.
    /// </summary>
    internal static class SingletonHolder2443
    {
        internal static LicenseServiceClient3 abas(QlmLicense license, string endpoint, string requestHeader, bool useSoapExtension)
        {
            return license.CreateEndpointClient(endpoint, requestHeader, useSoapExtension);
        }
    }

    internal static class chx
    {
        internal static LicenseServiceClient3 tli(QlmLicense license, string endpoint, string requestHeader)
        {
            return license.CreateServiceClient(endpoint, requestHeader);
        }
    }

    internal static class afo
    {
        internal static string pgm(QlmLicense license) { return license.GetRequestHeader(); }
    }

    internal static class SingletonHolder144
    {
        internal static bool vrm(QlmLicense license) { return license.EnableSoapExtension; }
    }

    /// <summary>
    /// Converts a supplied argument to the parameter type of a reflected method; by-ref types
    /// convert to their element type, enums from their name or number.
    /// </summary>
    internal static class SingletonHolder2213
    {
        internal static object aayy(object value, Type type)
        {
            Type target = type.IsByRef ? type.GetElementType() : type;
            target = Nullable.GetUnderlyingType(target) ?? target;
            if (value == null || target.IsInstanceOfType(value))
            {
                return value;
            }
            if (target.IsEnum)
            {
                return value is string name ? Enum.Parse(target, name, true) : Enum.ToObject(target, value);
            }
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
            return license?.CultureName;
        }

        /// <summary>
        /// XML text escaping for the values written into the request body.
        /// </summary>
        internal static class SingletonHolder2113
        {
            internal static string aaye(string value) { return SecurityElement.Escape(value); }
        }
    }

    internal sealed partial class FormEncoder : ConversionBase
    {
        // Forwarders to this class's own members.
        internal static class SingletonHolder2863
        {
            internal static Task<string> abdy(FormEncoder encoder, QlmLicense license, string product, string version, IDictionary<string, object> values, CancellationToken token)
            {
                return encoder.GetLicenseAsync(license, product, version, values, token);
            }
        }

        internal static class SingletonHolder3133
        {
            internal static Dictionary<string, string> abga(FormEncoder encoder, QlmLicense license) { return encoder.BuildLicenseFields(license); }
        }

        internal static class SingletonHolder3143
        {
            internal static bool abgc(string name) { return IsReservedName(name); }
        }

        internal static class SingletonHolder3153
        {
            internal static string abge(IDictionary<string, object> values) { return BuildQueryString(values); }
        }

        internal static class SingletonHolder3043
        {
            internal static string abfi(IDictionary<string, object> values) { return ToJson(values); }
        }

        internal static class SingletonHolder2983
        {
            internal static string abew(string value) { return EscapeString(value); }
        }

        internal static class SingletonHolder2993
        {
            internal static string abey(object value) { return Serialize(value); }
        }

        internal static class SingletonHolder3163
        {
            internal static Task<string> abgg(string url, IDictionary<string, string> headers, QlmLicense license, CancellationToken token)
            {
                return FetchAsync(url, headers, license, token);
            }
        }

        internal static class SingletonHolder2823
        {
            internal static Task<string> abdq(string url, string body, string contentType, IDictionary<string, string> headers, QlmLicense license, CancellationToken token)
            {
                return FetchKeyAsync(url, body, contentType, headers, license, token);
            }
        }

        // What the license sends with every form request.
        internal static class ComputerIdReader
        {
            internal static string rno(QlmLicense license) { return license.ComputerIdentifier; }
        }

        internal static class SingletonHolder2873
        {
            internal static string abea(QlmLicense license) { return license.ApplicationVersion; }
        }

        internal static class SingletonHolder2883
        {
            internal static WebServiceCredentials abec(QlmLicense license) { return license.WSCredentials; }
        }

        internal static class fla
        {
            internal static string zrq(WebServiceCredentials credentials) { return credentials.User; }
        }

        internal static class flb
        {
            internal static string zrs(WebServiceCredentials credentials) { return credentials.Domain; }
        }

        internal static class SingletonHolder2803
        {
            internal static string abdm(QlmLicense license) { return license.CultureName; }
        }

        internal static class SingletonHolder1173
        {
            internal static TimeSpan aaqy(ref DateTimeOffset now) { return now.Offset; }
        }

        internal static class TimeSpanDaysReader
        {
            internal static double uxc(ref TimeSpan span) { return span.TotalDays; }
        }

        // Collections, text and reflection.
        internal static class ByteSource
        {
            internal static StringComparer rsf() { return StringComparer.OrdinalIgnoreCase; }
        }

        internal static class SingletonHolder1143
        {
            internal static Dictionary<string, string> aaqs(IEqualityComparer<string> comparer) { return new Dictionary<string, string>(comparer); }
        }

        internal static class DictionaryFactory
        {
            internal static Dictionary<string, object> ttf(IEqualityComparer<string> comparer) { return new Dictionary<string, object>(comparer); }
        }

        internal static class SingletonHolder3093
        {
            internal static HashSet<string> abfs(IEqualityComparer<string> comparer) { return new HashSet<string>(comparer); }
        }

        internal static class SingletonHolder2793
        {
            internal static void abdk(Dictionary<string, string> map, string key, string value) { map[key] = value; }
        }

        internal static class ParameterAppender
        {
            internal static void tth(Dictionary<string, object> map, string key, object value) { map[key] = value; }
        }

        internal static class SingletonHolder2973
        {
            internal static bool abeu(Dictionary<string, string> map, string key, ref string value) { return map.TryGetValue(key, out value); }
        }

        internal static class SingletonHolder2543
        {
            internal static int abbm(IDictionary<string, object> values) { return values.Count; }
        }

        internal static class SingletonHolder2083
        {
            internal static string aaxy(ref KeyValuePair<string, object> pair) { return pair.Key; }
        }

        internal static class SingletonHolder2093
        {
            internal static object aaya(ref KeyValuePair<string, object> pair) { return pair.Value; }
        }

        internal static class SingletonHolder2753
        {
            internal static IDictionaryEnumerator abdc(IDictionary dictionary) { return dictionary.GetEnumerator(); }
        }

        internal static class SingletonHolder2763
        {
            internal static object abde(ref DictionaryEntry entry) { return entry.Key; }
        }

        internal static class SingletonHolder2773
        {
            internal static string abdg(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }
        }

        internal static class EnumerableEnumeratorFactory
        {
            internal static IEnumerator uir(IEnumerable items) { return items.GetEnumerator(); }
        }

        internal static class EnumeratorMoveNext
        {
            internal static bool rur(IEnumerator enumerator) { return enumerator.MoveNext(); }
        }

        internal static class EnumeratorCurrent2
        {
            internal static object sfi(IEnumerator enumerator) { return enumerator.Current; }
        }

        internal static class ListFactory
        {
            internal static List<string> sfw() { return new List<string>(); }
        }

        internal static class ListAppender
        {
            internal static void sel(List<string> items, string item) { items.Add(item); }
        }

        internal static class ListCounter
        {
            internal static int uxi(List<string> items) { return items.Count; }
        }

        internal static class SingletonHolder2103
        {
            internal static string aayc(string separator, List<string> items) { return string.Join(separator, items); }
        }

        internal static class StringBuilderFactory
        {
            internal static StringBuilder rpn() { return new StringBuilder(); }
        }

        internal static class StringBuilderWriter
        {
            internal static StringBuilder sxj(StringBuilder builder, char value) { return builder.Append(value); }
        }

        internal static class Appender
        {
            internal static StringBuilder rpp(StringBuilder builder, string value) { return builder.Append(value); }
        }

        internal static class SingletonHolder3033
        {
            internal static StringBuilder abfg(StringBuilder builder, int value) { return builder.Append(value); }
        }

        internal static class StringConverter
        {
            internal static string pjs(object value) { return value?.ToString(); }
        }

        internal static class ByRefConverter
        {
            internal static string teo(ref int value) { return value.ToString(CultureInfo.InvariantCulture); }
        }

        internal static class cnz
        {
            internal static bool txn(string first, string second, StringComparison comparison) { return string.Equals(first, second, comparison); }
        }

        internal static class SingletonHolder2893
        {
            internal static string abee(string value) { return WebUtility.UrlEncode(value); }
        }

        internal static class CultureProvider
        {
            internal static CultureInfo tnw() { return CultureInfo.InvariantCulture; }
        }

        internal static class SingletonHolder3003
        {
            internal static string abfa(object value, IFormatProvider provider) { return Convert.ToString(value, provider); }
        }

        internal static class SingletonHolder3013
        {
            internal static IConvertible abfc(object value) { return (IConvertible)value; }
        }

        internal static class SingletonHolder3023
        {
            internal static string abfe(IConvertible value, IFormatProvider provider) { return value.ToString(provider); }
        }

        internal static class Decoder
        {
            internal static string sjm(byte[] bytes) { return Convert.ToBase64String(bytes); }
        }

        internal static class PrimitiveTypeChecker
        {
            internal static bool twj(Type type) { return type.IsPrimitive; }
        }

        internal static class SingletonHolder2923
        {
            internal static bool abek(Type type) { return type.IsEnum; }
        }

        internal static class SingletonHolder2943
        {
            internal static bool abeo(Type type) { return type.IsClass; }
        }

        internal static class SingletonHolder2933
        {
            internal static bool abem(Type first, Type second) { return first != second; }
        }

        internal static class SingletonHolder2953
        {
            internal static PropertyInfo[] abeq(Type type, BindingFlags flags) { return type.GetProperties(flags); }
        }

        internal static class SingletonHolder2963
        {
            internal static bool abes(PropertyInfo property) { return property.CanRead; }
        }

        internal static class SingletonHolder3053
        {
            internal static ParameterInfo[] abfk(PropertyInfo property) { return property.GetIndexParameters(); }
        }

        internal static class SingletonHolder3063
        {
            internal static bool abfm(ParameterInfo[] indexParameters) { return indexParameters.Length != 0; }
        }

        internal static class SingletonHolder3073
        {
            internal static object[] abfo(PropertyInfo property, Type attributeType, bool inherit) { return property.GetCustomAttributes(attributeType, inherit); }
        }

        internal static class SingletonHolder2593
        {
            internal static object abbw(PropertyInfo property, object target) { return property.GetValue(target); }
        }

        internal static class SingletonHolder3802
        {
            internal static string ybb(PropertyInfo property) { return property.Name; }
        }
    }
}
