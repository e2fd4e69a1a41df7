/*
 * Exposes the key-store, encryption, registry and web-service settings of QlmLicense as
 * properties. Most accessors only read or write a field with no validation, so any value,
 * including a null string, is kept exactly as given.
 */
using Microsoft.Win32;
using System;
using System.IO.Compression;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace QlmLicenseLib;

public partial class QlmLicense : IQlmLicense, IDisposable
{
	/// <summary>
	/// Accepts null or empty without checks; the value is stored as is.
	/// </summary>
	public string EncryptionKey
	{
		get { return encryptionKey; }
		set { encryptionKey = value; }
	}

	/// <summary>
	/// The getter always returns false and the setter discards its value, so assigning true is
	/// never visible when the property is read back.
	/// </summary>
	public bool VerifyTrust
	{
		get { return false; }
		set { }
	}

	public bool LimitTerminalServerInstances
	{
		get { return limitTerminalServerInstances; }
		set { limitTerminalServerInstances = value; }
	}

	public bool FavorMachineLevelLicenseKey
	{
		get { return favorMachineLevelLicenseKey; }
		set { favorMachineLevelLicenseKey = value; }
	}

	public bool ReadPreviousVersionKeys
	{
		get { return readPreviousVersionKeys; }
		set { readPreviousVersionKeys = value; }
	}

	public bool ReadIsLicensePathFromRegistry
	{
		get { return readIsLicensePathFromRegistry; }
		set { readIsLicensePathFromRegistry = value; }
	}

	public EStoreKeysTo StoreKeysLocation
	{
		get { return storeKeysTo; }
		set { storeKeysTo = value; }
	}

	public EStoreKeysOptions StoreKeysOptions
	{
		get { return storeKeysOption; }
		set { storeKeysOption = value; }
	}

	public bool DebugMode
	{
		get { return debugMode; }
		set { debugMode = value; }
	}

	/// <summary>
	/// Internal, so only code in this assembly can replace the web-service helper; the setter swaps
	/// the reference without disposing the previous instance.
	/// </summary>
	internal QlmWebServiceUtils WebServiceUtils
	{
		get { return wsUtils; }
		set { wsUtils = value; }
	}

	public bool Write32bitRegistryEntries
	{
		get { return write32bitRegistryEntries; }
		set { write32bitRegistryEntries = value; }
	}

	public string PingDateFormat
	{
		get { return pingDateFormat; }
		set { pingDateFormat = value; }
	}

	public string OverrideKeyStoreRegistry
	{
		get { return overrideKeyStoreRegistry; }
		set { overrideKeyStoreRegistry = value; }
	}

	public QlmEncryptionAlgorigthm EncryptionAlgorithm
	{
		get { return encryptionAlgorithm; }
		set { encryptionAlgorithm = value; }
	}

	/// <summary>
	/// No range check, so zero or negative counts are stored unchanged.
	/// </summary>
	public int ExeWrapperShowWizardBeforeExpiry
	{
		get { return exeWrapperShowWizardBeforeExpiry; }
		set { exeWrapperShowWizardBeforeExpiry = value; }
	}

	public bool EnableSoapExtension
	{
		get { return enableSoapExtension; }
		set { enableSoapExtension = value; }
	}

	/// <summary>
	/// Like VerifyTrust, this always reads false and ignores any assigned value.
	/// </summary>
	public bool LoadDllFromMemory
	{
		get { return false; }
		set { }
	}
}
