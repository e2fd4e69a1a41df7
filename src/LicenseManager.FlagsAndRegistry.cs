/*
 * Decides whether the current license is usable from a status bit mask, answers feature and level
 * queries through LicenseFeatureChecker, and loads a license key and customer name from the
 * Windows registry. CheckLicenseFlags reads the hardware status once and tests the rejecting masks
 * before the accepting ones, all through the shared HasFlags match. ReadRegistryLicenseInfo
 * searches one registry key, first under the current user and then the local machine, and falls
 * back to ReadLicenseKeyFromRegistry, which repeats that two-hive search on a second key. Both
 * readers set the customerName field as a side effect and collect failures in a text log instead
 * of throwing.
 */
using Microsoft.Win32;
using QlmLicenseLib;
using System;
using System.Linq;
using System.Text;

internal partial class LicenseManager
{
    /// <summary>
    /// Returns true only when the status passes the reject masks and then matches 4 without 64, or
    /// matches 2 without 4 or 512. blocked is true only in the 512 case, and resolvedName is always
    /// set first, whatever the outcome.
    /// </summary>
    public bool CheckLicenseFlags(string name, out bool blocked, ref string resolvedName)
    {
        bool result;
        int status;
        bool rejected;

        result = false;
        blocked = false;
        // The name is resolved before the status is read, so callers get resolvedName even when
        // the license is rejected.
        resolvedName = LicenseNameResolver.Resolve(license, name, EmptyTextSource.Get());
        status = (int)HardwareCodeReader.ReadStatus(license);

        // HasFlags also matches when the status is a subset of the mask, so a status of 0 matches
        // 8 and is rejected here, as is any status containing one of these bits.
        rejected = HasFlags(status, 8)
            || HasFlags(status, 16)
            || HasFlags(status, 32)
            || HasFlags(status, 256)
            || HasFlags(status, 128);

        if (rejected)
        {
            result = false;
        }
        else
        {
            // Worked case: status 6 gives 6 & 4 == 4, and 6 & 64 == 0, which is neither 6 nor 64,
            // so the result is true.
            if (HasFlags(status, 4))
            {
                if (HasFlags(status, 64))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                // Reached only without bit 4: for status 512, every earlier mask gives 0, which is
                // neither 512 nor the mask, so this branch sets blocked.
                if (HasFlags(status, 512))
                {
                    result = false;
                    blocked = true;
                }
                else
                {
                    // A status matching none of 4, 512 or 2 leaves result at its initial false.
                    if (HasFlags(status, 2))
                    {
                        result = true;
                    }
                }
            }
        }

        return (result);
    }

    /// <summary>
    /// Each of these four methods asks the checker about one bit (1, 2, 4 or 8) with first argument
    /// 0.
    /// </summary>
    internal bool HasBasicFeature()
    {
        bool enabled;

        enabled = LicenseFeatureChecker.IsEnabled(license, 0, 1);

        return (enabled);
    }

    internal bool HasExtendedFeature()
    {
        bool enabled;

        enabled = LicenseFeatureChecker.IsEnabled(license, 0, 2);

        return (enabled);
    }

    internal bool HasPremiumFeature()
    {
        bool enabled;

        enabled = LicenseFeatureChecker.IsEnabled(license, 0, 4);

        return (enabled);
    }

    internal bool HasEnterpriseFeature()
    {
        bool enabled;

        enabled = LicenseFeatureChecker.IsEnabled(license, 0, 8);

        return (enabled);
    }

    /// <summary>
    /// The bits are tested in rising order with first argument 1, and the first enabled bit sets
    /// the level. Bits 1 and 4 both on gives 1, not 3, and no bit on gives -1.
    /// </summary>
    public int GetLicenseLevel()
    {
        int level;

        if (LicenseFeatureChecker.IsEnabled(license, 1, 1))
        {
            level = 1;
        }
        else if (LicenseFeatureChecker.IsEnabled(license, 1, 2))
        {
            level = 2;
        }
        else if (LicenseFeatureChecker.IsEnabled(license, 1, 4))
        {
            level = 3;
        }
        else if (LicenseFeatureChecker.IsEnabled(license, 1, 8))
        {
            level = 4;
        }
        else if (LicenseFeatureChecker.IsEnabled(license, 1, 16))
        {
            level = 5;
        }
        else
        {
            level = -1;
        }

        return (level);
    }

    /// <summary>
    /// Returns the activeKey field as it stands, with no lookup.
    /// </summary>
    internal string LicenseKey2
    {
        get
        {
            string key;
            key = activeKey;
            return (key);
        }
    }

    public bool Activated
    {
        set
        {
            activated = value;
        }

        get
        {
            bool result;
            result = activated;
            return (result);
        }
    }

    /// <summary>
    /// True when every bit of value lies in flags, or every bit of flags lies in value. For value 3
    /// and flags 1, 3 &amp; 1 == 1 == flags gives true; for value 2 and flags 1, the result 0
    /// matches neither, giving false.
    /// </summary>
    private bool HasFlags(int value, int flags)
    {
        bool matched;

        matched = ((value & flags) == value) || ((value & flags) == flags);

        return (matched);
    }

    /// <summary>
    /// Returns an empty string with an empty log when the platform is not Windows. An empty
    /// current-user value does not count as found, but a local-machine value is returned even if
    /// empty.
    /// </summary>
    private string ReadLicenseKeyFromRegistry(out string log)
    {
        string licenseKey;
        string keyPath;
        bool found;
        Microsoft.Win32.RegistryKey key;
        object value;

        licenseKey = string.Empty;
        log = string.Empty;
        keyPath = StringTable.GetString(55193);
        found = false;

        if (!PlatformChecker.IsWindows())
        {
            return (string.Empty);
        }

        //registry check
        try
        {
            //current user
            key = RegistryHelper.OpenSubKey(Microsoft.Win32.Registry.CurrentUser, keyPath);
            if (key != null)
            {
                // found is set only for a non-empty value, so an empty current-user entry still
                // lets the local-machine search run.
                value = RegistryValueReader.Read(key, StringTable.GetString(61372));
                if (value != null)
                {
                    licenseKey = StringConverter.FromObject(value);
                    found = StringChecker.IsEmpty(licenseKey) == false;
                }
                else
                {
                    log = StringAppender.Append(log, StringTable.GetString(61001));
                }

                // The customer name is read whether or not a key was found, so a later
                // local-machine read can overwrite it.
                value = RegistryValueReader.Read(key, StringTable.GetString(61044));
                if (value != null)
                {
                    customerName = StringConverter.FromObject(value);
                }
            }
        }
        catch (System.Exception ex)
        {
            // Errors are caught per hive, so a current-user failure still falls through to the
            // local-machine search, with its message kept in the log.
            log = StringAppender.Append(log, MessageFormatter.Format(StringTable.GetString(60930), ExceptionMessageFormatter.Format(ex)));
        }

        if (!found)
        {
            try
            {
                //local machine
                key = RegistryHelper.OpenSubKey(Microsoft.Win32.Registry.LocalMachine, keyPath);
                if (key != null)
                {
                    value = RegistryValueReader.Read(key, StringTable.GetString(61372));
                    if (value != null)
                    {
                        licenseKey = StringConverter.FromObject(value);
                    }
                    else
                    {
                        log = StringAppender.Append(log, StringTable.GetString(60980));
                    }

                    value = RegistryValueReader.Read(key, StringTable.GetString(61044));
                    if (value != null)
                    {
                        customerName = StringConverter.FromObject(value);
                    }
                }
            }
            catch (System.Exception ex)
            {
                log = StringAppender.Append(log, MessageFormatter.Format(StringTable.GetString(60930), ExceptionMessageFormatter.Format(ex)));
            }
        }

        return (licenseKey);
    }

    //get registration info
    private string ReadRegistryLicenseInfo(out string log)
    {
        string licenseKey;
        string keyPath;
        bool found;
        Microsoft.Win32.RegistryKey key;
        object value;
        string fallbackLog;

        licenseKey = string.Empty;
        log = string.Empty;
        // Same two-hive search as ReadLicenseKeyFromRegistry, but on a different key path and
        // value names.
        keyPath = StringTable.GetString(60469);
        found = false;

        if (!PlatformChecker.IsWindows())
        {
            return (string.Empty);
        }

        //registry check
        try
        {
            //current user
            key = RegistryHelper.OpenSubKey(Microsoft.Win32.Registry.CurrentUser, keyPath);
            if (key != null)
            {
                value = RegistryValueReader.Read(key, StringTable.GetString(60243));
                if (value != null)
                {
                    licenseKey = StringConverter.FromObject(value);
                    found = StringChecker.IsEmpty(licenseKey) == false;
                }
                else
                {
                    log = StringAppender.Append(log, StringTable.GetString(60252));
                }

                value = RegistryValueReader.Read(key, StringTable.GetString(59002));
                if (value != null)
                {
                    customerName = StringConverter.FromObject(value);
                }

                // When both values exist, this second read overwrites customerName, so it wins.
                value = RegistryValueReader.Read(key, StringTable.GetString(58888));
                if (value != null)
                {
                    customerName = StringConverter.FromObject(value);
                }
            }
        }
        catch (System.Exception ex)
        {
            log = StringAppender.Append(log, MessageFormatter.Format(StringTable.GetString(58900), ExceptionMessageFormatter.Format(ex)));
        }

        if (!found)
        {
            try
            {
                //local machine
                key = RegistryHelper.OpenSubKey(Microsoft.Win32.Registry.LocalMachine, keyPath);
                if (key != null)
                {
                    value = RegistryValueReader.Read(key, StringTable.GetString(60243));
                    if (value != null)
                    {
                        licenseKey = StringConverter.FromObject(value);
                    }
                    else
                    {
                        log = StringAppender.Append(log, StringTable.GetString(59100));
                    }

                    value = RegistryValueReader.Read(key, StringTable.GetString(59002));
                    if (value != null)
                    {
                        customerName = StringConverter.FromObject(value);
                    }
                }
            }
            catch (System.Exception ex)
            {
                log = StringAppender.Append(log, MessageFormatter.Format(StringTable.GetString(58900), ExceptionMessageFormatter.Format(ex)));
            }
        }

        // Only an empty result triggers the fallback. The fallback's log stays in fallbackLog and
        // is not appended to this method's log, and the fallback can overwrite customerName again.
        if (StringChecker.IsEmpty(licenseKey))
        {
            fallbackLog = string.Empty;
            licenseKey = ReadLicenseKeyFromRegistry(out fallbackLog);
        }

        return (licenseKey);
    }
}
