internal static partial class LicenseExtensions
{

	/// <summary>
	/// Makes a single call to LicenseServiceClient.Query. The license and url go through unchanged,
	/// with a call name taken from StringTable and two named arguments. Whatever string Query
	/// returns is handed back with no checking or parsing here.
	/// </summary>
	public static string QueryByDate(this global::QlmLicenseLib.QlmLicense license, string url, string value, System.DateTime date)
	{
		// The DateTime is passed boxed as object, and its conversion to text is left to Query.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(83737), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(83758), value),
			new System.ValueTuple<string, object>(StringTable.ouz(83775), date)
		});
	}

	/// <summary>
	/// Passes five strings to Query as five name/value pairs in parameter order. Nothing is
	/// validated here, so null or empty values reach Query as they are.
	/// </summary>
	public static string QueryWithDetails(this global::QlmLicenseLib.QlmLicense license, string url, string value1, string value2, string value3, string value4, string value5)
	{
		// Each pair name is read from StringTable by index. Renaming a parameter here therefore
		// does not change what Query is given; only the index passed to StringTable.ouz does.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(83915), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(83933), value1),
			new System.ValueTuple<string, object>(StringTable.ouz(83946), value2),
			new System.ValueTuple<string, object>(StringTable.ouz(83958), value3),
			new System.ValueTuple<string, object>(StringTable.ouz(83843), value4),
			new System.ValueTuple<string, object>(StringTable.ouz(83854), value5)
		});
	}

	/// <summary>
	/// Has the same five-string shape as QueryWithDetails plus a bool. It uses a different call
	/// name and different pair names from StringTable, so the two methods cannot be swapped for
	/// each other.
	/// </summary>
	public static string QueryWithFlag(this global::QlmLicenseLib.QlmLicense license, string url, string value1, string value2, string value3, string value4, string value5, bool flag)
	{
		// flag is boxed to object like the other values, and Query decides how it is written.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(83867), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(83887), value1),
			new System.ValueTuple<string, object>(StringTable.ouz(83900), value2),
			new System.ValueTuple<string, object>(StringTable.ouz(83528), value3),
			new System.ValueTuple<string, object>(StringTable.ouz(83541), value4),
			new System.ValueTuple<string, object>(StringTable.ouz(83552), value5),
			new System.ValueTuple<string, object>(StringTable.ouz(83565), flag)
		});
	}

	/// <summary>
	/// The enum is boxed as object. How it is written, by name or by number, depends on Query.
	/// </summary>
	public static string QueryWithComputerType(this global::QlmLicenseLib.QlmLicense license, string url, string value1, string value2, string value3, string value4, string value5, bool flag, global::QlmLicenseLib.EComputerType computerType)
	{
		// Builds seven pairs in parameter order, with computerType last.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(83576), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(83471), value1),
			new System.ValueTuple<string, object>(StringTable.ouz(83484), value2),
			new System.ValueTuple<string, object>(StringTable.ouz(83496), value3),
			new System.ValueTuple<string, object>(StringTable.ouz(83509), value4),
			new System.ValueTuple<string, object>(StringTable.ouz(83648), value5),
			new System.ValueTuple<string, object>(StringTable.ouz(83661), flag),
			new System.ValueTuple<string, object>(StringTable.ouz(83672), computerType)
		});
	}

	/// <summary>
	/// Extends the QueryWithFlag shape with an int id and a string note, giving eight pairs in all.
	/// </summary>
	public static string QueryWithIdAndNote(this global::QlmLicenseLib.QlmLicense license, string url, string value1, string value2, string value3, string value4, string value5, bool flag, int id, string note)
	{
		// id is boxed as an int. note may be null, and it is passed on unchanged like every other
		// value here.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(83687), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(83706), value1),
			new System.ValueTuple<string, object>(StringTable.ouz(83595), value2),
			new System.ValueTuple<string, object>(StringTable.ouz(83607), value3),
			new System.ValueTuple<string, object>(StringTable.ouz(83616), value4),
			new System.ValueTuple<string, object>(StringTable.ouz(83631), value5),
			new System.ValueTuple<string, object>(StringTable.ouz(83640), flag),
			new System.ValueTuple<string, object>(StringTable.ouz(83271), id),
			new System.ValueTuple<string, object>(StringTable.ouz(83282), note)
		});
	}

	/// <summary>
	/// The two ints are boxed as object, so Query receives them as numbers rather than preformatted
	/// text.
	/// </summary>
	public static string QueryWithCount(this global::QlmLicenseLib.QlmLicense license, string url, int number1, int number2, string value1, string value2)
	{
		// Unlike the other methods in this class, the two numbers come first in the array, before
		// the two strings.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(83303), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(83323), number1),
			new System.ValueTuple<string, object>(StringTable.ouz(83206), number2),
			new System.ValueTuple<string, object>(StringTable.ouz(83225), value1),
			new System.ValueTuple<string, object>(StringTable.ouz(83230), value2)
		});
	}

	/// <summary>
	/// Builds an ILicenseInfo from an XML element by looking up four fields and copying each one it
	/// finds through its own setter. Absent fields keep whatever LicenseInfoFactory.Create gave
	/// them.
	/// </summary>
	private static global::QlmLicenseLib.ILicenseInfo ParseLicenseInfo(global::System.Xml.Linq.XElement element)
	{
		// A null element gives null rather than an empty object, so callers must check the result
		// before using it.
		if (element == null)
		{
			return null;
		}

		// Create's result must be a concrete LicenseInfo; any other ILicenseInfo implementation
		// would make this cast throw InvalidCastException.
		global::QlmLicenseLib.LicenseInfo info = (global::QlmLicenseLib.LicenseInfo)LicenseInfoFactory.Create();

		// Find is given two alternative names for the same field, so either spelling in the XML is
		// accepted.
		global::System.Xml.Linq.XElement first = ElementFinder.Find(element, new string[] { StringTable.ouz(83242), StringTable.ouz(83256) });
		// Each lookup is guarded on its own. A missing field skips only its own setter, and the
		// remaining fields are still read.
		if (first != null)
		{
			// The element's value is read as text by XmlValueReader3.Read and stored through a
			// setter rather than by direct assignment.
			LicenseInfoActivationKeySetter.SetActivationKey(info, XmlValueReader3.Read(first));
		}

		// The second field goes to the computer key, and again either of two names is accepted.
		global::System.Xml.Linq.XElement second = ElementFinder.Find(element, new string[] { StringTable.ouz(83398), StringTable.ouz(83410) });
		if (second != null)
		{
			LicenseInfoComputerKeySetter.SetComputerKey(info, XmlValueReader3.Read(second));
		}

		// The third field goes to the computer id.
		global::System.Xml.Linq.XElement third = ElementFinder.Find(element, new string[] { StringTable.ouz(83422), StringTable.ouz(83435) });
		if (third != null)
		{
			LicenseInfoComputerIdSetter.SetComputerId(info, XmlValueReader3.Read(third));
		}

		// The fourth field goes to the computer name.
		global::System.Xml.Linq.XElement fourth = ElementFinder.Find(element, new string[] { StringTable.ouz(83444), StringTable.ouz(83331) });
		if (fourth != null)
		{
			LicenseInfoComputerNameSetter.SetComputerName(info, XmlValueReader3.Read(fourth));
		}

		// This is returned even when none of the four fields were found, so a non-null result does
		// not prove that any field was set.
		return info;
	}

	/// <summary>
	/// The byte array is passed through as object, so its encoding in the request is left to Query.
	/// </summary>
	public static string QueryWithBytes(this global::QlmLicenseLib.QlmLicense license, string url, string value, byte[] data)
	{
		// value is sent as the first pair and data as the second.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(83342), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(83365), value),
			new System.ValueTuple<string, object>(StringTable.ouz(83372), data)
		});
	}

	/// <summary>
	/// data is a ref parameter: GetBytes may replace it with bytes taken from the reply. GetBytes also takes
	/// response by ref, so the string returned here may be the reply after that part was split out,
	/// not the raw reply.
	/// </summary>
	public static string QueryAndSplitBytes(this global::QlmLicenseLib.QlmLicense license, string url, string value, ref byte[] data)
	{
		// Only value is sent; data plays no part in the request and only receives output in the
		// next step.
		string response = LicenseServiceClient.Query(license, url, StringTable.ouz(83018), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(83043), value)
		});
		// This must run after Query, because it works on the reply. It receives the reply, a name
		// from StringTable, and both data and response by ref.
		LicenseFileReader3.GetBytes(response, StringTable.ouz(83389), ref data, ref response);
		// Returns response as GetBytes left it.
		return response;
	}

	/// <summary>
	/// Follows the same pattern as QueryAndSplitBytes, but the part taken from the reply is a
	/// string handled by CompareResultChecker.Check instead of bytes.
	/// </summary>
	public static string QueryAndReadRef(this global::QlmLicenseLib.QlmLicense license, string url, string value, ref string result)
	{
		// The ref parameter result is not sent; only value goes out in the request.
		string response = LicenseServiceClient.Query(license, url, StringTable.ouz(83070), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(82970), value)
		});
		// Must run after the call. result is left as Check sets it, which may be the caller's
		// original value if nothing is extracted.
		CompareResultChecker.Check(response, StringTable.ouz(83050), ref result, ref response);
		// Returns response after Check has had the chance to replace it.
		return response;
	}

	/// <summary>
	/// Sends three strings as three pairs in parameter order.
	/// </summary>
	public static string QueryThreeParts(this global::QlmLicenseLib.QlmLicense license, string url, string value1, string value2, string value3)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(82981), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(82988), value1),
			new System.ValueTuple<string, object>(StringTable.ouz(82997), value2),
			new System.ValueTuple<string, object>(StringTable.ouz(83143), value3)
		});
	}

	/// <summary>
	/// This is the smallest form of call here, with a single pair carrying value.
	/// </summary>
	public static string QuerySimple(this global::QlmLicenseLib.QlmLicense license, string url, string value)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(83157), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(83178), value)
		});
	}

	/// <summary>
	/// number is boxed as an int after value, so Query receives it as a number.
	/// </summary>
	public static string QueryWithNumber(this global::QlmLicenseLib.QlmLicense license, string url, string value, int number)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(83188), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(83078), value),
			new System.ValueTuple<string, object>(StringTable.ouz(83091), number)
		});
	}

	/// <summary>
	/// key is the only argument sent. No local check is made, so a null key is passed straight to
	/// Query.
	/// </summary>
	public static string QueryByKey(this global::QlmLicenseLib.QlmLicense license, string url, string key)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(83105), new System.ValueTuple<string, object>[]
		{
			new System.ValueTuple<string, object>(StringTable.ouz(83128), key)
		});
	}
}
