using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using QlmLicenseLib;

// The names LicenseExtensions' parts call its own helpers by: the request
// (RequestLicenseValue, sent through LicenseRequests2.LicenseClient.GetLicenseAsync), the reply
// readers (LoadXmlElement, FindElementByPath) and the reply parsers of the class, each under the
// proxy name of the same shape, plus the small XML and text steps the parsers take.
internal static partial class LicenseExtensions
{
    private static class LicenseServiceClient
    {
        public static string Query(QlmLicense license, string endpoint, string operation, params (string Name, object Value)[] parameters) => license.RequestLicenseValue(endpoint, operation, parameters);
    }

    private static class RequestBuilder
    {
        /// <summary>
        /// A new LicenseClient is made for every call, and the same license goes both to its
        /// constructor and to GetLicenseAsync. The task ends with the raw reply text, and
        /// cancellation goes only through the token.
        /// </summary>
        public static Task<string> Send(QlmLicense license, string endpoint, string operation, IDictionary<string, object> arguments, CancellationToken cancellationToken)
            => new LicenseRequests2.LicenseClient(license).GetLicenseAsync(license, endpoint, operation, arguments, cancellationToken);
    }

    private static class LicenseXmlLoader
    {
        public static XElement Load(string fn) => LoadXmlElement(fn);
    }

    private static class ElementFinder
    {
        public static XElement Find(XElement e, params string[] fields) => FindElementByPath(e, fields);
    }

    // The parsers of this class under their proxy names.
    private static class ReferenceStringSetter
    {
        /// <summary>
        /// The parser fills message as an out parameter, so whatever the caller's variable held is
        /// always overwritten, while key keeps its value unless the parser changes it.
        /// </summary>
        public static void Set(string xml, ref string key, ref string message) => TryParseLicenseXml(xml, ref key, out message);
    }

    private static class ReferenceSwapper
    {
        /// <summary>
        /// As with Set, message is always overwritten here and key is passed through by reference.
        /// </summary>
        public static void Swap(string xml, ref string key, ref string message) => TryReadLicenseStatus(xml, ref key, out message);
    }

    private static class LicenseFieldFiller
    {
        /// <summary>
        /// Only message is certain to be replaced; date and key keep their values unless the parser
        /// writes them.
        /// </summary>
        public static void ReadLicenseDate(string xml, string field, ref DateTime date, ref string key, ref string message) => TryReadLicenseDate(xml, field, ref date, ref key, out message);
    }

    private static class DateParser2
    {
        /// <summary>
        /// value is always overwritten, even when no timestamp is found.
        /// </summary>
        public static void ReadLicenseTimestamp(string xml, string field, ref DateTime date, ref string value) => TryReadLicenseTimestamp(xml, field, ref date, out value);
    }

    private static class CompareResultChecker
    {
        /// <summary>
        /// value and extra are always overwritten, whatever the result. A false return can still
        /// leave them holding default values.
        /// </summary>
        public static bool Check(string xml, string name, ref string value, ref string extra) => TryGetString(xml, name, out value, out extra);
    }

    private static class LicenseIntFieldReader
    {
        public static bool GetInt(string xml, string name, ref int value, ref string extra) => TryGetInt(xml, name, out value, out extra);
    }

    private static class LicenseFileReader3
    {
        public static bool GetBytes(string xml, string name, ref byte[] value, ref string extra) => TryGetBytes(xml, name, out value, out extra);
    }

    private static class LicenseBytesReader
    {
        public static bool ReadLicenseBytes(string source, out byte[] data, out string message) => TryReadLicenseBytes(source, out data, out message);
    }

    private static class LicenseDateRangeReader
    {
        public static bool GetDateRange(string xml, out string text, out DateTime start, out DateTime end) => TryGetDateRange(xml, out text, out start, out end);
    }

    private static class LicenseDateRangePairReader
    {
        public static bool GetDateRangePair(string xml, out string firstText, out string secondText, out DateTime start, out DateTime end) => TryGetDateRangePair(xml, out firstText, out secondText, out start, out end);
    }

    private static class FieldExtractor
    {
        /// <summary>
        /// All four fields are overwritten on every call, so earlier contents of the caller's
        /// variables are lost even on failure.
        /// </summary>
        public static bool ExtractFields(string xml, ref string first, ref string second, ref string third, ref string fourth) => ReadLicenseFields(xml, out first, out second, out third, out fourth);
    }

    // XML and text steps.
    private static class XmlValueReader3
    {
        /// <summary>
        /// Value joins the text of all descendant nodes, so an element with children gives their
        /// texts run together. A null element throws.
        /// </summary>
        public static string Read(XElement element) => element.Value;
    }

    /// <summary>
    /// ToUpper follows the current culture, so the same character can map differently on different
    /// machines. In a Turkish culture, 'i' becomes a dotted capital I.
    /// </summary>
    private static class CharTransformer { public static char Transform(char c) => char.ToUpper(c); }

    private static class SpanConcatenator { public static string Concat(ReadOnlySpan<char> first, ReadOnlySpan<char> second) => first.ToString() + second.ToString(); }

    /// <summary>
    /// A null string gives an empty span here rather than throwing.
    /// </summary>
    private static class SpanConverter { public static ReadOnlySpan<char> AsSpan(string text) => text.AsSpan(); }

    /// <summary>
    /// Whitespace in the text is skipped, and any other character outside the Base64 alphabet
    /// throws FormatException. For example, "AQID" decodes to the three bytes 1, 2, 3.
    /// </summary>
    private static class ByteDecoder { public static byte[] Decode(string text) => Convert.FromBase64String(text); }

    private static class StringCollectionFactory { public static StringCollection Create() => new StringCollection(); }

    /// <summary>
    /// The returned value is the index of the new entry. Duplicates are kept.
    /// </summary>
    private static class StringCollectionAdder { public static int Add(StringCollection values, string value) => values.Add(value); }

    private static class XNameFactory
    {
        /// <summary>
        /// The name has no namespace, so it does not match elements that sit in a default
        /// namespace.
        /// </summary>
        public static XName Get(string name) => XName.Get(name);
    }

    /// <summary>
    /// Only direct children are returned, not deeper descendants.
    /// </summary>
    private static class ElementsAccessor { public static IEnumerable<XElement> Elements(XElement element, XName name) => element.Elements(name); }

    private static class EnumeratorFactory { public static IEnumerator<XElement> GetEnumerator(IEnumerable<XElement> items) => items.GetEnumerator(); }

    /// <summary>
    /// Current has a meaningful value only after MoveNext has returned true.
    /// </summary>
    private static class EnumeratorCurrent { public static XElement Get(IEnumerator<XElement> enumerator) => enumerator.Current; }

    /// <summary>
    /// A date in a reply reads with the invariant culture, a trailing "Z" kept as UTC.
    /// </summary>
    private static class DateParser
    {
        /// <summary>
        /// With RoundtripKind, a trailing "Z" gives Kind Utc and an explicit offset gives local
        /// time. Text with neither gives Unspecified. On failure, value becomes DateTime.MinValue.
        /// </summary>
        public static bool TryParse(string text, ref DateTime value) => DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value);
        public static bool TryParseDate(string text, out DateTime value) => DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value);
    }

    /// <summary>
    /// Case and surrounding whitespace are ignored, but "1" and "yes" fail. On failure, value
    /// becomes false.
    /// </summary>
    private static class BoolValueReader { public static bool TryParse(string text, ref bool value) => bool.TryParse(text, out value); }

    /// <summary>
    /// Throws if the file cannot be read or the XML is malformed.
    /// </summary>
    private static class XmlLoader2 { public static XDocument Load(string path) => XDocument.Load(path); }

    private static class RootElementFinder { public static XElement GetRoot(XDocument document) => document.Root; }

    /// <summary>
    /// Namespace declarations count as attributes, so an xmlns attribute written first is what this
    /// returns. An element with no attributes gives null.
    /// </summary>
    private static class AttributeFinder { public static XAttribute GetFirstAttribute(XElement element) => element.FirstAttribute; }

    private static class AttributeValueReader
    {
        public static string Read(XAttribute attribute) => attribute == null ? null : attribute.Value;
    }

    private static class ElementAttributeSelector { public static XAttribute Select(XElement element) => element.FirstAttribute; }

    /// <summary>
    /// Matches are searched at every depth and come back in document order.
    /// </summary>
    private static class ElementQuery { public static IEnumerable<XElement> Descendants(XDocument document, XName name) => document.Descendants(name); }

    /// <summary>
    /// Returns the first matching child, or null when there is none.
    /// </summary>
    private static class ChildElementFinder { public static XElement Element(XElement parent, XName name) => parent.Element(name); }

    private static class ElementValueReader
    {
        public static string Read(XElement element) => element.Value;
    }

    /// <summary>
    /// InnerText joins the text of all descendant nodes.
    /// </summary>
    private static class XmlNodeTextConverter { public static string GetText(XmlNode node) => node.InnerText; }

    private static class StringHasher { public static uint Compute(string text) => FnvHasher.ComputeFnvHash(text); }

    // The blocking request of QueryLicenseServer and its neighbours.
    private static class IgnoreCaseComparerSource { public static StringComparer Get() => StringComparer.OrdinalIgnoreCase; }

    private static class DictionaryFactory { public static Dictionary<string, object> Create(IEqualityComparer<string> comparer) => new Dictionary<string, object>(comparer); }

    /// <summary>
    /// Add throws on a name that is already present under the comparer, which includes names that
    /// differ only in case.
    /// </summary>
    private static class DictionaryAdder { public static void Add(Dictionary<string, object> parameters, string name, object value) => parameters.Add(name, value); }

    private static class CancellationTokenSource2 { public static CancellationToken GetToken() => CancellationToken.None; }

    /// <summary>
    /// Waiting on the awaiter blocks the caller until the call ends. It rethrows the task's own
    /// exception rather than an AggregateException.
    /// </summary>
    private static class ResponseDecoder { public static TaskAwaiter<string> GetAwaiter(Task<string> call) => call.GetAwaiter(); }

    private static class TaskResultReader { public static string GetResult(ref TaskAwaiter<string> awaiter) => awaiter.GetResult(); }

    // Records the parsers fill.
    private static class OrganizationInfoFactory { public static QlmOrganizationInfo Create() => new QlmOrganizationInfo(); }
    private static class IntegerFieldSetterA { public static void SetOrganizationId(QlmOrganizationInfo info, int value) => info.OrganizationID = value; }
    private static class OrganizationNotesSetter { public static void SetOrganizationNotes(QlmOrganizationInfo info, string value) => info.OrganizationNotes = value; }
    private static class OrganizationNameSetter { public static void SetOrganizationName(QlmOrganizationInfo info, string value) => info.OrganizationName = value; }
    private static class IntegerFieldSetterB { public static void SetPrimaryContactId(QlmOrganizationInfo info, int value) => info.PrimaryContactID = value; }
    private static class IntegerFieldSetterC { public static void SetSecondaryContactId(QlmOrganizationInfo info, int value) => info.SecondaryContactID = value; }
    private static class OrganizationValueSetter { public static void SetDomains(QlmOrganizationInfo info, string value) => info.Domains = value; }
    private static class OrganizationTextSetter { public static void SetUserGroupId(QlmOrganizationInfo info, string value) => info.UserGroupID = value; }
    private static class BooleanFieldSetter { public static void SetAllowOrganizationUsersToAcquireLicenses(QlmOrganizationInfo info, bool value) => info.AllowOrganizationUsersToAcquireLicenses = value; }

    private static class LicenseRecordFactory2 { public static ProductInfo Create() => new ProductInfo(); }
    private static class RecordIdWriter { public static void Write(ProductInfo product, int value) => product.ProductID = value; }
    private static class RecordNameWriter { public static void Write(ProductInfo product, string value) => product.ProductName = value; }
    private static class RecordCodeWriter { public static void Write(ProductInfo product, int value) => product.MajorVersion = value; }
    private static class RecordVersionWriter { public static void Write(ProductInfo product, int value) => product.MinorVersion = value; }
    private static class RecordDetailWriter { public static void Write(ProductInfo product, string value) => product.Features = value; }
    private static class RecordOwnerWriter { public static void Write(ProductInfo product, string value) => product.LatestVersion = value; }
    private static class RecordEmailWriter { public static void Write(ProductInfo product, string value) => product.LatestVersionUrl = value; }
    private static class RecordLimitWriter { public static void Write(ProductInfo product, string value) => product.LatestVersionNotes = value; }
    private static class RecordStampWriter { public static void Write(ProductInfo product, string value) => product.ProductData = value; }
    private static class RecordStore { public static void Write(ProductInfo product, DateTime value) => product.ReleaseDate = value; }

    private static class LicenseInfoActivationKeySetter { public static void SetActivationKey(LicenseInfo info, string value) => info.ActivationKey = value; }
    private static class LicenseInfoComputerKeySetter { public static void SetComputerKey(LicenseInfo info, string value) => info.ComputerKey = value; }
    private static class LicenseInfoComputerIdSetter { public static void SetComputerId(LicenseInfo info, string value) => info.ComputerID = value; }
    private static class LicenseInfoComputerNameSetter { public static void SetComputerName(LicenseInfo info, string value) => info.ComputerName = value; }
}

internal static partial class ValueComparer { public static bool AreNotEqual(string first, string second) => !string.Equals(first, second); }
internal static partial class IntParser {  }
internal static partial class SubstringHelper { public static string From(string text, int start) => text.Substring(start); }
internal static partial class StringConverter { public static string FromElement(XElement element) => element.ToString(); }
