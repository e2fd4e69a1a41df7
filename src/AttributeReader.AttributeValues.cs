/*
 * Reads typed values from XML attributes. When an attribute is missing or its text can't be
 * converted, each reader returns a caller-supplied default or the empty string. The XmlNode
 * readers look attributes up by name through Attributes. The XPathNavigator readers use
 * GetAttribute with no namespace. When the caller asks and the license is set to AES, they first
 * pass the text through EncodeSettingText. Every conversion error is swallowed, so callers never
 * get an exception from a malformed setting.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using QlmLicenseLib;

public partial class AttributeReader : FloatingLicenseManager
{
    private string ReadStringAttribute(XmlNode doc, string strXpath)
    {
        var returnValue = string.Empty;
        try
        {
            // Attributes is null for non-element nodes; the exception that follows is caught and
            // the empty string is returned.
            var xmlAttribute = doc.Attributes[strXpath];

            if (xmlAttribute != null)
            {
                returnValue = xmlAttribute.Value;
            }
        }
        catch
        {
        }
        return returnValue;
    }

    private int ReadIntAttribute(XmlNode doc, string strXpath, int defValue)
    {
        var returnValue = defValue;
        try
        {
            var xmlAttribute = doc.Attributes[strXpath];

            if (xmlAttribute != null)
            {
                // A value that ConvertInt can't handle throws inside the try, so defValue stays
                // the result.
                returnValue = xmlAttribute.Value.ConvertInt();
            }
        }
        catch
        {
        }
        return returnValue;
    }


    private bool ReadBoolAttribute(XPathNavigator doc, string strXpath, bool defValue, bool useEncryption)
    {
        var value = defValue;
        // GetAttribute returns an empty string rather than null for an absent attribute, and the
        // empty check below treats that as missing.
        var xmlAttribute = doc.GetAttribute(strXpath, "");
        if (!string.IsNullOrEmpty(xmlAttribute))
        {
            try
            {
                // The text is transformed only when the caller asks for it and the license
                // algorithm is AES; otherwise the raw attribute text is converted.
                if (useEncryption && licenseSettings.License.EncryptionAlgorithm == QlmEncryptionAlgorigthm.Aes)
                {
                    xmlAttribute = EncodeSettingText(xmlAttribute);
                }
                value = xmlAttribute.ConvertBool();
            }
            catch { }
        }
        return value;
    }

    private DateTime ReadDateAttribute(XPathNavigator doc, string strXpath, DateTime defValue, bool useEncryption)
    {
        var returnValue = defValue;
        var xmlAttribute = doc.GetAttribute(strXpath, "");
        if (!string.IsNullOrEmpty(xmlAttribute))
        {
            try
            {
                if (useEncryption && licenseSettings.License.EncryptionAlgorithm == QlmEncryptionAlgorigthm.Aes)
                {
                    xmlAttribute = EncodeSettingText(xmlAttribute);
                }
                // The text must match this pattern exactly, with a 24-hour clock and no time zone.
                // Any other shape throws and is caught, so defValue is returned.
                returnValue = DateTime.ParseExact(xmlAttribute, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch { }
        }
        return returnValue;
    }

    private int ReadIntNavAttribute(XPathNavigator doc, string strXpath, int defValue, bool useEncryption)
    {
        var returnValue = defValue;
        var xmlAttribute = doc.GetAttribute(strXpath, "");
        if (!string.IsNullOrEmpty(xmlAttribute))
        {
            try
            {
                if (useEncryption && licenseSettings.License.EncryptionAlgorithm == QlmEncryptionAlgorigthm.Aes)
                {
                    xmlAttribute = EncodeSettingText(xmlAttribute);
                }
                returnValue = xmlAttribute.ConvertInt();
            }
            catch { }
        }
        return returnValue;
    }

    private string ReadStringNavAttribute(XPathNavigator doc, string strXpath, string defValue, bool decrypt)
    {
        var value = doc.GetAttribute(strXpath, "");
        if (!string.IsNullOrEmpty(value))
        {
            try
            {
                // If EncodeSettingText throws, value keeps the raw attribute text.
                if (decrypt && licenseSettings.License.EncryptionAlgorithm == QlmEncryptionAlgorigthm.Aes)
                {
                    value = EncodeSettingText(value);
                }
            }
            catch { }
        }
        return value;
    }


    internal class AttributeBinding
    {
        public string ServerHost;
        public string AuthToken;

        public AttributeBinding(string serverHost, string authToken)
        {
            ServerHost = serverHost;
            AuthToken = authToken;
        }
    }
}
