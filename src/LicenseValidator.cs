/*
 * Decides whether a stored or supplied license passes, using a QlmLicense object held for the
 * validator's lifetime. TryValidate loads the saved key and code into the fields, then hands them
 * to EvaluateLicense. EvaluateLicense reads a status bit set from the license and tests its
 * branches in order; the first matching branch decides the result. Each evaluation resets the
 * activation, block and days-left state, which the read-only properties then expose until the next
 * call. The mode and the required major and minor version matter only in one status branch.
 */
using QlmLicenseLib;
using System;
using System.Windows.Forms;

class LicenseValidator
{
    // Fields
    private string licenseKey;
    private string licenseCode;
    private QlmLicense license = null;
    private bool isActivated = false;
    private bool isBlocked = false;
    /// <summary>
    /// Stays -1 unless an evaluation takes the activated, non-blocked branch.
    /// </summary>
    private int daysRemaining = -1;
    private LicenseMode mode = LicenseMode.Default;
    /// <summary>
    /// A value of -1 here or in minorVersion means no required version is set, and then a Full-mode
    /// check fails.
    /// </summary>
    private int majorVersion = -1;
    private int minorVersion = -1;

    // Methods
    public LicenseValidator(QlmLicense licenseTag)
    {
        this.license = licenseTag;
    }

    public LicenseValidator(QlmLicense licenseTag, bool trialTag)
    {
        this.license = licenseTag;
        this.mode = trialTag ? LicenseMode.Trial : LicenseMode.Default;
    }

    public LicenseValidator(QlmLicense licenseTag, LicenseMode modeTag, int majorVersionTag, int minorVersionTag)
    {
        this.license = licenseTag;
        this.mode = modeTag;
        this.majorVersion = majorVersionTag;
        this.minorVersion = minorVersionTag;
    }

    public bool TryValidate(string productName, ref bool isVerified, ref string licenseName)
    {
        licenseName = string.Empty;
        isVerified = false;
        string key = string.Empty;
        string code = string.Empty;
        // Empty loaded values leave the fields untouched, so a key or code from an earlier load
        // stays in use.
        UserInfoLoader.Load(this.license, ref key, ref code);
        if (!StringChecker.IsNullOrEmpty(key))
        {
            this.licenseKey = key;
        }
        if (!StringChecker.IsNullOrEmpty(code))
        {
            this.licenseCode = code;
        }
        return EvaluateLicense(this.licenseKey, this.licenseCode, productName, ref isVerified, ref licenseName);
    }

    public bool EvaluateLicense(string licenseKeyTag, string licenseCodeTag, string productName, ref bool isVerified, ref string licenseName)
    {
        bool result = false;
        isVerified = false;
        this.isActivated = false;
        this.isBlocked = false;
        this.daysRemaining = -1;
        // The code wins over the key, and the key is used only when the code is empty. With both
        // empty the call returns false before licenseName is set.
        string code = licenseCodeTag;
        if (StringChecker.IsNullOrEmpty(code))
        {
            code = licenseKeyTag;
            if (StringChecker.IsNullOrEmpty(code))
            {
                return false;
            }
        }
        licenseName = LicenseNameResolver.Resolve(this.license, code, productName);
        int type = (int)HardwareCodeReader.GetStatus(this.license);
        // Branches are tested in this order and only the first match counts. Because
        // MatchesType(0, x) is true for any flag, a status of 0 lands in this first branch and
        // fails.
        if (MatchesType(type, 8) || MatchesType(type, 0x10) || MatchesType(type, 0x100) || MatchesType(type, 0x80))
        {
            result = false;
        }
        else if (MatchesType(type, 0x20))
        {
            // The Default and Floating modes fall through to the final else and fail here.
            if (this.mode == LicenseMode.Trial)
            {
                result = true;
            }
            else if (this.mode == LicenseMode.Full)
            {
                if ((this.majorVersion == -1) || (this.minorVersion == -1))
                {
                    result = false;
                }
                else
                {
                    // For example, majorVersion 3 and minorVersion 1 give 3.1, which is passed to
                    // the checker together with the version read from the license.
                    System.Version requiredVersion = new System.Version(this.majorVersion, this.minorVersion);
                    System.Version licenseVersion = new System.Version(LicenseMajorVersionReader.GetMajorVersion(this.license), LicenseMinorVersionReader.GetMinorVersion(this.license));
                    result = MinimumVersionChecker.IsAtLeast(licenseVersion, requiredVersion);
                }
            }
            else
            {
                result = false;
            }
        }
        else if (MatchesType(type, 4))
        {
            this.isActivated = true;
            if (MatchesType(type, 0x40))
            {
                result = false;
                this.isBlocked = true;
            }
            else
            {
                result = true;
                this.daysRemaining = DaysLeftReader.GetDaysLeft(this.license);
            }
        }
        else if (MatchesType(type, 2))
        {
            result = true;
        }
        // isVerified becomes true only when the status has already passed and the component check
        // returns true. result stays true either way.
        if (result)
        {
            if (ComponentChecker.NeedsReactivation(this.license, ComponentIdProvider.GetComputerIdentifier(this.license)))
            {
                isVerified = true;
                result = true;
            }
        }
        return result;
    }

    public void ReleaseLicense()
    {
        LicenseDisposer.Dispose(this.license);
    }

    // Properties
    public string LicenseKey
    {
        get
        {
            return this.licenseKey;
        }
    }

    public string LicenseCode
    {
        get
        {
            return this.licenseCode;
        }
    }

    public bool IsActivated
    {
        get
        {
            return this.isActivated;
        }
    }

    public bool IsBlocked
    {
        get
        {
            return this.isBlocked;
        }
    }

    public int DaysRemaining
    {
        get
        {
            return this.daysRemaining;
        }
    }
    /// <summary>
    /// Swapping the license leaves the key, the code and the last evaluation's state as they were.
    /// </summary>
    public QlmLicense License
    {
        get
        {
            return this.license;
        }
        set
        {
            this.license = value;
        }
    }
    public bool IsTrial
    {
        get
        {
            return (this.mode == LicenseMode.Trial);
        }
        set
        {
            // Setting false gives Default, not Full, so a Full mode passed to the four-argument
            // constructor is lost.
            this.mode = value ? LicenseMode.Trial : LicenseMode.Default;
        }
    }

    public int MajorVersion
    {
        get
        {
            return this.majorVersion;
        }
        set
        {
            this.majorVersion = value;
        }
    }

    public int MinorVersion
    {
        get
        {
            return this.minorVersion;
        }
        set
        {
            this.minorVersion = value;
        }
    }

    // Nested Types
    public enum LicenseMode
    {
        Default = 0,
        Trial = 1,
        Full = 2,
        Floating = 3
    }


    /// <summary>
    /// Returns true when either value's bits are all contained in the other. For example, status
    /// 0x24 with flag 4 gives 0x24 &amp; 4 = 4, which equals the flag, so it matches. Status 0
    /// matches every flag.
    /// </summary>
    private bool MatchesType(int licTypeTag, int productTypeTag)
    {
        return ((licTypeTag & productTypeTag) == licTypeTag) || ((licTypeTag & productTypeTag) == productTypeTag);
    }
}
