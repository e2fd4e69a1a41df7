/*
 * Holds license state read from an XML reply and exposes it through COM-visible properties.
 * ParseXml is the entry point: it loads the string into a DOM, reads the authkey element's
 * attributes into message, trial flag, status code and expiry days, then collects maintenance
 * features, the license key and one DatabaseProfile per reservedfeatures element. When authkey is
 * absent it reads the error and ServerErrorCode elements instead. Parsing and the FeatureSet
 * setter append to the existing lists, so repeated calls on one instance accumulate entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using QlmLicenseLib;

[ComVisible(true)]
[Guid("270C6F11-3C6B-476E-A794-1C264CFCE0CD")]
[ProgId("Bratelor.DashboardLicenseInfo")]
internal class DashboardLicenseInfo : ILicenseOptions
{
    /// <summary>
    /// Stays -1 when the numeric attributes are unparsable, so callers can tell "no value" from a
    /// real number.
    /// </summary>
    private int m_iStatusCode = -1;
    private int m_iExpiryDays = -1;
    private bool m_bIsTrial = false;
    private bool m_bIsActive = true;
    private string m_sServerMessage = string.Empty;
    private EServerErrorCode m_LastError = EServerErrorCode.NoError;
    private string m_sLicenseKey = string.Empty;
    private List<string> m_Features = new List<string>();
    private List<DatabaseProfile> m_Licenses = new List<DatabaseProfile>();

    public int StatusCode
    {
        get { return m_iStatusCode; }
        set { m_iStatusCode = value; }
    }

    public int ExpiryDays
    {
        get { return m_iExpiryDays; }
        set { m_iExpiryDays = value; }
    }

    public string LicenseKey
    {
        get { return m_sLicenseKey; }
        set { m_sLicenseKey = value; }
    }

    public string ServerMessage
    {
        get { return m_sServerMessage; }
        set { m_sServerMessage = value; }
    }

    public bool IsTrial2
    {
        get { return m_bIsTrial; }
        set { m_bIsTrial = value; }
    }

    public EServerErrorCode LastError
    {
        get { return m_LastError; }
        set { m_LastError = value; }
    }

    public string FeatureSet
    {
        get
        {
            // Each feature is followed by a semicolon, e.g. ["A","B"] gives "A;B;" and an empty
            // list gives "".
            string sFeatures = string.Empty;
            foreach (string feature in m_Features)
            {
                sFeatures = string.Concat(sFeatures, feature, ";");
            }
            return sFeatures;
        }
        set
        {
            // Null is ignored and empty pieces are dropped, so "A;;B;" adds A and B; the getter's
            // output round-trips through here.
            if (value != null)
            {
                //features are separated by ;
                string[] sFeatures = value.Split(
                    new[] {';'},
                    StringSplitOptions.RemoveEmptyEntries);
                foreach (string feature in sFeatures)
                {
                    m_Features.Add(feature);
                }
            }
        }
    }

    [ComVisible(false)]
    public List<DatabaseProfile> Licenses
    {
        get { return m_Licenses; }
        // ParseXml adds profiles to whatever list is assigned here rather than creating its own.
        set { m_Licenses = value; }
    }

    public bool IsActive
    {
        get { return m_bIsActive; }
        set { m_bIsActive = value; }
    }

    public bool ParseXml(string blob, ref string errorMessage)
    {
        XmlNode rootNode;
        bool rc = true;

        errorMessage = string.Empty;

        try
        {
            // An empty blob fails with errorMessage left empty, unlike exceptions below which fill
            // it.
            if (string.IsNullOrEmpty(blob))
            {
                rc = false;
                return rc;
            }

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, DTD and external entity references are not fetched while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(blob);

            //retrieve root of the dom tree
            rootNode = xmlDoc.SelectSingleNode(@"license");
            // If the document element is not named license, nothing is read and the method still
            // returns true.
            if (rootNode != null)
            {
                XmlNode licenseNode = rootNode.SelectSingleNode(@"authkey");
                if (licenseNode != null)
                {
                    // A missing attribute yields null, so .Value throws and the outer catch
                    // returns false; message, expiration, licenseterms and renewalurl are
                    // therefore required.
                    ServerMessage = licenseNode.Attributes["message"].Value;

                    string sTrial = licenseNode.Attributes["expiration"].Value;
                    try
                    {
                        // Boolean.Parse accepts "true"/"false" in any case; other text leaves the
                        // current value.
                        if (!string.IsNullOrEmpty(sTrial))
                            IsTrial2 = Boolean.Parse(sTrial);
                    }
                    catch
                    {
                    }

                    string sStatusCode = licenseNode.Attributes["licenseterms"].Value;
                    string sExpiryDays = licenseNode.Attributes["renewalurl"].Value;

                    try
                    {
                        // A parse failure keeps the previous value, -1 by default.
                        StatusCode = int.Parse(sStatusCode);
                    }
                    catch
                    {
                    }
                    try
                    {
                        ExpiryDays = int.Parse(sExpiryDays);
                    }
                    catch
                    {
                    }

                    XmlNodeList featureNodes = licenseNode.SelectNodes("maintenancelist/maintenance");
                    foreach (XmlNode featureNode in featureNodes)
                    {
                        // An empty name falls back to the maintenance attribute, e.g. name=""
                        // maintenance="X" adds X; a missing name attribute throws.
                        string sFeature = featureNode.Attributes["name"].Value;
                        if (string.IsNullOrEmpty(sFeature))
                            sFeature = featureNode.Attributes["maintenance"].Value;

                        m_Features.Add(sFeature);
                    }

                    // Looked up under the license root, as a sibling of authkey, not inside it.
                    XmlNode licenseKeyNode = rootNode.SelectSingleNode(@"updatereserved");
                    if (licenseKeyNode != null)
                    {
                        LicenseKey = licenseKeyNode.InnerText;
                    }

                    XmlNodeList profileNodes = rootNode.SelectNodes(@"reservedfeatures");
                    if (profileNodes != null)
                    {
                        foreach (XmlNode profileNode in profileNodes)
                        {
                            // GetAttribute turns missing attributes into "", so profiles never
                            // fail on absent fields; dates and the count are fixed placeholders.
                            DatabaseProfile profile = new DatabaseProfile(
                                GetAttribute(profileNode, "name", ""),
                                GetAttribute(profileNode, "server", ""),
                                GetAttribute(profileNode, "database", ""),
                                GetAttribute(profileNode, "user", ""),
                                DateTime.MinValue,
                                DateTime.MinValue,
                                0);
                            Licenses.Add(profile);
                        }
                    }
                }
                else
                {
                    // With neither error nor ServerErrorCode present, this branch sets nothing and
                    // returns true.
                    XmlNode errorNode = rootNode.SelectSingleNode(@"error");
                    if (errorNode != null)
                    {
                        errorMessage = errorNode.InnerText;
                        ServerMessage = errorMessage;
                        rc = false;
                    }

                    XmlNode iServerErrorCodeNode = rootNode.SelectSingleNode(@"ServerErrorCode");
                    if (iServerErrorCodeNode != null)
                    {
                        try
                        {
                            // Any integer is cast, even one with no named enum member; non-numeric
                            // text keeps the old code but rc still becomes false.
                            LastError = (EServerErrorCode) int.Parse(iServerErrorCodeNode.InnerText);
                        }
                        catch
                        {
                        }
                        rc = false;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Fields assigned before the failure keep their new values.
            rc = false;
            errorMessage = ex.Message;
        }

        return rc;
    }

    private static string GetAttribute(XmlNode node, string name, string defaultValue)
    {
        // Returns the default when the node has no attribute collection or lacks the named
        // attribute.
        if (node.Attributes == null)
            return defaultValue;

        XmlAttribute attribute = node.Attributes[name];
        return attribute != null ? attribute.Value : defaultValue;
    }
}
