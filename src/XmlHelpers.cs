/*
 * Static helpers read and write XML attributes, walk and build element paths, run XPath queries,
 * and load XML into XmlDocument or DataSet objects. Most methods wrap their work in try/catch and
 * fall back to a default, empty string, zero, false or null instead of throwing, so a caller
 * cannot tell "missing" from "unparsable" by the return value. The attribute readers take a
 * caller-supplied default. The writers without an XmlDocument only update attributes that already
 * exist, while the overloads taking the document also create and append missing ones. The typed
 * node-value readers all go through ReadNodeInnerText before converting, and the XPath helpers
 * reload their source on every call, so no state is shared between calls.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;

class XmlHelpers {
    public const string Separator = "__";

    public XmlHelpers() {
    }

    /// <summary>
    /// Returns the default when the node is null or lacks the attribute; an empty attribute value
    /// is returned as the empty string, not replaced by the default.
    /// </summary>
    public static string ReadStringAttribute(XmlNode node, string name, string defaultValue) {
        string result = defaultValue;
        try {
            if (node != null && node.Attributes[name] != null) {
                result = node.Attributes[name].Value;
            }
        }
        catch (Exception) {
        }
        return result;
    }

    /// <summary>
    /// bool.Parse accepts "true" or "false" in any case with surrounding whitespace; any other
    /// text, such as "1" or "yes", throws inside the try and leaves the default. Empty text also
    /// keeps the default.
    /// </summary>
    public static bool ReadBoolAttribute(XmlNode node, string name, bool defaultValue) {
        bool result = defaultValue;
        try {
            if (node != null && node.Attributes[name] != null) {
                string text = node.Attributes[name].Value;
                bool hasText = text.Length > 0;
                if (hasText) {
                    result = bool.Parse(text);
                }
            }
        }
        catch (Exception) {
        }
        return result;
    }

    /// <summary>
    /// Behaves the same as ReadBoolAttribute, step for step.
    /// </summary>
    public static bool ReadBoolAttribute2(XmlNode node, string name, bool defaultValue) {
        bool result = defaultValue;
        try {
            if (node != null && node.Attributes[name] != null) {
                string text = node.Attributes[name].Value;
                bool hasText = text.Length > 0;
                if (hasText) {
                    result = bool.Parse(text);
                }
            }
        }
        catch (Exception) {
        }
        return result;
    }

    /// <summary>
    /// uint.Parse rejects negatives and values above uint.MaxValue, so "-1" or "4294967296" throws
    /// and the default is returned.
    /// </summary>
    public static uint ReadUIntAttribute(XmlNode node, string name, uint defaultValue) {
        uint result = defaultValue;
        try {
            if (node != null && node.Attributes[name] != null) {
                string text = node.Attributes[name].Value;
                bool hasText = text.Length > 0;
                if (hasText) {
                    result = uint.Parse(text);
                }
            }
        }
        catch (Exception) {
        }
        return result;
    }

    /// <summary>
    /// As with the other readers, empty text keeps the default; "12" yields 12, while "12.5" or
    /// "abc" throws and leaves the default.
    /// </summary>
    public static int ReadIntAttribute(XmlNode node, string name, int defaultValue) {
        int result = defaultValue;
        try {
            if (node != null && node.Attributes[name] != null) {
                string text = node.Attributes[name].Value;
                bool hasText = text.Length > 0;
                if (hasText) {
                    result = int.Parse(text);
                }
            }
        }
        catch (Exception) {
        }
        return result;
    }

    /// <summary>
    /// Only updates an attribute that already exists; a missing attribute is not created, and the
    /// call silently does nothing. The value is written through bool.ToString, which gives "True"
    /// or "False".
    /// </summary>
    public static void WriteBoolAttribute(XmlNode node, string name, bool value) {
        XmlAttribute attribute = default;
        bool exists = default;
        string text = default;

        try {
            if (node != null) {
                attribute = node.Attributes[name];
                exists = attribute != null;
                if (exists) {
                    text = value.ToString();
                    attribute.Value = text;
                }
            }
        } catch (Exception) {
        }
    }

    /// <summary>
    /// Same update-only rule as WriteBoolAttribute: the attribute must already exist on the node.
    /// </summary>
    public static void WriteUIntAttribute(XmlNode node, string name, uint value) {
        XmlAttribute attribute = default;
        bool exists = default;
        string text = default;

        try {
            if (node != null) {
                attribute = node.Attributes[name];
                exists = attribute != null;
                if (exists) {
                    text = value.ToString();
                    attribute.Value = text;
                }
            }
        } catch (Exception) {
        }
    }

    /// <summary>
    /// Update-only: a node without the attribute is left unchanged. The three-argument overloads
    /// need no XmlDocument because they never create attributes.
    /// </summary>
    public static void WriteStringAttribute(XmlNode node, string name, string value) {
        XmlAttribute attribute = default;
        bool exists = default;

        try {
            if (node != null) {
                attribute = node.Attributes[name];
                exists = attribute != null;
                if (exists) {
                    attribute.Value = value;
                }
            }
        } catch (Exception) {
        }
    }

    /// <summary>
    /// Updates the attribute if present, otherwise creates it from the document and appends it. If
    /// anything in the try throws, the catch creates and appends a fresh attribute once more
    /// outside any guard, so an exception there reaches the caller.
    /// </summary>
    public static void WriteStringAttribute(XmlDocument document, XmlNode node, string name, string value) {
        XmlAttribute attribute = default;
        XmlAttribute created = default, retry = default;

        try {
            if (node != null) {
                attribute = node.Attributes[name];
                if (attribute != null) {
                    attribute.Value = value;
                }
                else {
                    created = document.CreateAttribute(name);
                    created.Value = value;
                    node.Attributes.Append(created);
                }
            }
        } catch {
            // A null node skips the try body without throwing, so this path runs only when a step
            // inside the try has failed.
            retry = document.CreateAttribute(name);
            retry.Value = value;
            node.Attributes.Append(retry);
        }
    }

    /// <summary>
    /// Same create-or-update flow as the string overload, with the value written via uint.ToString.
    /// </summary>
    public static void WriteUIntAttribute(XmlDocument document, XmlNode node, string name, uint value) {
        XmlAttribute attribute = default;
        XmlAttribute created = default, retry = default;

        try {
            if (node != null) {
                attribute = node.Attributes[name];
                if (attribute != null) {
                    attribute.Value = value.ToString();
                }
                else {
                    created = document.CreateAttribute(name);
                    created.Value = value.ToString();
                    node.Attributes.Append(created);
                }
            }
        } catch {
            retry = document.CreateAttribute(name);
            retry.Value = value.ToString();
            node.Attributes.Append(retry);
        }
    }

    /// <summary>
    /// Same create-or-update flow, with the value written as "True" or "False".
    /// </summary>
    public static void WriteBoolAttribute(XmlDocument document, XmlNode node, string name, bool value) {
        XmlAttribute attribute = default;
        XmlAttribute created = default, retry = default;

        try {
            if (node != null) {
                attribute = node.Attributes[name];
                if (attribute != null) {
                    attribute.Value = value.ToString();
                }
                else {
                    created = document.CreateAttribute(name);
                    created.Value = value.ToString();
                    node.Attributes.Append(created);
                }
            }
        } catch {
            retry = document.CreateAttribute(name);
            retry.Value = value.ToString();
            node.Attributes.Append(retry);
        }
    }

    /// <summary>
    /// Returns the node at path if the document already has it, regardless of parent. When it is
    /// missing and create is true, each slash-separated step is looked up under the previous node
    /// and created as an element if absent. With create false, a missing path returns null.
    /// </summary>
    public static XmlNode EnsureNodePath(XmlDocument document, XmlNode parent, string path, bool create) {
        XmlNode node = null;
        bool missing;
        char[] separators = default;
        string[] parts = default;

        // The first lookup runs from the document, not from parent, so path is treated as rooted
        // at the document here.
        node = document.SelectSingleNode(path);
        // The non-short-circuit & still gives the plain logical result: building happens only when
        // the node is missing and creation was requested.
        missing = node == null & create;
        if (missing) {
            separators = new char[] {
                '/'
            };
            // Example: "Settings/Window/Size" splits into three steps. Existing steps are reused,
            // missing ones are appended, and the last one is returned.
            parts = path.Split(separators);
            if (parent == null) {
                parent = document;
            }

            for (int index = 0; index < parts.Length; index++) {
                node = parent.SelectSingleNode(parts[index]);
                if (node == null) {
                    node = document.CreateElement(parts[index]);
                    parent.AppendChild(node);
                }

                // Each found or created node becomes the parent for the next step, so nodes are
                // nested rather than appended as siblings.
                parent = node;
            }
        }
        return node;
    }

    /// <summary>
    /// Returns null if CreateElement fails, for example on an invalid name. If creation succeeds
    /// but AppendChild throws, for example on a null parent, the element is still returned,
    /// detached from the tree.
    /// </summary>
    public static XmlNode AppendChildElement(XmlDocument document, XmlNode parent, string name) {
        XmlNode element = null;
        try {
            element = document.CreateElement(name);
            parent.AppendChild(element);
        } catch (Exception) {
        }
        return element;
    }

    public static XmlNode FindAncestorWithAttribute(XmlNode node, string name) {
        try {
            // The walk starts at the first child and moves on through its siblings, returning the
            // first node that carries the attribute.
            XmlNode current = node.FirstChild;

            while (current != null) {
                // Children without an attribute collection, such as text or comment nodes, throw
                // when indexed, and this inner catch skips them so the walk continues.
                try {
                    XmlAttribute attribute = current.Attributes[name];
                    if (attribute != null) {
                        return current;
                    }
                } catch {
                }
                current = current.NextSibling;
            }
        }
        catch (Exception) {
        }
        return null;
    }

    /// <summary>
    /// Searches only the direct children of node. It returns the first child whose attribute value
    /// matches ignoring case, so "Main" matches "MAIN", and returns null when nothing matches or
    /// node is null.
    /// </summary>
    public static XmlNode FindNodeWithAttributeValue(XmlNode node, string name, string value) {
        try {
            XmlNode current = node.FirstChild;

            while (current != null) {
                // The per-child try lets text and comment children be skipped without ending the
                // scan.
                try {
                    XmlAttribute attribute = current.Attributes[name];
                    if (attribute != null) {
                        bool matches = string.Compare(attribute.Value, value, true) == 0;
                        if (matches) {
                            return current;
                        }
                    }
                } catch {
                }
                current = current.NextSibling;
            }
        }
        catch (Exception) {
        }
        return null;
    }

    /// <summary>
    /// The document is created before reading, so a file or parse failure still returns a non-null,
    /// empty XmlDocument rather than null.
    /// </summary>
    public static XmlDocument LoadXmlDocument(string path) {
        string text = default;
        StreamReader reader = null;
        XmlDocument document = null;
        try {
            document = new XmlDocument();
            // Clearing XmlResolver stops the loader from fetching external DTDs or entities
            // referenced by the file.
            document.XmlResolver = null;
            reader = new StreamReader(path);
            text = reader.ReadToEnd();
            document.LoadXml(text);
        } catch (XmlException) {
        } catch (Exception) {
        }
        // Runs after both catches, so the file handle is released on success and on failure; if
        // the StreamReader constructor threw, reader is still null and the null-conditional call
        // skips it.
        reader?.Close();
        return document;
    }

    /// <summary>
    /// Reloads uri on every call and takes only the first node that xpath selects. Returns
    /// string.Empty when loading fails, nothing matches, or an exception occurs.
    /// </summary>
    public static string SelectXPathString(string uri, string xpath, string attributeName) {
        XPathNavigator navigator = default;
        XPathNodeIterator iterator = default;
        bool found = default;
        XPathNavigator current = default;
        try {
            XPathDocument document = new XPathDocument(uri);
            if (document != null) {
                navigator = document.CreateNavigator();
                iterator = navigator.Select(xpath);
                found = iterator.MoveNext();
                if (found) {
                    current = iterator.Current;
                    // The attribute is looked up with an empty namespace. If it is absent,
                    // MoveToAttribute returns false and leaves the navigator on the element, so
                    // the element's own text value is returned.
                    current.MoveToAttribute(attributeName, string.Empty);
                    return current.Value;
                }
            }
        } catch {
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the iterator before its first MoveNext, so callers must advance it before reading
    /// Current. Null means the document could not be loaded or the xpath failed.
    /// </summary>
    public static XPathNodeIterator SelectXPathNodes(string uri, string xpath) {
        XPathNavigator navigator = default;
        try {
            XPathDocument document = new XPathDocument(uri);
            if (document != null) {
                navigator = document.CreateNavigator();
                return navigator.Select(xpath);
            }
        } catch {
        }
        return null;
    }

    /// <summary>
    /// Same first-match rule as SelectXPathString, but it works on an existing navigator instead of
    /// loading a document. Select yields its own positioned navigators, so the caller's navigator
    /// position is not changed.
    /// </summary>
    public static string SelectNavigatorString(XPathNavigator navigator, string xpath, string attributeName) {
        XPathNavigator current = default;
        string result = string.Empty;
        XPathNodeIterator iterator;

        try {
            iterator = navigator.Select(xpath);
            if (iterator.MoveNext()) {
                current = iterator.Current;
                current.MoveToAttribute(attributeName, string.Empty);
                result = current.Value;
            }
        }
        catch (Exception) {
        }
        return result;
    }

    /// <summary>
    /// The owner parameter is not read. A missing attribute, or text that bool.Parse rejects, gives
    /// false.
    /// </summary>
    public static bool ReadBoolFromAttributes(XmlAttributeCollection attributes, string owner, string name) {
        bool result;
        try {
            XmlAttribute attribute = attributes[name];
            if (attribute != null) {
                string text = attribute.Value;
                result = bool.Parse(text);
            }
            else {
                result = false;
            }
        } catch (Exception) {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// A missing attribute or a null collection gives string.Empty.
    /// </summary>
    public static string ReadStringFromAttributes(XmlAttributeCollection attributes, string owner, string name) {
        string result;
        try {
            XmlAttribute attribute = attributes[name];
            if (attribute != null) {
                result = attribute.Value;
            }
            else {
                result = string.Empty;
            }
        } catch (Exception) {
            result = string.Empty;
        }
        return result;
    }

    /// <summary>
    /// A missing attribute, negative text, or overflowing text all give 0, so a stored "0" cannot
    /// be told apart from a failure.
    /// </summary>
    public static uint ReadUIntFromAttributes(XmlAttributeCollection attributes, string owner, string name) {
        uint result;
        try {
            XmlAttribute attribute = attributes[name];
            if (attribute != null) {
                string text = attribute.Value;
                result = uint.Parse(text);
            }
            else {
                result = 0u;
            }
        } catch (Exception) {
            result = 0u;
        }
        return result;
    }

    /// <summary>
    /// ushort.Parse limits values to 0 to 65535; "70000" overflows and yields 0.
    /// </summary>
    public static ushort ReadUShortFromAttributes(XmlAttributeCollection attributes, string owner, string name) {
        ushort result;
        try {
            XmlAttribute attribute = attributes[name];
            if (attribute != null) {
                string text = attribute.Value;
                result = ushort.Parse(text);
            }
            else {
                result = 0;
            }
        } catch (Exception) {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Reads numbered attributes built from name and index, starting at 0 and stopping at the first
    /// missing key. Empty values are skipped without ending the scan. When minimumCount exceeds the
    /// number found, the array is padded with trailing nulls: 2 values with minimumCount 4 give 4
    /// slots, the last two null. Passing -1 returns exactly the values found.
    /// </summary>
    public static string[] CollectAttributeValues(XmlAttributeCollection attributes, string owner, string name, int minimumCount) {
        ArrayList values = new ArrayList();
        string key = string.Empty;
        string value = default;
        int count;
        string[] result;
        try {
            int index = 0;
            while (true) {
                key = string.Format(StringTable.ouz(54986), name, StringTable.ouz(55008), index);
                value = string.Empty;
                if (attributes[key] == null) {
                    break;
                }
                value = attributes[key].Value;
                if (value == null) {
                    break;
                }
                // Skipping empty values makes later entries shift down: values "a", "", "c" return
                // ["a", "c"].
                if (value.Length > 0) {
                    values.Add(value);
                }
                index++;
            }
        } catch (Exception) {
        }
        count = values.Count;
        if (minimumCount > -1 && minimumCount > count) {
            count = minimumCount;
        }
        result = new string[count];
        // CopyTo fills from the start, so any padding slots beyond values.Count stay null.
        values.CopyTo(result);
        return result;
    }

    /// <summary>
    /// For each array entry, the numbered key is created on the collection if missing and then set,
    /// so existing numbered attributes are overwritten in place. Keys with an index at or past
    /// values.Length are left untouched.
    /// </summary>
    public static void WriteAttributeValues(XmlDocument document, XmlAttributeCollection attributes, string owner, string name, string[] values) {
        string key = default;
        bool missing = default;
        XmlAttribute attribute = default;
        try {
            for (int index = 0; index < values.Length; index++) {
                key = string.Format(StringTable.ouz(54278), name, StringTable.ouz(54320), index);
                missing = attributes[key] == null;
                if (missing) {
                    attribute = document.CreateAttribute(key);
                    attributes.Append(attribute);
                }
                attributes[key].Value = values[index];
            }
        } catch (Exception) {
        }
    }

    /// <summary>
    /// Sets every element of the caller's array to string.Empty in place; the array length is
    /// unchanged and a null array is ignored through the catch.
    /// </summary>
    public static void ApplyArgumentList(string[] arguments) {
        try {
            int count = arguments.Length;
            for (int index = 0; index < count; index++) {
                arguments[index] = string.Empty;
            }
        } catch (Exception) {
        }
    }

    /// <summary>
    /// Reads the attribute, then moves back to the parent so the caller's navigator is again on the
    /// element for further reads. When the attribute is missing, the navigator does not move and
    /// string.Empty is returned. No try/catch is used, so a null navigator throws.
    /// </summary>
    public static string ReadNavigatorValue(XPathNavigator navigator, string attributeName) {
        string result = string.Empty;
        bool moved = navigator.MoveToAttribute(attributeName, string.Empty);
        if (moved) {
            result = navigator.Value;
            navigator.MoveToParent();
        }
        return result;
    }

    /// <summary>
    /// Gives string.Empty for a null node, an invalid xpath, or no match; otherwise the
    /// concatenated text of the matched node and all its descendants.
    /// </summary>
    public static string ReadNodeInnerText(XmlNode node, string xpath) {
        string result = string.Empty;
        XmlNode child;
        try {
            child = node.SelectSingleNode(xpath);
            if (child != null) {
                result = child.InnerText;
            }
        } catch (Exception) {
        }
        return result;
    }

    /// <summary>
    /// Convert.ToInt32 parses with the current culture; "42" gives 42, while "4.2" or "x" throws
    /// inside the try and keeps the default.
    /// </summary>
    public static int ReadIntNodeValue(XmlNode node, string xpath, int defaultValue) {
        int result = defaultValue;
        string text = ReadNodeInnerText(node, xpath);
        bool hasText = !string.IsNullOrEmpty(text);
        if (hasText) {
            try {
                result = Convert.ToInt32(text);
            } catch {
            }
        }
        return result;
    }

    /// <summary>
    /// Convert.ToBoolean on a string accepts only "true" or "false" in any case, so "1" keeps the
    /// default.
    /// </summary>
    public static bool ReadBoolNodeValue(XmlNode node, string xpath, bool defaultValue) {
        bool result = defaultValue;
        string text = ReadNodeInnerText(node, xpath);
        bool hasText = !string.IsNullOrEmpty(text);
        if (hasText) {
            try {
                result = Convert.ToBoolean(text);
            } catch {
            }
        }
        return result;
    }

    /// <summary>
    /// An empty inner text is treated as absent and returns the default.
    /// </summary>
    public static string ReadStringNodeValue(XmlNode node, string xpath, string defaultValue) {
        string result = defaultValue;
        string text = ReadNodeInnerText(node, xpath);
        bool hasText = !string.IsNullOrEmpty(text);
        if (hasText) {
            result = text;
        }
        return result;
    }

    /// <summary>
    /// Converts the text to UTF-8 bytes, then matches the first bytes against fixed prefixes, each
    /// branch setting the encoding it names. Encoding.Default is returned when none match. For
    /// example, a string starting with U+FEFF becomes the bytes 239, 187, 191 and yields UTF8 with
    /// true.
    /// </summary>
    public static bool DetectEncoding(string text, out Encoding encoding) {
        bool detected = false;
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        encoding = Encoding.Default;

        // Branches are tried in order and the first match wins, so a prefix matching more than one
        // test gets the earlier encoding.
        if (bytes.Length >= 3 && bytes[0] == 43 && bytes[1] == 47 && bytes[2] == 118) {
            encoding = Encoding.UTF7;
            detected = true;
        }
        else if (bytes.Length >= 3 && bytes[0] == 239 && bytes[1] == 187 && bytes[2] == 191) {
            encoding = Encoding.UTF8;
            detected = true;
        }
        else if (bytes.Length >= 2 && bytes[0] == 255 && bytes[1] == 254) {
            encoding = Encoding.Unicode;
            detected = true;
        }
        else if (bytes.Length >= 2 && bytes[0] == 254 && bytes[1] == 255) {
            encoding = Encoding.BigEndianUnicode;
            detected = true;
        }
        else if (bytes.Length >= 4 && bytes[0] == 0 && bytes[1] == 0 && bytes[2] == 254 && bytes[3] == 255) {
            encoding = Encoding.UTF32;
            detected = true;
        }
        return detected;
    }

    /// <summary>
    /// Trim removes U+FEFF and U+200B only at the start and end, not inside the text; null or empty
    /// input returns string.Empty.
    /// </summary>
    public static string TrimByteOrderMark(string text) {
        if (!string.IsNullOrEmpty(text)) {
            return text.Trim(new char[] {
                '\uFEFF',
                '\u200B'
            });
        }
        return string.Empty;
    }

    /// <summary>
    /// XmlTextReader is built in fragment mode over the string, so xml is parsed as element content
    /// rather than as a file path. For empty xml the reader is not used and an empty DataSet is
    /// returned. directRead does not affect the result.
    /// </summary>
    public static DataSet ReadDataSet(string xml, bool directRead) {
        DataSet dataSet = new DataSet(StringTable.ouz(53971));
        XmlTextReader reader = new XmlTextReader(xml, XmlNodeType.Element, null);
        reader.XmlResolver = null;
        bool hasText = xml.Length > 0;
        if (hasText) {
            // Schema and data are read from the same reader in sequence, so the inline schema must
            // come before the data in the string.
            dataSet.ReadXmlSchema(reader);
            dataSet.ReadXml(reader);
        }
        return dataSet;
    }

    public static DataSet LoadDataSetFromString(string xml) {
        return ReadDataSet(xml, false);
    }

    /// <summary>
    /// A null or empty path gives null, not an empty DataSet. Otherwise the path is passed through
    /// ArgumentQuoteFormatter.ExpandEnvironmentVariables, and the file is read in Fragment mode, or
    /// schema-only when directRead is set.
    /// </summary>
    public static DataSet ReadDataSetFromFile(string path, bool directRead) {
        if (string.IsNullOrEmpty(path)) {
            return null;
        }

        DataSet dataSet = new DataSet(StringTable.ouz(53917));
        XmlReaderSettings settings = new XmlReaderSettings();
        // CheckCharacters false lets the reader accept characters outside the XML character range
        // instead of failing, and whitespace nodes are kept.
        settings.CheckCharacters = false;
        settings.IgnoreWhitespace = false;

        XmlReader reader = XmlReader.Create(ArgumentQuoteFormatter.ExpandEnvironmentVariables(path), settings);
        try {
            if (path.Length > 0) {
                if (directRead) {
                    dataSet.ReadXmlSchema(reader);
                }
                else {
                    // The reader is moved to its content before ReadXml in both passes.
                    reader.MoveToContent();
                    dataSet.ReadXml(reader, XmlReadMode.Fragment);
                }
            }
        } finally {
            if (reader != null) {
                reader.Dispose();
            }
        }

        // When the first pass produced no tables, the file is opened again with a new reader,
        // since the first one is disposed. The second pass uses XmlReadMode.Auto, which can infer
        // a schema, so files that Fragment mode cannot load still get tables.
        if (dataSet.Tables == null || dataSet.Tables.Count == 0) {
            XmlReader retryReader = XmlReader.Create(ArgumentQuoteFormatter.ExpandEnvironmentVariables(path), settings);
            try {
                if (path.Length > 0) {
                    if (directRead) {
                        dataSet.ReadXmlSchema(retryReader);
                    }
                    else {
                        retryReader.MoveToContent();
                        dataSet.ReadXml(retryReader, XmlReadMode.Auto);
                    }
                }
            } finally {
                if (retryReader != null) {
                    retryReader.Dispose();
                }
            }
        }
        return dataSet;
    }
}
