/*
 * Removes and reads license values that sit in the Windows registry under a per-CLSID key, in the
 * current-user hive, the local-machine hive or both. Every method builds its key path the same
 * way: a root (the custom license name when one is given, else a string-table entry), then the
 * CLSID, then a string-table suffix. The removal methods choose hives from the EStoreKeysOptions
 * flags and also reach the alternate registry views through native helpers. They gather failure
 * text in ErrorMsg and record each outcome through LicenseStoreLog. The read methods return an
 * empty string when nothing is found and do not throw.
 */
using System;
using System.Runtime.Versioning;
using QlmLicenseLib;
using Microsoft.Win32;

/// <summary>
/// Holds only static members, so there is no instance state. The only shared state is the two hive
/// handle fields, which ValidateStoreKeys uses.
/// </summary>
[SupportedOSPlatform("windows")]
internal class RegistryLicenseStore
{
	/// <summary>
	/// These are the Win32 predefined root key handles for HKEY_LOCAL_MACHINE (this field) and
	/// HKEY_CURRENT_USER (the next one). ValidateStoreKeys passes them to the native key deleter as
	/// the hive to work under.
	/// </summary>
	public static UIntPtr LocalMachineHive = new UIntPtr(0x80000002u);
	public static UIntPtr CurrentUserHive = new UIntPtr(0x80000001u);

	/// <summary>
	/// Deletes one named value from the license key in each selected hive, and can also clear the
	/// 32-bit view copy. Returns true when at least one deletion in either scope reported success.
	/// Example: with only PerUser set, a 32-bit OS and a successful first delete,
	/// ForCurrentUserFound and the return value are both true. With no option bits set, nothing
	/// runs and the result is false.
	/// </summary>
	static public bool TryRepairStoreKeys(String CLSID, string ValueName, EStoreKeysOptions StoreKeysOptions, bool ReplaceOutdatedKeys, string CustLicName,
		            out bool ForCurrentUserFound, out bool ForAllUsersFound, out String ErrorMsg)
	{
		ForCurrentUserFound = false;
		ForAllUsersFound = false;
		ErrorMsg = String.Empty;

		string CLSIDPath;
		// An empty or null CustLicName selects the default root from the string table. Any other
		// value becomes the root itself, so the CLSID is placed under the caller's name instead.
		if (StringChecker.IsNullOrEmpty(CustLicName))
			CLSIDPath = StringMerger.CombinePath(StringTable.Get(21865), CLSID);
		else
			CLSIDPath = StringMerger.CombinePath(CustLicName, CLSID);

		CLSIDPath = StringMerger.CombinePath(CLSIDPath, StringTable.Get(21766));

		// If the EStoreKeysPerUser option has been selected, delete the per-user license
		// keys.
		if ((StoreKeysOptions & EStoreKeysOptions.EStoreKeysPerUser) == EStoreKeysOptions.EStoreKeysPerUser)
		{
			try
			{
				// A failed delete is only logged. The method goes on to the view-specific delete,
				// so a value found in either place still counts as found.
				if (!RegistryValueDeleter.DeleteValue(Registry.CurrentUser, CLSIDPath, "", ValueName))
					LicenseStoreLog.Write(StringTable.Get(21504), CLSIDPath, CustLicName, 230);
				else
					ForCurrentUserFound = true;

				RegistryKey rkeyValues = RegistryKeyOpener.OpenKey(Registry.CurrentUser, CLSIDPath);
				// On a 64-bit OS, the 32-bit view is cleared only when ReplaceOutdatedKeys is set.
				// On a 32-bit OS, the deleter is always called with the 64-bit view flag.
				if (PlatformInfo.Is64BitOperatingSystem())
				{
					if (ReplaceOutdatedKeys)
					{
						// Also delete the values in the 32-bit registry view
						String ReadCLSIDPath;
						// When a custom name is used, one string-table fragment of the path is
						// replaced by another before the 32-bit view is addressed. The default
						// path is used as it stands.
						if (!StringChecker.IsNullOrEmpty(CustLicName))
							ReadCLSIDPath = StringReplacer.Replace(CLSIDPath, StringTable.Get(21547), StringTable.Get(21697));
						else
							ReadCLSIDPath = CLSIDPath;

						// A success here sets the found flag even if the plain delete above
						// failed. A failure here adds a formatted message to ErrorMsg, which the
						// plain delete never does.
						if (!NativeRegistryValueDeleter.DeleteValue(RegistryRoots.CurrentUserKey, ReadCLSIDPath, RegOp.Wow6432Key, "", ValueName))
						{
							ErrorMsg = StringAppender.Append(ErrorMsg, ErrorMessageFormatter.Format(StringTable.Get(28045), ReadCLSIDPath, ValueName));
							LicenseStoreLog.Write(ErrorMsg, ReadCLSIDPath, CustLicName, 235);
						}
						else
						{
							ForCurrentUserFound = true;
						}
					}
				}
				else
				{
					try
					{
						// An exception from this delete is caught and logged locally. It never
						// reaches the outer handler, so it leaves ErrorMsg and the found flag
						// unchanged.
						if (!NativeRegistryValueDeleter.DeleteValue(RegistryRoots.CurrentUserKey, CLSIDPath, RegOp.Wow6464Key, "", ValueName))
							LicenseStoreLog.Write(StringTable.Get(27717), CLSIDPath, CustLicName, 240);
						else
							ForCurrentUserFound = true;
					}
					catch (Exception ex)
					{
						LicenseStoreLog.Write(MessageFormatter.Format(StringTable.Get(27648), ExceptionMessageFormatter.GetMessage(ex)), CLSIDPath, CustLicName, 241);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception that escapes the steps above resets the found flag to false, even
				// if an earlier delete in this block had already set it.
				ErrorMsg = StringAppender.Append(ErrorMsg, MessageFormatter.Format(StringTable.Get(27782), ExceptionMessageFormatter.GetMessage(ex)));
				LicenseStoreLog.Write(ErrorMsg, CLSIDPath, CustLicName, 245);
				ForCurrentUserFound = false;
			}
		}

		// If the EStoreKeysPerMachine option has been selected, delete them from the
		// system (local machine) registry
		if ((StoreKeysOptions & EStoreKeysOptions.EStoreKeysPerMachine) == EStoreKeysOptions.EStoreKeysPerMachine)
		{
			try
			{
				// The machine block mirrors the per-user block with the local-machine roots and
				// its own log codes. It runs independently, so both blocks run when both flag bits
				// are set.
				if (!RegistryValueDeleter.DeleteValue(Registry.LocalMachine, CLSIDPath, "", ValueName))
					LicenseStoreLog.Write(StringTable.Get(25978), CLSIDPath, CustLicName, 250);
				else
					ForAllUsersFound = true;

				if (PlatformInfo.Is64BitOperatingSystem())
				{
					if (ReplaceOutdatedKeys)
					{
						// Also delete the values in the 32-bit registry view
						String ReadCLSIDPath;
						if (!StringChecker.IsNullOrEmpty(CustLicName))
							ReadCLSIDPath = StringReplacer.Replace(CLSIDPath, StringTable.Get(21547), StringTable.Get(21697));
						else
							ReadCLSIDPath = CLSIDPath;

						// The failure message here is formatted with CLSIDPath, while the log
						// entry and the delete use ReadCLSIDPath.
						if (!NativeRegistryValueDeleter.DeleteValue(RegistryRoots.LocalMachineKey, ReadCLSIDPath, RegOp.Wow6432Key, "", ValueName))
						{
							ErrorMsg = StringAppender.Append(ErrorMsg, ErrorMessageFormatter.Format(StringTable.Get(25913), CLSIDPath, ValueName));
							LicenseStoreLog.Write(ErrorMsg, ReadCLSIDPath, CustLicName, 255);
						}
						else
						{
							ForAllUsersFound = true;
						}
					}
				}
				else
				{
					try
					{
						if (!NativeRegistryValueDeleter.DeleteValue(RegistryRoots.LocalMachineKey, CLSIDPath, RegOp.Wow6464Key, "", ValueName))
							LicenseStoreLog.Write(StringTable.Get(25992), CLSIDPath, CustLicName, 260);
						else
							ForAllUsersFound = true;
					}
					catch (Exception ex)
					{
						LicenseStoreLog.Write(MessageFormatter.Format(StringTable.Get(25691), ExceptionMessageFormatter.GetMessage(ex)), CLSIDPath, CustLicName, 261);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorMsg = StringAppender.Append(ErrorMsg, MessageFormatter.Format(StringTable.Get(25635), ExceptionMessageFormatter.GetMessage(ex)));
				LicenseStoreLog.Write(ErrorMsg, CLSIDPath, CustLicName, 265);
				ForAllUsersFound = false;
			}
		}
		// Both flags are combined here, so a success in one scope makes the whole call succeed
		// even if the other scope failed or threw.
		return (ForCurrentUserFound || ForAllUsersFound);
	}

	/// <summary>
	/// Deletes the value through both the managed deleter and the native 32-bit-view deleter,
	/// ignoring their return values. The found flags start true and become false only when an
	/// exception is thrown, so a missing value still reports as found. The result is false only
	/// when a selected block throws.
	/// </summary>
	static public bool DeleteStoreKeys(String CLSID, string ValueName, EStoreKeysOptions StoreKeysOptions, string CustLicName, out bool ForCurrentUserFound, out bool ForAllUsersFound, out String ErrorMsg)
	{
		bool success = true;
		ForCurrentUserFound = true;
		ForAllUsersFound = true;
		ErrorMsg = String.Empty;

		string CLSIDPath = string.Empty;
		if (StringChecker.IsNullOrEmpty(CustLicName))
			CLSIDPath = StringMerger.CombinePath(StringTable.Get(25025), CLSID);
		else
			CLSIDPath = StringMerger.CombinePath(CustLicName, CLSID);

		CLSIDPath = StringMerger.CombinePath(CLSIDPath, StringTable.Get(25059));

		// If the EStoreKeysPerUser option has been selected, delete the per-user license
		// keys.
		if ((StoreKeysOptions & EStoreKeysOptions.EStoreKeysPerUser) == EStoreKeysOptions.EStoreKeysPerUser)
		{
			try
			{
				// Both deletes share one try. If the first one throws, the 32-bit view delete is
				// skipped for that hive.
				RegistryValueDeleter.DeleteValue(Registry.CurrentUser, CLSIDPath, "", ValueName);
				NativeRegistryValueDeleter.DeleteValue(RegistryRoots.CurrentUserKey, CLSIDPath, RegOp.Wow6432Key, "", ValueName);
			}
			catch (Exception)
			{
				ForCurrentUserFound = false;
				success = false;
				// Unlike the machine block below, this message carries no exception text.
				ErrorMsg = StringAppender.Append(ErrorMsg, FormatHelper.Format(StringTable.Get(25075)));
			}
		}

		// If the EStoreKeysPerMachine option has been selected, delete them from the
		// system (local machine) registry
		if ((StoreKeysOptions & EStoreKeysOptions.EStoreKeysPerMachine) == EStoreKeysOptions.EStoreKeysPerMachine)
		{
			try
			{
				RegistryValueDeleter.DeleteValue(Registry.LocalMachine, CLSIDPath, "", ValueName);
				NativeRegistryValueDeleter.DeleteValue(RegistryRoots.LocalMachineKey, CLSIDPath, RegOp.Wow6432Key, "", ValueName);
			}
			catch (Exception ex)
			{
				ErrorMsg = StringAppender.Append(ErrorMsg, MessageFormatter.Format(StringTable.Get(24974), ExceptionMessageFormatter.GetMessage(ex)));
				ForAllUsersFound = false;
				success = false;
			}
		}
		return success;
	}

	/// <summary>
	/// Delegates the whole lookup to RegistryKeyReader, always with the second argument false.
	/// </summary>
	static public string ReadStoredLicense(String CLSID, string CustLicName)
	{
		return RegistryKeyReader.Read(CLSID, false, CustLicName);
	}

	/// <summary>
	/// Looks up the license key under the preferred hive, then tries the other hive. After each
	/// empty registry read it asks either the fallback store or the secondary store, depending on
	/// whether the fallback store is enabled. For example, with ForAllUsers true, an empty
	/// local-machine value and the fallback disabled, the order is: local machine, then
	/// SecondaryStoreReader(true), then current user, then SecondaryStoreReader(false).
	/// </summary>
	static public string GetStoredLicenseKey(String CLSID, bool ForAllUsers, string CustLicName)
	{
		string stringValue = string.Empty;

		try
		{
			string CLSIDPath = string.Empty;
			if (StringChecker.IsNullOrEmpty(CustLicName))
				CLSIDPath = StringMerger.CombinePath(StringTable.Get(24823), CLSID);
			else
				CLSIDPath = StringMerger.CombinePath(CustLicName, CLSID);

			CLSIDPath = StringMerger.CombinePath(CLSIDPath, StringTable.Get(24725));

			// Case ForAllUsers is true: Read from HKEY_LOCAL_MACHINE first.
			if (ForAllUsers)
			{
				// An empty or null value from the registry counts as missing, whether the key is
				// absent or the value is blank.
				stringValue = RegistryValueReader.ReadValue(Registry.LocalMachine, CLSIDPath, "");
				if (StringChecker.IsNullOrEmpty(stringValue))
				{
					LicenseStoreLog.Write(StringTable.Get(24735), CLSIDPath, CustLicName, 5);
					if (FallbackStoreSettings.IsEnabled())
					{
						LicenseStoreLog.Write(StringTable.Get(32590), CLSIDPath, CustLicName, 10);
						stringValue = FallbackStoreReader.Read(CLSID, true, CustLicName);
					}
					else
					{
						LicenseStoreLog.Write(StringTable.Get(31049), CLSIDPath, CustLicName, 130);
						stringValue = SecondaryStoreReader.Read(CLSID, true, CustLicName);
					}

					// The second hive is read only when the store reader for the first scope also
					// came back empty. A value from that store ends the search.
					if (StringChecker.IsNullOrEmpty(stringValue))
					{
						stringValue = RegistryValueReader.ReadValue(Registry.CurrentUser, CLSIDPath, "");
						if (StringChecker.IsNullOrEmpty(stringValue))
						{
							LicenseStoreLog.Write(StringTable.Get(31016), CLSIDPath, CustLicName, 15);
							if (FallbackStoreSettings.IsEnabled())
							{
								LicenseStoreLog.Write(StringTable.Get(32590), CLSIDPath, CustLicName, 20);
								stringValue = FallbackStoreReader.Read(CLSID, false, CustLicName);
							}
							else
							{
								LicenseStoreLog.Write(StringTable.Get(31049), CLSIDPath, CustLicName, 130);
								stringValue = SecondaryStoreReader.Read(CLSID, false, CustLicName);
							}
						}
						else
						{
							LicenseStoreLog.Write(StringTable.Get(31113), CLSIDPath, CustLicName, 25);
						}
					}
				}
				else
				{
					LicenseStoreLog.Write(StringTable.Get(31167), CLSIDPath, CustLicName, 30);
				}
			}

			//   Case ForAllUsers is false: Read from HKEY_CURRENT_USER first.
			else
			{
				// This branch is the mirror image of the one above. It reads the current user
				// first, then the local machine, passing false and then true as the scope to the
				// store readers.
				stringValue = RegistryValueReader.ReadValue(Registry.CurrentUser, CLSIDPath, "");
				if (StringChecker.IsNullOrEmpty(stringValue))
				{
					LicenseStoreLog.Write(StringTable.Get(31016), CLSIDPath, CustLicName, 35);
					if (FallbackStoreSettings.IsEnabled())
					{
						LicenseStoreLog.Write(StringTable.Get(32590), CLSIDPath, CustLicName, 40);
						stringValue = FallbackStoreReader.Read(CLSID, false, CustLicName);
					}
					else
					{
						LicenseStoreLog.Write(StringTable.Get(31049), CLSIDPath, CustLicName, 135);
						stringValue = SecondaryStoreReader.Read(CLSID, false, CustLicName);
					}

					if (StringChecker.IsNullOrEmpty(stringValue))
					{
						stringValue = RegistryValueReader.ReadValue(Registry.LocalMachine, CLSIDPath, "");
						if (StringChecker.IsNullOrEmpty(stringValue))
						{
							LicenseStoreLog.Write(StringTable.Get(24735), CLSIDPath, CustLicName, 45);
							if (FallbackStoreSettings.IsEnabled())
							{
								LicenseStoreLog.Write(StringTable.Get(32590), CLSIDPath, CustLicName, 50);
								stringValue = FallbackStoreReader.Read(CLSID, true, CustLicName);
							}
							else
							{
								LicenseStoreLog.Write(StringTable.Get(31049), CLSIDPath, CustLicName, 140);
								stringValue = SecondaryStoreReader.Read(CLSID, true, CustLicName);
							}
						}
						else
						{
							LicenseStoreLog.Write(StringTable.Get(30822), CLSIDPath, CustLicName, 185);
						}
					}
				}
				else
				{
					LicenseStoreLog.Write(StringTable.Get(31113), CLSIDPath, CustLicName, 55);
				}
			}
		}
		catch
		{
		}

		// This last resort runs only when the fallback store is enabled, and it reads once with
		// the original ForAllUsers scope. When the fallback is disabled and everything above was
		// empty, the method returns an empty string.
		if (StringChecker.IsNullOrEmpty(stringValue) && FallbackStoreSettings.IsEnabled())
		{
			LicenseStoreLog.Write(StringTable.Get(32590), "", CustLicName, 66);
			stringValue = FinalStoreReader.Read(CLSID, ForAllUsers, CustLicName);
		}
		return stringValue;
	}

	/// <summary>
	/// Reads the default value with the native reader, trying the preferred hive first and then the
	/// other one. Unlike GetStoredLicenseKey, it consults no fallback or secondary store, and its
	/// logging only records which hive, if any, held the value.
	/// </summary>
	static public string ReadMachineStoreValue(String CLSID, bool ForAllUsers, string CustLicName)
	{
		string stringValue = string.Empty;

		try
		{
			string CLSIDPath = string.Empty;
			if (StringChecker.IsNullOrEmpty(CustLicName))
				CLSIDPath = StringMerger.CombinePath(StringTable.Get(30070), CLSID);
			else
				CLSIDPath = StringMerger.CombinePath(CustLicName, CLSID);

			CLSIDPath = StringMerger.CombinePath(CLSIDPath, StringTable.Get(30201));

			if (ForAllUsers)
			{
				stringValue = NativeRegistryReader.ReadValue(RegistryRoots.LocalMachineKey, CLSIDPath, "");
				if (StringChecker.IsNullOrEmpty(stringValue))
				{
					LicenseStoreLog.Write(StringTable.Get(29441), CLSIDPath, CustLicName, 65);
					stringValue = NativeRegistryReader.ReadValue(RegistryRoots.CurrentUserKey, CLSIDPath, "");
					if (StringChecker.IsNullOrEmpty(stringValue))
						LicenseStoreLog.Write(StringTable.Get(29277), CLSIDPath, CustLicName, 70);
					else
						LicenseStoreLog.Write(StringTable.Get(29371), CLSIDPath, CustLicName, 75);
				}
				else
				{
					LicenseStoreLog.Write(StringTable.Get(3947), CLSIDPath, CustLicName, 80);
				}
			}
			else
			{
				stringValue = NativeRegistryReader.ReadValue(RegistryRoots.CurrentUserKey, CLSIDPath, "");
				if (StringChecker.IsNullOrEmpty(stringValue))
				{
					LicenseStoreLog.Write(StringTable.Get(3861), CLSIDPath, CustLicName, 85);
					stringValue = NativeRegistryReader.ReadValue(RegistryRoots.LocalMachineKey, CLSIDPath, "");
					if (StringChecker.IsNullOrEmpty(stringValue))
						LicenseStoreLog.Write(StringTable.Get(4044), CLSIDPath, CustLicName, 90);
					else
						LicenseStoreLog.Write(StringTable.Get(3947), CLSIDPath, CustLicName, 95);
				}
				else
				{
					LicenseStoreLog.Write(StringTable.Get(3994), CLSIDPath, CustLicName, 100);
				}
			}
		}
		catch
		{
		}
		return stringValue;
	}

	/// <summary>
	/// This and ReadMachineLicenseBlob differ only in the last flag passed to LicenseBlobReader
	/// (true here, false there). Scope and path handling are left to that reader.
	/// </summary>
	static public string ReadUserLicenseBlob(String CLSID, bool ForAllUsers, string CustLicName)
	{
		return LicenseBlobReader.Read(CLSID, ForAllUsers, CustLicName, true);
	}

	static public string ReadMachineLicenseBlob(String CLSID, bool ForAllUsers, string CustLicName)
	{
		return LicenseBlobReader.Read(CLSID, ForAllUsers, CustLicName, false);
	}

	/// <summary>
	/// Reads only the one hive selected by ForAllUsers; there is no cross-hive fallback.
	/// UseNativeReader chooses between the native reader and the default reader. Exceptions are
	/// passed to ExceptionLogger, and the value read so far is returned.
	/// </summary>
	static public string ResolveStoreValue(String CLSID, bool ForAllUsers, string CustLicName, bool UseNativeReader)
	{
		string stringValue = string.Empty;

		try
		{
			string CLSIDPath = string.Empty;
			if (StringChecker.IsNullOrEmpty(CustLicName))
				CLSIDPath = StringMerger.CombinePath(StringTable.Get(3753), CLSID);
			else
				CLSIDPath = StringMerger.CombinePath(CustLicName, CLSID);

			CLSIDPath = StringMerger.CombinePath(CLSIDPath, StringTable.Get(3422));

			// Case ForAllUsers is true: Read from HKEY_LOCAL_MACHINE.
			if (ForAllUsers)
			{
				if (UseNativeReader)
					stringValue = NativeRegistryReader.ReadValue(RegistryRoots.LocalMachineKey, CLSIDPath, "");
				else
					stringValue = DefaultRegistryReader.ReadValue(RegistryRoots.LocalMachineKey, CLSIDPath, "");

				if (StringChecker.IsNullOrEmpty(stringValue))
					LicenseStoreLog.Write(StringTable.Get(3432), CLSIDPath, CustLicName, 105);
				else
					LicenseStoreLog.Write(StringTable.Get(3363), CLSIDPath, CustLicName, 110);
			}

			//	Case ForAllUsers is false: Read from HKEY_CURRENT_USER.
			else
			{
				if (UseNativeReader)
					stringValue = NativeRegistryReader.ReadValue(RegistryRoots.CurrentUserKey, CLSIDPath, "");
				else
					stringValue = DefaultRegistryReader.ReadValue(RegistryRoots.CurrentUserKey, CLSIDPath, "");

				// For the current user only, an empty first read is retried with the default
				// reader. When UseNativeReader is false, the default reader is therefore called
				// twice.
				if (StringChecker.IsNullOrEmpty(stringValue))
					stringValue = DefaultRegistryReader.ReadValue(RegistryRoots.CurrentUserKey, CLSIDPath, "");

				if (StringChecker.IsNullOrEmpty(stringValue))
					LicenseStoreLog.Write(StringTable.Get(3533), CLSIDPath, CustLicName, 115);
				else
					LicenseStoreLog.Write(StringTable.Get(3460), CLSIDPath, CustLicName, 120);
			}
		}
		catch (Exception ex)
		{
			ExceptionLogger.Log(ExceptionMessageFormatter.GetMessage(ex));
		}
		return stringValue;
	}

	/// <summary>
	/// Despite the name, this method deletes the whole license key, not just one value, from every
	/// selected hive and view. Each delete is wrapped on its own, so one failure does not stop the
	/// next. Messages pile up in ErrorMsg in the order they happen, and success becomes false at
	/// any checked failure.
	/// </summary>
	static public bool ValidateStoreKeys(
		String CLSID, string CustLicName, EStoreKeysOptions StoreKeysOptions,
		out string ErrorMsg)
	{
		bool success = true;
		string CLSIDPath = string.Empty;
		String message = String.Empty;
		ErrorMsg = String.Empty;

		if (StringChecker.IsNullOrEmpty(CustLicName))
			CLSIDPath = StringMerger.CombinePath(StringTable.Get(3300), CLSID);
		else
			CLSIDPath = StringMerger.CombinePath(CustLicName, CLSID);

		CLSIDPath = StringMerger.CombinePath(CLSIDPath, StringTable.Get(3231));

		// If the EStoreKeysPerUser option has been selected, delete the per-user license
		// keys.
		if ((StoreKeysOptions & EStoreKeysOptions.EStoreKeysPerUser) == EStoreKeysOptions.EStoreKeysPerUser)
		{
			try
			{
				if (PlatformInfo.Is64BitOperatingSystem())
				{
					long result = 0L;
					try
					{
						// Only a return code of 5 from the native deleter is treated as a failure.
						// Any other code is ignored, so a key that is already gone does not make
						// the call fail.
						if ((result = NativeRegistryKeyDeleter.DeleteKey(CurrentUserHive, CLSIDPath, RegOp.Wow6432Key)) == 5L)
						{
							message = MessageFormatter.Format(StringTable.Get(2693), result);
							ErrorMsg = StringAppender.Append(ErrorMsg, message);
							LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 205);
							success = false;
						}
					}
					catch (Exception ex)
					{
						message = MessageFormatter.Format(StringTable.Get(2370), ExceptionMessageFormatter.GetMessage(ex));
						ErrorMsg = StringAppender.Append(ErrorMsg, message);
						LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 145);
						success = false;
					}

					// On a 64-bit OS both views are deleted. The second delete runs even when the
					// first one failed or threw.
					try
					{
						if ((result = NativeRegistryKeyDeleter.DeleteKey(CurrentUserHive, CLSIDPath, RegOp.Wow6464Key)) == 5L)
						{
							message = MessageFormatter.Format(StringTable.Get(2311), result);
							ErrorMsg = StringAppender.Append(ErrorMsg, message);
							LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 210);
							success = false;
						}
					}
					catch (Exception ex)
					{
						message = MessageFormatter.Format(StringTable.Get(2546), ExceptionMessageFormatter.GetMessage(ex));
						ErrorMsg = StringAppender.Append(ErrorMsg, message);
						LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 150);
						success = false;
					}
				}
				else
				{
					// On a 32-bit OS the managed deleter removes the key first, and the native
					// deleter is then called with the 64-bit view flag.
					try
					{
						RegistryKeyDeleter.DeleteKey(Registry.CurrentUser, CLSIDPath);
					}
					catch (Exception ex)
					{
						message = MessageFormatter.Format(StringTable.Get(2148), ExceptionMessageFormatter.GetMessage(ex));
						ErrorMsg = StringAppender.Append(ErrorMsg, message);
						LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 155);
						success = false;
					}

					try
					{
						long result = 0L;
						if ((result = NativeRegistryKeyDeleter.DeleteKey(CurrentUserHive, CLSIDPath, RegOp.Wow6464Key)) == 5L)
						{
							message = MessageFormatter.Format(StringTable.Get(2081), result);
							ErrorMsg = StringAppender.Append(ErrorMsg, message);
							LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 210);
							success = false;
						}
					}
					catch (Exception ex)
					{
						message = MessageFormatter.Format(StringTable.Get(2272), ExceptionMessageFormatter.GetMessage(ex));
						ErrorMsg = StringAppender.Append(ErrorMsg, message);
						LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 190);
						success = false;
					}
				}
			}
			catch (Exception ex)
			{
				message = MessageFormatter.Format(StringTable.Get(2225), ExceptionMessageFormatter.GetMessage(ex));
				ErrorMsg = StringAppender.Append(ErrorMsg, message);
				LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 175);
			}
		}

		// If the EStoreKeysPerMachine option has been selected, delete them from the
		// system (local machine) registry
		if ((StoreKeysOptions & EStoreKeysOptions.EStoreKeysPerMachine) == EStoreKeysOptions.EStoreKeysPerMachine)
		{
			try
			{
				// The machine block repeats the per-user sequence against LocalMachineHive, with
				// its own string-table entries and log codes.
				if (PlatformInfo.Is64BitOperatingSystem())
				{
					long result = 0L;
					try
					{
						if ((result = NativeRegistryKeyDeleter.DeleteKey(LocalMachineHive, CLSIDPath, RegOp.Wow6432Key)) == 5L)
						{
							message = MessageFormatter.Format(StringTable.Get(50), result);
							ErrorMsg = StringAppender.Append(ErrorMsg, message);
							LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 215);
							success = false;
						}
					}
					catch (Exception ex)
					{
						message = MessageFormatter.Format(StringTable.Get(252), ExceptionMessageFormatter.GetMessage(ex));
						ErrorMsg = StringAppender.Append(ErrorMsg, message);
						LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 160);
						success = false;
					}

					try
					{
						if ((result = NativeRegistryKeyDeleter.DeleteKey(LocalMachineHive, CLSIDPath, RegOp.Wow6464Key)) == 5L)
						{
							message = MessageFormatter.Format(StringTable.Get(8002), result);
							ErrorMsg = StringAppender.Append(ErrorMsg, message);
							LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 220);
							success = false;
						}
					}
					catch (Exception ex)
					{
						message = MessageFormatter.Format(StringTable.Get(7959), ExceptionMessageFormatter.GetMessage(ex));
						ErrorMsg = StringAppender.Append(ErrorMsg, message);
						LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 165);
						success = false;
					}
				}
				else
				{
					try
					{
						RegistryKeyDeleter.DeleteKey(Registry.LocalMachine, CLSIDPath);
					}
					catch (Exception ex)
					{
						message = MessageFormatter.Format(StringTable.Get(8078), ExceptionMessageFormatter.GetMessage(ex));
						ErrorMsg = StringAppender.Append(ErrorMsg, message);
						LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 170);
						success = false;
					}

					try
					{
						// Here the native return code is discarded, so only an exception can mark
						// this step as failed.
						NativeRegistryKeyDeleter.DeleteKey(LocalMachineHive, CLSIDPath, RegOp.Wow6464Key);
					}
					catch (Exception ex)
					{
						message = MessageFormatter.Format(StringTable.Get(7959), ExceptionMessageFormatter.GetMessage(ex));
						ErrorMsg = StringAppender.Append(ErrorMsg, message);
						LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 195);
						success = false;
					}
				}
			}
			catch (Exception ex)
			{
				message = MessageFormatter.Format(StringTable.Get(6245), ExceptionMessageFormatter.GetMessage(ex));
				ErrorMsg = StringAppender.Append(ErrorMsg, message);
				LicenseStoreLog.Write(message, CLSIDPath, CustLicName, 180);
				success = false;
			}
		}

		// The result is true when the selected deletions raised no checked failure. With no option
		// bits set, nothing runs and ErrorMsg stays empty.
		return success;
	}
}
