using System;
using System.Xml.Linq;
using QlmLicenseLib;

static partial class LicenseExtensions
{
public static string ActivateLicense(this QlmLicense e
    , string ProductCode
    , string Issuer
    , string SessionPassword
    , int Timeout
    , ref string Response)
{
        var r = LicenseServiceClient.Query(e, ProductCode, StringTable.ouz(47687)
            , (StringTable.ouz(47702), Issuer)
            , (StringTable.ouz(47711), SessionPassword)
            , (StringTable.ouz(47716), Timeout));
        // r is both an input and an output here, so the caller gets whatever Swap leaves in r, not
        // necessarily the raw service reply. Response receives the other part.
        ReferenceSwapper.Swap(r, ref Response, ref r);
        return r; 
}
public static string RegisterLicense(this QlmLicense e
    , string ProductCode
    , string Issuer
    , string SessionPassword
    , int Timeout, string Product
    , string SubscriberEmail
    , ref string LicenseKeys)
{
        var r = LicenseServiceClient.Query(e, ProductCode, StringTable.ouz(47631)
            , (StringTable.ouz(47654), Issuer)
            , (StringTable.ouz(47840), SessionPassword)
            , (StringTable.ouz(47849), Timeout)
            , (StringTable.ouz(47858), Product)
            , (StringTable.ouz(47751), SubscriberEmail));
        // As in ActivateLicense, r is reassigned by Swap. The returned string and LicenseKeys both
        // come from that split.
        ReferenceSwapper.Swap(r, ref LicenseKeys, ref r);
        return r; 
}
public static string FetchLicenseInfo(this QlmLicense e
    , string ProductCode
    , string Issuer
    , string SessionPassword
    , ref string Info)
{
        byte[] data;
        var r = LicenseServiceClient.Query(e, ProductCode, StringTable.ouz(47765)
            , (StringTable.ouz(47784), Issuer)
            , (StringTable.ouz(47793), SessionPassword));
        // Info changes only when TryGetBytes succeeds and yields data. The null check keeps Decoder.EncodeBase32
        // from receiving null.
        if (TryGetBytes(r, StringTable.ouz(47798), out data, out r) && data != null)
            Info = Base32TextEncoder.EncodeBase32(data);
        return r;
}
public static string DeactivateLicense(
	this QlmLicense e,
	string ProductCode,
	string Issuer,
	string SessionPassword,
	int Timeout,
	out byte[] Value
	) {
        string result = LicenseServiceClient.Query(e,
			ProductCode, StringTable.ouz(47432),
			(StringTable.ouz(47457), Issuer),
			(StringTable.ouz(47462), SessionPassword),
			(StringTable.ouz(47471), Timeout)
		);
		// Value is an out parameter, so ReadLicenseBytes assigns it on every path, even when result carries no
		// payload.
		LicenseBytesReader.ReadLicenseBytes(result, out Value, out result);
		return result;
}
public static string ReleaseLicense(
	this QlmLicense e,
	string ProductCode,
	string Issuer,
	string SessionPassword,
	int Timeout,
	out byte[] Value
	) {
        string result = LicenseServiceClient.Query(e,
			ProductCode, StringTable.ouz(47480),
			(StringTable.ouz(47374), Issuer),
			(StringTable.ouz(47383), SessionPassword),
			(StringTable.ouz(47388), Timeout)
		);
		LicenseBytesReader.ReadLicenseBytes(result, out Value, out result);
		return result;
}
public static string QueryLicenseStatus(this QlmLicense e
    , string ProductCode
    , string Key
    , ref string Status)
{
        var r = LicenseServiceClient.Query(e, ProductCode, StringTable.ouz(47401)
            , (StringTable.ouz(47416), Key));
        // Status and the returned string both come from Swap's split of the reply.
        ReferenceSwapper.Swap(r, ref Status, ref r);
        return r;
}
public static string QueryLicenseInfo(this QlmLicense e
    , string ProductCode
    , string Key
    , ref string Info)
{
        var r = LicenseServiceClient.Query(e, ProductCode, StringTable.ouz(47561)
            , (StringTable.ouz(47581), Key));
        ReferenceSwapper.Swap(r, ref Info, ref r);
        return r;
}
public static string GetSystemInfo(this QlmLicense e
    , string ProductCode)
{
        // This request sends only the product code and the request name, with no extra fields.
        return LicenseServiceClient.Query(e, ProductCode, StringTable.ouz(47594));
}
public static bool TryParseLicenseData(string Xml
    , out string Key
    , out string Name
    , out DateTime StartDate
    , out DateTime EndDate
    , out string Details)
{
        // Name and Details start empty, so they are empty rather than unassigned when the XML has
        // no root or lacks those elements.
        Name = string.Empty;
        Details = string.Empty;
        // The return value depends only on this call. Finding or missing the name and details
        // elements below never changes it.
        bool result = LicenseDateRangeReader.GetDateRange(Xml, out Key, out StartDate, out EndDate);
        XElement root = LicenseXmlLoader.Load(Xml);
        if (root != null)
        {
            // Each lookup passes two candidate element names. The field is filled only when one of
            // them is found.
            XElement nameElement = ElementFinder.Find(root, new string[] { StringTable.ouz(47608), StringTable.ouz(47497) });
            if (nameElement != null)
                Name = XmlValueReader3.Read(nameElement);
            XElement detailsElement = ElementFinder.Find(root, new string[] { StringTable.ouz(47510), StringTable.ouz(47519) });
            if (detailsElement != null)
                Details = XmlValueReader3.Read(detailsElement);
        }
        return result;
}
public static string LoadLicenseState(this QlmLicense e
    , string ProductCode
    , ref string Key
    , ref string Name
    , ref DateTime StartDate
    , ref DateTime EndDate)
{
        string key, name;
        DateTime startDate, endDate;
        var r = LicenseServiceClient.Query(e, ProductCode, StringTable.ouz(47524));
        // The caller's ref values are overwritten only when LicenseDateRangePairReader.GetDateRangePair succeeds. On failure they keep
        // what the caller passed in, and the raw reply is still returned.
        if (LicenseDateRangePairReader.GetDateRangePair(r, out key, out name, out startDate, out endDate))
        {
            Key = key;
            Name = name;
            StartDate = startDate;
            EndDate = endDate;
        }
        return r;
}
public static string ParseLicenseFields(this QlmLicense e
    , string ProductCode
    , string Key
    , ref string Value1
    , ref string Value2
    , ref DateTime StartDate
    , ref DateTime EndDate
    , ref string Value3
    , ref string Value4
    , ref string Value5)
{
        var r = LicenseServiceClient.Query(e, ProductCode, StringTable.ouz(47179)
            , (StringTable.ouz(47194), Key));
        // If the reply is not loadable XML, root is null. All ref fields then stay as passed and
        // only the reply is returned.
        XElement root = LicenseXmlLoader.Load(r);
        if (root != null)
        {
            XElement element = ElementFinder.Find(root, new string[] { StringTable.ouz(47212), StringTable.ouz(47222) });
            if (element != null)
                Value1 = XmlValueReader3.Read(element);
            element = ElementFinder.Find(root, new string[] { StringTable.ouz(47104), StringTable.ouz(47121) });
            if (element != null)
                Value2 = XmlValueReader3.Read(element);
            // The dates are parsed into locals first, so a missing element or an unparsable date
            // leaves the caller's StartDate and EndDate unchanged.
            DateTime startDate, endDate;
            element = ElementFinder.Find(root, new string[] { StringTable.ouz(47134), StringTable.ouz(47156) });
            if (element != null && DateParser.TryParseDate(XmlValueReader3.Read(element), out startDate))
                StartDate = startDate;
            element = ElementFinder.Find(root, new string[] { StringTable.ouz(47306), StringTable.ouz(47333) });
            if (element != null && DateParser.TryParseDate(XmlValueReader3.Read(element), out endDate))
                EndDate = endDate;
            element = ElementFinder.Find(root, new string[] { StringTable.ouz(47356), StringTable.ouz(47247) });
            if (element != null)
                Value3 = XmlValueReader3.Read(element);
            element = ElementFinder.Find(root, new string[] { StringTable.ouz(47262), StringTable.ouz(47281) });
            if (element != null)
                Value4 = XmlValueReader3.Read(element);
            element = ElementFinder.Find(root, new string[] { StringTable.ouz(46912), StringTable.ouz(46932) });
            if (element != null)
                Value5 = XmlValueReader3.Read(element);
        }
        return r;
}
public static void RefreshLicenseToken(this QlmLicense e
    , string ProductCode
    , string Key
    , ref string Token)
{
        // Token is always replaced with the service reply, with no check, so an error reply ends
        // up in Token.
        Token = LicenseServiceClient.Query(e, ProductCode, StringTable.ouz(47047)
            , (StringTable.ouz(47062), Key));
}
public static string SignLicenseData(this QlmLicense e
    , string ProductCode
    , string Key
    , byte[] Data)
{
        return LicenseServiceClient.Query(e, ProductCode, StringTable.ouz(47080)
            , (StringTable.ouz(47094), Key)
            , (StringTable.ouz(47103), Data));
}
}
