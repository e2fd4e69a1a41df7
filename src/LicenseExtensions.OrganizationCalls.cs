/*
 * Wraps license service calls as extension methods on QlmLicense. Each wrapper passes
 * LicenseServiceClient.Query a fixed operation name from StringTable and its arguments as
 * name/value pairs; some calls pass no arguments. ParseOrganizationInfo builds organization info
 * from an XML file. It finds an organization element under one of three names, then reads each
 * field from a child element through ReadOrganizationElementValue. Each field is tried under two
 * names, with a default when neither is present. The wrappers share no state and need no call
 * order.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using QlmLicenseLib;

internal static partial class LicenseExtensions
{
	/// <summary>
	/// Sends orgInfo as the only named argument and returns Query's reply string unchanged.
	/// </summary>
	public static string PostOrganizationInfo(this QlmLicense license, string url, QlmOrganizationInfo orgInfo)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(42988),
			new (string, object)[] { (StringTable.ouz(43004), orgInfo) });
	}

	public static string PutOrganizationInfo(this QlmLicense license, string url, QlmOrganizationInfo orgInfo)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(42895),
			new (string, object)[] { (StringTable.ouz(42912), orgInfo) });
	}

	public static string RegisterOrganizationInfo(this QlmLicense license, string url, QlmOrganizationInfo orgInfo)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(42561),
			new (string, object)[] { (StringTable.ouz(42578), orgInfo) });
	}

	/// <summary>
	/// id is passed boxed as an int, not turned into text here, so how it is formatted is left to
	/// Query.
	/// </summary>
	public static string RequestByIdAndName(this QlmLicense license, string url, int id, string name)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(42597),
			new (string, object)[]
			{
				(StringTable.ouz(42613), id),
				(StringTable.ouz(42498), name)
			});
	}

	/// <summary>
	/// Reads the QLM Organization info from the xml specified in the path argument.  If the argument is empty
	/// or is not in an expected format, null is returned.
	/// </summary>
	/// <param name="path">Specifies the target xml.</param>
	/// <returns>Returns the parsed organization information.</returns>
	public static IQlmOrganizationInfo ParseOrganizationInfo(string path)
	{
		if (StringChecker.IsNullOrEmpty(path))
			return null;

		// Any exception thrown while loading or reading the document is caught below and becomes
		// null, so callers get one failure signal whatever went wrong.
		try
		{
			var doc = XmlLoader2.Load(path);
			var root = RootElementFinder.GetRoot(doc);
			EmptyStringChecker.AreEqual(root != null ? AttributeValueReader.Read(AttributeFinder.GetFirstAttribute(root)) : null, StringTable.ouz(42516));

			// Each lookup searches all descendants and takes the first match in document order.
			// The three names are tried in turn, and the method returns null only if none of them
			// is present.
			var orgInfo = Enumerable.FirstOrDefault(ElementQuery.Descendants(doc, XNameFactory.Get(StringTable.ouz(42528))));
			if (orgInfo == null)
			{
				orgInfo = Enumerable.FirstOrDefault(ElementQuery.Descendants(doc, XNameFactory.Get(StringTable.ouz(42547))));
				if (orgInfo == null)
					orgInfo = Enumerable.FirstOrDefault(ElementQuery.Descendants(doc, XNameFactory.Get(StringTable.ouz(42690))));
			}
			if (orgInfo == null)
				return null;

			// Every setter below is called, with a default value when the child element is
			// missing.
			var odg = OrganizationInfoFactory.Create();

			// For integer fields the ternary stores 0 whenever TryParse reports failure, whatever
			// it left in id. A missing element under both names therefore leads to TryParse being
			// given null.
			int id = 0;
			var val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42710));
			if (val == null)
				val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42727));
			IntegerFieldSetterA.SetOrganizationId(odg, IntParser.TryParse(val, ref id) ? id : 0);

			val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42746));
			// String fields fall back to String.Empty, so an element that is missing under both
			// names still sets an empty value, never null.
			if (val == null)
			{
				val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42651));
				if (val == null)
					val = String.Empty;
			}
			OrganizationNotesSetter.SetOrganizationNotes(odg, val);

			val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42666));
			if (val == null)
			{
				val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42684));
				if (val == null)
					val = String.Empty;
			}
			OrganizationValueSetter.SetDomains(odg, val);

			int code = 0;
			val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42318));
			if (val == null)
				val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42337));
			IntegerFieldSetterB.SetPrimaryContactId(odg, IntParser.TryParse(val, ref code) ? code : 0);

			int line = 0;
			val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42352));
			if (val == null)
				val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42245));
			IntegerFieldSetterC.SetSecondaryContactId(odg, IntParser.TryParse(val, ref line) ? line : 0);

			val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42262));
			if (val == null)
			{
				val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42274));
				if (val == null)
					val = String.Empty;
			}
			OrganizationTextSetter.SetUserGroupId(odg, val);

			val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42286));
			if (val == null)
			{
				val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42294));
				if (val == null)
					val = String.Empty;
			}
			OrganizationNameSetter.SetOrganizationName(odg, val);

			val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42302));
			if (val == null)
				val = ReadOrganizationElementValue(orgInfo, StringTable.ouz(42470));
			// The flag is true only when parsing succeeds and the parsed value is true.
			// Unparseable text gives false, so the result stays false in that case.
			bool tri = false;
			BooleanFieldSetter.SetAllowOrganizationUsersToAcquireLicenses(odg, BoolValueReader.TryParse(val, ref tri) && tri);
			return odg;
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Returns null rather than an empty string when no child is found. This lets callers tell a
	/// missing element from an empty one and try the alternate name.
	/// </summary>
	private static string ReadOrganizationElementValue(XElement parent, string name)
	{
		var element = ChildElementFinder.Element(parent, XNameFactory.Get(name));
		return element == null ? null : ElementValueReader.Read(element);
	}

	public static string FetchValue(this QlmLicense license, string url)
	{
		// Passes an empty argument array rather than null for an operation that takes no
		// parameters.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(42090), Array.Empty<(string, object)>());
	}

	public static string FetchAlternateValue(this QlmLicense license, string url)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(42097), Array.Empty<(string, object)>());
	}

	public static string SendSingleValue(this QlmLicense license, string url, string value)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(42105),
			new (string, object)[] { (StringTable.ouz(41994), value) });
	}

	/// <summary>
	/// expDate is sent as a request argument. It is then passed by ref to ReadLicenseDate together
	/// with message and xml, so all three may be replaced from the reply before xml is returned.
	/// </summary>
	public static string RequestWithTimestamp(this QlmLicense license, string url, string productCode, ref DateTime expDate, ref string message)
	{
		var xml = LicenseServiceClient.Query(license, url, StringTable.ouz(42005),
			new (string, object)[]
			{
				(StringTable.ouz(42020), productCode),
				(StringTable.ouz(42031), expDate)
			});

		LicenseFieldFiller.ReadLicenseDate(xml, StringTable.ouz(42177), ref expDate, ref message, ref xml);
		return xml;
	}

	/// <summary>
	/// Arguments go in the order product code, feature, expiry date, then flag, each under its own
	/// table name.
	/// </summary>
	public static string SubmitWithFlag(this QlmLicense license, string url, string productCode, string feature, DateTime expDate, bool flag)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(42195),
			new (string, object)[]
			{
				(StringTable.ouz(42213), productCode),
				(StringTable.ouz(42220), feature),
				(StringTable.ouz(42232), expDate),
				(StringTable.ouz(42121), flag)
			});
	}

	/// <summary>
	/// The three integers are sent as separate named arguments, boxed as ints.
	/// </summary>
	public static string SubmitCounts(this QlmLicense license, string url, string productCode, int first, int second, int third)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(42131),
			new (string, object)[]
			{
				(StringTable.ouz(42169), productCode),
				(StringTable.ouz(41806), first),
				(StringTable.ouz(41816), second),
				(StringTable.ouz(41831), third)
			});
	}

	/// <summary>
	/// Follows the same send-then-read pattern as RequestWithTimestamp, but uses its own operation
	/// and field names.
	/// </summary>
	public static string RetrieveWithTimestamp(this QlmLicense license, string url, string productCode, ref DateTime expDate, ref string message)
	{
		var xml = LicenseServiceClient.Query(license, url, StringTable.ouz(41734),
			new (string, object)[]
			{
				(StringTable.ouz(41755), productCode),
				(StringTable.ouz(41762), expDate)
			});

		LicenseFieldFiller.ReadLicenseDate(xml, StringTable.ouz(41842), ref expDate, ref message, ref xml);
		return xml;
	}
}
