/*
 * Builds XML in memory and provides static helpers to read, split and clean XML. An instance wraps
 * an XmlTextWriter over a MemoryStream, and the constructor writes the XML declaration first.
 * Callers then add elements and attributes through thin wrappers and collect the text with GetXml
 * or GetBytes, both of which flush first. The static helpers stream a large file into numbered
 * batch files, page a loaded document by XPath position, read top-level attributes into a
 * Hashtable, and remove or escape characters XML 1.0 does not allow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

internal class XmlStreamWriter
{
    /// <summary>
    /// Writer writes only into MemStream, and both live as long as the instance, so output
    /// accumulates until read.
    /// </summary>
    private XmlTextWriter Writer;
    private MemoryStream MemStream;

    public XmlStreamWriter()
    {
        // No byte order mark is emitted, so the buffer begins directly with the declaration text.
        Encoding encoding = new UTF8Encoding(false);
        this.MemStream = new MemoryStream();
        this.Writer = new XmlTextWriter(this.MemStream, encoding);
        // The declaration must come before any element, so it is written here rather than by
        // callers.
        this.Writer.WriteStartDocument();
    }

    public byte[] GetBytes()
    {
        this.Writer.Flush();
        string xmlout = this.GetXml();
        // Decodes the buffer and re-encodes it without a BOM; the second false makes invalid
        // surrogates be replaced rather than throw.
        UTF8Encoding encoding = new UTF8Encoding(false, false);
        return encoding.GetBytes(xmlout);
    }

    public string GetXml()
    {
        string xmlout = "";
        this.Writer.Flush();
        // GetBuffer returns the whole internal array, which can be longer than the data, so Length
        // limits decoding to the bytes actually written.
        xmlout = Encoding.UTF8.GetString(this.MemStream.GetBuffer(), 0, (int)this.MemStream.Length);
        return xmlout;
    }

    public void WriteElementString(string title, string val)
    {
        this.Writer.WriteElementString(title, val);
    }

    public void WriteStartElement(string title)
    {
        this.Writer.WriteStartElement(title);
    }

    public void WriteEndElement()
    {
        this.Writer.WriteEndElement();
    }

    public void WriteAttributeString(string title, string desc)
    {
        this.Writer.WriteAttributeString(title, desc);
    }

    /// <summary>
    /// A null value omits the attribute entirely instead of writing an empty one.
    /// </summary>
    public void WriteObjectAttribute(string title, object val)
    {
        if (val != null)
        {
            this.Writer.WriteAttributeString(title, val.ToString());
        }
    }

    /// <summary>
    /// Walks only the top-level nodes (FirstChild and its siblings), so in practice only the root
    /// element's attributes are gathered, since other top-level nodes carry none. A repeated name
    /// keeps the last value, and nested elements are not read.
    /// </summary>
    public static Hashtable LoadAttributeMap(string xmlData)
    {
        Hashtable Temp = new Hashtable();
        try
        {
            XmlDocument Doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            Doc.XmlResolver = null;
            Doc.LoadXml(xmlData);
            XmlNode testRun = Doc.FirstChild;
            while (testRun != null)
            {
                try
                {
                    if (testRun.Attributes != null)
                    {
                        foreach (XmlAttribute attribute in testRun.Attributes)
                        {
                            Temp[attribute.Name] = attribute.Value;
                        }
                    }
                }
                catch
                {
                }
                testRun = testRun.NextSibling;
            }
        }
        catch
        {
        }
        return Temp;
    }

    /// <summary>
    /// Every batch file in ReadXmlFragments starts from this declaration plus an empty
    /// WindowsIdentities root.
    /// </summary>
    private static XmlDocument CreateDom()
    {
        XmlDocument Doc = new XmlDocument();
        XmlDeclaration xmldecl = Doc.CreateXmlDeclaration("1.0", "UTF-8", null);
        Doc.AppendChild(xmldecl);
        XmlElement docElem = Doc.CreateElement("WindowsIdentities");
        Doc.AppendChild(docElem);
        return Doc;
    }

    private static XmlDocument CreateStructure()
    {
        XmlDocument Doc = new XmlDocument();
        XmlElement docElem = Doc.CreateElement("Dummy");
        Doc.AppendChild(docElem);
        return Doc;
    }

    /// <summary>
    /// Streams the file at path, copies each element named node into the current batch under a
    /// Source element, and saves a batch every sequenceNumber matches. For example, with
    /// sequenceNumber 2 and five matches, it writes path+"1", path+"2" and path+"3", the last
    /// holding one. A value of zero or less never equals the counter, so everything lands in one
    /// file.
    /// </summary>
    public static List<string> ReadXmlFragments(string path, string node, int sequenceNumber, ref string ErrorMessage)
    {
        List<string> xmldocArr;
        ErrorMessage = string.Empty;
        XmlReaderSettings settings = new XmlReaderSettings();
        // Lets characters outside the XML range be read without the reader throwing.
        settings.CheckCharacters = false;
        xmldocArr = new List<string>();
        using (XmlReader reader = XmlReader.Create(path, settings))
        {
            int fileIndex = 1;
            int sequenceIndex = 0;
            XmlDocument WindowsIdentitiesDoc = CreateDom();
            XmlNode headerNode = null;
            XmlNode groupNode = null;
            // ReadNode leaves the reader on the node after Header, so the next pass must inspect
            // that node without calling Read again, or it would be skipped.
            bool alreadyRead = false;
            bool hasMore = false;
            while (true)
            {
                if (alreadyRead)
                {
                    alreadyRead = false;
                }
                else
                {
                    hasMore = reader.Read();
                }
                if (!hasMore)
                {
                    break;
                }
                if (reader.IsStartElement() && string.Equals(reader.Name, node))
                {
                    XmlNode identityNodeTemp = null;
                    try
                    {
                        identityNodeTemp = GetXmlNodeFromReader(reader);
                    }
                    catch (Exception ex)
                    {
                        // A failed read is recorded, but it still counts toward the batch size
                        // below.
                        ErrorMessage = ErrorMessage + ex.Message;
                    }
                    if (identityNodeTemp != null)
                    {
                        XmlNode identityNode = WindowsIdentitiesDoc.ImportNode(identityNodeTemp, true);
                        // The first match of each batch creates its Source group, preceded by a
                        // copy of the header if one has been read by then. A header appearing
                        // after a batch's first match is missing from that batch.
                        if (groupNode == null)
                        {
                            if (headerNode != null)
                            {
                                XmlNode importedHeader = WindowsIdentitiesDoc.ImportNode(headerNode, true);
                                WindowsIdentitiesDoc.DocumentElement.AppendChild(importedHeader);
                            }
                            XmlElement docElem = WindowsIdentitiesDoc.CreateElement("Source");
                            groupNode = WindowsIdentitiesDoc.DocumentElement.AppendChild(docElem);
                        }
                        groupNode.AppendChild(identityNode);
                    }
                    sequenceIndex = sequenceIndex + 1;
                    if (sequenceIndex == sequenceNumber)
                    {
                        // The number is appended directly to the path, and Save overwrites any
                        // existing file of that name.
                        string fileName = string.Concat(path, fileIndex);
                        WindowsIdentitiesDoc.Save(fileName);
                        xmldocArr.Add(fileName);
                        fileIndex++;
                        sequenceIndex = 0;
                        groupNode = null;
                        WindowsIdentitiesDoc = CreateDom();
                    }
                }
                else if (headerNode == null && reader.NodeType == XmlNodeType.Element && string.Equals(reader.Name, "Header"))
                {
                    XmlDocument headerDoc = new XmlDocument();
                    headerNode = headerDoc.ReadNode(reader);
                    alreadyRead = true;
                }
            }
            // Saves the partial last batch; an exact multiple of sequenceNumber leaves nothing
            // here, so no empty file is written.
            if (sequenceIndex > 0)
            {
                string fileName = string.Concat(path, fileIndex);
                WindowsIdentitiesDoc.Save(fileName);
                xmldocArr.Add(fileName);
            }
        }
        return xmldocArr;
    }

    /// <summary>
    /// Rebuilds the current element in a scratch document: same name, attributes copied from the
    /// reader, then its inner XML from a subtree read.
    /// </summary>
    private static XmlNode GetXmlNodeFromReader(XmlReader reader)
    {
        XmlDocument tempDoc = new XmlDocument();
        XmlNode importedNode = tempDoc.CreateElement(reader.Name);
        bool hasValues = reader.MoveToFirstAttribute();
        if (hasValues)
        {
            do
            {
                XmlAttribute oAttr = tempDoc.CreateAttribute(reader.Name);
                oAttr.Value = reader.Value;
                importedNode.Attributes.Append(oAttr);
            }
            while (reader.MoveToNextAttribute());
            // Returns from the attributes to the element so that ReadSubtree starts at it.
            reader.MoveToElement();
        }
        using (XmlReader subReader = reader.ReadSubtree())
        {
            // Positions the subtree reader on the element so ReadNode reads it whole. Disposing
            // the subtree reader leaves the outer reader at the end of that element.
            subReader.Read();
            XmlNode oldNode = tempDoc.ReadNode(subReader);
            if (oldNode != null)
            {
                importedNode.InnerXml = oldNode.InnerXml;
            }
        }
        return importedNode;
    }

    /// <summary>
    /// Pages the rootName/nodeName children by XPath position. For example, a total of 5 and a
    /// pageSize of 2 select (0,2], (2,4] and (4,6], giving pages of 2, 2 and 1 nodes. pageSize must
    /// be positive for start to advance. No matches yields an empty list, and pages have no
    /// declaration.
    /// </summary>
    public static List<XmlDocument> SplitDocuments(XmlDocument document, int pageSize, string rootName, string nodeName)
    {
        List<XmlDocument> documents = new List<XmlDocument>();
        int total = document.SelectNodes(string.Format("/{0}/{1}", rootName, nodeName)).Count;
        int start = 0;
        while (start < total)
        {
            XmlDocument page = new XmlDocument();
            XmlElement docElem = page.CreateElement(rootName);
            page.AppendChild(docElem);
            XmlNodeList nodes = document.SelectNodes(string.Format("/{0}/{1}[position() > {2} and position() <= {3}]", rootName, nodeName, start, start + pageSize));
            start += pageSize;
            foreach (XmlNode item in nodes)
            {
                XmlNode importedNode = page.ImportNode(item, true);
                docElem.AppendChild(importedNode);
            }
            documents.Add(page);
        }
        return documents;
    }

    /// <summary>
    /// Deletes every match of pattern and reports through found whether any occurred. A null or
    /// empty pattern returns text unchanged with found false.
    /// </summary>
    public static string EscapeXmlText(string text, string pattern, out bool found)
    {
        bool matched = false;
        found = false;
        if (string.IsNullOrEmpty(pattern))
        {
            return text;
        }
        string result = Regex.Replace(text, pattern, match =>
        {
            matched = true;
            return "";
        });
        found = matched;
        return result;
    }

    public static string RemoveInvalidXmlChars(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }
        string decoded = Regex.Replace(text, @"&#[xX]?([0-9a-fA-F]+);", match =>
        {
            string digits = match.Groups[1].Value;
            int code;
            if (match.Value.StartsWith("&#x") || match.Value.StartsWith("&#X"))
            {
                code = Convert.ToInt32(digits, 16);
            }
            else
            {
                code = Convert.ToInt32(digits, 10);
            }
            bool invalid = false;
            if (code < 32)
            {
                if (code != 9 && code != 10 && code != 13)
                {
                    invalid = true;
                }
            }
            else if (code == 65534 || code == 65535)
            {
                invalid = true;
            }
            if (invalid)
            {
                return string.Format("\\u{0:X4}", code);
            }
            return match.Value;
        });
        StringBuilder builder = null;
        for (int i = 0; i < decoded.Length; i++)
        {
            char ch = decoded[i];
            bool invalid = false;
            if (ch < ' ')
            {
                if (ch != '\t' && ch != '\n' && ch != '\r')
                {
                    invalid = true;
                }
            }
            else if (ch >= 55296 && ch <= 57343)
            {
                invalid = false;
            }
            else if (ch == 65534 || ch == 65535)
            {
                invalid = true;
            }
            if (invalid)
            {
                // The builder is created only at the first invalid character, seeded with the
                // prefix before it. A clean string is returned unchanged without copying.
                if (builder == null)
                {
                    builder = new StringBuilder(decoded.Substring(0, i));
                }
                builder.AppendFormat("\\u{0:X4}", (int)ch);
            }
            else if (builder != null)
            {
                builder.Append(ch);
            }
        }
        return builder != null ? builder.ToString() : decoded;
    }

    /// <summary>
    /// Copies the file line by line, deleting control characters other than tab, LF and CR, and
    /// appends each affected original line to log on its own line. ReadLine drops the line endings
    /// and WriteLine writes Environment.NewLine, so line endings in the output follow the platform.
    /// </summary>
    private static void StripPatternFromFile(string sourcePath, string targetPath, ref string log)
    {
        using (StreamReader reader = new StreamReader(sourcePath))
        {
            using (StreamWriter writer = new StreamWriter(targetPath))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    bool found;
                    // LF and CR are left out of the class, and ReadLine never returns them inside
                    // a line anyway.
                    string pattern = @"[\x00-\x08\x0B\x0C\x0E-\x1F]";
                    string cleaned = EscapeXmlText(line, pattern, out found);
                    if (found)
                    {
                        log = log + string.Format("{0}{1}", Environment.NewLine, line);
                    }
                    writer.WriteLine(cleaned);
                }
            }
        }
    }
}
