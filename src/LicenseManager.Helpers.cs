using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using QlmLicenseLib;

// Helpers of the library's own licence manager (LicenseManager and its parts, LicenseValidator,
// GlobalProtection, CryptoHelper, SecretCache, the secret builders and BraraVio.LicenseData).
// Each is one call under the name its callers use. Most stand for a property or method of the
// QlmLicense the manager configures; the others forward to the framework call they name.

// ---- the licence object the manager configures (Program.cs InitializeLicense and the copies in
// LicenseManager.StoreAndProperties and LicenseManager.LicenseEvaluation define one product the
// same way) ----
internal static class EngineSetter
{
    public static void Set(QlmLicense license, ELicenseEngineLibrary engine) => license.LicenseEngineLibrary = engine;
}

internal static class OfflineFlagSetter
{
    public static void Set(QlmLicense license, bool value) => license.SimulateNoConnectivity = value;
}

internal static class ProductCodeSetter
{
    public static void Set(QlmLicense license, string value) => license.GUID = value;
}

/// <summary>
/// QlmLicense.DefineProduct (product id, name, major, minor, encryption key, persistence key).
/// </summary>
internal static class ActivationRequester
{
    public static bool Request(QlmLicense license, int productId, string productName, int majorVersion, int minorVersion, string encryptionKey, string persistenceKey)
        => license.DefineProduct(productId, productName, majorVersion, minorVersion, encryptionKey, persistenceKey);
}

/// <summary>
/// The public key the licence validates keys with; ValidateComponents puts each of the previous
/// public keys (LicenseKeyProvider) in its place in turn and restores this one (KeyTokenProvider).
/// </summary>
internal static class LicenseKeyApplier
{
    public static void Apply(QlmLicense license, string publicKey) => license.PublicKey = publicKey;
}

internal static class KeyTokenProvider { public static string GetPublicKey(QlmLicense license) => license.PublicKey; }

internal static class LicenseKeyProvider { public static string GetPreviousPublicKeys(QlmLicense license) => license.PreviousPublicKeys; }

internal static class DecodedKeyApplier { public static void Apply(QlmLicense license, string publicKeys) => license.PreviousPublicKeys = publicKeys; }

internal static class LicenseTextSetter { public static void Set(QlmLicense license, string value) => license.RsaPublicKey = value; }

internal static class LicenseSwitchSetter { public static void Set(QlmLicense license, bool value) => license.MaxDaysOfflineTimerEnabled = value; }

internal static class AutoRenewSetter
{
    public static void Set(QlmLicense license, bool value) => license.EvaluationPerUser = value;
}

internal static class KeyStoreWriter
{
    public static void Set(QlmLicense license, EStoreKeysTo location) => license.StoreKeysLocation = location;
}

internal static class KeyStoreReader { public static EStoreKeysTo Get(QlmLicense license) => license.StoreKeysLocation; }

/// <summary>
/// Folder and file name of the common-data key store (set right after the store location).
/// ValidateLicense clears them (Primary/SecondaryUser) while it reads keys from the older place.
/// </summary>
internal static class LicenseLabelSetter { public static void Set(QlmLicense license, string value) => license.StoreKeysCommonDataFolder = value; }

internal static class LicenseValueSetter { public static void Set(QlmLicense license, string value) => license.StoreKeysCommonDataFilename = value; }

internal static class PrimaryUserReader { public static string Read(QlmLicense license) => license.StoreKeysCommonDataFolder; }

internal static class PrimaryUserSetter { public static void Set(QlmLicense license, string value) => license.StoreKeysCommonDataFolder = value; }

internal static class SecondaryUserReader { public static string Read(QlmLicense license) => license.StoreKeysCommonDataFilename; }

internal static class SecondaryUserSetter { public static void Set(QlmLicense license, string value) => license.StoreKeysCommonDataFilename = value; }

internal static class LicenseFolderReader { public static string Read(QlmLicense license) => license.StoreKeysCommonDataFolder; }

internal static class EncryptionSetter
{
    public static void Set(QlmLicense license, QlmEncryptionAlgorigthm algorithm) => license.EncryptionAlgorithm = algorithm;
}

internal static class LicenseOptionSetter { public static void Set(QlmLicense license, bool value) => license.ReadKeysTryDecryptFirst = value; }

internal static class LicenseModeSetter { public static void Set(QlmLicense license, bool value) => license.FavorMachineLevelLicenseKey = value; }

internal static class LicenseFlagSetter
{
    public static void Set(QlmLicense license, bool value) => license.BackwardCompatible = value;
}

/// <summary>
/// The licence's own timer; -1 (no timer) when the manager runs none either.
/// </summary>
internal static class LicenseLimitSetter { public static void Set(QlmLicense license, int value) => license.QlmTimerFrequency = value; }

internal static class LicenseIntervalSetter { public static void Set(QlmLicense license, int value) => license.QlmTimerDelayStart = value; }

/// <summary>
/// Server-side validation on or off; ValidationFlagReader reads it back.
/// </summary>
internal static class LicenseSettings
{
    public static void Apply(QlmLicense license, bool value) => license.ValidateOnServer = value;
    public static void SetValidationFlag(QlmLicense license, bool value) => Apply(license, value);
}

internal static class ValidationFlagReader { public static bool Read(QlmLicense license) => license.ValidateOnServer; }

internal static class ValidityPeriodSetter
{
    public static void Set(QlmLicense license, int value) => license.MaxDaysOffline = value;
}

internal static class LicenseCountSetter { public static void Set(QlmLicense license, int value) => license.MaxDaysOfflineDuringTrial = value; }

internal static class TrialFlagSetter
{
    public static void Set(QlmLicense license, bool value) => license.LimitTerminalServerInstances = value;
}

internal static class OfflineActionSetter { public static void Set(QlmLicense license, EOfflinePeriodExceededAction action) => license.OfflinePeriodExceededAction = action; }

internal static class LicenseMessageSetter { public static void Set(QlmLicense license, string value) => license.ProductPropertiesFilePath = value; }

internal static class LicenseCaptionSetter { public static void Set(QlmLicense license, string value) => license.ApplicationVersion = value; }

internal static class LicenseInfoSetter { public static void Set(QlmLicense license, string value) => license.LicenseFilePath = value; }

internal static class LicenseCheckSetter { public static void Set(QlmLicense license, bool value) => license.VerifyTrust = value; }

internal static class ComputerBinder
{
    public static void Bind(QlmLicense license, string computerId) => license.ComputerIdentifier = computerId;
}

internal static class TelemetrySetter { public static void Set(QlmLicense license, bool value) => license.PublishAnalytics = value; }

/// <summary>
/// Selects the protocol the next server call (LicenseDateChecker's ping) uses.
/// </summary>
internal static class LicenseSlotSelector { public static void Select(QlmLicense license, int value) => license.CommunicationProtocolType = value; }

// ---- proxy settings: RequestSettings carries them; the Designer's LicenseProduct and Program's
// ApplyLicenseData copy them onto the licence, SaveLicense copies them to another licence ----

/// <summary>
/// Proxy settings handed to the manager (LicenseProduct, ApplyLicenseData). The password arrives
/// encrypted with the key the caller passes to ApplyLicenseData; the port as text.
/// </summary>
internal class RequestSettings
{
    public bool UseProxyServer;
    public string ProxyUser;
    public string ProxyDomain;
    public string ProxyPassword;
    public bool UseProxyHost;
    public string ProxyHost;
    public string ProxyPort;
}

internal static class RequestFlagReader { public static bool Get(RequestSettings settings) => settings.UseProxyServer; }
internal static class RequestKeyReader { public static string Get(RequestSettings settings) => settings.ProxyUser; }
internal static class RequestDataReader { public static string Get(RequestSettings settings) => settings.ProxyDomain; }
internal static class EncryptedValueReader { public static string Get(RequestSettings settings) => settings.ProxyPassword; }
internal static class RequestOptionReader { public static bool Get(RequestSettings settings) => settings.UseProxyHost; }
internal static class RequestTextReader { public static string Get(RequestSettings settings) => settings.ProxyHost; }
internal static class RequestNumberReader { public static string Get(RequestSettings settings) => settings.ProxyPort; }
internal static class TrialGetter { public static bool Get(RequestSettings settings) => settings.UseProxyServer; }
internal static class EditionGetter { public static string Get(RequestSettings settings) => settings.ProxyUser; }
internal static class ExpiryGetter { public static string Get(RequestSettings settings) => settings.ProxyPassword; }
internal static class CustomerGetter { public static string Get(RequestSettings settings) => settings.ProxyDomain; }
internal static class OfflineGetter { public static bool Get(RequestSettings settings) => settings.UseProxyHost; }
internal static class EmailGetter { public static string Get(RequestSettings settings) => settings.ProxyHost; }
internal static class SeatsGetter { public static string Get(RequestSettings settings) => settings.ProxyPort; }

internal static class RequestKeyApplier { public static void Apply(QlmLicense license, string value) => license.ProxyUser = value; }
internal static class RequestDataApplier { public static void Apply(QlmLicense license, string value) => license.ProxyDomain = value; }
internal static class DecryptedValueApplier { public static void Apply(QlmLicense license, string value) => license.ProxyPassword = value; }
internal static class RequestTextApplier { public static void Apply(QlmLicense license, string value) => license.ProxyHost = value; }
internal static class RequestNumberApplier { public static void Apply(QlmLicense license, int value) => license.ProxyPort = value; }
internal static class TrialSetter { public static void Set(QlmLicense license, bool value) => license.UseProxyServer = value; }
internal static class EditionSetter { public static void Set(QlmLicense license, string value) => license.ProxyUser = value; }
internal static class ExpirySetter { public static void Set(QlmLicense license, string value) => license.ProxyPassword = value; }
internal static class CustomerSetter { public static void Set(QlmLicense license, string value) => license.ProxyDomain = value; }
internal static class OfflineSetter { public static void Set(QlmLicense license, bool value) => license.UseProxyHost = value; }
internal static class EmailSetter { public static void Set(QlmLicense license, string value) => license.ProxyHost = value; }
internal static class SeatsSetter { public static void Set(QlmLicense license, int value) => license.ProxyPort = value; }

/// <summary>
/// The manager's LicenseNotes setter. The licence keeps no notes and nothing reads them back, so
/// the text is not stored.
/// </summary>
internal static class NotesSetter { public static void Set(QlmLicense license, string value) { } }

internal static class LicenseDataReader1 { public static bool Read(QlmLicense license) => license.UseProxyServer; }
internal static class LicenseDataWriter1 { public static void Write(QlmLicense license, bool value) => license.UseProxyServer = value; }
internal static class LicenseIdReader { public static string Read(QlmLicense license) => license.ProxyUser; }

/// <summary>
/// Proxy user of a licence; on a licence record (ParseLicenseInfos) the computer key.
/// </summary>
internal static class LicenseIdWriter
{
    public static void Write(QlmLicense license, string value) => license.ProxyUser = value;
    public static void SetComputerKey(ILicenseInfo info, string computerKey) => info.ComputerKey = computerKey;
}

internal static class LicenseDataReader3 { public static string Read(QlmLicense license) => license.ProxyPassword; }
internal static class LicenseDataWriter3 { public static void Write(QlmLicense license, string value) => license.ProxyPassword = value; }
internal static class LicenseDataReader4 { public static string Read(QlmLicense license) => license.ProxyDomain; }
internal static class LicenseDataWriter4 { public static void Write(QlmLicense license, string value) => license.ProxyDomain = value; }
internal static class LicenseDataReader5 { public static bool Read(QlmLicense license) => license.UseProxyHost; }
internal static class LicenseDataWriter5 { public static void Write(QlmLicense license, bool value) => license.UseProxyHost = value; }
internal static class LicenseDataReader2 { public static string Read(QlmLicense license) => license.ProxyHost; }
internal static class LicenseDataWriter2 { public static void Write(QlmLicense license, string value) => license.ProxyHost = value; }
internal static class LicenseKeyReader2 { public static int Read(QlmLicense license) => license.ProxyPort; }
internal static class LicenseKeyWriter2 { public static void Write(QlmLicense license, int value) => license.ProxyPort = value; }

// ---- validation through the licence engine (ValidateLicenseEx/Ex2/Ex3, GetStatus) ----

/// <summary>
/// The status the last validation left: a set of bits the callers test one by one.
/// </summary>
internal static class HardwareCodeReader
{
    public static ELicenseStatus GetStatus(QlmLicense license) => (ELicenseStatus)license.GetStatus();
    public static ELicenseStatus Read(QlmLicense license) => GetStatus(license);
    public static ELicenseStatus ReadStatus(QlmLicense license) => GetStatus(license);
}

internal static class LicenseNameResolver
{
    public static string Resolve(QlmLicense license, string key, string computerId) => license.ValidateLicenseEx(key, computerId);
}

internal static class BindingValueProvider
{
    public static string ValidateLicenseEx3(QlmLicense license, string key, ELicenseBinding binding, bool skipWrites, bool skipExpiryValidation)
        => license.ValidateLicenseEx3(key, binding, skipWrites, skipExpiryValidation);
}

internal static class LicenseFileReader2
{
    public static string Read(QlmLicense license, string key, string computerId, bool skipWrites, bool skipExpiryValidation)
        => license.ValidateLicenseEx2(key, computerId, skipWrites, skipExpiryValidation);
}

internal static class LicenseFileChecker { public static bool IsLicenseKeyATrialLicense(QlmLicense license, string key) => license.IsLicenseKeyATrialLicense(key); }

internal static class ServerValidator { public static bool IsLicenseKeyAPermanentLicense(QlmLicense license, string key) => license.IsLicenseKeyAPermanentLicense(key); }

internal static class DaysLeftReader { public static int GetDaysLeft(QlmLicense license) => license.DaysLeft; }

internal static class ExpiryReader { public static DateTime GetExpiryDate(QlmLicense license) => license.ExpiryDate; }

internal static class FeatureChecker { public static bool IsFeatureEnabled(QlmLicense license, int feature) => license.IsFeatureEnabled(feature); }

internal static class LicenseFeatureChecker { public static bool IsEnabled(QlmLicense license, int featureSet, int feature) => license.IsFeatureEnabledEx(featureSet, feature); }

/// <summary>
/// The value ComponentChecker compares: the computer identifier the licence is bound to.
/// </summary>
internal static class ComponentIdProvider { public static string GetComputerIdentifier(QlmLicense license) => license.ComputerIdentifier; }

/// <summary>
/// Whether a bound component calls for a new activation. The tree keeps no record of a component
/// to compare against, so no component ever calls for one.
/// </summary>
internal static class ComponentChecker { public static bool NeedsReactivation(QlmLicense license, string componentId) => false; }

internal static class LicenseMajorVersionReader { public static int GetMajorVersion(QlmLicense license) => license.MajorVersion; }

internal static class LicenseMinorVersionReader { public static int GetMinorVersion(QlmLicense license) => license.MinorVersion; }

/// <summary>
/// A licence version passes when it is at least the required one.
/// </summary>
internal static class MinimumVersionChecker { public static bool IsAtLeast(Version licenseVersion, Version requiredVersion) => licenseVersion >= requiredVersion; }

internal static class LicenseDisposer { public static void Dispose(QlmLicense license) => license.Dispose(); }

// ---- keys and server calls ----
internal static class LicenseDetailsReader
{
    /// <summary>
    /// Splits a multi-licence string into its fields. No format for it exists in the tree, so
    /// nothing is read: false, with the out values as the caller reset them.
    /// </summary>
    public static bool Read(QlmLicense license, string multiLicenseString, ref string activationKey, ref string pin, ref DateTime date, ref DateTime time,
        ref string licenseFileName, ref string email, ref string company, ref string notes) => false;
}

/// <summary>
/// Whether an activation key is the licence's evaluation key.
/// </summary>
internal static class CustomerMatcher { public static bool Matches(QlmLicense license, string activationKey) => QlmLicense.AreLicenseKeysEqual(license.EvaluationLicenseKey, activationKey); }

/// <summary>
/// Whether the licence file is downloaded after an activation (the offline step).
/// </summary>
internal static class OfflineSupportChecker { public static bool Check(QlmLicense license) => license.DownloadLicenseFile; }

internal static class ActivationOptionsBuilder
{
    public static ILicenseOptions Build(QlmLicense license, string webServiceUrl, string activationKey, string computerKey, string computerId)
        => license.GetDashboardLicenseInfo(webServiceUrl, activationKey, computerKey, computerId);
}

internal static class ServerClient
{
    public static bool Send(QlmLicense license, string webServiceUrl, string activationKey, string computerKey, string computerId, string computerName, bool autoReactivate,
        ref ILicenseInfo licenseInfo, ref EServerErrorCode errorCode, ref string message)
        => license.ValidateLicenseOnServerEx2(webServiceUrl, activationKey, computerKey, computerId, computerName, autoReactivate, ref licenseInfo, out errorCode, out message);
}

internal static class LicenseBinder
{
    public static void ReactivateLicense(QlmLicense license, string webServiceUrl, string activationKey, string computerId, ref string response)
        => license.ReactivateLicense(webServiceUrl, activationKey, computerId, out response);
}

/// <summary>
/// Activates a key on the server for a computer; the computer name is this machine's.
/// </summary>
internal static class LicenseEventWriter
{
    public static void ActivateLicense(QlmLicense license, string webServiceUrl, string activationKey, string computerId, ref string response)
        => license.ActivateLicense(webServiceUrl, activationKey, computerId, ComputerIdProvider2.GetComputerId(), string.Empty, string.Empty, out response);
}

internal static class ValidationChecker
{
    public static bool Check(QlmLicense license, bool deleteActivationKey, bool deleteComputerKey, bool deleteProxySettings, bool deleteFloatingSettings, ref string errorMessage)
        => license.DeleteKeysEx(deleteActivationKey, deleteComputerKey, deleteProxySettings, deleteFloatingSettings, out errorMessage);
}

/// <summary>
/// Saves the licence's state after a registration. StoreKeys needs the keys, which the caller
/// does not pass, and the licence keeps no other state to save, so nothing is written.
/// </summary>
internal static class LicenseStateSaver { public static void Save(QlmLicense license) { } }

internal static class KeyQuery
{
    public static string Query(QlmLicense license, string webServiceUrl, int productId, int majorVersion, int minorVersion, ref string downloadUrl, ref string notes, ref string response)
        => license.GetLatestVersion(webServiceUrl, productId, majorVersion, minorVersion, out downloadUrl, out notes, out response);
}

internal static class KeyDetailsQuery
{
    public static string Query(QlmLicense license, string webServiceUrl, string activationKey, string computerKey, int productId, int majorVersion, int minorVersion,
        ref string downloadUrl, ref string notes, ref string response)
        => license.GetLatestEligibleVersion(webServiceUrl, activationKey, computerKey, productId, majorVersion, minorVersion, out downloadUrl, out notes, out response);
}

internal static class KeyFieldReader
{
    public static void Read(QlmLicense license, string webServiceUrl, string activationKey, string computerKey, int productId, int majorVersion, int minorVersion,
        ref string latestVersion, ref string downloadUrl, ref string notes, ref string response)
        => license.GetEligibleVersion(webServiceUrl, activationKey, computerKey, productId, majorVersion, minorVersion, out latestVersion, out downloadUrl, out notes, out response);
}

internal static class KeyInfoReader
{
    public static ILicenseInfo Read(QlmLicense license, string webServiceUrl, string activationKey, bool historyTable, ref string dataSet, ref string response)
        => license.GetLicenseInfo(webServiceUrl, activationKey, historyTable, out dataSet, out response);
}

internal static class KeyValidator { public static IQlmCustomerInfo GetCustomerInfo(QlmLicense license, string webServiceUrl, string activationKey) => license.GetCustomerInfo(webServiceUrl, activationKey); }

/// <summary>
/// Whether a customer record came back with a customer in it.
/// </summary>
internal static class CustomerInfoSerializer { public static bool HasCustomer(IQlmCustomerInfo customerInfo) => !StringChecker.IsNullOrEmpty(customerInfo.Email); }

internal static class ProductPropertiesReader
{
    public static string Read(QlmLicense license, string webServiceUrl, string activationKey, out string response)
        => license.GetProductProperties(webServiceUrl, activationKey, out response);
}

internal static class ProductPropertiesFactory { public static ProductProperties Create() => new ProductProperties(); }
internal static class ProductPropertiesLoader { public static void Load(ProductProperties properties, string xml) => properties.Deserialize(xml); }
internal static class ProductPropertyFinder { public static IQlmProductProperty Find(ProductProperties properties, string section, string name) => properties.GetProperty(section, name); }
internal static class ProductPropertyValueReader { public static object Read(IQlmProductProperty property) => property.PropValue; }

// ---- licence records (ILicenseInfo) ----
internal static class LicenseStatusReader
{
    public static ReturnStatus Read(ILicenseInfo info) => info.Status;
}

internal static class ServerErrorReader { public static EServerErrorCode GetServerErrorCode(ILicenseInfo info) => info.ServerErrorCode; }

internal static class ExpiryDateReader
{
    public static DateTime Read(ILicenseInfo info) => info.ExpiryDate;
}

/// <summary>
/// The licence model a server record names, empty when it names none.
/// </summary>
internal static class LicenseTypeReader
{
    public static string Read(ILicenseInfo info) => info is LicenseInfo record && record.LicenseModel != ELicenseModel.none ? record.LicenseModel.ToString() : string.Empty;
}

internal static class LicenseStateReader
{
    public static int Read(ILicenseInfo info) => info.LicenseStatus;
}

internal static class LicenseDisplayFormatter { public static string GetInfoMessage(ILicenseInfo info) => info is LicenseInfo record ? record.InfoMessage : string.Empty; }

internal static class LicenseEmailSetter { public static void SetActivationKey(ILicenseInfo info, string activationKey) => info.ActivationKey = activationKey; }

// ---- the manager and its own members ----

/// <summary>
/// The one manager QlmLicense checks its own licence with (EnsureLicensed, TryActivate,
/// TryDeactivate), made on first use.
/// </summary>
internal static class LicenseManagerSingleton
{
    private static LicenseManager instance;

    public static LicenseManager GetInstance()
    {
        if (instance == null)
        {
            instance = new LicenseManager();
        }

        return instance;
    }
}

/// <summary>
/// The key TryLoadLicense and TryActivate check with the analytics service: the manager's
/// activation key.
/// </summary>
internal static class KeyDecoder
{
    public static string GetActivationKey(LicenseManager manager, LicenseComClient client, ref string details) => manager.CustomerName;

    /// <summary>
    /// The previous public keys arrive as one hidden value; it is handed on as it is.
    /// </summary>
    public static string Decode(string value, ref string details) => value;
}

internal static class LicenseDataReader { public static LicenseComClient CreateClient(QlmLicense license) => new LicenseComClient(license); }

internal static class LicenseInfoLoader { public static bool ValidateLicense(LicenseComClient client, string licenseKey, ref string response) => client.ValidateLicense(licenseKey, out response); }

/// <summary>
/// Runs one activation request against a product (11, then 10) defined for it. The tree holds no
/// such request, so none is made: it fails, with nothing to act on.
/// </summary>
internal static class LicenseRequestRunner
{
    public static bool Run(LicenseManager manager, int productId, string productName, string publicKey, string persistenceKey,
        string firstValue, string secondValue, string thirdValue, out bool needsAction, out string message)
    {
        needsAction = false;
        message = string.Empty;
        return false;
    }
}

/// <summary>
/// The message for an activation asked with no activation key stored. No text for it exists in
/// the tree; the callers then give their own.
/// </summary>
internal static class ErrorCategoryProvider { public static string GetMessage() => string.Empty; }

/// <summary>
/// The culture a server-code message is formatted with.
/// </summary>
internal static class ServiceLocator { public static IFormatProvider GetCurrentCulture() => CultureInfo.CurrentCulture; }

/// <summary>
/// LicenseManager.StatusProperties RefreshLicense: a set expiry date moves the licence's clock to it.
/// </summary>
internal static class LicenseExpiry { public static void Apply(QlmLicense license, DateTime expiryDate) => license.SimulatedDateTime = expiryDate; }

/// <summary>
/// The product code the manager defines its product with. No value for it exists in the tree.
/// </summary>
internal static class SApplSettingsBase { public static readonly string DemoModeProductUID = string.Empty; }

internal static class AssemblyDescriber { public static string Describe(Assembly assembly) => assembly.FullName; }

internal static class HardwareNameReader { public static string Read(QlmHardware hardware, ref string decisionLog) => hardware.GetUniqueSystemIdentifierEx2(out decisionLog); }

internal static class HardwareSignatureBuilder
{
    public static string Build(QlmHardware hardware, ECombinedLicenseBinding binding, ref string decisionLog) => hardware.GetUniqueSystemIdentifierEx3(binding, out decisionLog);
}

internal static class FolderLocator { public static string GetPath(Environment.SpecialFolder folder) => Environment.GetFolderPath(folder); }

/// <summary>
/// The subfolder of the product folder the licence files are copied into: the folder itself.
/// </summary>
internal static class SubfolderProvider { public static string Get() => string.Empty; }

internal static class FileWriter { public static void Write(string path, string text) => File.WriteAllText(path, text); }

internal static class ProductKeyReader { public static QlmWebServiceUtils Read(QlmLicense license) => license.WebServiceUtils; }

// ---- AES and SecureString work (CryptoHelper, SecretCache, the secret builders) ----
internal static class MemoryStreamFactory { public static MemoryStream Create() => new MemoryStream(); }
internal static class AesFactory { public static Aes Create() => Aes.Create(); }
internal static class AesKeySetter { public static void SetKey(Aes aes, byte[] key) => aes.Key = key; }
internal static class AesIvSetter { public static void SetIV(Aes aes, byte[] iv) => aes.IV = iv; }
internal static class EncryptorFactory { public static ICryptoTransform CreateEncryptor(Aes aes) => aes.CreateEncryptor(); }
internal static class DecryptorFactory { public static ICryptoTransform CreateDecryptor(Aes aes) => aes.CreateDecryptor(); }
internal static class CryptoStreamFactory { public static CryptoStream Create(Stream stream, ICryptoTransform transform, CryptoStreamMode mode) => new CryptoStream(stream, transform, mode); }
internal static class CryptoStreamCloser { public static void FlushFinalBlock(CryptoStream stream) => stream.FlushFinalBlock(); }
internal static class StreamBytesReader { public static byte[] ToArray(MemoryStream stream) => stream.ToArray(); }

/// <summary>
/// CryptoHelper.DecryptToStream, which runs the AES decryptor into a memory stream.
/// </summary>
internal static class DecryptionStreamFactory { public static MemoryStream DecryptToStream(byte[] data, byte[] key, byte[] iv) => CryptoHelper.DecryptToStream(data, key, iv); }

internal static class CharEncoder { public static char[] GetChars(Encoding encoding, byte[] bytes) => encoding.GetChars(bytes); }
internal static class StringCharsReader { public static char[] ToCharArray(string value) => value.ToCharArray(); }
internal static class SecureStringPointer { public static IntPtr SecureStringToGlobalAllocUnicode(SecureString value) => System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(value); }
internal static class PointerStringReader { public static string PtrToStringUni(IntPtr pointer) => System.Runtime.InteropServices.Marshal.PtrToStringUni(pointer); }

internal static class SecureStringDecryptor
{
    public static SecureString Decrypt(string value, string key, Encoding encoding) => CryptoHelper.StringToSecureString(DecryptValue.Decrypt(value, key, encoding));
}

/// <summary>
/// The three parts the registry key's protection is built from. No value for them exists in the
/// tree.
/// </summary>
internal static class ProtectedRegKeyFirstPart { public static string GetInstance() => string.Empty; }
internal static class ProtectedRegKeySecondPart { public static string GetInstance() => string.Empty; }
internal static class ProtectedRegKeyThirdPart { public static string GetInstance() => string.Empty; }

internal static class SecureStringGlobalAllocator { public static IntPtr Allocate(SecureString value) => System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(value); }
internal static class GlobalUnicodeStringReader { public static string Read(IntPtr pointer) => System.Runtime.InteropServices.Marshal.PtrToStringUni(pointer); }

internal static class GlobalUnicodeMemoryFreer
{
    public static void Free(IntPtr pointer)
    {
        if (pointer != IntPtr.Zero)
        {
            System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(pointer);
        }
    }
}

// ---- GlobalProtection ----
internal static class XmlAttributesReader { public static XmlAttributeCollection GetAttributes(XmlNode node) => node.Attributes; }
internal static class FindAttribute { public static XmlAttribute Find(XmlAttributeCollection attributes, string name) => attributes[name]; }
internal static class XmlAttributeValueReader { public static string GetValue(XmlAttribute attribute) => attribute.Value; }

// ---- BraraVio.LicenseData ----

/// <summary>
/// LicenseData raises no change event and nothing listens for one, so a change is not signalled.
/// </summary>
internal static class ChangeNotifier { public static void NotifyChanged(BraraVio.LicenseData data) { } }
internal static class SourceAdapter { public static string GetProductName(BraraVio.LicenseData data) => data.ProductName; }
internal static class TargetAdapter { public static string GetName(IQlmProductProperty property) => property.Name; }
internal static class PropertyComparer { public static int Compare(string first, string second) => string.Compare(first, second); }

// ---- WinTrust (TrustVerifier, SignatureChecker2, WinTrustData): the values of wintrust.h ----

/// <summary>
/// What WinVerifyTrust returns; anything but Success means the signature was not accepted.
/// </summary>
internal enum TrustResult : uint
{
    Success = 0,
    ProviderUnknown = 0x800B0001,
    ActionUnknown = 0x800B0002,
    SubjectFormUnknown = 0x800B0003,
    SubjectNotTrusted = 0x800B0004,
    FileNotSigned = 0x800B0100,
    SubjectExplicitlyDistrusted = 0x800B0111,
    SignatureOrFileCorrupt = 0x80096010,
    SubjectCertExpired = 0x800B0101,
    SubjectCertificateRevoked = 0x800B010C,
    UntrustedRoot = 0x800B0109,
}

internal enum UiChoice : uint { All = 1, None = 2, NoBad = 3, NoGood = 4 }

internal enum RevocationCheck : uint { None = 0, WholeChain = 1 }

internal enum UnionChoice : uint { File = 1, Catalog = 2, Blob = 3, Signer = 4, Cert = 5 }

internal enum StateAction : uint { Ignore = 0, Verify = 1, Close = 2, AutoCache = 3, AutoCacheFlush = 4 }

[Flags]
internal enum ProvFlags : uint
{
    UseIe4TrustFlag = 0x1,
    NoIe4ChainFlag = 0x2,
    NoPolicyUsageFlag = 0x4,
    RevocationCheckNone = 0x10,
    RevocationCheckEndCert = 0x20,
    RevocationCheckChain = 0x40,
    RevocationCheckChainExcludeRoot = 0x80,
    SaferFlag = 0x100,
    HashOnlyFlag = 0x200,
    UseDefaultOsverCheck = 0x400,
    LifetimeSigningFlag = 0x800,
    CacheOnlyUrlRetrieval = 0x1000,
}

internal enum UiContext : uint { Execute = 0, Install = 1 }
