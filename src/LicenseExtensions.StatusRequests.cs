using System;
using QlmLicenseLib;

internal static partial class LicenseExtensions
{
	/// <summary>
	/// Each method sends one named operation through LicenseServiceClient.Query. Each argument is a
	/// name/value pair, with the operation name and argument names read from StringTable. The
	/// service reply comes back as a string.
	/// </summary>
	public static string RequestActivationDetails(this QlmLicense license, 
		string url, 
		string key, 
		string filter, 
		string option1, 
		string option2, 
		string identifier)
	{
		// The filter is not sent as given. It is wrapped by CustomerQueryBuilder.Build between two
		// fixed strings. Two more arguments carry fixed string-table values rather than caller
		// input.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(85904), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(85927), key),
			new ValueTuple<string, object>(StringTable.ouz(85940), identifier),
			new ValueTuple<string, object>(StringTable.ouz(85948), StringTable.ouz(85574)),
			new ValueTuple<string, object>(StringTable.ouz(85588), CustomerQueryBuilder.Build(StringTable.ouz(85599), filter, StringTable.ouz(85610))),
			new ValueTuple<string, object>(StringTable.ouz(85612), StringTable.ouz(85625))
		});
	}

	public static string RequestKeyStatus(this QlmLicense license, 
		string url, 
		string key, 
		string value)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(85630), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(85520), key),
			new ValueTuple<string, object>(StringTable.ouz(85534), value)
		});
	}

	public static string RequestFeatureValue(this QlmLicense license, 
		string url, 
		int value)
	{
		// The int value is boxed into the object slot, so it reaches Query as an int, not as text.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(85544), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(85565), value)
		});
	}

	public static string RequestProductInfo(this QlmLicense license, 
		string url, 
		string key, 
		int value)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(85704), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(85722), key),
			new ValueTuple<string, object>(StringTable.ouz(85733), value)
		});
	}

	public static string SubmitLicenseRequest(this QlmLicense license, 
		string url, 
		string key, 
		int first, 
		int second, 
		int third, 
		string text, 
		int[] values, 
		DateTime date, 
		int count, 
		string extra)
	{
		// Arguments are filled by index into an array of nine. Adding or removing one means
		// changing the size and every index after it.
		ValueTuple<string, object>[] args = new ValueTuple<string, object>[9];
		args[0] = new ValueTuple<string, object>(StringTable.ouz(85657), key);
		args[1] = new ValueTuple<string, object>(StringTable.ouz(85670), first);
		args[2] = new ValueTuple<string, object>(StringTable.ouz(85680), second);
		args[3] = new ValueTuple<string, object>(StringTable.ouz(85695), third);
		args[4] = new ValueTuple<string, object>(StringTable.ouz(85322), text);
		// A null values array is replaced with an empty one, so this argument is always sent as an
		// array. RequestLicenseReport passes its values unchanged, null included.
		args[5] = new ValueTuple<string, object>(StringTable.ouz(85335), values ?? new int[0]);
		args[6] = new ValueTuple<string, object>(StringTable.ouz(85342), date);
		args[7] = new ValueTuple<string, object>(StringTable.ouz(85353), count);
		args[8] = new ValueTuple<string, object>(StringTable.ouz(85366), extra);
		return LicenseServiceClient.Query(license, url, StringTable.ouz(85638), args);
	}

	public static string RequestLicenseReport(this QlmLicense license, 
		string url, 
		string key, 
		int first, 
		int second, 
		int third, 
		string text, 
		int[] values, 
		DateTime date, 
		int count, 
		string extra)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(85374), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(85265), key),
			new ValueTuple<string, object>(StringTable.ouz(85278), first),
			new ValueTuple<string, object>(StringTable.ouz(85441), second),
			new ValueTuple<string, object>(StringTable.ouz(85452), third),
			new ValueTuple<string, object>(StringTable.ouz(85467), text),
			new ValueTuple<string, object>(StringTable.ouz(85476), values),
			new ValueTuple<string, object>(StringTable.ouz(85487), date),
			new ValueTuple<string, object>(StringTable.ouz(85494), count),
			new ValueTuple<string, object>(StringTable.ouz(85383), extra)
		});
	}

	/// <summary>
	/// This is a plain static method, not an extension. It makes no service call and only examines
	/// the given data through TryGetString.
	/// </summary>
	public static bool TryReadLicenseData(string data, 
		out string first, 
		out string second)
	{
		return TryGetString(data, StringTable.ouz(85391), out first, out second);
	}

	public static string RequestLicenseStatus(this QlmLicense license, 
		string url, 
		string key)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(85406), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(85436), key)
		});
	}

	public static string ResolveLicenseToken(this QlmLicense license, 
		string url, 
		string key, 
		string value, 
		LicenseMode mode, 
		ref string token)
	{
		// The LicenseMode value is passed as an enum in the object slot.
		string result = LicenseServiceClient.Query(license, url, StringTable.ouz(85060), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(85109), key),
			new ValueTuple<string, object>(StringTable.ouz(84277), value),
			new ValueTuple<string, object>(StringTable.ouz(84286), mode)
		});
		// Both token and result go in by reference, so this call may replace either one. The
		// string returned is result as it stands after the call, which need not be the raw service
		// reply.
		ReferenceSwapper.Swap(result, ref token, ref result);
		return result;
	}

	public static string RequestLicenseRenewal(this QlmLicense license, 
		string url, 
		string key, 
		string value, 
		ref string token)
	{
		string result = LicenseServiceClient.Query(license, url, StringTable.ouz(84434), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(84462), key),
			new ValueTuple<string, object>(StringTable.ouz(84479), value)
		});
		// Same handling as ResolveLicenseToken. The caller's token and the returned text both
		// reflect whatever Swap leaves in them.
		ReferenceSwapper.Swap(result, ref token, ref result);
		return result;
	}

	public static string RequestLicenseExpiry(this QlmLicense license, 
		string url, 
		string key, 
		ref DateTime date)
	{
		string result = LicenseServiceClient.Query(license, url, StringTable.ouz(84389), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(84035), key)
		});
		// The date and the result are both passed by reference, so either may change. The caller's
		// date keeps its old value unless ReadLicenseTimestamp writes to it.
		DateParser2.ReadLicenseTimestamp(result, StringTable.ouz(84360), ref date, ref result);
		return result;
	}

	public static string RequestTrialExpiry(this QlmLicense license, 
		string url, 
		string key, 
		ref DateTime date)
	{
		string result = LicenseServiceClient.Query(license, url, StringTable.ouz(84077), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(83990), key)
		});
		// Same pattern as RequestLicenseExpiry, but with a different string-table entry as the
		// second argument.
		DateParser2.ReadLicenseTimestamp(result, StringTable.ouz(84048), ref date, ref result);
		return result;
	}

	public static string RequestLicenseStatusOn(this QlmLicense license, 
		string url, 
		string key, 
		DateTime date)
	{
		// The date is passed as a DateTime object. Any conversion to text is left to Query.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(84005), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(84163), key),
			new ValueTuple<string, object>(StringTable.ouz(84176), date)
		});
	}

	public static string RequestLicenseDetails(this QlmLicense license, 
		string url, 
		string key, 
		DateTime date, 
		int count, 
		bool flag, 
		string text)
	{
		// The bool flag is boxed along with the other values. The argument order here matches the
		// parameter order.
		return LicenseServiceClient.Query(license, url, StringTable.ouz(84201), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(84221), key),
			new ValueTuple<string, object>(StringTable.ouz(84106), date),
			new ValueTuple<string, object>(StringTable.ouz(84119), count),
			new ValueTuple<string, object>(StringTable.ouz(84126), flag),
			new ValueTuple<string, object>(StringTable.ouz(84137), text)
		});
	}

	public static string RequestLicenseAudit(this QlmLicense license, 
		string url, 
		string key, 
		DateTime date, 
		int count, 
		bool flag, 
		string text, 
		string extra)
	{
		return LicenseServiceClient.Query(license, url, StringTable.ouz(84155), new ValueTuple<string, object>[]
		{
			new ValueTuple<string, object>(StringTable.ouz(83790), key),
			new ValueTuple<string, object>(StringTable.ouz(83807), date),
			new ValueTuple<string, object>(StringTable.ouz(83816), count),
			new ValueTuple<string, object>(StringTable.ouz(83827), flag),
			new ValueTuple<string, object>(StringTable.ouz(83834), text),
			new ValueTuple<string, object>(StringTable.ouz(83724), extra)
		});
	}
}
