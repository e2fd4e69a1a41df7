/*
 * Keeps floating license activations in an OLE DB database. The first DbInfo row holds the
 * registered license key, machine key, computer id, database path and activation counts, and each
 * ActivationLog row records one node's activation time and offline state. The constructors or
 * InitializeDb set the database path, password and provider. Each table adapter then gets a new
 * connection built from those three fields by CreateConnection. ReadDbInfo and InitializeDb copy
 * the stored keys into inherited fields that ValidateLicense checks, so the activation calls read
 * DbInfo before they count or insert ActivationLog rows. Offline mode is tracked both in the base
 * class and in the node's own ActivationLog row.
 */
using System;
using BraraVio;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using QlmLicenseLib;

[ProgId("Bratelor.QlmFloatingLicenseMgrDb")]
[Guid("41EF0AA7-C05A-4CCB-9C38-FBC2430755B5")]
[ComVisible(true)]
[ToolboxItem(false)]
public class FloatingLicenseStore : FloatingLicenseManager
{
	private const string ComponentName = "QlmFloatingLicenseMgrDb";

	private string statusText = string.Empty;

	/// <summary>
	/// Starts as an empty secure string, so CreateConnection can build a connection string before
	/// any password has been supplied.
	/// </summary>
	private SecureString databasePassword = SecureStringAllocator.Create();

	[SupportedOSPlatform("windows")]
	public FloatingLicenseStore()
	{
		// Both the data location and the node name default to this machine's name. MaxActivations
		// and CurrentActivations are read from the base class before any database has been opened.
		dataLocation = ComputerIdProvider2.GetComputerName();
		floatingNodeName = ComputerIdProvider2.GetComputerName();
		licenseSettings = new LicenseValidator(LicenseFactory.Create(true, false), LicenseValidator.LicenseMode.Floating, MaxActivations, CurrentActivations);
		Initialize();
	}

	public FloatingLicenseStore(QlmLicense license, string nodeName)
	{
		// Takes the license as given and touches no database. InitializeDb must still be called
		// before any method that opens a connection.
		licenseSettings = new LicenseValidator(license, false);
		dataLocation = ComputerIdProvider2.GetComputerName();
		floatingNodeName = nodeName;
		Initialize();
	}

	[SupportedOSPlatform("windows")]
	public FloatingLicenseStore(string nodeName, QlmLicense license)
	{
		licenseSettings = new LicenseValidator(license, LicenseValidator.LicenseMode.Floating, MaxActivations, CurrentActivations);
		dataLocation = ComputerIdProvider2.GetComputerName();
		floatingNodeName = nodeName;
		Initialize();
	}

	[SupportedOSPlatform("windows")]
	public FloatingLicenseStore(string settingsFile, string nodeName)
	{
		// Loads license settings from the file after expanding environment variables. A database
		// password stored in those settings replaces the empty default.
		QlmLicense license = LicenseFactory.Create(true);
		license.LoadSettings(ArgumentQuoteFormatter.ExpandEnvironmentVariables(settingsFile));
		bool hasPassword = !StringChecker.IsNullOrEmpty(license.FloatingDbPassword);
		if (hasPassword)
		{
			try
			{
				// If the conversion throws, the earlier empty password stays in place and
				// construction goes on.
				databasePassword = ToSecureString(license.FloatingDbPassword);
			}
			catch
			{
			}
		}
		licenseSettings = new LicenseValidator(license, false);
		floatingNodeName = nodeName;
		Initialize();
	}

	[SupportedOSPlatform("windows")]
	public FloatingLicenseStore(string settingsFile, string password, string provider, string licenseFile, string nodeName)
	{
		QlmLicense license = LicenseFactory.Create(true);
		// Settings are loaded from licenseFile, while settingsFile is passed on as the database
		// path. A non-empty FloatingDbPassword in the loaded settings overrides the password
		// argument.
		license.LoadSettings(ArgumentQuoteFormatter.ExpandEnvironmentVariables(licenseFile));
		bool hasPassword = !StringChecker.IsNullOrEmpty(license.FloatingDbPassword);
		if (hasPassword)
		{
			password = license.FloatingDbPassword;
		}
		licenseSettings = new LicenseValidator(license, false);
		Provider = provider;
		floatingNodeName = nodeName;
		if (PlatformChecker.IsWindows())
		{
			bool licenseRegistered;
			string errorMessage;
			// The database is opened only on Windows. The result and error text are discarded, so
			// a failed open shows up later as failing reads.
			InitializeDb(settingsFile, password, false, out licenseRegistered, out errorMessage);
		}
		Initialize();
	}

	[SupportedOSPlatform("windows")]
	public FloatingLicenseStore(string settingsFile, string password, string provider, QlmLicense license, string nodeName)
	{
		licenseSettings = new LicenseValidator(license, false);
		floatingNodeName = nodeName;
		Provider = provider;
		bool licenseRegistered;
		string errorMessage;
		// Unlike the file-based constructor, this one opens the database without a platform check,
		// using the caller's password unchanged.
		InitializeDb(settingsFile, password, false, out licenseRegistered, out errorMessage);
		Initialize();
	}

	/// <summary>
	/// Called after a successful InitializeDb. Clearing ComputerIdentifier leaves it to the license
	/// object to work out the identifier again for the refreshed machine name.
	/// </summary>
	private void RefreshComputerName()
	{
		dataLocation = ComputerIdProvider2.GetComputerName();
		licenseSettings.License.ComputerIdentifier = string.Empty;
	}

	/// <summary>
	/// Copies the string one character at a time into a new SecureString and seals it read-only. A
	/// null value throws instead of producing an empty password.
	/// </summary>
	private SecureString ToSecureString(string value)
	{
		if (value == null)
		{
			throw ArgumentNullThrower.Create(StringTable.Get(16535));
		}
		SecureString secureString = SecureStringAllocator.Create();
		string text = value;
		for (int i = 0; i < Measure.Length(text); i++)
		{
			char c = CharAccessor.GetChar(text, i);
			SecureStringWriter.AppendChar(secureString, c);
		}
		secureString.MakeReadOnly();
		return secureString;
	}

	public override string NodeName
	{
		get
		{
			return floatingNodeName;
		}
		set
		{
			floatingNodeName = value;
		}
	}

	public override string GetFloatingNodeName()
	{
		return floatingNodeName;
	}

	public override void SetFloatingNodeName(string nodeName)
	{
		floatingNodeName = nodeName;
	}

	public override IQlmLicense QlmLicenseObject
	{
		set
		{
			licenseSettings.License = (QlmLicense)value;
		}
	}

	/// <summary>
	/// Replaces the whole validator with one built from the loaded settings, so any license object
	/// set earlier through QlmLicenseObject is dropped.
	/// </summary>
	public override string SettingsFile
	{
		set
		{
			QlmLicense license = LicenseFactory.Create(true);
			license.LoadSettings(ArgumentQuoteFormatter.ExpandEnvironmentVariables(value));
			licenseSettings = new LicenseValidator(license);
		}
	}

	public override FloatingDbType FloatingDatabaseType
	{
		get
		{
			// The choice rests only on the current Provider text, compared in lower case. Any
			// provider other than that one string reports DbSql.
			if (StringComparer2.AreEqual(PathNormalizer.ToLower(Provider), StringTable.Get(24492)))
			{
				return FloatingDbType.DbMsAccess;
			}
			return FloatingDbType.DbSql;
		}
	}

	/// <summary>
	/// Reads the key from the database on each call rather than from the cached activationKey
	/// field. It returns empty when no DbInfo row exists or the read fails.
	/// </summary>
	public override string GetActivationKey()
	{
		if (!PlatformChecker.IsWindows())
		{
			return string.Empty;
		}
		string settingsFile;
		string databaseFile;
		string licenseKey;
		string machineKey;
		string machineId;
		string errorMessage;
		if (GetDbData(out settingsFile, out databaseFile, out licenseKey, out machineKey, out machineId, out errorMessage))
		{
			return licenseKey;
		}
		return string.Empty;
	}

	[SupportedOSPlatform("windows")]
	public override bool InitializeDb(string settingsFile, string password, bool createDbRecord, out bool licenseRegistered, out string errorMessage)
	{
		bool flag = false;
		errorMessage = string.Empty;
		licenseRegistered = false;
		// An empty path returns false with an empty errorMessage, so callers cannot tell this case
		// from a silent failure.
		if (StringChecker.IsNullOrEmpty(settingsFile))
		{
			return false;
		}
		try
		{
			string fullName = ArgumentQuoteFormatter.ExpandEnvironmentVariables(settingsFile);
			// IsAccessDatabase runs here with the Provider value from before this call.
			// DetectProvider below may change it.
			if (IsAccessDatabase(fullName))
			{
				if (!FileExistenceChecker.Exists(fullName))
				{
					throw ArgumentErrorFactory2.Create(MessageFormatter.Format(Messages.FileNotFound, fullName));
				}
				if ((File.GetAttributes(fullName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				{
					throw ArgumentErrorFactory2.Create(MessageFormatter.Format(Messages.FileReadOnly, fullName));
				}
			}
			settingsPath = fullName;
			databasePassword = ToSecureString(password);
			DetectProvider(fullName);
			string dbSettingsFile;
			string dbFile;
			string licenseKey;
			string machineKey;
			string machineId;
			string readError;
			int maxCount;
			int currentCount;
			// A failed read is fatal only when no record is to be created. With createDbRecord
			// true, a missing row is expected and is inserted further down.
			if (!GetDbDataEx(out dbSettingsFile, out dbFile, out licenseKey, out machineKey, out machineId, out maxCount, out currentCount, out readError))
			{
				if (!createDbRecord)
				{
					throw ArgumentErrorFactory2.Create(ErrorMessageFormatter.Format(Messages.DatabaseAccessError, settingsFile, Provider));
				}
			}
			else
			{
				// The stored counts go into the base fields and are also copied into the
				// validator's MajorVersion and MinorVersion. For example, a row with max 10 and
				// current 3 sets MajorVersion 10 and MinorVersion 3.
				licenseRegistered = !StringChecker.IsNullOrEmpty(licenseKey);
				if (licenseRegistered)
				{
					activationKey = licenseKey;
					computerKey = machineKey;
					computerId = machineId;
					maxActivations = maxCount;
					currentActivations = currentCount;
					licenseSettings.MajorVersion = maxActivations;
					licenseSettings.MinorVersion = currentActivations;
				}
			}
			// The schema upgrade runs on every successful open, before any row is written, so the
			// columns added there already exist for the insert and update below.
			UpgradeSchema();
			if (createDbRecord)
			{
				DbInfoTableAdapter adapter = new DbInfoTableAdapter();
				adapter.Connection = CreateConnection();
				int? rowCount = adapter.CountRows();
				// CountRows returns a nullable int. A null count does not equal 0, so it takes the
				// update branch instead of inserting.
				if (rowCount == 0)
				{
					// The new DbInfo row stores only the database path and counts. The key columns
					// stay empty until RegisterLicense fills them.
					int inserted = adapter.Insert(0, StringTable.Get(24200), TimeSourceProvider.Now(), string.Empty, string.Empty, string.Empty, fullName, MaxActivations, CurrentActivations);
					flag = inserted > 0;
				}
				else
				{
					int updated = adapter.UpdateDbFile(fullName);
					flag = updated > 0;
				}
			}
			else
			{
				// Without createDbRecord, reaching this point means DbInfo was read, so the open
				// counts as successful.
				flag = true;
			}
			if (flag)
			{
				RefreshComputerName();
			}
		}
		catch (Exception ex)
		{
			EventLogger.Log(1, 5, StringTable.Get(24207), ExceptionMessageFormatter.GetMessage(ex));
			errorMessage = ExceptionMessageFormatter.GetMessage(ex);
		}
		return flag;
	}

	[SupportedOSPlatform("windows")]
	public override bool RegisterLicense(string licenseKey, string machineKey, string machineId)
	{
		DbInfoTableAdapter adapter = new DbInfoTableAdapter();
		adapter.Connection = CreateConnection();
		qlmFloatingDataSet.DbInfoDataTable table = adapter.GetData();
		int count = 0;
		bool isEmpty = RowCounter.Count(DataValueAccessor.GetRows(table)) == 0;
		if (isEmpty)
		{
			// The path stored is settingsPath, which InitializeDb set. ReadDbInfo later requires
			// this value to match the path the database is opened with.
			count = adapter.Insert(0, StringTable.Get(22939), TimeSourceProvider.Now(), KeyNormalizer.Normalize(licenseKey), KeyNormalizer.Normalize(machineKey), KeyNormalizer.Normalize(machineId), KeyNormalizer.Normalize(settingsPath), MaxActivations, CurrentActivations);
		}
		else
		{
			count = adapter.UpdateLicense(KeyNormalizer.Normalize(licenseKey), KeyNormalizer.Normalize(machineKey), KeyNormalizer.Normalize(machineId), MaxActivations, CurrentActivations);
		}
		return count > 0;
	}

	[SupportedOSPlatform("windows")]
	public override bool UnregisterLicense()
	{
		DbInfoTableAdapter adapter = new DbInfoTableAdapter();
		adapter.Connection = CreateConnection();
		qlmFloatingDataSet.DbInfoDataTable table = adapter.GetData();
		int count = 0;
		bool isEmpty = RowCounter.Count(DataValueAccessor.GetRows(table)) == 0;
		if (isEmpty)
		{
			count = adapter.Insert(0, StringTable.Get(20721), TimeSourceProvider.Now(), string.Empty, string.Empty, string.Empty, string.Empty, -1, -1);
		}
		else
		{
			count = adapter.UpdateLicense(string.Empty, string.Empty, string.Empty, -1, -1);
			bool updated = count > 0;
			if (updated)
			{
				// The stored path is cleared only once the license update has changed a row. After
				// that, ReadDbInfo finds an empty path and fails, so ActivateFloatingLicense and
				// IsFloatingLicenseActivated return Error until the license is registered again.
				adapter.UpdateDbFile(string.Empty);
			}
		}
		return count > 0;
	}

	/// <summary>
	/// DbInfo is read first so that ValidateLicense has the stored keys. A node that already has an
	/// ActivationLog row is reported as AlreadyActivated and takes no new seat; otherwise a seat is
	/// granted if one is free.
	/// </summary>
	public override LicenseResultCode ActivateFloatingLicense(string nodeName, out string message)
	{
		DateTime now = TimeSourceProvider.Now();
		message = string.Empty;
		// Starts as MaxActivationsReached, but every path below assigns its own result before
		// returning.
		LicenseResultCode result = LicenseResultCode.MaxActivationsReached;
		if (!PlatformChecker.IsWindows())
		{
			return LicenseResultCode.Error;
		}
		if (!ReadDbInfo(out message))
		{
			return LicenseResultCode.Error;
		}
		int licenseCount;
		int activatedCount;
		if (!ValidateLicense(out licenseCount, out activatedCount, out message))
		{
			return LicenseResultCode.InvalidLicense;
		}
		ActivationLogTableAdapter adapter = CreateActivationLogAdapter();
		qlmFloatingDataSet.ActivationLogDataTable table = adapter.GetDataByNodeName(nodeName);
		if (table.Count > 0)
		{
			qlmFloatingDataSet.ActivationLogRow row = (qlmFloatingDataSet.ActivationLogRow)DataRowReader.GetRow(DataValueAccessor.GetRows(table), 0);
			if (row != null)
			{
				// For an existing row, any offline flag is settled before AlreadyActivated is
				// reported.
				RecordState state = CreateRecordState(row);
				if (state.IsEnabled)
				{
					int daysLeft;
					string offlineMessage;
					// When ComputeExpiryDays returns true for the stored offline date and day
					// count, the row is set back online and the base class's offline mode is
					// cleared as well.
					if (ComputeExpiryDays(state.UpdatedAt, state.RetryCount, out daysLeft, out offlineMessage))
					{
						string modeMessage;
						adapter.UpdateOnlineStatus(now, false, DateTime.MinValue, -1, nodeName);
						base.SetOfflineModeEx(false, -1, out modeMessage);
					}
				}
				else
				{
					// A row not marked offline still gets its online status rewritten with the
					// current time and offline values reset.
					adapter.UpdateOnlineStatus(now, false, DateTime.MinValue, -1, nodeName);
				}
			}
			result = LicenseResultCode.AlreadyActivated;
			message = MessageFormatter.Format(Messages.AlreadyActivated, dataLocation);
		}
		else
		{
			int released = 0;
			// Expired activations are cleaned up only when every seat is taken.
			if (activatedCount >= licenseCount)
			{
				released = ReleaseExpiredActivations();
			}
			// Worked example with licenseCount 5 and activatedCount 5: if two nodes are released,
			// 5 - 2 = 3 < 5 and the node is added. If none expired, ReleaseExpiredActivations
			// returns -1, giving 5 + 1 = 6, so the request is refused.
			if (activatedCount - released < licenseCount)
			{
				// The new row records the machine name, the node, the current time for both date
				// columns, and an online state with a MinValue offline date.
				int inserted = adapter.Insert(dataLocation, nodeName, now, now, 1, string.Empty, false, DateTime.MinValue);
				if (inserted > 0)
				{
					message = MessageFormatter.Format(Messages.ActivationSucceeded, dataLocation);
					result = LicenseResultCode.Activated;
				}
				else
				{
					result = LicenseResultCode.ActivationFailed;
				}
			}
			else
			{
				message = MessageFormatter.Format(Messages.MaxActivationsReached, licenseCount);
				result = LicenseResultCode.MaxActivationsReached;
			}
		}
		return result;
	}

	public override bool ReleaseFloatingLicense(string nodeName, out string message)
	{
		bool released = false;
		message = string.Empty;
		if (!PlatformChecker.IsWindows())
		{
			return false;
		}
		bool offline;
		string offlineMessage;
		// Release is refused while this store reports offline. The check uses IsOffline's return
		// value, not the isOffline out value.
		if (IsOffline(out offline, out offlineMessage))
		{
			message = Messages.CannotReleaseOffline;
			return false;
		}
		try
		{
			ActivationLogTableAdapter adapter = CreateActivationLogAdapter();
			// All ActivationLog rows for the node are deleted. Any positive count counts as
			// released, and an unknown node gives ReleaseFailed.
			int count = adapter.DeleteByNodeName(nodeName);
			released = count > 0;
			if (released)
			{
				message = MessageFormatter.Format(Messages.ReleaseSucceeded, dataLocation);
			}
			else
			{
				message = MessageFormatter.Format(Messages.ReleaseFailed, dataLocation);
			}
		}
		catch (Exception ex)
		{
			message = ErrorMessageFormatter.Format(Messages.ReleaseError, dataLocation, ExceptionMessageFormatter.GetMessage(ex));
		}
		return released;
	}

	/// <summary>
	/// Only checks that DbInfo can be read and that the node has an ActivationLog row. The license
	/// itself is not validated here.
	/// </summary>
	public override LicenseResultCode IsFloatingLicenseActivated(string nodeName, out string message)
	{
		LicenseResultCode result = LicenseResultCode.NotActivated;
		message = string.Empty;
		if (!PlatformChecker.IsWindows())
		{
			return LicenseResultCode.Error;
		}
		if (!ReadDbInfo(out message))
		{
			return LicenseResultCode.Error;
		}
		ActivationLogTableAdapter adapter = CreateActivationLogAdapter();
		qlmFloatingDataSet.ActivationLogDataTable table = adapter.GetDataByNodeName(nodeName);
		bool found = table.Count > 0;
		if (found)
		{
			result = LicenseResultCode.AlreadyActivated;
			message = MessageFormatter.Format(Messages.AlreadyActivated, nodeName);
		}
		else
		{
			message = MessageFormatter.Format(Messages.NotActivated, nodeName);
		}
		return result;
	}

	/// <summary>
	/// Builds one XML element per ActivationLog row, containing the node value, activation date,
	/// offline flag, offline date and offline days. A null column is written as a fixed fallback
	/// value, and a null offline date is written as a formatted DateTime.MinValue. An empty table
	/// returns an empty string with no error message.
	/// </summary>
	public override string GetActivatedLicenses(out string errorMessage)
	{
		string xml = string.Empty;
		errorMessage = string.Empty;
		if (!PlatformChecker.IsWindows())
		{
			return string.Empty;
		}
		try
		{
			ActivationLogTableAdapter adapter = CreateActivationLogAdapter();
			if (adapter != null)
			{
				qlmFloatingDataSet.ActivationLogDataTable table = adapter.GetData();
				if (table != null && RowCounter.Count(DataValueAccessor.GetRows(table)) > 0)
				{
					XmlStreamWriter writer = new XmlStreamWriter();
					writer.WriteStartElement(StringTable.Get(28620));
					IEnumerator enumerator = RowEnumeratorFactory.GetEnumerator(DataValueAccessor.GetRows(table));
					try
					{
						while (EnumeratorMoveNext.MoveNext(enumerator))
						{
							qlmFloatingDataSet.ActivationLogRow row = (qlmFloatingDataSet.ActivationLogRow)EnumeratorCurrent2.Current(enumerator);
							writer.WriteStartElement(StringTable.Get(28366));
							writer.WriteElementString(StringTable.Get(28373), KeyNormalizer.Normalize(StringConverter.ToText(DataRowColumnReader.Read(row, StringTable.Get(28297)))));
							DateTime activationDate = (DateTime)DataRowColumnReader.Read(row, StringTable.Get(28649));
							writer.WriteElementString(StringTable.Get(28649), DateFormatter.Format(ref activationDate, StringTable.Get(28211), CultureProvider.Current()));
							if (!row.IsOfflineNull())
							{
								writer.WriteElementString(StringTable.Get(26755), StringConverter.ToText(DataRowColumnReader.Read(row, StringTable.Get(26755))));
							}
							else
							{
								writer.WriteElementString(StringTable.Get(26755), StringTable.Get(24689));
							}
							if (!row.IsOfflineDateNull())
							{
								DateTime offlineDate = (DateTime)DataRowColumnReader.Read(row, StringTable.Get(24584));
								writer.WriteElementString(StringTable.Get(24584), DateFormatter.Format(ref offlineDate, StringTable.Get(28211), CultureProvider.Current()));
							}
							else
							{
								DateTime minValue = DateTime.MinValue;
								writer.WriteElementString(StringTable.Get(24584), DateFormatter.Format(ref minValue, StringTable.Get(28211), CultureProvider.Current()));
							}
							if (!row.IsOfflineDaysNull())
							{
								int offlineDays = (int)DataRowColumnReader.Read(row, StringTable.Get(24634));
								writer.WriteElementString(StringTable.Get(24634), ByRefConverter.ToText(ref offlineDays));
							}
							else
							{
								writer.WriteElementString(StringTable.Get(24634), StringTable.Get(31367));
							}
							writer.WriteEndElement();
						}
					}
					finally
					{
						// The enumerator is disposed only when it implements IDisposable, the same
						// pattern a foreach loop uses.
						IDisposable disposable = enumerator as IDisposable;
						if (disposable != null)
						{
							ResourceDisposer.Dispose(disposable);
						}
					}
					writer.WriteEndElement();
					xml = writer.GetXml();
				}
			}
			else
			{
				errorMessage = ErrorMessageFormatter.Format(Messages.DatabaseAccessError, settingsPath, Provider);
			}
		}
		catch (Exception ex)
		{
			errorMessage = ExceptionMessageFormatter.GetMessage(ex);
			// Exceptions are logged and returned in errorMessage, and whatever XML was built
			// before the failure is discarded.
			EventLogger.Log(4, 40, StringTable.Get(31368), ExceptionMessageFormatter.GetMessage(ex));
		}
		return xml;
	}

	public override bool IsDbFileValid(string fileName)
	{
		// Accepts a file name whose extension matches either of two configured extensions,
		// ignoring case. The file itself is not opened.
		return Matcher.Compare(PathBuilder.GetExtension(fileName), StringTable.Get(30666), true) == 0 || Matcher.Compare(PathBuilder.GetExtension(fileName), StringTable.Get(30599), true) == 0;
	}

	/// <summary>
	/// The base class's offline state is checked first. If it is not offline, this node's
	/// ActivationLog row decides, and only when its offline flag is set. Exceptions leave whatever
	/// offline value had been reached.
	/// </summary>
	public override bool IsOffline(out bool isOffline, out string errorMessage)
	{
		bool offline = false;
		errorMessage = string.Empty;
		isOffline = false;
		try
		{
			if (base.IsOffline(out isOffline, out errorMessage))
			{
				offline = true;
			}
			else
			{
				RecordState state = GetCurrentRecordState();
				if (state != null)
				{
					if (state.IsEnabled)
					{
						int daysLeft;
						// The node counts as offline while ComputeExpiryDays returns false for the
						// stored offline date and day count.
						offline = !ComputeExpiryDays(state.UpdatedAt, state.RetryCount, out daysLeft, out errorMessage);
					}
				}
			}
		}
		catch (Exception)
		{
		}
		return offline;
	}

	public override bool SetOfflineMode(bool offline, out string message)
	{
		// Uses the license's MaxDaysOffline as the offline period, which is the largest value
		// SetOfflineModeEx allows.
		return SetOfflineModeEx(offline, licenseSettings.License.MaxDaysOffline, out message);
	}

	public override bool SetOfflineModeEx(bool offline, int days, out string message)
	{
		bool result = false;
		message = string.Empty;
		if (!PlatformChecker.IsWindows())
		{
			return false;
		}
		try
		{
			// Days are clamped to the license limit. For example, a request for 30 days under a
			// limit of 10 stores 10.
			if (days > licenseSettings.License.MaxDaysOffline)
			{
				days = licenseSettings.License.MaxDaysOffline;
			}
			// The base class must accept the change before the node's row is updated. The database
			// write applies to floatingNodeName, not to any node passed elsewhere.
			if (base.SetOfflineModeEx(offline, days, out message))
			{
				ActivationLogTableAdapter adapter = CreateActivationLogAdapter();
				int count = adapter.UpdateOfflineMode(offline, TimeSourceProvider.Now(), days, floatingNodeName);
				result = count > 0;
			}
		}
		catch (Exception ex)
		{
			// The exception text is appended to any message the base call had already set.
			message = StringAppender.Concat(message, ExceptionMessageFormatter.GetMessage(ex));
		}
		return result;
	}

	[SupportedOSPlatform("windows")]
	public override bool GetUserData1(out string userData, out string errorMessage)
	{
		userData = string.Empty;
		errorMessage = string.Empty;
		bool result = false;
		try
		{
			DbInfoTableAdapter adapter = new DbInfoTableAdapter();
			adapter.Connection = CreateConnection();
			qlmFloatingDataSet.DbInfoDataTable table = adapter.GetUserData1();
			if (table != null && RowCounter.Count(DataValueAccessor.GetRows(table)) > 0)
			{
				qlmFloatingDataSet.DbInfoRow row = (qlmFloatingDataSet.DbInfoRow)DataRowReader.GetRow(DataValueAccessor.GetRows(table), 0);
				if (!row.IsUserData1Null())
				{
					// The stored value goes through EncryptForStorage before it is returned.
					// SetUserData1 applies DecryptForStorage on the way in, so the two are paired.
					userData = EncryptForStorage(row.UserData1);
					result = true;
				}
			}
			else
			{
				// An empty DbInfo table is reported as an error. A row whose UserData1 is null
				// returns false with no message.
				errorMessage = StringTable.Get(30246);
			}
		}
		catch (Exception ex)
		{
			errorMessage = ExceptionMessageFormatter.GetMessage(ex);
		}
		return result;
	}

	[SupportedOSPlatform("windows")]
	public override bool SetUserData1(string userData, out string errorMessage)
	{
		errorMessage = string.Empty;
		bool result = false;
		try
		{
			DbInfoTableAdapter adapter = new DbInfoTableAdapter();
			adapter.Connection = CreateConnection();
			// Writes into every DbInfo row the adapter query matches, along with the current time.
			// If no row is changed, the result is false with a message.
			int count = adapter.UpdateUserData1(DecryptForStorage(userData), TimeSourceProvider.Now());
			if (count > 0)
			{
				result = true;
			}
			else
			{
				errorMessage = StringTable.Get(30341);
			}
		}
		catch (Exception ex)
		{
			errorMessage = ExceptionMessageFormatter.GetMessage(ex);
		}
		return result;
	}

	/// <summary>
	/// Same pairing as GetUserData1, but it reads the first ActivationLog row for the given node.
	/// Note that no platform attribute is declared on this method, while the adapter still uses OLE
	/// DB.
	/// </summary>
	public override bool GetUserData1PerNode(string nodeName, out string userData, out string errorMessage)
	{
		userData = string.Empty;
		errorMessage = string.Empty;
		bool result = false;
		try
		{
			ActivationLogTableAdapter adapter = new ActivationLogTableAdapter();
			adapter.Connection = CreateConnection();
			qlmFloatingDataSet.ActivationLogDataTable table = adapter.GetDataByNodeName(nodeName);
			if (table != null && RowCounter.Count(DataValueAccessor.GetRows(table)) > 0)
			{
				qlmFloatingDataSet.ActivationLogRow row = (qlmFloatingDataSet.ActivationLogRow)DataRowReader.GetRow(DataValueAccessor.GetRows(table), 0);
				if (!row.IsUserData1Null())
				{
					userData = EncryptForStorage(row.UserData1);
					result = true;
				}
			}
			else
			{
				errorMessage = StringTable.Get(30030);
			}
		}
		catch (Exception ex)
		{
			errorMessage = ExceptionMessageFormatter.GetMessage(ex);
		}
		return result;
	}

	[SupportedOSPlatform("windows")]
	public override bool SetUserData1PerNode(string nodeName, string userData, out string errorMessage)
	{
		errorMessage = string.Empty;
		bool result = false;
		try
		{
			ActivationLogTableAdapter adapter = new ActivationLogTableAdapter();
			adapter.Connection = CreateConnection();
			// Updates only the given node's ActivationLog rows. An unknown node changes nothing
			// and returns false.
			int count = adapter.UpdateUserData1(DecryptForStorage(userData), nodeName);
			if (count > 0)
			{
				result = true;
			}
			else
			{
				errorMessage = StringTable.Get(29942);
			}
		}
		catch (Exception ex)
		{
			errorMessage = ExceptionMessageFormatter.GetMessage(ex);
		}
		return result;
	}

	/// <summary>
	/// Returns a new, unopened connection on each call. The plain-text password is placed only in
	/// the connection string; the log entry carries only the provider and path.
	/// </summary>
	[SupportedOSPlatform("windows")]
	private System.Data.OleDb.OleDbConnection CreateConnection()
	{
		System.Data.OleDb.OleDbConnection oleDbConnection = new System.Data.OleDb.OleDbConnection();
		// Provider is compared in lower case against one configured value to choose between two
		// connection string formats that take the same three arguments.
		bool usesDefaultProvider = StringComparer2.AreEqual(PathNormalizer.ToLower(Provider), StringTable.Get(29496));
		if (usesDefaultProvider)
		{
			oleDbConnection.ConnectionString = LogMessageFormatter.Format(StringTable.Get(29649), Provider, settingsPath, SecureStringBytes.ToPlainText(databasePassword));
			EventLogger.Log(4, 30, StringTable.Get(29216), ErrorMessageFormatter.Format(StringTable.Get(29240), Provider, settingsPath));
		}
		else
		{
			oleDbConnection.ConnectionString = LogMessageFormatter.Format(StringTable.Get(29315), Provider, settingsPath, SecureStringBytes.ToPlainText(databasePassword));
			EventLogger.Log(4, 35, StringTable.Get(29216), ErrorMessageFormatter.Format(StringTable.Get(29240), Provider, settingsPath));
		}
		return oleDbConnection;
	}

	[SupportedOSPlatform("windows")]
	public override bool GetDbData(out string settingsFile, out string databaseFile, out string licenseKey, out string machineKey, out string machineId, out string errorMessage)
	{
		int maxCount;
		int currentCount;
		return GetDbDataEx(out settingsFile, out databaseFile, out licenseKey, out machineKey, out machineId, out maxCount, out currentCount, out errorMessage);
	}

	/// <summary>
	/// Counts default to -1 when the row is missing or the columns are null. The method returns
	/// true whenever the table has a row. The same stored path column fills both settingsFile and
	/// databaseFile.
	/// </summary>
	[SupportedOSPlatform("windows")]
	public override bool GetDbDataEx(out string settingsFile, out string databaseFile, out string licenseKey, out string machineKey, out string machineId, out int maxCount, out int currentCount, out string errorMessage)
	{
		bool flag = false;
		settingsFile = string.Empty;
		databaseFile = string.Empty;
		licenseKey = string.Empty;
		machineKey = string.Empty;
		machineId = string.Empty;
		errorMessage = string.Empty;
		maxCount = -1;
		currentCount = -1;
		try
		{
			DbInfoTableAdapter adapter = new DbInfoTableAdapter();
			adapter.Connection = CreateConnection();
			qlmFloatingDataSet.DbInfoDataTable dataTable = adapter.GetData();
			if (dataTable.Count > 0)
			{
				qlmFloatingDataSet.DbInfoRow dataRow = (qlmFloatingDataSet.DbInfoRow)DataRowReader.GetRow(DataValueAccessor.GetRows(dataTable), 0);
				if (dataRow != null)
				{
					licenseKey = KeyNormalizer.Normalize(StringConverter.ToText(DataRowColumnReader.Read(dataRow, StringTable.Get(3674))));
					machineKey = KeyNormalizer.Normalize(StringConverter.ToText(DataRowColumnReader.Read(dataRow, StringTable.Get(3662))));
					machineId = KeyNormalizer.Normalize(StringConverter.ToText(DataRowColumnReader.Read(dataRow, StringTable.Get(3974))));
					if (!dataRow.IsMaxActivationsNull())
					{
						maxCount = (int)DataRowColumnReader.Read(dataRow, StringTable.Get(3705));
					}
					if (!dataRow.IsCurrentActivationsNull())
					{
						currentCount = (int)DataRowColumnReader.Read(dataRow, StringTable.Get(1620));
					}
					string dbFile;
					settingsFile = dbFile = KeyNormalizer.Normalize(StringConverter.ToText(DataRowColumnReader.Read(dataRow, StringTable.Get(1635))));
					databaseFile = dbFile;
				}
				flag = true;
			}
		}
		catch (Exception ex)
		{
			// Failures are logged and returned in errorMessage, with every out value still at its
			// default.
			EventLogger.Log(1, 10, StringTable.Get(1590), ExceptionMessageFormatter.GetMessage(ex));
			errorMessage = ExceptionMessageFormatter.GetMessage(ex);
		}
		return flag;
	}

	/// <summary>
	/// For a database file, the first provider is tried when the extension matches a pattern, and
	/// the second provider is the fallback. Any other file gets a third provider without a
	/// connection test. Provider is assigned before CanConnect because CreateConnection reads the
	/// field, not the argument.
	/// </summary>
	private bool DetectProvider(string fileName)
	{
		bool result = false;
		if (!PlatformChecker.IsWindows())
		{
			return false;
		}
		if (IsAccessDatabase(fileName))
		{
			string extension = PathNormalizer.ToLower(PathBuilder.GetExtension(fileName));
			if (FilterMatcher.IsMatch(extension, StringTable.Get(1475)))
			{
				Provider = StringTable.Get(1242);
				if (CanConnect(Provider))
				{
					return true;
				}
			}
			// Reached both when the extension does not match and when the first provider fails to
			// connect. The second provider stays set even if it also fails.
			Provider = StringTable.Get(1266);
			if (CanConnect(Provider))
			{
				result = true;
			}
		}
		else
		{
			Provider = StringTable.Get(1167);
		}
		return result;
	}

	[SupportedOSPlatform("windows")]
	private bool CanConnect(string provider)
	{
		bool result = true;
		try
		{
			DbInfoTableAdapter adapter = new DbInfoTableAdapter();
			try
			{
				adapter.Connection = CreateConnection();
				adapter.GetData();
			}
			finally
			{
				if (adapter != null)
				{
					ResourceDisposer.Dispose(adapter);
				}
			}
		}
		catch (Exception ex)
		{
			int hResult = ExceptionHelper.GetHResult(ex);
			if (hResult == -2146233079)
			{
				result = false;
			}
		}
		return result;
	}

	[SupportedOSPlatform("windows")]
	private bool ReadDbInfo(out string errorMessage)
	{
		bool result = false;
		errorMessage = string.Empty;
		try
		{
			DbInfoTableAdapter adapter = new DbInfoTableAdapter();
			adapter.Connection = CreateConnection();
			qlmFloatingDataSet.DbInfoDataTable table = adapter.GetData();
			if (table.Count > 0)
			{
				qlmFloatingDataSet.DbInfoRow row = (qlmFloatingDataSet.DbInfoRow)DataRowReader.GetRow(DataValueAccessor.GetRows(table), 0);
				if (row != null)
				{
					activationKey = KeyNormalizer.Normalize(StringConverter.ToText(DataRowColumnReader.Read(row, StringTable.Get(4342))));
					computerKey = KeyNormalizer.Normalize(StringConverter.ToText(DataRowColumnReader.Read(row, StringTable.Get(4290))));
					computerId = KeyNormalizer.Normalize(StringConverter.ToText(DataRowColumnReader.Read(row, StringTable.Get(6751))));
					string dbFile = KeyNormalizer.Normalize(StringConverter.ToText(DataRowColumnReader.Read(row, StringTable.Get(4122))));
					if (StringChecker.IsNullOrEmpty(dbFile))
					{
						errorMessage = StringTable.Get(4241);
					}
					else if (Matcher.Compare(dbFile, settingsPath, true) == 0)
					{
						result = true;
					}
					else
					{
						errorMessage = StringAppender.Concat(StringTable.Get(12097), dbFile);
					}
				}
				else
				{
					errorMessage = StringTable.Get(12061);
				}
			}
			else
			{
				errorMessage = StringTable.Get(12236);
			}
		}
		catch (Exception ex)
		{
			errorMessage = ExceptionMessageFormatter.GetMessage(ex);
		}
		return result;
	}

	/// <summary>
	/// Maps one ActivationLog row onto a RecordState: node name, activation date, computer name,
	/// offline flag, offline date and offline days. Null columns keep the RecordState defaults, and
	/// a failing read returns a partly filled object.
	/// </summary>
	private RecordState CreateRecordState(qlmFloatingDataSet.ActivationLogRow row)
	{
		RecordState state = null;
		if (row != null)
		{
			try
			{
				state = new RecordState();
				state.PrimaryText = row.NodeName;
				if (!row.IsActivationDateNull())
				{
					state.CreatedAt = row.ActivationDate;
				}
				if (!row.IsComputerNameNull())
				{
					state.SecondaryText = row.ComputerName;
				}
				if (!row.IsOfflineNull())
				{
					state.IsEnabled = row.Offline;
				}
				if (!row.IsOfflineDateNull())
				{
					state.UpdatedAt = row.OfflineDate;
				}
				if (!row.IsOfflineDaysNull())
				{
					state.RetryCount = row.OfflineDays;
				}
			}
			catch
			{
			}
		}
		return state;
	}

	/// <summary>
	/// Returns null when the current node has no row or the query throws. IsOffline treats null as
	/// not offline.
	/// </summary>
	private RecordState GetCurrentRecordState()
	{
		RecordState state = null;
		if (!PlatformChecker.IsWindows())
		{
			return null;
		}
		try
		{
			ActivationLogTableAdapter adapter = CreateActivationLogAdapter();
			qlmFloatingDataSet.ActivationLogDataTable table = adapter.GetDataByNodeName(floatingNodeName);
			if (table.Count > 0)
			{
				qlmFloatingDataSet.ActivationLogRow row = (qlmFloatingDataSet.ActivationLogRow)DataRowReader.GetRow(DataValueAccessor.GetRows(table), 0);
				state = CreateRecordState(row);
			}
		}
		catch (Exception)
		{
		}
		return state;
	}

	/// <summary>
	/// Needs activationKey to be filled by ReadDbInfo or InitializeDb first, since an empty key
	/// fails at once. licenseCount comes from the license itself and activatedCount from the
	/// ActivationLog row count.
	/// </summary>
	public override bool ValidateLicense(out int licenseCount, out int activatedCount, out string message)
	{
		bool result = false;
		message = string.Empty;
		activatedCount = 0;
		licenseCount = 0;
		if (!PlatformChecker.IsWindows())
		{
			message = Messages.LicenseInvalid;
			return false;
		}
		if (StringChecker.IsNullOrEmpty(activationKey))
		{
			message = Messages.LicenseInvalid;
			return false;
		}
		bool needsActivation = false;
		if (licenseSettings.EvaluateLicense(activationKey, computerKey, computerId, ref needsActivation, ref message))
		{
			licenseCount = ServerCodeProvider.GetLicenseCount(licenseSettings.License);
			ActivationLogTableAdapter adapter = CreateActivationLogAdapter();
			// GetActivationCount's result is cast straight to int, so a null result would throw
			// here.
			activatedCount = (int)adapter.GetActivationCount();
			result = true;
		}
		return result;
	}

	[SupportedOSPlatform("windows")]
	private ActivationLogTableAdapter CreateActivationLogAdapter()
	{
		ActivationLogTableAdapter adapter = new ActivationLogTableAdapter();
		adapter.Connection = CreateConnection();
		return adapter;
	}

	/// <summary>
	/// Returns true at once when Provider matches the configured value, without looking at the
	/// file. Otherwise the file must exist and have one of two extensions. An empty name therefore
	/// depends only on Provider.
	/// </summary>
	private bool IsAccessDatabase(string fileName)
	{
		string extension = null;
		bool result = StringComparer2.AreEqual(PathNormalizer.ToLower(Provider), StringTable.Get(11409));
		bool fileExists;
		if (!result && !StringChecker.IsNullOrEmpty(fileName))
		{
			fileExists = FileExistenceChecker.Exists(fileName);
		}
		else
		{
			fileExists = false;
		}
		if (fileExists)
		{
			extension = PathNormalizer.ToLower(PathBuilder.GetExtension(fileName));
			if (EmptyStringChecker.AreEqual(extension, StringTable.Get(16131)) || EmptyStringChecker.AreEqual(extension, StringTable.Get(15298)))
			{
				result = true;
			}
		}
		return result;
	}

	private bool UsesDefaultProvider()
	{
		return StringComparer2.AreEqual(PathNormalizer.ToLower(Provider), StringTable.Get(14946));
	}

	[SupportedOSPlatform("windows")]
	private bool UpgradeSchema()
	{
		// All five AddColumn calls run even after one fails, because the &= operator evaluates its
		// right side every time. Any failure makes the overall result false.
		bool result = true;
		DbConnection connection = null;
		try
		{
			try
			{
				System.Data.OleDb.OleDbConnection oleDbConnection = CreateConnection();
				// A second connection is built from the same connection string and opened here,
				// and it is closed in the finally block below.
				connection = new System.Data.OleDb.OleDbConnection(oleDbConnection.ConnectionString);
				if (connection != null)
				{
					connection.Open();
				}
				// The schema mode is chosen from Provider alone, since an empty file name skips
				// the file check.
				if (IsAccessDatabase(string.Empty))
				{
					ProviderGateway.SetModeFromName(StringTable.Get(15065));
				}
				else
				{
					ProviderGateway.SetModeFromName(StringTable.Get(12524));
				}
				string message = string.Empty;
				result &= AddColumn(StringTable.Get(12528), StringTable.Get(12466), StringTable.Get(50296), StringTable.Get(50184), true, connection, out message);
				result &= AddColumn(StringTable.Get(12528), StringTable.Get(50199), StringTable.Get(50029), "", true, connection, out message);
				result &= AddColumn(StringTable.Get(12528), StringTable.Get(49932), StringTable.Get(49955), "", true, connection, out message);
				result &= AddColumn(StringTable.Get(50036), StringTable.Get(50045), StringTable.Get(49928), "", true, connection, out message);
				result &= AddColumn(StringTable.Get(50036), StringTable.Get(56419), StringTable.Get(49928), "", true, connection, out message);
			}
			catch (Exception ex)
			{
				EventLogger.Log(1, 10, StringTable.Get(56368), ExceptionMessageFormatter.GetMessage(ex));
				result = false;
			}
		}
		finally
		{
			if (connection != null)
			{
				connection.Close();
			}
		}
		return result;
	}

	private bool AddColumn(string tableName, string columnName, string columnType, string defaultValue, bool allowNull, DbConnection connection, out string message)
	{
		bool result = false;
		message = string.Empty;
		// When the DatabaseSchemaHelper probe succeeds, the column is left unchanged and counts as
		// success. Otherwise ProviderGateway adds it inside a transaction with the given type,
		// default and nullability.
		if (!DatabaseSchemaHelper.TryRunOleDbCommand(connection, tableName, columnName, ref message))
		{
			result = ProviderGateway.TryExecuteWithTransaction(connection, tableName, columnName, columnType, defaultValue, string.Empty, allowNull, out message);
			if (result)
			{
				message = ErrorMessageFormatter.Format(StringTable.Get(56227), tableName, columnName);
			}
		}
		else
		{
			message = ErrorMessageFormatter.Format(StringTable.Get(56033), tableName, columnName);
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Collects nodes to free and deletes them. It returns the number collected, or -1 when none
	/// were found. EnableAutomaticRegistration is turned off during the scan and restored in the
	/// finally block, even when an error is rethrown.
	/// </summary>
	private int ReleaseExpiredActivations()
	{
		int released = -1;
		if (!PlatformChecker.IsWindows())
		{
			return 0;
		}
		bool autoRelease = EnableAutomaticRegistration;
		EnableAutomaticRegistration = false;
		try
		{
			try
			{
				List<string> expiredNodes = ListFactory.Create();
				ActivationLogTableAdapter adapter = CreateActivationLogAdapter();
				qlmFloatingDataSet.ActivationLogDataTable table = adapter.GetData();
				if (table.Count > 0)
				{
					IEnumerator enumerator = RowEnumeratorFactory.GetEnumerator(DataValueAccessor.GetRows(table));
					try
					{
						while (EnumeratorMoveNext.MoveNext(enumerator))
						{
							qlmFloatingDataSet.ActivationLogRow row = (qlmFloatingDataSet.ActivationLogRow)EnumeratorCurrent2.Current(enumerator);
							DateTime activationDate = row.ActivationDate;
							TimeSpan elapsed = DayCounter.Subtract(Clock.Now(), activationDate);
							bool added = false;
							// A node expires by age only when RemoveNodeTimeout is not -1. For
							// example, with a timeout of 30, a node activated 31 whole days ago
							// gives Days 31 > 30 and is removed.
							bool expired = RemoveNodeTimeout != -1 && TimeSpanDaysReader.Days(ref elapsed) > RemoveNodeTimeout;
							if (expired)
							{
								ListAppender.Add(expiredNodes, row.NodeName);
								added = true;
							}
							// An online node never expires by offline time. An offline node with
							// OfflineDays 7 that went offline 7.5 days ago gives TotalDays 7.5 >=
							// 7 and is removed.
							if (!added && row.Offline)
							{
								TimeSpan offlineTime = DayCounter.Subtract(TimeSourceProvider.Now(), row.OfflineDate);
								if (DurationConverter.TotalDays(ref offlineTime) >= row.OfflineDays)
								{
									ListAppender.Add(expiredNodes, row.NodeName);
									added = true;
								}
							}
						}
					}
					finally
					{
						IDisposable disposable = enumerator as IDisposable;
						if (disposable != null)
						{
							ResourceDisposer.Dispose(disposable);
						}
					}
				}
				if (ListCounter.Count(expiredNodes) > 0)
				{
					released = ListCounter.Count(expiredNodes);
					DeleteActivations(expiredNodes);
				}
			}
			catch (Exception ex)
			{
				EventLogger.Log(1, 20, StringTable.Get(53980), ExceptionMessageFormatter.GetMessage(ex));
				throw;
			}
		}
		finally
		{
			EnableAutomaticRegistration = autoRelease;
		}
		return released;
	}

	/// <summary>
	/// Deletes the rows of each listed node one at a time through a single adapter. Errors are
	/// logged and rethrown to ReleaseExpiredActivations. The returned value is never set to true
	/// here.
	/// </summary>
	private bool DeleteActivations(List<string> nodeNames)
	{
		bool result = false;
		if (!PlatformChecker.IsWindows())
		{
			return false;
		}
		try
		{
			ActivationLogTableAdapter adapter = CreateActivationLogAdapter();
			List<string>.Enumerator enumerator = ListEnumeratorFactory.GetEnumerator(nodeNames);
			try
			{
				while (EnumeratorMoveNext2.MoveNext(ref enumerator))
				{
					string nodeName = EnumeratorCurrent.Current(ref enumerator);
					adapter.DeleteByNodeName(nodeName);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		catch (Exception ex)
		{
			EventLogger.Log(1, 25, StringTable.Get(61322), ExceptionMessageFormatter.GetMessage(ex));
			throw;
		}
		return result;
	}
}
