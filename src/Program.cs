/*
 * Builds a licensing object for the running application, binds it to this machine and loads any
 * saved activation data. Every constructor calls InitializeLicense, which creates the license
 * object, applies a long fixed sequence of settings to it, binds it to the code from
 * GetMachineCode, and ends by calling ActivateLicense to read stored keys. The instance methods
 * ApplyLicenseKey and ApplyLicenseData change that same license field, so they depend on
 * initialization having assigned it. When rechecking on machine changes is requested, a timer
 * calls DeactivateLicense at regular intervals.
 */
using System;
using System.Reflection;
using System.Threading;
using QlmLicenseLib;

internal partial class LicenseManager
{
    private const string LicenseCheckTag = "LicenseCheck";
    private const string ProductTitle = "Quick License Manager";

    private string activeKey;
    private int pendingStatus;

    public const int DefaultBufferSize = 20;
    public const int MinBufferSize = 0;

    private const int ReadBufferSize = 20;
    private const int ReadOffset = 0;

    private const int WriteBufferSize = 20;
    private const int WriteOffset = 0;

    private const string LicenseServerApiUrl = "https://license-server.example/QlmLicenseServerNetCore/api/v1/QlmApi";

    private const string CustomerSiteUrl = "https://customer-site.example/QlmCustomerSite";

    private System.Threading.Timer checkTimer;

    private string productKey;

    internal const int KeyFlagOne = 1;
    internal const int KeyFlagTwo = 2;
    internal const int KeyFlagFour = 4;
    internal const int KeyFlagEight = 8;
    internal const int KeyFlagSixteen = 16;

    internal const int StateFlagOne = 1;
    internal const int StateFlagTwo = 2;
    internal const int StateFlagFour = 4;
    internal const int StateFlagEight = 8;
    internal const int StateFlagSixteen = 16;

    internal QlmLicense license = null;

    private string activationMessage = string.Empty;
    private string customerName = string.Empty;
    private string customerEmail = string.Empty;
    private string activationCode = string.Empty;

    private bool allowOffline = false;
    private bool isTrial = false;
    private bool isOffline = false;
    private bool activated = false;
    private bool allowOffline2 = true;
    private bool isDirty = false;

    private string[] endpointNames = {
        "fOIEzGOtoQrYBVhQXI/spIcNyqBGk6slVWTGrxM7t1c=",
        "hbPmPc0bQW9KL5xoftJjV8fzkqcblvrbHRlqT84AWLk=",
        "wtK+k8u/A+7q+yf6xJEmuYgs2dG5a5HJrd0+kPy9k2Y=",
        "w1omqi7+r64uVDExrLNL+3xu3Vm8V6yCs2nnn2NZ36U=",
        "ywbEWU7KOGkxbcFXyNXElPX5z9h/EcDBWTpCeQvLUjw=",
        "yqzTrler7LrK0z0b/TDSRl1Gs+/Rw7pGpDpxvVvKFeQ=",
        "w26ZE3WrnCKlqsjFVdFeJp993iaCpS/uJL8AvwRf6MM=",
        "wnCgY/yhmE3Og5LSA+sqHcGp5xLRHwCkrDZgrZz7Vo4=",
        "JFo/kXxB1dMnBn4caYVb8l90AbhHb/7UOP5uWxbJ75w=",
        "Lqf2y3oIDB8rIRGr87DpP7uC3O2RJ9aH2twQevOHx9E=",
        SApplSettingsBase.DemoModeProductUID,
        "ywbEWU7KOGkxbcFXyNXElPX5z9h/EcDBWTpCeQvLUjw=",
    };

    private string productCode = SApplSettingsBase.DemoModeProductUID;

    /// <summary>
    /// Timer period in milliseconds: 86400000 ms = 86400 s = 24 hours between repeated
    /// DeactivateLicense callbacks.
    /// </summary>
    private int validationIntervalMs = 86400000;

    private EServerErrorCode lastServerError = EServerErrorCode.NoError;
    private string serverMessage = string.Empty;

    private ILicenseInfo licenseInfo = LicenseInfoFactory.Create();

    private DateTime expiryDate = DateTime.MinValue;

    /// <summary>
    /// Defaults to evaluation-only with the GUI enabled and no timer for machine-change rechecks.
    /// </summary>
    public LicenseManager()
    {
        InitializeLicense(true, true, false);
    }

    public LicenseManager(bool bEvalOnly, bool bShowGui)
    {
        InitializeLicense(bEvalOnly, bShowGui, false);
    }

    public LicenseManager(bool bEvalOnly, bool bShowGui, bool bReqOnMachineChanged)
    {
        InitializeLicense(bEvalOnly, bShowGui, bReqOnMachineChanged);
    }

    /// <summary>
    /// Rebinds the license to a caller-supplied string in place of the machine code bound during
    /// InitializeLicense.
    /// </summary>
    public void ApplyLicenseKey(string strKey)
    {
        ComputerBinder.Bind(license, strKey);
    }

    /// <summary>
    /// Looks for an assembly in a fixed order: the entry assembly, then the calling assembly, then
    /// the executing assembly. Each branch logs an event with a different ID (95, 100 or 105) so
    /// the log shows which source was used. The method returns the converted identity of the
    /// assembly it found, or an empty string if none was found or any step throws, because the
    /// catch block swallows all exceptions.
    /// </summary>
    private string GetAssemblyLocation()
    {
        try
        {
            Assembly aAsm = EntryAssemblyProvider.GetAssembly();

            if (aAsm == null)
            {
                aAsm = Assembly.GetCallingAssembly();

                if (aAsm == null)
                {
                    aAsm = Assembly.GetExecutingAssembly();

                    if (aAsm != null)
                    {
                        EventLogger.Write(4, 105, StringTable.Get(28822), StringTable.Get(663) + AssemblyDescriber.Describe(aAsm));
                    }
                }
                else
                {
                    EventLogger.Write(4, 100, StringTable.Get(28822), StringTable.Get(328) + AssemblyDescriber.Describe(aAsm));
                }
            }
            else
            {
                EventLogger.Write(4, 95, StringTable.Get(28822), StringTable.Get(6854) + AssemblyDescriber.Describe(aAsm));
            }

            if (aAsm != null)
            {
                // The identity string is built twice, once for the log entry and once for the
                // return value.
                AssemblyName asmName = aAsm.GetName();

                EventLogger.Write(4, 110, StringTable.Get(28822),
                                  StringTable.Get(6785) + StringConverter.Convert(AssemblyIdentityBuilder.Build(asmName)));

                return StringConverter.Convert(AssemblyIdentityBuilder.Build(asmName));
            }
        }
        catch
        {
        }

        return string.Empty;
    }

    /// <summary>
    /// Computes the machine code lazily and caches it in the static machineCode. Later calls reuse
    /// the cached value until it becomes null or empty again. The code combines a hardware
    /// signature, built from the combined binding value 1021, with the hardware name read from the
    /// same QlmHardware instance.
    /// </summary>
    public static string GetMachineCode()
    {
        if (string.IsNullOrEmpty(machineCode))
        {
            QlmHardware hw = new QlmHardware();

            string strNameInfo = null;
            string strName = HardwareNameReader.Read(hw, ref strNameInfo);

            string strBindingInfo = null;
            string strSignature = HardwareSignatureBuilder.Build(hw, (ECombinedLicenseBinding)1021, ref strBindingInfo);

            EventLogger.Write(4, 115, StringTable.Get(6164), StringTable.Get(6179) + strBindingInfo);

            machineCode = CustomerQueryBuilder.Build(strSignature, StringTable.Get(6240), strName);

            // Caps the stored code at 254 characters. For example, a 300-character result keeps
            // only its first 254 characters, and this truncated value is what gets cached.
            if (machineCode.Length > 254)
            {
                machineCode = machineCode.Substring(0, 254);
            }
        }

        return machineCode;
    }

    /// <summary>
    /// The whole sequence sits inside a catch block that swallows every exception. If a call throws
    /// partway through, the license object is left only partly configured, yet the constructor
    /// still completes.
    /// </summary>
    private void InitializeLicense(bool bEvalOnly, bool bShowGui, bool bReqOnMachineChanged)
    {
        try
        {
            license = LicenseFactory.Create(true);

            EngineSetter.Set(license, ELicenseEngineLibrary.DotNet);
            OfflineFlagSetter.Set(license, false);
            ProductCodeSetter.Set(license, productCode);
            ActivationRequester.Request(license, 3, StringTable.Get(6050), 20, 0, StringTable.Get(6072), StringTable.Get(5729));

            QlmHardware hw = new QlmHardware();
            string strNameInfo = null;
            HardwareNameReader.Read(hw, ref strNameInfo);
            // Resets the cached machine code. At the ComputerBinder call below, GetMachineCode
            // recomputes the code only if this value is null or empty.
            machineCode = EmptyTextSource.Get();

            LicenseKeyApplier.Apply(license, StringTable.Get(6035));
            LicenseTextSetter.Set(license, StringTable.Get(5888));
            LicenseSwitchSetter.Set(license, false);
            AutoRenewSetter.Set(license, bEvalOnly);
            KeyStoreWriter.Set(license, EStoreKeysTo.EFileCommonData);
            LicenseLabelSetter.Set(license, StringTable.Get(5848));
            LicenseValueSetter.Set(license, StringTable.Get(6312));
            EncryptionSetter.Set(license, QlmEncryptionAlgorigthm.Aes);

            // The decrypted product key is held in productKey and applied to the license further
            // down, after the decoded key has been set.
            productKey = DecryptValue.Decrypt(StringTable.Get(5922), GetCipherIv.Get(GetCipherKey.Get()), EncodingProvider.Get());
            LicenseOptionSetter.Set(license, true);

            string strDecodeInfo = null;
            DecodedKeyApplier.Apply(license, KeyDecoder.Decode(StringTable.Get(6329), ref strDecodeInfo));

            ProductKeySetter.Set(license, productKey);
            LicenseModeSetter.Set(license, true);
            LicenseFlagSetter.Set(license, true);

            // With rechecking enabled, the first DeactivateLicense callback runs after 60000 ms
            // (one minute) and then every validationIntervalMs. Without it, a limit of -1 is set
            // instead.
            if (bReqOnMachineChanged)
            {
                checkTimer = new System.Threading.Timer(new TimerCallback(DeactivateLicense), this, 60000, validationIntervalMs);
            }
            else
            {
                LicenseLimitSetter.Set(license, -1);
            }

            LicenseSettings.Apply(license, true);
            ValidityPeriodSetter.Set(license, 720);
            TrialFlagSetter.Set(license, false);
            LicenseCountSetter.Set(license, -1);
            LicenseIntervalSetter.Set(license, 0);
            OfflineActionSetter.Set(license, EOfflinePeriodExceededAction.ExitApp);
            LicenseMessageSetter.Set(license, StringTable.Get(5817));
            LicenseCaptionSetter.Set(license, StringTable.Get(4718));
            // Binding uses GetMachineCode, which applies the same 254-character cap as any other
            // caller gets.
            ComputerBinder.Bind(license, GetMachineCode());
            LicenseCheckSetter.Set(license, true);
            LicenseInfoSetter.Set(license, StringTable.Get(5044));
            LicenseNameSetter.Set(license, StringTable.Get(5866));

            allowOffline2 = bShowGui;

            // customerName and customerEmail are passed by ref, so ActivateLicense writes the
            // loaded activation key and computer key into these two fields.
            ActivateLicense(ref customerName, ref customerEmail);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Loads the stored activation key and computer key. If both come back empty and keys are
    /// stored in the common-data file, it retries from the registry. When the registry holds either
    /// key, it validates the license, switches back to the original store and cleans the cached
    /// data for those keys.
    /// </summary>
    private void ActivateLicense(ref string strActivationKey, ref string strComputerKey)
    {
        string strStatus = null;
        // Records the original store location so that the finally block can restore it, even if an
        // exception is thrown after the switch to the registry.
        EStoreKeysTo eStoreKeysTo = KeyStoreReader.Get(license);

        try
        {
            UserInfoLoader.Load(license, ref strActivationKey, ref strComputerKey);

            if (string.IsNullOrEmpty(strActivationKey) && string.IsNullOrEmpty(strComputerKey))
            {
                if (KeyStoreReader.Get(license) == EStoreKeysTo.EFileCommonData)
                {
                    KeyStoreWriter.Set(license, EStoreKeysTo.ERegistry);

                    UserInfoLoader.Load(license, ref strActivationKey, ref strComputerKey);

                    if (!string.IsNullOrEmpty(strActivationKey) || !string.IsNullOrEmpty(strComputerKey))
                    {
                        ValidationChecker.Check(license, true, true, false, false, ref strStatus);
                        KeyStoreWriter.Set(license, eStoreKeysTo);
                        LicenseCacheCleaner.Clean(license, strActivationKey, strComputerKey);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged with event ID 80 and are not rethrown, so the caller cannot
            // tell whether loading failed.
            EventLogger.Write(1, 80, StringTable.Get(4533), StringTable.Get(4199) + ExceptionMessageFormatter.Format(ex));
        }
        finally
        {
            KeyStoreWriter.Set(license, eStoreKeysTo);
        }
    }

    /// <summary>
    /// Applies request data from settings in two independent steps. The first step runs only when
    /// the request flag is set and a non-empty key is present. The second step runs whenever the
    /// option flag is set, whether or not the first step ran.
    /// </summary>
    public void ApplyLicenseData(RequestSettings settings, string strKey)
    {
        // Short-circuit evaluation means a null settings, a cleared flag or a null key all give
        // false before Length is read.
        bool bHasKey = settings != null &&
                       RequestFlagReader.Get(settings) &&
                       RequestKeyReader.Get(settings) != null &&
                       RequestKeyReader.Get(settings).Length > 0;

        if (bHasKey)
        {
            RequestKeyApplier.Apply(license, RequestKeyReader.Get(settings));
            RequestDataApplier.Apply(license, RequestDataReader.Get(settings));
            // The encrypted value is decrypted with the caller's strKey, unlike the product key in
            // InitializeLicense, which uses the built-in cipher key and IV.
            DecryptedValueApplier.Apply(license, DecryptValue.Decrypt(EncryptedValueReader.Get(settings), strKey, EncodingProvider.Get()));
        }

        if (RequestOptionReader.Get(settings))
        {
            if (!string.IsNullOrEmpty(RequestTextReader.Get(settings)))
            {
                RequestTextApplier.Apply(license, RequestTextReader.Get(settings));

                // nValue starts at -1 and is applied only when parsing succeeds. For example, "12"
                // applies 12, while an unparsable string applies nothing and leaves the number
                // already on the license unchanged.
                int nValue = -1;
                if (IntParser.TryParse(RequestNumberReader.Get(settings), ref nValue))
                {
                    RequestNumberApplier.Apply(license, nValue);
                }
            }
        }
    }
}
