/*
 * Sets up a COM-visible license object that holds product, key-storage, offline and
 * server-validation settings, forwards product definition to a managed license manager, and
 * prepares a log file shared by every instance. The log path and writer are static, so
 * InitializeLogFile and Dispose act on state common to all instances. The OfflinePeriodExceeded
 * event keeps its handlers in one delegate field updated without locks. A native callback can also
 * be registered from a function pointer. DefineProduct stores its inputs locally and then calls
 * netLicenseMgr, which is declared null, so it must be assigned before that call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace QlmLicenseLib {
  [Serializable()]
  [ProgId("Bratelor.QlmLicense")]
  [ComVisible(true)]
  [Guid("767AB2C7-C527-42C4-9874-8FCABD40B755")]
  [global::System.ComponentModel.ToolboxItem(false)]
  public partial class QlmLicense : IQlmLicense, IDisposable {
    public const uint DEF_BOXEDAPPSDK_OPTION__INHERIT_OPTIONS = 8U;
    public const string QLM_ENGINE_VERSION = "6.0.00";
    private string[] qlmVersions;
    private const string THIS_MODULE = "QlmLicenseLib";
    private bool disposed = false;
    private IntPtr licenseMgr;
    private IsLicenseNet.LicenceManager netLicenseMgr = null;
    private IntPtr islicensedll = IntPtr.Zero;
    private bool readKeysTryDecryptFirst;
    private bool debugMode;
    private bool productDefinedWithDotNetLib;
    private ELicenseEngineLibrary licenseEngineLibrary = ELicenseEngineLibrary.IsLicense;
    protected QlmWebServiceUtils wsUtils;
    protected EComputerType myComputerType = EComputerType.Desktop;
    private bool validateIntegrity;
    private bool write32bitRegistryEntries;
    private string guid;
    private string encryptionKey;
    private string defaultWebServiceUrl;
    private string engineVersion = "6.1.00";
    private string overrideEncryptionKey;
    private string productName;
    private DateTime dtMin;
    private bool verifyTrust = true;
    private bool backwardCompatible = false;
    private bool limitTerminalServerInstances = true;
    private bool favorMachineLevelLicenseKey = false;
    private bool readPreviousVersionKeys = true;
    private bool readIsLicensePathFromRegistry = false;
    private EStoreKeysTo storeKeysTo = EStoreKeysTo.WindowsRegistry;
    private EStoreKeysOptions storeKeysOption;
    private string storeKeysCommonDataFolder;
    private string storeKeysCommonDataFilename;
    /// <summary>
    /// Static, so every instance shares one log path and writer; disposing any instance disposes
    /// the writer and sets it to null for all of them.
    /// </summary>
    private static string qlmLogFile;
    private static System.IO.StreamWriter qlmLogWriter;
    private bool serverLicenseValid;
    private bool throwExceptionOnMissingDll = false;
    private bool enableMultibyte = false;
    private int maxDaysOffline;
    private int maxDaysOfflineDuringTrial;
    private bool maxDaysOfflineTimerEnabled;
    private int maxServerSideValidationFrequency;
    private bool enforceServerSideValidationFrequency;
    /// <summary>
    /// Starts at DateTime.MinValue, the earliest representable date, so any real validation time
    /// compares later than it.
    /// </summary>
    private DateTime lastSuccessfulServerSideValidation = DateTime.MinValue;
    private EOfflinePeriodExceededAction offlinePeriodExceededAction;
    private bool validateOnServer;
    private bool publishAnalytics;
    private string rsaPublicKey;
    private string previousRsaPublicKeys;
    private string previousPublicKeys;
    private string applicationVersion;
    private bool downloadLicenseFile;
    private bool downloadProductProperties;
    private string pingDateFormat;
    private string overrideKeyStoreRegistry;
    private string licenseFilePath;
    private string productPropertiesFilePath;
    /// <summary>
    /// Each value is a single bit, so up to eight features fit in one mask: combining 1 and 4 with
    /// OR gives 5, and testing 5 AND 4 is nonzero.
    /// </summary>
    private System.Int32[] FEATURES = { 1, 2, 4, 8, 16, 32, 64, 128 };
    private System.Security.SecureString ssLanguageEncoding = null;
    private QlmEncryptionAlgorigthm encryptionAlgorithm;
    private int exeWrapperShowWizardBeforeExpiry;
    private bool loadDllFromMemory;
    private bool registrationFreeAssembly;
    protected bool enableSoapExtension = false;
    private bool favorLoadDllFromMemory;
    private bool disableExtractDllToDisk;
    private bool enableFastPing;
    private int floatingLicenseMaxOfflineDuration;
    private string floatingLicenseDbPath;
    private bool simulateNoConnectivity;
    private string sdkLicense;
    private QlmHardware qlmHardware;
    private string computerID;
    private string licenseBindingPerFeature;

    /// <summary>
    /// Hides the backing delegate from debugger variable windows; subscribers go through the event
    /// accessors below.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private OfflinePeriodExceeded_EventHandler offlinePeriodExceededHandler;

    public event OfflinePeriodExceeded_EventHandler OfflinePeriodExceeded_Event {
      add {
        // Lock-free subscribe: combine with the snapshot, then publish only if the field still
        // holds that snapshot. If another thread changed it in between, CompareExchange returns
        // the newer value, which differs from previous, so the loop retries with it instead of
        // losing that thread's handler.
        OfflinePeriodExceeded_EventHandler current = offlinePeriodExceededHandler;
        OfflinePeriodExceeded_EventHandler previous;
        do {
          previous = current;
          OfflinePeriodExceeded_EventHandler combined = (OfflinePeriodExceeded_EventHandler)Delegate.Combine(previous, value);
          current = System.Threading.Interlocked.CompareExchange(ref offlinePeriodExceededHandler, combined, previous);
        } while (current != previous);
      }
      remove {
        OfflinePeriodExceeded_EventHandler current = offlinePeriodExceededHandler;
        OfflinePeriodExceeded_EventHandler previous;
        do {
          previous = current;
          // Delegate.Remove returns null once the last handler is gone, and returns the list
          // unchanged when value was never subscribed; the same compare-and-retry loop protects
          // concurrent removals.
          OfflinePeriodExceeded_EventHandler reduced = (OfflinePeriodExceeded_EventHandler)Delegate.Remove(previous, value);
          current = System.Threading.Interlocked.CompareExchange(ref offlinePeriodExceededHandler, reduced, previous);
        } while (current != previous);
      }
    }

    /// <summary>
    /// HH is a 24-hour clock with no AM/PM marker; RETURN_DATE_FORMAT drops the seconds.
    /// </summary>
    public const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";
    public const string DATE_ONLY_FORMAT = "yyyy-MM-dd";
    public const string TIME_ONLY_FORMAT = "HH:mm:ss";
    public const string RETURN_DATE_FORMAT = "yyyy-MM-dd HH:mm";

    private System.Threading.Timer qlmTimer;
    /// <summary>
    /// Static, so the flag is shared by every instance rather than kept per license object.
    /// </summary>
    private static bool inTimerCallback = false;
    private int qlmTimerFrequency;
    private int qlmTimerDelayStart;
    private int minTimerFrequencyHostedServers;
    private int maxServerSideValidationFrequencyHostedServers;
    private int communicationProtocolType;
    protected bool unicodeEncryptionEncoding;
    protected System.Text.Encoding encryptionEncoding;

    /// <summary>
    /// Wraps an unmanaged function pointer as a managed delegate and replaces any earlier callback.
    /// The pointer must match the QlmOfflinePeriodExceededCallback signature, and IntPtr.Zero makes
    /// Marshal throw ArgumentNullException.
    /// </summary>
    public void SetOfflinePeriodExceededCallback(IntPtr function_pointer) {
      offlinePeriodExceededCallack = Marshal.GetDelegateForFunctionPointer<QlmOfflinePeriodExceededCallback>(function_pointer);
    }

    private ELicenseBinding licenseBinding;
    private string evaluationLicenseKey;
    private int maxCompressedDataChunk;
    private ulong[] fileSignatures;
    private string[] IDE_ENVIRONMENTS;
    private string[] ALLLOWED_IDE_ENVIRONMENTS;
    private static ELicenseModel[] v6LicenseModels;
    private static string[] hostedServers;
    private QlmOfflinePeriodExceededCallback offlinePeriodExceededCallack;

    /// <summary>
    /// Win32 call that reports whether a user-mode debugger is attached to the current process.
    /// </summary>
    [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
    internal static extern bool IsDebuggerPresent();

    /// <summary>
    /// Fills isDebuggerPresent for the given process handle; a false return means the call failed,
    /// and SetLastError lets Marshal.GetLastWin32Error report why.
    /// </summary>
    [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
    private static extern bool CheckRemoteDebuggerPresent(nint hProcess, ref bool isDebuggerPresent);

    /// <summary>
    /// Outside production the path comes from Global.GetLogFilePath, and the early return still
    /// runs the finally block, so the writer is set up on that path too.
    /// </summary>
    internal static void InitializeLogFile() {
      try {
        if (!QlmLicenseLib.Global.IsProductionEnvironment()) {
          qlmLogFile = QlmLicenseLib.Global.GetLogFilePath();
          return;
        }
        string keyValue = ReadStaticRegistryKey(
            Microsoft.Win32.Registry.CurrentUser,
            QlmLicenseLib.Constants.KEY_PRODUCT,
            QlmLicenseLib.Constants.VALUE_LOG_FILE);
        // The current-user value wins; the machine-wide value is read only when the user value is
        // blank.
        if (StringUtils.isNullOrWhiteSpace(keyValue))
          keyValue =
              ReadStaticRegistryKey(Microsoft.Win32.Registry.LocalMachine, QlmLicenseLib.Constants.KEY_PRODUCT, QlmLicenseLib.Constants.VALUE_LOG_FILE);
        if (!StringUtils.isNullOrWhiteSpace(keyValue)) {
          // Inserts a string-table suffix between the file name and its extension, so a configured
          // dir\name.ext becomes dir\name plus suffix plus .ext.
          string extension = System.IO.Path.GetExtension(keyValue);
          string baseName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(keyValue), System.IO.Path.GetFileNameWithoutExtension(keyValue));
          qlmLogFile = string.Concat(baseName, StringTable.Get(53715), extension);
        }
      }
      catch {
      }
      finally {
        // Runs on every exit, so a path set by any earlier call still gets a writer even if this
        // attempt failed.
        if (!StringUtils.isNullOrWhiteSpace(qlmLogFile))
          QlmLicenseLib.Global.SetupLogWriter(qlmLogFile);
      }
    }

    // Implement IDisposable
    // Do not make this method virtual.
    // A derived class should not be able to override this method.
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      // The disposed flag makes repeated calls do nothing; the timer and the shared writer are
      // released whichever value disposing has.
      if (!disposed) {
        if ((qlmTimer != null))
          qlmTimer.Dispose();
        if ((qlmLogWriter != null)) {
          // Errors from closing the writer are ignored so that the field is still cleared and
          // disposed is still set.
          try {
            qlmLogWriter.Dispose();
          }
          catch {
          }
          qlmLogWriter = null;
        }
        disposed = true;
      }
    }

    public IQlmLicense GetInterface() {
      // The class implements IQlmLicense, so this cast always succeeds and returns the same
      // object.
      return (IQlmLicense)this;
    }

    [SecuritySafeCritical]
    public bool DefineProduct(
        int productID, string productName,
        int majorVersion, int minorVersion,
        string encryptionKey, string persistenceKey) {
      bool result = false;
      // These fields are set before the manager call, so they stay set even if DefineProduct
      // returns false or throws; persistenceKey is kept in the guid field.
      productDefinedWithDotNetLib = true;
      this.encryptionKey = encryptionKey;
      guid = persistenceKey;
      this.productName = productName;

      result =
        netLicenseMgr.DefineProduct(
            productID, productName, majorVersion, minorVersion,
            encryptionKey, persistenceKey);
      return result;
    }

    /// <summary>
    /// Uses the same suffix insertion as InitializeLogFile, but reads keys named from the string
    /// table through ReadLocalOrMachineStaticRegistryKey and takes a different suffix entry. A
    /// blank result is returned unchanged.
    /// </summary>
    private static string ResolveLogFilePath() {
      string qlmPath = ReadLocalOrMachineStaticRegistryKey(StringTable.Get(53862), StringTable.Get(53797));
      bool bExist = !StringUtils.isNullOrWhiteSpace(qlmPath);
      if (bExist) {
        string extension = System.IO.Path.GetExtension(qlmPath);
        string baseName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(qlmPath), System.IO.Path.GetFileNameWithoutExtension(qlmPath));
        qlmPath = string.Concat(baseName, StringTable.Get(53954), extension);
      }
      return qlmPath;
    }
  }
}
