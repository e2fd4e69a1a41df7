/*
 * Turns a license XML string into a product info record, and wraps calls to the license service
 * for a given license and product. ParseProductInfo loads the XML and finds the product element.
 * It reads each field through ReadProductItem or ReadProductItemInt and hands the value to a
 * matching writer. The Query methods each send a method name taken from the string table plus
 * named arguments to LicenseServiceClient.Query. Some of them also pass the result and a
 * caller-held cache to a helper before returning it. TryReadLicense and TryParseLicense clear
 * their outs and then delegate to CompareResultChecker.
 */
using System;
using System.Xml.Linq;

using QlmLicenseLib;

internal static partial class LicenseExtensions
{
    public static IQlmProductInfo ParseProductInfo(string licenseXml)
    {
        // Empty input yields null instead of an exception, so callers must treat null as "no
        // product info".
        if (StringChecker.IsEmpty(licenseXml))
            return null;

        // Any exception from loading, lookup or the writers is swallowed by the catch below, so
        // malformed XML also produces null.
        try
        {
            XElement pLic1 = LicenseXmlLoader.Load(licenseXml);
            if (pLic1 == null)
                return null;

            // The product element is reached through a path of three names taken from the string
            // table. If that path is missing, the result is null rather than an empty record.
            XElement pProd = ElementFinder.Find(pLic1, new[] { StringTable.Get(41184), StringTable.Get(41201), StringTable.Get(41213) });
            if (pProd == null)
                return null;

            // create the output object and specify core fields

            ProductInfo product = LicenseRecordFactory2.Create();

            // Integer fields fall back to 0 through ReadProductItemInt. String fields fall back to
            // string.Empty through ??, so these writers never receive a null string from here.
            RecordIdWriter.Write(product, ReadProductItemInt(pProd, 41097, 41107));
            RecordNameWriter.Write(product, ReadProductItem(pProd, 41117, 41139) ?? string.Empty);
            RecordCodeWriter.Write(product, ReadProductItemInt(pProd, 48920, 48935));
            RecordVersionWriter.Write(product, ReadProductItemInt(pProd, 48946, 49089));
            RecordDetailWriter.Write(product, ReadProductItem(pProd, 49100, 49111) ?? string.Empty);
            RecordOwnerWriter.Write(product, ReadProductItem(pProd, 49118, 49132) ?? string.Empty);
            RecordEmailWriter.Write(product, ReadProductItem(pProd, 49146, 49046) ?? string.Empty);
            RecordLimitWriter.Write(product, ReadProductItem(pProd, 48725, 48742) ?? string.Empty);
            RecordStampWriter.Write(product, ReadProductItem(pProd, 48763, 48647) ?? string.Empty);

            // The issue date is optional. It is written only when its element exists and
            // DateParser accepts the value, and otherwise the record keeps whatever Create gave
            // it.
            XElement pDate = ElementFinder.Find(pProd, new[] { StringTable.Get(48659), StringTable.Get(48671) });
            DateTime issued = default;
            if (pDate != null && DateParser.TryParse(XmlValueReader3.Read(pDate), ref issued))
                RecordStore.Write(product, issued);

            return product;
        }

        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Looks up a child by a two-name path built from the two table ids. It returns null when the
    /// element is absent, which keeps "absent" apart from an empty value.
    /// </summary>
    private static string ReadProductItem(XElement pProd, int nameId, int itemId)
    {
        XElement pItem = ElementFinder.Find(pProd, new[] { StringTable.Get(nameId), StringTable.Get(itemId) });

        return pItem == null
            ? null
            : ElementValueReader.Read(pItem);
    }

    /// <summary>
    /// Returns the parsed value only when IntParser.TryParse reports success, and 0 otherwise. So a
    /// value like "abc" reads the same as a stored 0.
    /// </summary>
    private static int ReadProductItemInt(XElement pProd, int nameId, int itemId)
    {
        int value = 0;

        return IntParser.TryParse(ReadProductItem(pProd, nameId, itemId), ref value)
            ? value
            : 0;
    }

    /// <summary>
    /// Sends one named argument. The result and the cache then go through ReferenceStringSetter.Set
    /// with result passed by ref, so the returned string is whatever result holds after that call.
    /// </summary>
    public static string QueryActivation(this QlmLicense pLic, string prodID, string argument, ref string cache)
    {
        string result = LicenseServiceClient.Query(pLic, prodID, StringTable.Get(48613)
            , new[] { (StringTable.Get(48632), (object)argument) });

        ReferenceStringSetter.Set(result, ref cache, ref result);

        return result;
    }

    /// <summary>
    /// A single named argument, with the service reply returned as is and no cache involved.
    /// </summary>
    public static string QueryLicenseStatus(this QlmLicense pLic, string prodID, string argument)
    {
        return LicenseServiceClient.Query(pLic, prodID, StringTable.Get(48519)
            , new[] { (StringTable.Get(48531), (object)argument) });
    }

    public static bool TryReadLicense(string licenseXml, out string first, out string second)
    {
        // Both outs are set to null first, so they have a defined value whatever Check does with
        // them.
        first = null;
        second = null;

        return CompareResultChecker.Check(licenseXml, StringTable.Get(48534), ref first, ref second);
    }

    public static string QueryProductKey(this QlmLicense pLic, string prodID, string argument)
    {
        return LicenseServiceClient.Query(pLic, prodID, StringTable.Get(48540)
            , new[] { (StringTable.Get(48566), (object)argument) });
    }

    /// <summary>
    /// Same shape as TryReadLicense, but it checks against a different string table entry.
    /// </summary>
    public static bool TryParseLicense(string licenseXml, out string first, out string second)
    {
        first = null;
        second = null;

        return CompareResultChecker.Check(licenseXml, StringTable.Get(48575), ref first, ref second);
    }

    public static string QueryCustomerName(this QlmLicense pLic, string prodID, string argument)
    {
        return LicenseServiceClient.Query(pLic, prodID, StringTable.Get(48197)
            , new[] { (StringTable.Get(48224), (object)argument) });
    }

    public static string QueryExpiryDate(this QlmLicense pLic, string prodID, string argument)
    {
        return LicenseServiceClient.Query(pLic, prodID, StringTable.Get(48234)
            , new[] { (StringTable.Get(48136), (object)argument) });
    }

    public static string QueryMachineId(this QlmLicense pLic, string prodID, string argument)
    {
        return LicenseServiceClient.Query(pLic, prodID, StringTable.Get(48149)
            , new[] { (StringTable.Get(48169), (object)argument) });
    }

    /// <summary>
    /// Same pattern as QueryActivation, except the result and the cache go through
    /// ReferenceSwapper.Swap.
    /// </summary>
    public static string QueryUpgradePath(this QlmLicense pLic, string prodID, string argument, ref string cache)
    {
        string result = LicenseServiceClient.Query(pLic, prodID, StringTable.Get(48181)
            , new[] { (StringTable.Get(48334), (object)argument) });

        ReferenceSwapper.Swap(result, ref cache, ref result);

        return result;
    }

    public static string QueryLicenseType(this QlmLicense pLic, string prodID, string argument)
    {
        return LicenseServiceClient.Query(pLic, prodID, StringTable.Get(48365)
            , new[] { (StringTable.Get(48278), (object)argument) });
    }

    public static string QueryLicenseDetails(this QlmLicense pLic, string prodID
        , string first, string second, string third, ref string cache)
    {
        // Three named arguments are sent in the order first, second, third, each paired with its
        // own table name.
        string result = LicenseServiceClient.Query(pLic, prodID, StringTable.Get(48309)
            , new[] { (StringTable.Get(47965), first), (StringTable.Get(47975), second), (StringTable.Get(47988), (object)third) });

        ReferenceSwapper.Swap(result, ref cache, ref result);

        return result;
    }

    public static string QueryLicenseNote(this QlmLicense pLic, string prodID
        , string first, string second, ref string cache)
    {
        // Two named arguments, after which the cache is handled the same way as in
        // QueryLicenseDetails.
        string result = LicenseServiceClient.Query(pLic, prodID, StringTable.Get(47921)
            , new[] { (StringTable.Get(48068), first), (StringTable.Get(48052), (object)second) });

        ReferenceSwapper.Swap(result, ref cache, ref result);

        return result;
    }
}
