/*
 * Reads and writes the license manager's XML settings document. Each writer takes a FileLock built
 * from licensePath and the caller's name, loads the document with LoadCachedDocument, changes
 * nodes or attributes, and saves to settingsPath before the lock is released. When a writer fails,
 * it traces the error to EventLogger with its own code and rethrows, so a writer that returns at
 * all returns true. GetDbData and GetDbDataEx read license fields from the root element and report
 * a missing or unloadable file as false with a message in lsExtData. GetOrAddAttribute is the
 * shared helper that lets writers set attributes whether or not they already exist.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.XPath;

public partial class AttributeReader : FloatingLicenseManager
{
    /// <summary>
    /// Returns the attribute named lsName on xmlNode, creating it through xmlDoc and appending it
    /// when absent. If the lookup throws, the catch also creates and appends a new attribute. For a
    /// node whose Attributes collection is null, the catch throws again and the exception reaches
    /// the caller.
    /// </summary>
    private static XmlAttribute GetOrAddAttribute(XmlDocument xmlDoc, XmlNode xmlNode, string lsName)
    {
        XmlAttribute xmlAttribute = null;
        try
        {
            xmlAttribute = xmlNode.Attributes[lsName];
            if (xmlAttribute == null)
            {
                xmlAttribute = xmlDoc.CreateAttribute(lsName);
                xmlNode.Attributes.Append(xmlAttribute);
            }
        }
        catch
        {
            xmlAttribute = xmlDoc.CreateAttribute(lsName);
            xmlNode.Attributes.Append(xmlAttribute);
        }
        return xmlAttribute;
    }

    /// <summary>
    /// For each connection, Endpoint is used as an XPath. A matching node gets its Credential-named
    /// attribute set to Location. Otherwise a new element, named by ResolveSettingName from the
    /// Endpoint, is appended under the document root with that one attribute. The file is saved
    /// once, after the loop, so nothing is written if any connection throws.
    /// </summary>
    private bool WriteNodesToXml(string lsName, List<ConnectionInfo> connections)
    {
        try
        {
            using (new FileLock(licensePath, lsName))
            {
                XmlDocument xmlDoc = LoadCachedDocument();
                XmlNode xmlNode = null;
                string lsEmpty = string.Empty;

                foreach (ConnectionInfo connection in connections)
                {
                    if (string.Compare(connection.Endpoint, lsEmpty) != 0)
                        xmlNode = xmlDoc.SelectSingleNode(connection.Endpoint);

                    if (xmlNode != null)
                    {
                        XmlAttribute xmlAttribute = GetOrAddAttribute(xmlDoc, xmlNode, connection.Credential);
                        if (xmlAttribute != null)
                            xmlAttribute.Value = connection.Location;
                    }
                    else
                    {
                        // Taken when no node matched, so each unmatched connection adds a new
                        // element rather than updating one.
                        string lsElementName = ResolveSettingName(connection.Endpoint);
                        XmlElement xmlElement = xmlDoc.CreateElement(lsElementName);
                        XmlAttribute xmlAttribute = xmlDoc.CreateAttribute(connection.Credential);
                        xmlAttribute.Value = connection.Location;
                        xmlElement.Attributes.Append(xmlAttribute);
                        xmlDoc.DocumentElement.AppendChild(xmlElement);
                    }
                }

                // Saved to settingsPath while the FileLock is still held.
                xmlDoc.Save(settingsPath);
            }
        }
        catch (Exception exception)
        {
            // After tracing, the exception is rethrown, so the return of true below is reached
            // only on success.
            EventLogger.TraceCatch(1, 50, StringTable.GetString(12695), ExceptionMessageFormatter.FormatCatchString(exception));
            throw;
        }

        return true;
    }

    /// <summary>
    /// Finds one node by lsXPath and, for each binding, sets the attribute named by ServerHost to
    /// AuthToken, adding it when missing. If the XPath matches nothing, nothing is changed or
    /// saved, yet the method still returns true.
    /// </summary>
    private bool UpdateAttributes(string lsName, string lsXPath, List<AttributeBinding> bindings)
    {
        try
        {
            using (new FileLock(licensePath, lsName))
            {
                XmlDocument xmlDoc = LoadCachedDocument();
                XmlNode xmlNode = xmlDoc.SelectSingleNode(lsXPath);

                if (xmlNode != null)
                {
                    foreach (AttributeBinding binding in bindings)
                    {
                        XmlAttribute xmlAttribute = GetOrAddAttribute(xmlDoc, xmlNode, binding.ServerHost);
                        if (xmlAttribute != null)
                            xmlAttribute.Value = binding.AuthToken;
                    }

                    xmlDoc.Save(settingsPath);
                }
            }
        }
        catch (Exception exception)
        {
            EventLogger.TraceCatch(1, 55, StringTable.GetString(12474), ExceptionMessageFormatter.FormatCatchString(exception));
            throw;
        }

        return true;
    }

    /// <summary>
    /// Only updates attributes and removes no node. It selects candidate nodes with a
    /// table-supplied XPath and takes the first whose name attribute equals lsName, ignoring case.
    /// It writes each binding into that node as UpdateAttributes does, then saves. With no match it
    /// saves nothing and returns true.
    /// </summary>
    private bool RemoveStaleNodes(string lsName, List<AttributeBinding> bindings)
    {
        try
        {
            using (new FileLock(licensePath, lsName))
            {
                XmlDocument xmlDoc = LoadCachedDocument();
                XmlNodeList xmlNodes = xmlDoc.SelectNodes(StringTable.GetString(51751));

                foreach (XmlNode xmlNode in xmlNodes)
                {
                    if (xmlNode == null)
                        continue;

                    XmlAttribute xmlNameAttribute = xmlNode.Attributes[StringTable.GetString(49948)];
                    if (string.Compare(lsName, xmlNameAttribute.Value, true) != 0)
                        continue;

                    foreach (AttributeBinding binding in bindings)
                    {
                        XmlAttribute xmlAttribute = GetOrAddAttribute(xmlDoc, xmlNode, binding.ServerHost);
                        if (xmlAttribute != null)
                            xmlAttribute.Value = binding.AuthToken;
                    }

                    xmlDoc.Save(settingsPath);
                    // Stops after the first matching node, so later nodes with the same name are
                    // left unchanged and the file is saved once.
                    break;
                }
            }
        }
        catch (Exception exception)
        {
            EventLogger.TraceCatch(1, 95, StringTable.GetString(50129), ExceptionMessageFormatter.FormatCatchString(exception));
            throw;
        }

        return true;
    }

    /// <summary>
    /// Wrapper over GetDbDataEx that discards the app type and key version outputs.
    /// </summary>
    public override bool GetDbData(out string lsSerialNumber, out string lsEncryptedKey,
        out string lsKeyPath1, out string lsKeyPath2,
        out string lsKeyPath3, out string lsExtData)
    {
        System.Int32 lnAppType, lnKeyVersion;
        return GetDbDataEx(out lsSerialNumber, out lsEncryptedKey,
            out lsKeyPath1, out lsKeyPath2, out lsKeyPath3,
            out lnAppType, out lnKeyVersion, out lsExtData);
    }

    /// <summary>
    /// Every output starts empty, or -1 for the integers, so each return path leaves defined
    /// values. An empty path, a missing file or a null document returns false with a message. A
    /// missing root element returns false with lsExtData left empty. Errors while reading
    /// attributes are traced and give false; errors outside that block are traced and rethrown.
    /// </summary>
    public override bool GetDbDataEx(out string lsSerialNumber, out string lsEncryptedKey,
            out string lsKeyPath1, out string lsKeyPath2, out string lsKeyPath3,
            out int lnAppType, out int lnKeyVersion, out string lsExtData)
    {
        bool rc = false;
        lsExtData = string.Empty;

        try
        {
            lsSerialNumber = string.Empty;
            lsEncryptedKey = string.Empty;
            lsKeyPath1 = string.Empty;
            lsKeyPath2 = string.Empty;
            lsKeyPath3 = string.Empty;
            lnAppType = -1;
            lnKeyVersion = -1;

            // The empty-path message is used unformatted, while the missing-file branch below
            // formats it with the path.
            if (string.IsNullOrEmpty(settingsPath))
            {
                lsExtData = Messages.LicenseFileNotFound;
                return false;
            }

            if (!File.Exists(settingsPath))
            {
                lsExtData = string.Format(Messages.LicenseFileNotFound, settingsPath);
                return false;
            }

            XmlDocument xmlOrigDoc = LoadCachedDocument();

            if (xmlOrigDoc == null)
            {
                lsExtData = string.Format(Messages.InvalidLicenseFile, settingsPath);
                return false;
            }

            XmlNode xmlLicense = xmlOrigDoc.SelectSingleNode("QlmLicenseFile");

            if (xmlLicense != null)
            {
                try
                {
                    lsEncryptedKey = ReadStringAttribute(xmlLicense, StringTable.GetString(49807));

                    lsSerialNumber = ReadStringAttribute(xmlLicense, StringTable.GetString(49816));
                    // An absent or empty serial number stays empty. Only a present value goes
                    // through DecryptValueWithFallback together with settingsPath.
                    if (!string.IsNullOrEmpty(lsSerialNumber))
                        lsSerialNumber = DecryptValueWithFallback(lsSerialNumber, settingsPath);

                    lsKeyPath1 = ReadStringAttribute(xmlLicense, StringTable.GetString(49825));
                    lsKeyPath2 = ReadStringAttribute(xmlLicense, StringTable.GetString(49850));
                    lsKeyPath3 = ReadStringAttribute(xmlLicense, StringTable.GetString(49493));

                    // The default of -1 equals the starting value, so callers get -1 whenever
                    // ReadIntAttribute falls back to its default.
                    lnAppType = ReadIntAttribute(xmlLicense, StringTable.GetString(49839), -1);
                    lnKeyVersion = ReadIntAttribute(xmlLicense, StringTable.GetString(49478), -1);

                    rc = true;
                }
                catch (Exception e)
                {
                    // This inner catch swallows the error, so rc stays false. Fields read before
                    // the failure keep the values already assigned.
                    lsExtData = string.Format(Messages.LicenseFileReadError, settingsPath, ExceptionMessageFormatter.FormatCatchString(e));
                    EventLogger.TraceCatch(1, 60, StringTable.GetString(49502), lsExtData);
                }
            }
        }
        catch (Exception e)
        {
            lsExtData = string.Format(Messages.LicenseFileError, settingsPath, ExceptionMessageFormatter.FormatCatchString(e));
            EventLogger.TraceCatch(1, 5, StringTable.GetString(49502), lsExtData);
            throw;
        }

        return rc;
    }

    /// <summary>
    /// Calls CreateDocument when the file named by settingsPath plus a table suffix is missing.
    /// Then, under the lock, it returns true early if TryReadLicenseWithRetry already finds an
    /// entry for lsName. Otherwise it appends an element holding lsName, the current time and three
    /// values passed through DecodeSettingText.
    /// </summary>
    private bool SaveSettingsXml(string lsName)
    {
        try
        {
            string lsSettingsFile = settingsPath + StringTable.GetString(49193);
            if (!File.Exists(lsSettingsFile))
                CreateDocument();

            using (new FileLock(licensePath, lsName))
            {
                int lnIndex = 0;
                // The existence check runs after the lock is taken, so the check and the append
                // below happen under the same lock.
                if (TryReadLicenseWithRetry(lsName, false, out lnIndex))
                    return true;

                XmlDocument xmlDoc = LoadCachedDocument();

                XmlNode xmlParent = xmlDoc.SelectSingleNode(StringTable.GetString(49383));
                XmlElement xmlElement = xmlDoc.CreateElement(StringTable.GetString(49326));
                // If the parent XPath matches nothing, xmlParent is null and AppendChild throws,
                // which the catch traces and rethrows.
                xmlParent.AppendChild(xmlElement);

                XmlAttribute xmlAttribute = xmlDoc.CreateAttribute(StringTable.GetString(57329));
                xmlAttribute.Value = lsName;
                xmlElement.Attributes.Append(xmlAttribute);

                xmlAttribute = xmlDoc.CreateAttribute(StringTable.GetString(49351));
                // Formatted with the current culture, unlike the DateTime.MinValue value below,
                // which uses InvariantCulture.
                xmlAttribute.Value = DateTime.Now.ToString(StringTable.GetString(49333));
                xmlElement.Attributes.Append(xmlAttribute);

                xmlAttribute = xmlDoc.CreateAttribute(StringTable.GetString(57177));
                xmlAttribute.Value = DecodeSettingText(StringTable.GetString(57171));
                xmlElement.Attributes.Append(xmlAttribute);

                xmlAttribute = xmlDoc.CreateAttribute(StringTable.GetString(49364));
                // DateTime.MinValue gives a fixed earliest-date string in the same format before
                // it is encoded.
                xmlAttribute.Value = DecodeSettingText(DateTime.MinValue.ToString(StringTable.GetString(49333), CultureInfo.InvariantCulture));
                xmlElement.Attributes.Append(xmlAttribute);

                xmlAttribute = xmlDoc.CreateAttribute(StringTable.GetString(57185));
                xmlAttribute.Value = DecodeSettingText(StringTable.GetString(57166));
                xmlElement.Attributes.Append(xmlAttribute);

                xmlDoc.Save(settingsPath);
            }
        }
        catch (Exception exception)
        {
            EventLogger.TraceCatch(1, 65, StringTable.GetString(57332), ExceptionMessageFormatter.FormatCatchString(exception));
            throw;
        }

        return true;
    }

    /// <summary>
    /// Walks nodes from a table-supplied XPath and deletes the first whose attribute equals lsName,
    /// ignoring case, then saves and returns true. It returns false when none match. A navigator
    /// from XmlDocument.CreateNavigator edits the document itself, so DeleteSelf is what Save
    /// persists.
    /// </summary>
    private bool CheckAndRemoveNode(string lsName)
    {
        bool lbRemoved = false;

        try
        {
            using (new FileLock(licensePath, lsName))
            {
                XmlDocument xmlDoc = LoadCachedDocument();
                XPathNavigator navigator = xmlDoc.CreateNavigator();
                XPathNodeIterator iterator = navigator.Select(StringTable.GetString(56585));

                while (iterator.MoveNext())
                {
                    // Traced once for each node visited, before the name comparison.
                    EventLogger.TraceCatch(4, 205, StringTable.GetString(56624), string.Format(StringTable.GetString(55013), lsName));

                    XPathNavigator current = iterator.Current;
                    string lsValue = current.GetAttribute(StringTable.GetString(61079), "");

                    if (string.Compare(lsValue, lsName, true) == 0)
                    {
                        EventLogger.TraceCatch(4, 210, StringTable.GetString(56624), string.Format(StringTable.GetString(61082), lsName));
                        current.DeleteSelf();
                        xmlDoc.Save(settingsPath);
                        lbRemoved = true;
                        // Only the first match is deleted; any later node with the same name is
                        // left in the document.
                        break;
                    }
                }
            }
        }
        catch (Exception exception)
        {
            EventLogger.TraceCatch(1, 70, StringTable.GetString(56624), ExceptionMessageFormatter.FormatCatchString(exception));
            throw;
        }

        return lbRemoved;
    }
}
