/*
 * Reads, writes and deletes Windows registry values under a subkey of a given key, and converts
 * stored values to and from text. Methods taking a subkey name open it through helper openers and
 * then hand off to single-key readers and writers. Those readers fall back to a default, null or
 * the empty string when the subkey or value is absent. The two Try writers catch exceptions and
 * return false. The remaining static methods render byte arrays and arrays as text, parse hex text
 * back into bytes, and split delimited text into a string array.
 */
using QlmLicenseLib;
using System;
using Microsoft.Win32;

class RegistryHelper
{
	private const string RegistryKeyMarker = "IsRegistryKey";
	private const string CharacterReferencePrefix = "&#";
	/// <summary>
	/// Opens the subkey with read-write permission and delegates the write; a missing subkey, a
	/// security or access denial, or any other exception all yield false rather than propagating.
	/// </summary>
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static bool TrySetValue(RegistryKey key, string subKeyName, string valueName, object value)
	{
		try
		{
			RegistryKey subKey = RegistrySubKeyPermissionOpener.OpenSubKey(key, subKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree);
			if (subKey != null)
				return RegistryObjectValueSetter.TrySetObjectValue(subKey, valueName, value);
		}
		catch (System.Security.SecurityException)
		{
			return false;
		}
		catch (System.UnauthorizedAccessException)
		{
			return false;
		}
		catch
		{
		}
		return false;
	}
	/// <summary>
	/// Writes nothing and returns false for a null value. When the value's type name matches a
	/// string-table entry, it is converted to Int32 before writing; all other values are written as
	/// given. Any exception from the conversion or the write is swallowed, leaving result false.
	/// </summary>
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static bool TrySetObjectValue(RegistryKey key, string valueName, object value)
	{
		int converted = default;
		bool result = false;
		int isNull;
		if (value != null)
		{
			isNull = 0;
		}
		else
		{
			isNull = 1;
		}
		if (isNull == 0)
		{
			try
			{
				int isOtherType;
				if (EmptyStringChecker.AreEqual(StringConverter.GetStringValue(TypeGetter.GetObjectType(value)), StringTable.ouz(54535)))
				{
					isOtherType = 0;
				}
				else
				{
					isOtherType = 1;
				}
				if (isOtherType != 0)
				{
					RegistryNamedValueWriter.SetValue(key, valueName, value);
				}
				else
				{
					converted = Int32ValueConverter.ToInt32(value);
					RegistryNamedValueWriter.SetValue(key, valueName, converted);
				}
				result = true;
			}
			catch (System.Security.SecurityException)
			{
			}
			catch (System.UnauthorizedAccessException)
			{
			}
			catch
			{
			}
		}
		return result;
	}
	/// <summary>
	/// Opens the subkey without write access; a missing subkey gives null instead of an exception.
	/// </summary>
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static object GetObjectValue(RegistryKey key, string subKeyName, string valueName)
	{
		RegistryKey subKey = RegistryWritableSubKeyOpener.OpenSubKey(key, subKeyName, false);
		int missing;
		if (subKey != null)
		{
			missing = 0;
		}
		else
		{
			missing = 1;
		}
		if (missing == 0)
		{
			return RegistryNamedValueGetter.GetValue(subKey, valueName);
		}
		return null;
	}
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static RegistryKey OpenSubKey(RegistryKey key, string subKeyName) => RegistryReadOnlySubKeyOpener.OpenSubKey(key, subKeyName);
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static object GetKeyData(RegistryKey key, string subKeyName)
	{
		return RegistrySubKeyDefaultValueReader.GetObjectValue(key, subKeyName);
	}
	/// <summary>
	/// Returns the empty string when the subkey is missing or when any exception occurs while
	/// opening or reading.
	/// </summary>
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static string GetStringValue(RegistryKey key, string subKeyName, string valueName)
	{
		try
		{
			RegistryKey subKey = RegistryReadOnlySubKeyOpener.OpenSubKey(key, subKeyName);
			if (subKey != null)
				return RegistryStringValueGetter.GetStringOrEmpty(subKey, valueName);
		}
		catch
		{
		}
		return string.Empty;
	}
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static string GetStringOrEmpty(RegistryKey key, string valueName)
	{
		string text = string.Empty;
		// A stored value that is not a string makes this cast throw InvalidCastException; a
		// missing value arrives as null and is replaced with the empty string below.
		text = (string)RegistryNamedValueGetter.GetValue(key, valueName);
		if ((text == null ? 0 : 1) == 0)
		{
			text = string.Empty;
		}
		return text;
	}
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static int GetIntValueAt(RegistryKey key, string subKeyName, string valueName, int defaultValue)
	{
		RegistryKey subKey = RegistryReadOnlySubKeyOpener.OpenSubKey(key, subKeyName);
		int missing;
		if (subKey != null)
		{
			missing = 0;
		}
		else
		{
			missing = 1;
		}
		if (missing == 0)
		{
			return RegistryIntValueGetter.GetIntOrDefault(subKey, valueName, defaultValue);
		}
		return defaultValue;
	}
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static int GetIntOrDefault(RegistryKey key, string valueName, int defaultValue)
	{
		int result = defaultValue;
		object stored = RegistryNamedValueGetter.GetValue(key, valueName);
		int missing;
		if (stored != null)
		{
			missing = 0;
		}
		else
		{
			missing = 1;
		}
		if (missing == 0)
		{
			// Unboxing requires the stored object to be a boxed int; any other registry type
			// throws here, because nothing in this method catches.
			result = (int)stored;
		}
		else
		{
			result = defaultValue;
		}
		return result;
	}
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static int GetIntValue(RegistryKey key, string valueName)
	{
		// Uses 0 as the fallback when the value is absent.
		return RegistryIntValueGetter.GetIntOrDefault(key, valueName, 0);
	}
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static bool GetBoolValueAt(RegistryKey key, string subKeyName, string valueName, bool defaultValue)
	{
		RegistryKey subKey = RegistryReadOnlySubKeyOpener.OpenSubKey(key, subKeyName);
		int missing;
		if (subKey != null)
		{
			missing = 0;
		}
		else
		{
			missing = 1;
		}
		if (missing == 0)
		{
			return RegistryBoolValueGetter.GetBoolOrDefault(subKey, valueName, defaultValue);
		}
		return defaultValue;
	}
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static bool GetBoolOrDefault(RegistryKey key, string valueName, bool defaultValue)
	{
		bool result = defaultValue;
		object stored = RegistryNamedValueGetter.GetValue(key, valueName);
		int missing;
		if (stored != null)
		{
			missing = 0;
		}
		else
		{
			missing = 1;
		}
		if (missing == 0)
		{
			// Only non-null data reaches the converter, so defaultValue is returned only when the
			// value is absent.
			result = RegistryStoredBoolConverter.ToBoolean(stored);
		}
		return result;
	}
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static void SetStringValue(RegistryKey key, string subKeyName, string value)
	{
		// Opens the subkey for writing; when the opener returns null, the method returns without
		// writing anything.
		RegistryKey subKey = RegistryWritableSubKeyOpener.OpenSubKey(key, subKeyName, true);
		int missing;
		if (subKey != null)
		{
			missing = 0;
		}
		else
		{
			missing = 1;
		}
		if (missing == 0)
		{
			RegistryDefaultValueWriter.SetDefaultValue(subKey, value);
		}
	}
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public static void DeleteSubKey(RegistryKey key, string subKeyName)
	{
		int keyMissing;
		if (key != null)
		{
			keyMissing = 0;
		}
		else
		{
			keyMissing = 1;
		}
		if (keyMissing == 0)
		{
			int subKeyMissing;
			// The existence check keeps the delete from being attempted on an absent subkey, and a
			// null key makes the whole method a no-op.
			if (RegistryWritableSubKeyOpener.OpenSubKey(key, subKeyName, false) != null)
			{
				subKeyMissing = 0;
			}
			else
			{
				subKeyMissing = 1;
			}
			if (subKeyMissing == 0)
			{
				RegistrySubKeyRemover.DeleteSubKey(key, subKeyName);
			}
		}
	}
	public static string DescribeObject(object value)
	{
		string text = string.Empty;
		// For a null value, typeName keeps this entry, which the second branch compares against.
		// Both the first and second branches guard against null, so a null value ends with the
		// empty string.
		string typeName = StringTable.ouz(54327);
		int isNull;
		if (value != null)
		{
			isNull = 0;
		}
		else
		{
			isNull = 1;
		}
		if (isNull == 0)
		{
			typeName = StringConverter.GetStringValue(TypeGetter.GetObjectType(value));
		}
		// The branches pick a formatter by exact type-name match; a type matching none of them
		// leaves text empty.
		int isFirstType;
		if (EmptyStringChecker.AreEqual(typeName, StringTable.ouz(54507)))
		{
			isFirstType = 0;
		}
		else
		{
			isFirstType = 1;
		}
		if (isFirstType == 0)
		{
			int valueMissing;
			if (value != null)
			{
				valueMissing = 0;
			}
			else
			{
				valueMissing = 1;
			}
			if (valueMissing == 0)
			{
				text = MessageFormatter.Format(StringTable.ouz(60505), value);
			}
		}
		else
		{
			int isSecondType;
			if (EmptyStringChecker.AreEqual(typeName, StringTable.ouz(54327)))
			{
				isSecondType = 0;
			}
			else
			{
				isSecondType = 1;
			}
			if (isSecondType == 0)
			{
				int valueMissing;
				if (value != null)
				{
					valueMissing = 0;
				}
				else
				{
					valueMissing = 1;
				}
				if (valueMissing == 0)
				{
					text = StringConverter.GetStringValue(value);
				}
			}
			else
			{
				int isThirdType;
				if (EmptyStringChecker.AreEqual(typeName, StringTable.ouz(60516)))
				{
					isThirdType = 0;
				}
				else
				{
					isThirdType = 1;
				}
				if (isThirdType == 0)
				{
					// Hands the raw object to the byte formatter, which casts it to byte[].
					text = RegistryBinaryHexFormatter.BytesToHexString(value);
				}
				else
				{
					int isFourthType;
					if (EmptyStringChecker.AreEqual(typeName, StringTable.ouz(60171)))
					{
						isFourthType = 0;
					}
					else
					{
						isFourthType = 1;
					}
					if (isFourthType == 0)
					{
						text = RegistryMultiStringFormatter.ArrayToString(value);
					}
				}
			}
		}
		return text;
	}
	public static string BytesToHexString(object value)
	{
		string text = string.Empty;
		// The cast requires a byte[]. Each byte is formatted with one table entry, wrapped by
		// another, and the pieces are appended in byte order.
		byte[] bytes = (byte[])value;
		int length = ArrayCounter.GetLength(bytes, 0);
		for (int index = 0; index < length; index++)
		{
			string hex = MessageFormatter.Format(StringTable.ouz(59908), RegistryByteHexFormatter.Format(ref bytes[index], StringTable.ouz(59951)));
			text = StringAppender.Append(text, hex);
		}
		return text;
	}
	public static byte[] HexStringToBytes(string hex)
	{
		int length = Measure.Length(hex);
		// Strings shorter than two characters yield null rather than an empty array.
		if (length < 2)
		{
			return null;
		}
		byte[] bytes = new byte[length / 2];
		int index = 0;
		// Each pair of characters is parsed as a hexadecimal number; for example "0A1F" gives a
		// 2-byte array holding 10 and 31.
		for (int position = 0; position < length; position += 2)
		{
			int number = RegistryHexByteParser.Parse(ContentTruncator.SafeSubstring(hex, position, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
			bytes[index] = RegistryByteNarrower.ToByte(number);
			index++;
		}
		return bytes;
	}
	public static string ArrayToString(object value)
	{
		string text = string.Empty;
		System.Array items = (System.Array)value;
		// The separator entry is appended after every item, the last included, so three items
		// produce three separators; a null item is passed to the appender as null instead of being
		// converted.
		for (int index = 0; index < RegistryArrayLengthGetter.GetLength(items); index++)
		{
			string previous = text;
			object item = RegistryArrayItemGetter.GetValue(items, index);
			string itemText;
			if ((item == null ? 0 : 1) == 0)
			{
				itemText = null;
			}
			else
			{
				itemText = StringConverter.GetStringValue(item);
			}
			text = StringAppender.Append(previous, itemText);
			text = StringAppender.Append(text, StringTable.ouz(60036));
		}
		return text;
	}
	public static object SplitByDelimiter(string text)
	{
		int position = 0;
		int count = 0;
		// The first pass only counts delimiter occurrences, stepping one character past each match
		// start, so the result array can be sized up front.
		while ((position = RegistryOrdinalTextSearch.IndexOf(text, StringTable.ouz(59727), position)) != -1)
		{
			count++;
			position++;
		}
		System.Array parts = RegistryStringArrayFactory.CreateInstance(TypeHandleProvider.GetTypeFromHandle(typeof(string).TypeHandle), count);
		count = 0;
		position = 0;
		int start = 0;
		// The second pass copies the text between the previous delimiter's end and each delimiter
		// into slot count, then skips the full delimiter length. Text after the last delimiter is
		// never stored. An empty piece between adjacent delimiters leaves its slot null while
		// count still advances, so slot k matches the k-th delimiter.
		while ((position = RegistryOrdinalTextSearch.IndexOf(text, StringTable.ouz(59727), position)) != -1)
		{
			string part = ContentTruncator.SafeSubstring(text, start, position - start);
			position += RegistryTextLengthGetter.GetLength(StringTable.ouz(59727));
			start = position;
			if (Measure.Length(part) > 0)
			{
				RegistryArrayItemSetter.SetValue(parts, part, count);
			}
			count++;
		}
		return parts;
	}
}
