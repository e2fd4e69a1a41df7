/*
 * Keeps an XML settings document on disk at settingsPath, reading it, creating or restoring it,
 * and changing single attributes in it. LoadCachedDocument retries ReadDocumentFile several times,
 * then makes one more read under a FileLock before falling back to CreateDocument. CreateDocument
 * either copies a backup over the settings file and loads it again, or builds a new document
 * through SaveDocument. SaveDocument and UpdateLicenseNode are the methods that write the file,
 * and SaveDocument also resets the shared settingsPath field. The cipher helpers pass values
 * through EncryptValue or DecryptValue only when the license is set to Aes, and return input
 * unchanged otherwise.
 */
using System;
using System.IO;
using System.Xml;

public partial class AttributeReader : FloatingLicenseManager
{
    // Load the settings document, retrying before falling back to a locked read or a new document.
    private XmlDocument LoadCachedDocument()
    {
        XmlDocument xmlDocument = null;
        // A missing file is created first, but the retry loop below still runs and replaces
        // xmlDocument with whatever it reads from disk.
        if (!File.Exists(settingsPath))
        {
            xmlDocument = CreateDocument();
        }
        // Only a non-null read ends the loop early; a null result or an exception is logged and
        // the next attempt follows. If GetRetryLimit returns zero or less, the loop is skipped and
        // any document from CreateDocument is kept.
        for (int attempt = 0; attempt < GetRetryLimit(); attempt++)
        {
            try
            {
                xmlDocument = ReadDocumentFile(settingsPath);
                if (xmlDocument != null)
                {
                    break;
                }
                LogFailure(ResolveRetryKey());
            }
            catch
            {
                LogFailure(ResolveRetryKey());
            }
        }
        if (xmlDocument == null)
        {
            // The last read and any rebuild happen while holding a lock on licensePath named
            // floatingNodeName, so this step does not run at the same time as other work taking
            // that lock.
            using (FileLock fileLock = new FileLock(licensePath, floatingNodeName))
            {
                xmlDocument = ReadDocumentFile(settingsPath);
                if (xmlDocument == null)
                {
                    xmlDocument = CreateDocument();
                }
            }
        }
        return xmlDocument;
    }
    // Load xml document from the specified file path.
    private XmlDocument ReadDocumentFile(string pFilePath)
    {
        XmlDocument pXmlDocument = null;
        try
        {
            // FileShare.ReadWrite lets the file be opened even while another handle has it open
            // for writing.
            FileStream fileStream = File.Open(pFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                // The buffer is sized to the file length at open time. Read may return fewer bytes
                // than asked, so the loop keeps going until every byte is read or Read returns 0.
                byte[] array = new byte[(int)fileStream.Length];
                int i = (int)fileStream.Length;
                int num = 0;
                while (i > 0)
                {
                    int num2 = fileStream.Read(array, num, i);
                    if (num2 == 0)
                    {
                        break;
                    }
                    num += num2;
                    i -= num2;
                }
                // The document is parsed from the in-memory copy rather than from the file handle.
                MemoryStream chars = new MemoryStream(array);
                try
                {
                    pXmlDocument = new XmlDocument();
                    pXmlDocument.Load(chars);
                }
                finally
                {
                    if (chars != null)
                    {
                        ((IDisposable)chars).Dispose();
                    }
                }
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure in opening, reading or parsing is logged and turned into a null result,
            // which LoadCachedDocument treats as a failed attempt.
            EventLogger.Write(1, 25, StringTable.Get(11936), ExceptionMessageFormatter.Format(ex));
            pXmlDocument = null;
        }
        return pXmlDocument;
    }
    // Set xml attribute in the specified xml node.
    private void SetAttributeValue(XmlDocument pXmlDocument, XmlNode pXmlNode, string pXmlAttrName, string pAttrValue)
    {
        try
        {
            XmlAttribute xmlAttribute = pXmlDocument.CreateAttribute(pXmlAttrName);
            xmlAttribute.Value = pAttrValue;
            // XmlAttributeCollection.Append replaces an attribute of the same name that is already
            // on the node, so calling this again overwrites the value. Errors are logged and not
            // rethrown.
            pXmlNode.Attributes.Append(xmlAttribute);
        }
        catch (Exception ex)
        {
            EventLogger.Write(1, 30, StringTable.Get(11632), ExceptionMessageFormatter.Format(ex));
        }
    }
    // Transform the specified setting value with the configured cipher.
    private string DecryptSettingValue(string pIn)
    {
        string text = string.Empty;
        try
        {
            // Normalization happens inside the try, so a failure here leaves the result as an
            // empty string.
            pIn = PathNormalizer.Normalize(pIn);
            if (licenseSettings.License.EncryptionAlgorithm == QlmLicenseLib.QlmEncryptionAlgorigthm.Aes)
            {
                // Under Aes, the normalized input is also the start of the salt, followed by the
                // IV derived from the cipher key. For any other algorithm, the normalized text is
                // returned as it is.
                text = EncryptValue.Invoke(pIn, pIn + GetCipherIv.Invoke(GetCipherKey.Invoke()), EncodingProvider.Invoke());
            }
            else
            {
                text = pIn;
            }
        }
        catch (Exception ex)
        {
            EventLogger.Write(1, 35, StringTable.Get(9094), ExceptionMessageFormatter.Format(ex));
        }
        return text;
    }
    // Decrypt the specified value, returning it unchanged when decryption is not possible.
    private string DecryptValueWithFallback(string pIn, string pSalt)
    {
        string result;
        // Only the salt is normalized, and outside the try, so an exception from Normalize reaches
        // the caller. Any cipher failure after that returns pIn unchanged.
        pSalt = PathNormalizer.Normalize(pSalt);
        try
        {
            if (licenseSettings.License.EncryptionAlgorithm == QlmLicenseLib.QlmEncryptionAlgorigthm.Aes)
            {
                result = DecryptValue.Invoke(pIn, pSalt + GetCipherIv.Invoke(GetCipherKey.Invoke()), EncodingProvider.Invoke());
            }
            else
            {
                result = pIn;
            }
        }
        catch
        {
            result = pIn;
        }
        return result;
    }
    // Transform setting text with the configured cipher.
    private string DecodeSettingText(string pIn)
    {
        if (licenseSettings.License.EncryptionAlgorithm == QlmLicenseLib.QlmEncryptionAlgorigthm.Aes)
        {
            // Unlike the salted helpers above, this one uses only the key-derived IV as salt and
            // has no catch, so cipher errors reach the caller.
            return EncryptValue.Invoke(pIn, GetCipherIv.Invoke(GetCipherKey.Invoke()), EncodingProvider.Invoke());
        }
        return pIn;
    }
    // Reverse the cipher transformation of setting text.
    private string EncodeSettingText(string pIn)
    {
        if (licenseSettings.License.EncryptionAlgorithm == QlmLicenseLib.QlmEncryptionAlgorigthm.Aes)
        {
            return DecryptValue.Invoke(pIn, GetCipherIv.Invoke(GetCipherKey.Invoke()), EncodingProvider.Invoke());
        }
        return pIn;
    }
    // Create a new settings document and save it to the specified file path.
    public XmlDocument SaveDocument(string pFilePath)
    {
        XmlDocument xmlDocument = new XmlDocument();
        // The shared settingsPath field is set before any other work, so later loads and saves use
        // this path even if saving fails.
        settingsPath = pFilePath;
        XmlElement rootElement = xmlDocument.CreateElement(StringTable.Get(8927));
        xmlDocument.AppendChild(rootElement);
        XmlElement childElement = xmlDocument.CreateElement(StringTable.Get(8915));
        rootElement.AppendChild(childElement);
        // The root always gets an attribute holding the cipher-transformed file path. The key and
        // ID attributes below are added only when they are non-empty.
        SetAttributeValue(xmlDocument, rootElement, StringTable.Get(8947), DecryptSettingValue(settingsPath));
        if (!string.IsNullOrEmpty(activationKey))
        {
            SetAttributeValue(xmlDocument, rootElement, StringTable.Get(8952), activationKey);
        }
        if (!string.IsNullOrEmpty(computerKey))
        {
            SetAttributeValue(xmlDocument, rootElement, StringTable.Get(8838), computerKey);
        }
        if (!string.IsNullOrEmpty(computerId))
        {
            SetAttributeValue(xmlDocument, rootElement, StringTable.Get(8850), computerId);
        }
        try
        {
            xmlDocument.Save(pFilePath);
        }
        catch (Exception ex)
        {
            EventLogger.Write(1, 40, StringTable.Get(8869), ExceptionMessageFormatter.Format(ex));
            // A failed save is logged and rethrown, so callers such as CreateDocument never get a
            // document that was not written.
            throw;
        }
        return xmlDocument;
    }
    // Restore the settings document from its backup, or create a new one.
    private XmlDocument CreateDocument()
    {
        XmlDocument xmlDocument = null;
        string backupPath = settingsPath + StringTable.Get(15125);
        if (File.Exists(backupPath))
        {
            // The backup overwrites the settings file. LoadCachedDocument is then called again,
            // and because the file now exists it goes straight to its read attempts.
            File.Copy(backupPath, settingsPath, true);
            xmlDocument = LoadCachedDocument();
        }
        else
        {
            xmlDocument = SaveDocument(settingsPath);
        }
        return xmlDocument;
    }
    // Set an attribute of the specified node in the settings document under a file lock.
    private bool UpdateLicenseNode(string pLockName, string pXPath, string pAttrName, string pAttrValue)
    {
        try
        {
            using (FileLock fileLock = new FileLock(licensePath, pLockName))
            {
                XmlDocument xmlDocument = LoadCachedDocument();
                if (xmlDocument == null)
                {
                    // Here a null document is treated as fatal; the outer catch logs it and
                    // rethrows.
                    throw ArgumentErrorFactory2.Invoke(StringTable.Get(15311));
                }
                XmlNode xmlNode = xmlDocument.SelectSingleNode(pXPath);
                if (xmlNode != null)
                {
                    XmlAttribute xmlAttribute = null;
                    try
                    {
                        // An existing attribute is reused, and a missing one is created and
                        // appended before its value is set.
                        xmlAttribute = xmlNode.Attributes[pAttrName];
                        if (xmlAttribute == null)
                        {
                            xmlAttribute = xmlDocument.CreateAttribute(pAttrName);
                            xmlNode.Attributes.Append(xmlAttribute);
                        }
                    }
                    catch
                    {
                        xmlAttribute = xmlDocument.CreateAttribute(pAttrName);
                        xmlNode.Attributes.Append(xmlAttribute);
                    }
                    if (xmlAttribute != null)
                    {
                        xmlAttribute.Value = pAttrValue;
                    }
                }
                else
                {
                    XmlNode parentNode = xmlDocument.DocumentElement;
                    string nodeName = ResolveSettingName(pXPath);
                    XmlElement xmlElement = xmlDocument.CreateElement(nodeName);
                    XmlAttribute newAttribute = xmlDocument.CreateAttribute(pAttrName);
                    newAttribute.Value = pAttrValue;
                    xmlElement.Attributes.Append(newAttribute);
                }
                // The whole document is written back to settingsPath while the lock named
                // pLockName is still held. Any exception is logged and rethrown, so true is the
                // only value this method returns.
                xmlDocument.Save(settingsPath);
            }
        }
        catch (Exception ex)
        {
            EventLogger.Write(1, 45, StringTable.Get(15079), ExceptionMessageFormatter.Format(ex));
            throw;
        }
        return true;
    }
}
