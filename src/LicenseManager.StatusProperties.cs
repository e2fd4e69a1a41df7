using System;
using QlmLicenseLib;

internal partial class LicenseManager
{
	private void RefreshLicense(QlmLicense license)
	{
		// Expiry is applied only when a date was set, with MinValue meaning none.
		if (DateComparer.Differs(expiryDate, DateTime.MinValue))
		{
			global::LicenseExpiry.Apply(license, expiryDate);
		}
	}

	private static string ReadSetting(string section, string key)
	{
		string setting = ErrorMessageFormatter.Format(StringTable.Get(37360), section, key);
		return setting;
	}

	public bool IsActivated2
	{
		get
		{
			return isDirty;
		}
		set
		{
			isDirty = value;
		}
	}

	public string Version
	{
		get
		{
			return StringTable.Get(36943);
		}
	}

	public EServerErrorCode ServerError
	{
		get
		{
			return lastServerError;
		}
		set
		{
			lastServerError = value;
		}
	}

	/// <summary>
	/// Fixed values; MaxRetries is zero while RetryCount is twenty.
	/// </summary>
	public static int RetryCount
	{
		get
		{
			return 20;
		}
	}

	public static int MaxRetries
	{
		get
		{
			return 0;
		}
	}

	private static string machineCode = string.Empty;

	private static string cachedValue = string.Empty;
}
