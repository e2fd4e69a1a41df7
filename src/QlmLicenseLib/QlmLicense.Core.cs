using System;
using System.Globalization;
using Microsoft.Win32;

namespace QlmLicenseLib
{
    /// <summary>
    /// Construction of the licence object and the members its product definition and local key
    /// validation read: the engine's status flags, the computer ID, the key-type checks, the
    /// previous encryption keys and the log.
    /// </summary>
    public partial class QlmLicense
    {
        private string productCompany = string.Empty;
        private string previousEncryptionKeys = string.Empty;

        public QlmLicense()
        {
            netLicenseMgr = new IsLicenseNet.LicenceManager();
            netLicenseMgr.Version = engineVersion;
            qlmHardware = new QlmHardware();
            qlmVersions = new string[] { QLM_ENGINE_VERSION, engineVersion };
            IDE_ENVIRONMENTS = new string[0];
            ALLLOWED_IDE_ENVIRONMENTS = new string[0];
            encryptionEncoding = System.Text.Encoding.UTF8;
            wsUtils = new QlmWebServiceUtils(this);
        }

        static QlmLicense()
        {
            // The models that GetActivationLicenseTypeFromLicenseModel gives a type of their own only
            // from engine version 6 on.
            v6LicenseModels = new ELicenseModel[]
            {
                ELicenseModel.subscription, ELicenseModel.permanent_floating, ELicenseModel.trial_floating,
                ELicenseModel.subscription_floating, ELicenseModel.permanent_cloud, ELicenseModel.trial_cloud,
                ELicenseModel.subscription_cloud,
            };
            hostedServers = new string[] { "https://licensing.example/KeyMgr-TLS" };
        }

        public static CultureInfo CultureInfo => CultureInfo.CurrentCulture;

        /// <summary>
        /// Keys under which earlier releases encrypted their licence keys, separated by ';'.
        /// </summary>
        public string PreviousEncryptionKeys
        {
            get { return previousEncryptionKeys; }
            set { previousEncryptionKeys = value; }
        }

        /// <summary>
        /// The trial length of the last validated key in days, -1 when it has none.
        /// </summary>
        public int EvaluationRemainingDays => netLicenseMgr.GetQlmLicenseDuration;

        /// <summary>
        /// Whole days since the installation date, 0 before the first validation that recorded it.
        /// </summary>
        public int EvaluationElapsedDays
        {
            get
            {
                DateTime installed = netLicenseMgr.InstallationDate;
                return installed == DateTime.MinValue ? 0 : (int)(netLicenseMgr.Now - installed).TotalDays;
            }
        }

        /// <summary>
        /// The status flags of the last validation (see IsLicenseNet.LicenceManager).
        /// </summary>
        public int GetStatus()
        {
            return Status.GetStatus(netLicenseMgr);
        }

        public int GetLastError()
        {
            return GetStatus();
        }

        private void ClearLastError()
        {
            netLicenseMgr.ClearValidationResults();
        }

        /// <summary>
        /// A key that did not verify (8) or was tampered with (16).
        /// </summary>
        private bool IsIntegrityFailError(int errorCode)
        {
            return QlmConstants.CheckLicenseFlag(errorCode, 8) || QlmConstants.CheckLicenseFlag(errorCode, 16);
        }

        private string GetEmptyLicenseKeyResult()
        {
            return "(QLM) License key not set.";
        }

        private bool IsNetLibraryAvailable()
        {
            return netLicenseMgr != null;
        }

        private static string NormalizeComputerID(string computerID)
        {
            return string.IsNullOrEmpty(computerID) ? string.Empty : computerID.Trim();
        }

        private void SetComputerID(string computerID)
        {
            this.computerID = computerID;
        }

        /// <summary>
        /// The library passes when its assembly carries a strong name.
        /// </summary>
        private bool IsValidSignature(out string error)
        {
            byte[] token = typeof(QlmLicense).Assembly.GetName().GetPublicKeyToken();
            error = (token == null || token.Length == 0) ? "(QLM) The licensing library is not signed." : string.Empty;
            return error.Length == 0;
        }

        /// <summary>
        /// Reports a key whose checksum failed (status 1024) with the code's message for it.
        /// </summary>
        private bool IsIntegrityFail(ref string fixedError)
        {
            if (!QlmConstants.CheckLicenseFlag(GetStatus(), 1024))
                return false;
            fixedError = GetErrorMessage(string.Empty, 1024);
            return true;
        }

        /// <summary>
        /// An activation key's type is set when it is activated.
        /// </summary>
        private bool IsDynamicLicense()
        {
            return IsActivationLicense(LicenseType);
        }

        /// <summary>
        /// This engine reads no key format older than its own, so no earlier key passes.
        /// </summary>
        private bool ValidateBackwardCompatibleLicense()
        {
            return false;
        }

        private DateTime GetExpiryDate()
        {
            return ExpiryDate;
        }

        private bool HasExpired(DateTime expiryDate)
        {
            return expiryDate != DateTime.MinValue && netLicenseMgr.Now > expiryDate;
        }

        public string ValidateLicenseEx(string licenseKey, string computerID)
        {
            return ValidateLicenseEx2(licenseKey, computerID, false, false);
        }

        public string ValidateLicenseEx3(string licenseKey, ELicenseBinding licenseBinding, bool skipWrites, bool skipExpiryValidation)
        {
            return ValidateLicenseEx4(licenseKey, string.Empty, licenseBinding, skipWrites, skipExpiryValidation, false);
        }

        /// <summary>
        /// A second licence object for the same product, so reading a key's features leaves this
        /// object's validation state alone.
        /// </summary>
        private QlmLicense GetFeatureLicense()
        {
            QlmLicense license = new QlmLicense();
            license.DefineProduct(ProductID, productName, MajorVersion, MinorVersion, encryptionKey, guid);
            license.PublicKey = PublicKey;
            return license;
        }

        /// <summary>
        /// -1 for the feature or the status flags means any.
        /// </summary>
        private static bool IsFeatureLicensed(QlmLicense license, int feature, int statusFlags)
        {
            bool statusMatches = statusFlags == -1 || (license.GetStatus() & statusFlags) == statusFlags;
            bool featureMatches = feature == -1 || license.IsFeatureEnabled(feature);
            return statusMatches && featureMatches;
        }

        private object GetPublisherHandle()
        {
            return netLicenseMgr;
        }

        private static bool IsInvalidPublisherHandle(object handle)
        {
            return handle == null;
        }

        /// <summary>
        /// The encryption key in use, so it can be loaded again after earlier keys were tried.
        /// </summary>
        private string GetWebActivationDomain()
        {
            return encryptionKey;
        }

        private void LoadPublicPrivateKey(string key)
        {
            encryptionKey = key;
            netLicenseMgr.EncryptionKey = key;
        }

        private int GetProductId()
        {
            return ProductID;
        }

        private int GetMajorVersion()
        {
            return MajorVersion;
        }

        private int GetMinorVersion()
        {
            return MinorVersion;
        }

        private bool ParseLicenseResponse(string response, ref ILicenseInfo licenseInfo, ref string errorMessage)
        {
            return LicenseResponseParser.ReadLicenseResponse(this, response, ref licenseInfo, ref errorMessage);
        }

        private string GetNetworkErrorMessage(System.Reflection.MethodBase method, System.Net.WebException ex, string webServiceUrl)
        {
            return QlmWebServiceUtils.CatchWebException(method.Name, ex, webServiceUrl);
        }

        /// <summary>
        /// .NET Framework and Mono both run on mscorlib.
        /// </summary>
        private static bool IsRunningUnderDotNetFramework()
        {
            return typeof(object).Assembly.GetName().Name == "mscorlib";
        }

        internal static string ReadStaticRegistryKey(RegistryKey root, string keyName, string valueName)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(keyName))
                {
                    return key?.GetValue(valueName) as string;
                }
            }
            catch
            {
                return null;
            }
        }

        internal static string ReadLocalOrMachineStaticRegistryKey(string keyName, string valueName)
        {
            string value = ReadStaticRegistryKey(Registry.CurrentUser, keyName, valueName);
            if (string.IsNullOrWhiteSpace(value))
                value = ReadStaticRegistryKey(Registry.LocalMachine, keyName, valueName);
            return value;
        }

        /// <summary>
        /// The library's log, written through LogEvent.
        /// </summary>
        internal static class Log
        {
            public static void Debug(string message) => LogEvent(4, 0, THIS_MODULE, message);

            public static void DebugFormat(string format, params object[] args) => LogEvent(4, 0, THIS_MODULE, string.Format(CultureInfo.InvariantCulture, format, args));

            public static void ErrorFormat(string format, params object[] args) => LogEvent(1, 0, THIS_MODULE, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        private static class QlmConstants
        {
            public static bool CheckLicenseFlag(int status, int flag) => (status & flag) != 0;
        }

        private static class InteropConstants
        {
            public const string CONST_STR_INFORMATION = "Information";
            public const string CONST_STR_DOCKER = "Docker";
        }

        /// <summary>
        /// A computer-ID reader that came back without an ID is logged, not shown.
        /// </summary>
        private static class QlmNativeMessage
        {
            public static void ShowAlert(int level, int eventID, string caption, string message) => LogEvent(level, eventID, caption, message);
        }

        private static class EngineBuilderEncrypt
        {
            internal static class License
            {
                internal const string EngineVersion = QLM_ENGINE_VERSION;
            }
        }

        private static class StringUtils
        {
            public static bool isNullOrWhiteSpace(string value) => string.IsNullOrWhiteSpace(value);
        }

        private static class QlmBaseUtils
        {
            public static string removeDashFromString(string value) => value.Replace("-", "");
        }

        private static class QlmExceptionUtils
        {
            public static string GetExceptionMessage(Exception ex) => ex.Message;
        }

        private static class Tracing
        {
            public static void TraceError(string method, Exception ex) => LogEvent(1, 0, method, ex.Message);
        }

        private static class HardwareIdentifier
        {
            public static string GetIdentifierExceptions(QlmHardware hardware) => hardware.UniqueSystemIdentifierExceptions;
        }

        private static class HardwareKeyWriter
        {
            public static void SetIdentifierExceptions(QlmHardware hardware, string value) => hardware.UniqueSystemIdentifierExceptions = value;
        }

        // ---- timer settings (QlmTimerFrequency, QlmTimerDelayStart, ValidateOnServer) ----
        private static class Notifier
        {

            public static void NotifyTimerSettingsChanged(QlmLicense license) => license.ResetTimer();
        }

        private static class TimerPolicy
        {
            public static bool AllowsShortFrequency(QlmLicense license) => license.debugMode;
        }

        private static class ServerUrlChecker
        {
            public static bool IsHosted(string url) => IsBratelorHostedServer(url);
        }

        private static class TimerFactory
        {
            public static System.Threading.Timer Create(System.Threading.TimerCallback callback, object state, int dueTime, int period) => new System.Threading.Timer(callback, state, dueTime, period);
        }

        private static class TimerDisposer
        {
            public static void DisposeTimer(System.Threading.Timer timer) => timer.Dispose();
        }

        // ---- ApplicationVersion ----
        private static class AssemblyComparer
        {
            public static bool NotEquals(System.Reflection.Assembly left, System.Reflection.Assembly right) => left != right;
        }

        private static class VersionComparer
        {
            public static bool NotEquals(Version left, Version right) => left != right;
        }
    }

    /// <summary>
    /// The registry key and value that name the library's log file (the ones ResolveLogFilePath
    /// reads).
    /// </summary>
    internal static class Constants
    {
        internal static readonly string KEY_PRODUCT = StringTable.Get(53862);
        internal static readonly string VALUE_LOG_FILE = StringTable.Get(53797);

        /// <summary>
        /// The hash the email of a key request is sent under (QlmWebServiceUtils.GetEncryptedString: SHA-256).
        /// </summary>
        internal const int NETWORK_HASH_TYPE_FINGERPRINT = 1;
    }

    /// <summary>
    /// Where the library logs when it does not read its log file from the registry: under a
    /// debugger, in the temporary folder.
    /// </summary>
    internal static class Global
    {
        internal static bool IsProductionEnvironment() => !System.Diagnostics.Debugger.IsAttached;

        internal static string GetLogFilePath() => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "QlmLicense.log");

        internal static void SetupLogWriter(string logFile) => QlmLicense.QlmLogFile = logFile;
    }

    /// <summary>
    /// The text forms of licence keys, types and exceptions the licence object reads.
    /// </summary>
    internal static class QlmLicenseExtensions
    {
        public static bool IsEmpty(this string value) => string.IsNullOrEmpty(value);

        /// <summary>-1 when the text is not a number.</summary>
        public static int GetStringAsInt(this string value) => int.TryParse(value, out int result) ? result : -1;

        public static ELicenseType GetLicenseType(this string licenseKey) => QlmLicense.GetLicenseTypeFromKey(licenseKey);

        public static bool IsCloudLicense(this string licenseKey) => QlmLicense.IsLicenseKeyCloudLicense(licenseKey);

        public static bool IsFloatingLicense(this string licenseKey) => QlmLicense.IsLicenseKeyFloatingLicense(licenseKey);

        public static bool IsCloudLicense(this ELicenseType licenseType) => QlmLicense.IsLicenseTypeCloudLicense(licenseType);

        public static bool IsFloatingLicense(this ELicenseType licenseType) => QlmLicense.IsLicenseTypeFloatingLicense(licenseType);

        public static bool IsTrialLicense(this ELicenseType licenseType) => QlmLicense.IsLicenseTypeTrialLicense(licenseType);

        public static bool IsSubscriptionLicense(this ELicenseType licenseType) => QlmLicense.IsLicenseTypeSubscriptionLicense(licenseType);

        public static bool IsPermanentLicense(this ELicenseType licenseType) => QlmLicense.IsLicenseTypePermanentLicense(licenseType);

        public static string FormatExceptionMessage(this Exception ex) => ExceptionMessageFormatter.FormatExceptionMessage(ex);

        public static string ToInvariantString(this Exception ex)
        {
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                return ex.ToString();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}

namespace QlmLicenseLib
{
    /// <summary>
    /// Thrown by the licence timer when the licence type has lapsed and the configured action is
    /// ThrowException.
    /// </summary>
    [Serializable()]
    public class QlmOfflinePeriodExceededException : QlmException
    {
        public QlmOfflinePeriodExceededException(string message) : base(message) { }
    }
}

namespace QlmLicenseLib
{
    /// <summary>
    /// The library's own texts: the log line (time, entry type, event id, module, message) and the
    /// messages of its server checks.
    /// </summary>
    internal static class QlmResources
    {
        internal const string String001003 = "{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}: {4}";
        internal const string String001001 = "Invalid server license: ";
        internal const string T94488_SIMULATE_NO_SERVER_CONNECTION = "No connection to the license server (simulated).";
    }
}
