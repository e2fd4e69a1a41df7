/*
 * Holds one license record as plain properties, each reading or writing a single private field
 * with no checks, conversion or derived value. Because no property depends on another, callers may
 * set them in any order. The class is exposed to COM, and one field keeps a library license object
 * that is built when an instance is constructed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

/// <summary>
/// ProgId and Guid fix the identity COM clients use to create this class, so changing either breaks
/// clients that were registered against the old values. ToolboxItem(false) keeps it out of the
/// designer toolbox.
/// </summary>
[ProgId("Bratelor.AnalyticsInfo")]
[Guid("452CDB4A-B8AF-4C78-AA5C-B637BA76F637")]
[ComVisible(true)]
[ToolboxItem(false)]
public class AnalyticsLicense : ILicenseRecord
{
	/// <summary>
	/// The fields up to referenceCode have no initializer, so their strings start as null, their
	/// ints as 0 and isTrial as false.
	/// </summary>
	private string productName;

	private string productCode;

	private string companyName;

	private string activationKey;

	private bool isTrial;

	private string licenseKey;

	private int maxUsers;

	private int edition;

	private string email;

	private string ownerName;

	private string referenceCode;

	/// <summary>
	/// These strings start as empty rather than null, so reading them before any set never yields
	/// null.
	/// </summary>
	private string machineId = string.Empty;

	private string serial = string.Empty;

	private string token = string.Empty;

	/// <summary>
	/// DateTime.MinValue is the starting value, so a date still equal to it has never been
	/// assigned.
	/// </summary>
	private DateTime issuedDate = DateTime.MinValue;

	private DateTime expiryDate = DateTime.MinValue;

	private DateTime lastCheckDate = DateTime.MinValue;

	private DateTime lastActivatedDate = DateTime.MinValue;

	private string description = string.Empty;

	private string notes = string.Empty;

	private string signature = string.Empty;

	/// <summary>
	/// These counters start at -1 rather than 0, so an unset value can be told apart from a real
	/// zero.
	/// </summary>
	private int usageCount = -1;

	private int gracePeriodDays = -1;

	private int buildNumber = -1;

	/// <summary>
	/// A new object is made for each instance. If Create returns a different type, the cast throws
	/// InvalidCastException and construction fails.
	/// </summary>
	private QlmLicenseLib.LicenseInfo license = (QlmLicenseLib.LicenseInfo)LicenseInfoFactory.Create();

	/// <summary>
	/// Like every setter here, this stores the value as given, null included.
	/// </summary>
	public string Description
	{
		get
		{
			return description;
		}
		set
		{
			description = value;
		}
	}

	public string Notes
	{
		get
		{
			return notes;
		}
		set
		{
			notes = value;
		}
	}

	public string Signature
	{
		get
		{
			return signature;
		}
		set
		{
			signature = value;
		}
	}

	public string Serial
	{
		get
		{
			return serial;
		}
		set
		{
			serial = value;
		}
	}

	public string Token
	{
		get
		{
			return token;
		}
		set
		{
			token = value;
		}
	}

	public DateTime IssuedDate
	{
		get
		{
			return issuedDate;
		}
		set
		{
			issuedDate = value;
		}
	}

	public DateTime ExpiryDate2
	{
		get
		{
			return expiryDate;
		}
		set
		{
			expiryDate = value;
		}
	}

	public DateTime LastCheckDate2
	{
		get
		{
			return lastCheckDate;
		}
		set
		{
			lastCheckDate = value;
		}
	}

	public DateTime LastActivatedDate
	{
		get
		{
			return lastActivatedDate;
		}
		set
		{
			lastActivatedDate = value;
		}
	}

	public string ProductName2
	{
		get
		{
			return productName;
		}
		set
		{
			productName = value;
		}
	}

	public string ProductCode2
	{
		get
		{
			return productCode;
		}
		set
		{
			productCode = value;
		}
	}

	public string CompanyName
	{
		get
		{
			return companyName;
		}
		set
		{
			companyName = value;
		}
	}

	public string ActivationKey
	{
		get
		{
			return activationKey;
		}
		set
		{
			activationKey = value;
		}
	}

	public bool IsTrial
	{
		get
		{
			return isTrial;
		}
		set
		{
			isTrial = value;
		}
	}

	public string LicenseKey3
	{
		get
		{
			return licenseKey;
		}
		set
		{
			licenseKey = value;
		}
	}

	public int MaxUsers2
	{
		get
		{
			return maxUsers;
		}
		set
		{
			maxUsers = value;
		}
	}

	public int Edition2
	{
		get
		{
			return edition;
		}
		set
		{
			edition = value;
		}
	}

	public string Email
	{
		get
		{
			return email;
		}
		set
		{
			email = value;
		}
	}

	public string OwnerName
	{
		get
		{
			return ownerName;
		}
		set
		{
			ownerName = value;
		}
	}

	public string ReferenceCode
	{
		get
		{
			return referenceCode;
		}
		set
		{
			referenceCode = value;
		}
	}

	public string MachineId2
	{
		get
		{
			return machineId;
		}
		set
		{
			machineId = value;
		}
	}

	public int UsageCount
	{
		get
		{
			return usageCount;
		}
		set
		{
			usageCount = value;
		}
	}

	public int GracePeriodDays
	{
		get
		{
			return gracePeriodDays;
		}
		set
		{
			gracePeriodDays = value;
		}
	}

	public int BuildNumber
	{
		get
		{
			return buildNumber;
		}
		set
		{
			buildNumber = value;
		}
	}

	/// <summary>
	/// The getter hands out the same reference it holds, so changes made through it show up in this
	/// record. The setter replaces that object outright.
	/// </summary>
	public QlmLicenseLib.LicenseInfo License
	{
		get
		{
			return license;
		}
		set
		{
			license = value;
		}
	}
}
