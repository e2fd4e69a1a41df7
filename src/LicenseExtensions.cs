/*
 * Extension helpers that load an XML document from a path or URI and pull out a key string, a
 * message and sometimes a date, plus a private helper that sends a named-argument request through
 * RequestBuilder and waits for the reply. Each Try method returns false only when LoadXmlElement
 * yields no root, and true otherwise, even when nothing matched. All element lookups go through
 * FindElementByPath. Key and date are ref parameters, so they keep the caller's values when no
 * element is found.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

using QlmLicenseLib;

internal static partial class LicenseExtensions
{
    /// <summary>
    /// Names are compared ignoring case, so a later pair whose name matches an earlier one in any
    /// casing replaces it. The call blocks the current thread until Send completes and cannot be
    /// cancelled.
    /// </summary>
    private static string RequestLicenseValue(this QlmLicense license, string endpoint, string operation, params (string Name, object Value)[] parameters)
    {
        var arguments = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (var (name, value) in parameters)
        {
            arguments[name] = value;
        }
        return RequestBuilder.Send(license, endpoint, operation, arguments, CancellationToken.None).GetAwaiter().GetResult();
    }

    /// <summary>
    /// XDocument.Load reads the argument as a file path or URI, not as XML text. A blank name
    /// returns null without loading, and any load or parse exception is caught and also gives null.
    /// </summary>
    static XElement LoadXmlElement(string fn)
    {
        var isFileNameBlank = String.IsNullOrWhiteSpace(fn);
        if (isFileNameBlank) { return default(XElement); }
        try
        {
            var doc = XDocument.Load(fn);
            return doc.Root;
        }
        catch { return null; }
    }

    /// <summary>
    /// Names are tried in the order given, and for each one the search checks a direct child, then
    /// any descendant in document order, then both again with the first letter uppercased; the
    /// first hit wins. For "key" that is child key, descendant key, child Key, then descendant Key.
    /// An empty name throws on f[0].
    /// </summary>
    static XElement FindElementByPath(XElement e, params string[] fields)
    {
        if (e != null)
        {
            foreach (var f in fields)
            {
                var retval = e.Element(f);
                if (retval != null) { return retval; }
                retval = e.Descendants(f).FirstOrDefault();
                if (retval != null) { return retval; }
                var lhs = char.ToUpper(f[0]) + f.Substring(1);
                var rel = e.Element(lhs);
                if (rel == null)
                    rel = e.Descendants(lhs).FirstOrDefault();
                if (rel != null) { return rel; }
            }
        }
        return null;
    }

    /// <summary>
    /// The key comes from the first of three sources that matches, and a later lookup can still
    /// override it.
    /// </summary>
    public static bool TryParseLicenseXml(string xml, ref string key, out string message)
    {
        message = string.Empty;
        var l = LoadXmlElement(xml);
        if (l == null) { return false; }

        var fn = FindElementByPath(l, StringTable.ouz(28192));
        if (fn != null)
        {
            key = fn.Value;
        }
        else
        {
            fn = FindElementByPath(l, StringTable.ouz(28203), StringTable.ouz(27826), StringTable.ouz(27392));
            if (fn != null)
            {
                // The whole element including its tags is stored here, while the first branch
                // keeps only its text.
                key = fn.ToString();
            }
            else
            {
                var entry = l.Descendants().FirstOrDefault(ElementFilters.Instance.IsTrialEntry);
                if (entry != null)
                {
                    // An entry counts as markup when it has child elements or its text equals a
                    // fixed table string; markup is stored as outer XML, otherwise only the text.
                    var isMarkup = entry.HasElements || string.Equals(entry.Value, StringTable.ouz(27405));
                    key = isMarkup ? entry.ToString() : entry.Value;
                }
            }
        }

        // This runs after the branches above, so a match here replaces whatever key they chose.
        fn = FindElementByPath(l, StringTable.ouz(27407));
        if (fn != null) { key = fn.Value; }

        var pa = FindElementByPath(l, StringTable.ouz(27430));
        if (pa != null)
        {
            // The message is the element's outer XML, tags included, and the alternate lookup is
            // tried only when this one finds nothing.
            message = pa.ToString();
        }
        else
        {
            var alt = FindElementByPath(l, StringTable.ouz(27640), StringTable.ouz(25728));
            if (alt != null) { message = alt.ToString(); }
        }
        return true;
    }

    public static bool TryReadLicenseStatus(string xml, ref string key, out string message)
    {
        message = string.Empty;
        var l = LoadXmlElement(xml);
        if (l == null) { return false; }

        var fn = FindElementByPath(l, StringTable.ouz(25111));
        if (fn != null)
        {
            // Only the first child node is kept, so a leading text node gives its text and a
            // leading element gives its markup; surrounding whitespace is then trimmed.
            key = fn.FirstNode.ToString();
            key = key.Trim();
        }
        else
        {
            var entry = l.Descendants().FirstOrDefault(ElementFilters.Instance.IsFullEntry);
            if (entry != null)
            {
                var isMarkup = entry.HasElements || string.Equals(entry.Value, StringTable.ouz(25126));
                key = isMarkup ? entry.ToString() : entry.Value;
            }
        }

        var pa = FindElementByPath(l, StringTable.ouz(25289));
        if (pa != null)
        {
            message = pa.ToString();
        }
        else
        {
            var alt = FindElementByPath(l, StringTable.ouz(25309), StringTable.ouz(25323));
            if (alt != null) { message = alt.ToString(); }
        }
        return true;
    }

    public static bool TryReadLicenseDate(string xml, string field, ref DateTime date, ref string key, out string message)
    {
        message = string.Empty;
        var l = LoadXmlElement(xml);
        if (l == null) { return false; }

        // An empty field throws on field[0] before any lookup.
        var fd = FindElementByPath(l, field, char.ToUpper(field[0]) + field.Substring(1));
        DateTime iv = default(DateTime);
        // Invariant culture with RoundtripKind keeps a UTC marker or offset from ISO text in the
        // result's Kind. When the element is missing or its text does not parse, date keeps the
        // caller's value.
        var W = fd != null && DateTime.TryParse(fd.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out iv);
        if (W) { date = iv; }

        var fn = FindElementByPath(l, StringTable.ouz(24614), StringTable.ouz(24778), StringTable.ouz(24786));
        if (fn != null) { key = fn.Value; }

        var pa = FindElementByPath(l, StringTable.ouz(24794));
        if (pa != null)
        {
            message = pa.ToString();
        }
        else
        {
            var alt = FindElementByPath(l, StringTable.ouz(24814), StringTable.ouz(24716));
            if (alt != null) { message = alt.ToString(); }
        }
        return true;
    }

    public static bool TryReadLicenseEntry(string xml, string field, ref DateTime date, ref string key, out string message)
    {
        message = string.Empty;
        var l = LoadXmlElement(xml);
        if (l == null) { return false; }

        var fd = FindElementByPath(l, field, char.ToUpper(field[0]) + field.Substring(1));
        DateTime iv = default(DateTime);
        var W = fd != null && DateTime.TryParse(fd.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out iv);
        if (W) { date = iv; }

        var fn = FindElementByPath(l, StringTable.ouz(32311), StringTable.ouz(32491), StringTable.ouz(32499));
        if (fn != null) { key = fn.Value; }

        var pa = FindElementByPath(l, StringTable.ouz(32507), StringTable.ouz(32391));
        // Unlike the two methods above, the message here is the element's text rather than its
        // outer XML.
        if (pa != null) { message = pa.Value; }
        return true;
    }

    public static bool TryReadLicenseTimestamp(string xml, string field, ref DateTime date, out string value)
    {
        value = string.Empty;
        var l = LoadXmlElement(xml);
        if (l == null) { return false; }

        // Two fixed fallback names are tried only after both forms of the field name fail.
        var fd = FindElementByPath(l, field, char.ToUpper(field[0]) + field.Substring(1), StringTable.ouz(32168), StringTable.ouz(30604));
        DateTime iv = default(DateTime);
        var W = fd != null && DateTime.TryParse(fd.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out iv);
        if (W) { date = iv; }

        var pa = FindElementByPath(l, StringTable.ouz(30408), StringTable.ouz(30431));
        // Only the element's text is returned, and value stays empty when neither name matches.
        if (pa != null) { value = pa.Value; }
        return true;
    }
}
