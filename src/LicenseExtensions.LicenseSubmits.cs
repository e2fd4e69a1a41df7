/*
 * Reads license-related XML and sends named argument lists to a license service.
 * TryParseLicenseXml and TryLoadOrganizationInfo load the source with LicenseXmlLoader.Load. They
 * return false when that yields null and true otherwise. Each then looks up elements with
 * ElementFinder.Find, reads their values with XmlValueReader3.Read and parses numbers with
 * IntParser.TryParse, so a missing element or bad number leaves a default. The Submit methods are
 * QlmLicense extensions: each pairs its arguments with names from StringTable.ouz and passes them,
 * with an operation name, to LicenseServiceClient.Query, returning its string.
 */
using System;
using System.Xml.Linq;
using QlmLicenseLib;

internal static partial class LicenseExtensions
{
    /// <summary>
    /// Fills up to three integers and one string from the XML. The outputs are independent, so any
    /// subset may be found while the rest keep their defaults.
    /// </summary>
    public static bool TryParseLicenseXml(string source, out int first, out int second, out int third, out string text)
    {
        // Parsing goes into these locals, and an out parameter is copied from its local only when
        // TryParse reports success. An element holding "abc" therefore leaves its output at 0.
        int parsedFirst = 0, parsedSecond = 0, parsedThird = 0;
        // Every out parameter must be assigned before the early false return, so the caller always
        // sees 0 or empty rather than leftovers.
        first = 0;
        second = 0;
        third = 0;
        text = string.Empty;

        XElement root = LicenseXmlLoader.Load(source);
        // With no root the method returns false with all outputs still at their defaults.
        if (root == null)
            return false;

        // Each lookup searches from the root with its own name array. A missing element skips only
        // that one output.
        XElement element = ElementFinder.Find(root, new string[] { StringTable.ouz(10051), StringTable.ouz(9742) });
        if (element != null && IntParser.TryParse(XmlValueReader3.Read(element), ref parsedFirst))
            first = parsedFirst;

        element = ElementFinder.Find(root, new string[] { StringTable.ouz(9430), StringTable.ouz(9445), StringTable.ouz(8972) });
        if (element != null && IntParser.TryParse(XmlValueReader3.Read(element), ref parsedSecond))
            second = parsedSecond;

        element = ElementFinder.Find(root, new string[] { StringTable.ouz(8715), StringTable.ouz(8900), StringTable.ouz(8921) });
        if (element != null && IntParser.TryParse(XmlValueReader3.Read(element), ref parsedThird))
            third = parsedThird;

        // This value is taken as raw text with no parsing. It stays empty when the element is
        // absent.
        element = ElementFinder.Find(root, new string[] { StringTable.ouz(8482), StringTable.ouz(8641) });
        if (element != null)
            text = XmlValueReader3.Read(element);

        // True only means the source loaded. It does not mean any element was present, so callers
        // must check each output themselves.
        return true;
    }

    /// <summary>
    /// Builds an organization object from a nested element, plus one text value from the root. The
    /// organization stays null when that nested element is missing, even though the method still
    /// returns true.
    /// </summary>
    public static bool TryLoadOrganizationInfo(string source, out IQlmOrganizationInfo organization, out string text)
    {
        // These locals receive parsed ids, and a setter is called only when its parse succeeds.
        // Fields whose element is missing or malformed keep whatever
        // OrganizationInfoFactory.Create gave them.
        int firstNumber = 0, secondNumber = 0, thirdNumber = 0;
        organization = null;
        text = string.Empty;

        XElement root = LicenseXmlLoader.Load(source);
        if (root == null)
            return false;

        XElement organizationElement = ElementFinder.Find(root, new string[] { StringTable.ouz(8393), StringTable.ouz(8410) });
        if (organizationElement != null)
        {
            QlmOrganizationInfo info = OrganizationInfoFactory.Create();

            // Lookups here start from the organization element rather than the root, so they only
            // find children of that element.
            XElement element = ElementFinder.Find(organizationElement, new string[] { StringTable.ouz(16204), StringTable.ouz(16221) });
            if (element != null && IntParser.TryParse(XmlValueReader3.Read(element), ref firstNumber))
                IntegerFieldSetterA.SetOrganizationId(info, firstNumber);

            element = ElementFinder.Find(organizationElement, new string[] { StringTable.ouz(16234), StringTable.ouz(16114) });
            // String fields are passed through as read, with no check that they are empty.
            if (element != null)
                OrganizationNotesSetter.SetOrganizationNotes(info, XmlValueReader3.Read(element));

            element = ElementFinder.Find(organizationElement, new string[] { StringTable.ouz(15645), StringTable.ouz(15653) });
            if (element != null)
                OrganizationNameSetter.SetOrganizationName(info, XmlValueReader3.Read(element));

            element = ElementFinder.Find(organizationElement, new string[] { StringTable.ouz(15444), StringTable.ouz(15463) });
            if (element != null && IntParser.TryParse(XmlValueReader3.Read(element), ref secondNumber))
                IntegerFieldSetterB.SetPrimaryContactId(info, secondNumber);

            element = ElementFinder.Find(organizationElement, new string[] { StringTable.ouz(15371), StringTable.ouz(13526) });
            if (element != null && IntParser.TryParse(XmlValueReader3.Read(element), ref thirdNumber))
                IntegerFieldSetterC.SetSecondaryContactId(info, thirdNumber);

            element = ElementFinder.Find(organizationElement, new string[] { StringTable.ouz(13474), StringTable.ouz(13492) });
            if (element != null)
                OrganizationValueSetter.SetDomains(info, XmlValueReader3.Read(element));

            element = ElementFinder.Find(organizationElement, new string[] { StringTable.ouz(13157), StringTable.ouz(52890) });
            if (element != null)
                OrganizationTextSetter.SetUserGroupId(info, XmlValueReader3.Read(element));

            // The out value is assigned only after every field is applied, so the caller gets
            // either null or the fully filled object.
            organization = info;
        }

        // This search starts from the root and is independent of the organization branch. Text is
        // therefore read even when no organization element exists.
        XElement textElement = ElementFinder.Find(root, new string[] { StringTable.ouz(52902), StringTable.ouz(51511) });
        if (textElement != null)
            text = XmlValueReader3.Read(textElement);

        return true;
    }

    /// <summary>
    /// Delegates entirely to LicenseFileReader3.GetBytes. Data and message are reset first so they
    /// hold null and empty unless GetBytes fills them through its ref parameters.
    /// </summary>
    public static bool TryReadLicenseBytes(string source, out byte[] data, out string message)
    {
        data = null;
        message = string.Empty;
        return LicenseFileReader3.GetBytes(source, StringTable.ouz(50900), ref data, ref message);
    }

    /// <summary>
    /// Each argument is paired with its name in a fixed order, and the array goes to
    /// LicenseServiceClient.Query with an operation name. The result of Query is returned
    /// unchanged.
    /// </summary>
    public static string SubmitLicenseRequest(this QlmLicense license, string serviceUrl, string text, int number1, int number2, int number3, int[] numbers, int number4, bool flag, string text1, string text2, string text3, string text4)
    {
        return LicenseServiceClient.Query(license, serviceUrl, StringTable.ouz(50876), new (string, object)[]
        {
            (StringTable.ouz(50517), text),
            (StringTable.ouz(50528), number1),
            (StringTable.ouz(50538), number2),
            (StringTable.ouz(50559), number3),
            (StringTable.ouz(50480), numbers ?? new int[0]),
            (StringTable.ouz(50491), number4),
            (StringTable.ouz(50626), flag),
            (StringTable.ouz(50652), text1),
            (StringTable.ouz(50665), text2),
            (StringTable.ouz(50670), text3),
            (StringTable.ouz(57273), text4),
        });
    }

    /// <summary>
    /// Sends the same kinds of fields as SubmitLicenseRequest, plus a date and a further integer.
    /// It uses its own operation name and its own argument names.
    /// </summary>
    public static string SubmitLicenseRequestWithDates(this QlmLicense license, string serviceUrl, string text, int number1, int number2, int number3, int[] numbers, int number4, bool flag, string text1, string text2, string text3, string text4, DateTime date, int number5)
    {
        return LicenseServiceClient.Query(license, serviceUrl, StringTable.ouz(56885), new (string, object)[]
        {
            (StringTable.ouz(57047), text),
            (StringTable.ouz(57052), number1),
            (StringTable.ouz(57062), number2),
            (StringTable.ouz(56975), number3),
            (StringTable.ouz(56986), numbers ?? new int[0]),
            (StringTable.ouz(54897), number4),
            (StringTable.ouz(54904), flag),
            (StringTable.ouz(54830), text1),
            (StringTable.ouz(54843), text2),
            (StringTable.ouz(54976), text3),
            (StringTable.ouz(54996), text4),
            (StringTable.ouz(54932), date),
            (StringTable.ouz(54945), number5),
        });
    }

    /// <summary>
    /// Takes a single string value where the two methods above take an int array. That string is
    /// sent as given, including null, with no substitution.
    /// </summary>
    public static string SubmitLicenseQuery(this QlmLicense license, string serviceUrl, string text, int number1, int number2, int number3, string value, int number4, bool flag, string text1, string text2, string text3, string text4, DateTime date, int number5)
    {
        return LicenseServiceClient.Query(license, serviceUrl, StringTable.ouz(54958), new (string, object)[]
        {
            (StringTable.ouz(54654), text),
            (StringTable.ouz(60693), number1),
            (StringTable.ouz(60732), number2),
            (StringTable.ouz(60811), number3),
            (StringTable.ouz(60861), value),
            (StringTable.ouz(60494), number4),
            (StringTable.ouz(60543), flag),
            (StringTable.ouz(60441), text1),
            (StringTable.ouz(60450), text2),
            (StringTable.ouz(60459), text3),
            (StringTable.ouz(60657), text4),
            (StringTable.ouz(60359), date),
            (StringTable.ouz(60368), number5),
        });
    }

    /// <summary>
    /// Extends the SubmitLicenseQuery shape with two more integers before the flag and two trailing
    /// booleans. It has its own operation name.
    /// </summary>
    public static string SubmitLicenseUpdate(this QlmLicense license, string serviceUrl, string text, int number1, int number2, int number3, string value, int number4, int number5, int number6, bool flag, string text1, string text2, string text3, string text4, DateTime date, int number7, bool flag2, bool flag3)
    {
        return LicenseServiceClient.Query(license, serviceUrl, StringTable.ouz(59912), new (string, object)[]
        {
            (StringTable.ouz(59952), text),
            (StringTable.ouz(60105), number1),
            (StringTable.ouz(60115), number2),
            (StringTable.ouz(60126), number3),
            (StringTable.ouz(60141), value),
            (StringTable.ouz(60148), number4),
            (StringTable.ouz(60041), number5),
            (StringTable.ouz(60048), number6),
            (StringTable.ouz(60067), flag),
            (StringTable.ouz(60093), text1),
            (StringTable.ouz(59718), text2),
            (StringTable.ouz(59728), text3),
            (StringTable.ouz(59738), text4),
            (StringTable.ouz(59750), date),
            (StringTable.ouz(58685), number7),
            (StringTable.ouz(58826), flag2),
            (StringTable.ouz(58871), flag3),
        });
    }

    /// <summary>
    /// Takes the same arguments as SubmitLicenseUpdate plus one trailing integer. The names and
    /// operation name are separate, so changing one method's names does not affect the other.
    /// </summary>
    public static string SubmitLicenseCheck(this QlmLicense license, string serviceUrl, string text, int number1, int number2, int number3, string value, int number4, int number5, int number6, bool flag, string text1, string text2, string text3, string text4, DateTime date, int number7, bool flag2, bool flag3, int number8)
    {
        return LicenseServiceClient.Query(license, serviceUrl, StringTable.ouz(58476), new (string, object)[]
        {
            (StringTable.ouz(58387), text),
            (StringTable.ouz(58421), number1),
            (StringTable.ouz(58431), number2),
            (StringTable.ouz(58497), number3),
            (StringTable.ouz(58544), value),
            (StringTable.ouz(58231), number4),
            (StringTable.ouz(58158), number5),
            (StringTable.ouz(58169), number6),
            (StringTable.ouz(58312), flag),
            (StringTable.ouz(58338), text1),
            (StringTable.ouz(58351), text2),
            (StringTable.ouz(58356), text3),
            (StringTable.ouz(58366), text4),
            (StringTable.ouz(58261), date),
            (StringTable.ouz(57932), number7),
            (StringTable.ouz(57949), flag2),
            (StringTable.ouz(57961), flag3),
            (StringTable.ouz(57880), number8),
        });
    }

    /// <summary>
    /// Sends the whole QlmArguments object as one named value alongside the text. How it is encoded
    /// is up to LicenseServiceClient.Query.
    /// </summary>
    public static string SubmitLicenseArguments(this QlmLicense license, string serviceUrl, string text, QlmArguments arguments)
    {
        return LicenseServiceClient.Query(license, serviceUrl, StringTable.ouz(57895), new (string, object)[]
        {
            (StringTable.ouz(57724), text),
            (StringTable.ouz(57468), arguments),
        });
    }

    /// <summary>
    /// The widest argument list in the file, mixing integers, flags, strings, an int array and a
    /// date. Order here only pairs each value with its name.
    /// </summary>
    public static string SubmitLicenseExtended(this QlmLicense license, string serviceUrl, string text, int number1, int number2, int number3, int number4, int number5, int number6, bool flag1, bool flag2, bool flag3, string text1, int[] numbers, string text2, string text3, DateTime date, int number7, string text4, int number8, string text5, int number9)
    {
        return LicenseServiceClient.Query(license, serviceUrl, StringTable.ouz(57374), new (string, object)[]
        {
            (StringTable.ouz(57396), text),
            (StringTable.ouz(57405), number1),
            (StringTable.ouz(57594), number2),
            (StringTable.ouz(57482), number3),
            (StringTable.ouz(57523), number4),
            (StringTable.ouz(65344), number5),
            (StringTable.ouz(65355), number6),
            (StringTable.ouz(65370), flag1),
            (StringTable.ouz(65390), flag2),
            (StringTable.ouz(65281), flag3),
            (StringTable.ouz(65486), text1),
            (StringTable.ouz(65499), numbers ?? new int[0]),
            (StringTable.ouz(65506), text2),
            (StringTable.ouz(65516), text3),
            (StringTable.ouz(65528), date),
            (StringTable.ouz(65413), number7),
            (StringTable.ouz(65426), text4),
            (StringTable.ouz(65434), number8),
            (StringTable.ouz(65446), text5),
            (StringTable.ouz(65454), number9),
        });
    }
}
