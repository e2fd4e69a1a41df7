/*
 * Reads a configured value from the registry and caches it, matches keys against a list of
 * endpoint names, and builds QlmLicense objects to check a stored license, run activation and read
 * product properties. The license methods each create a fresh QlmLicense, copy the current
 * license's data into it through SaveLicense, then set the engine, product code and product key
 * before calling into the library. Most methods catch their own exceptions, so callers get false,
 * null or a default value rather than an exception. ReadStoredValue shares the static cachedValue
 * field, so once that field holds a non-empty value, later calls return it without reading the
 * registry.
 */
using System;
using Microsoft.Win32;
using QlmLicenseLib;

internal partial class LicenseManager
{
    // reads the configured value from the registry (current user first, then local machine) and caches it
    // returns the given default when no value is configured
    private static string ReadStoredValue(string defaultValue, out string message) {
        message = string.Empty;
        // A cached value wins over both the registry and the passed default: if a first call
        // caches default "A", a later call passing "B" still returns "A".
        if (!StringChecker.IsNullOrEmpty(cachedValue)) {
            return cachedValue;
        }

        string storedValue = string.Empty;
        string keyPath = StringTable.Get(58570);
        // An unsupported platform returns the default without caching it, so a later call on the
        // same platform repeats this check.
        if (!PlatformChecker.IsSupported()) {
            return defaultValue;
        }

        try {
            RegistryKey userKey = RegistryKeyOpener.Open(Registry.CurrentUser, keyPath);
            if (userKey != null) {
                object value = RegistryValueReader.Read(userKey, StringTable.Get(58196));
                if (value != null) {
                    storedValue = StringConverter.Convert(value);
                }
            }
        } catch (Exception ex) {
            // A failed read is recorded in message instead of thrown, so the local machine lookup
            // below still runs.
            message = StringAppender.Append(message, MessageFormatter.Format(StringTable.Get(65245), ExceptionMessageFormatter.GetMessage(ex)));
        }

        // The local machine key is read only when the current user gave no value, so a per-user
        // setting overrides the machine-wide one.
        if (StringChecker.IsNullOrEmpty(storedValue)) {
            try {
                RegistryKey machineKey = RegistryKeyOpener.Open(Registry.LocalMachine, keyPath);
                if (machineKey != null) {
                    object value = RegistryValueReader.Read(machineKey, StringTable.Get(58196));
                    if (value != null) {
                        storedValue = StringConverter.Convert(value);
                    }
                }
            } catch (Exception ex) {
                message = StringAppender.Append(message, MessageFormatter.Format(StringTable.Get(65245), ExceptionMessageFormatter.GetMessage(ex)));
            }
        }

        // When the default is also empty, the cache stays empty and the next call reads the
        // registry again.
        if (StringChecker.IsNullOrEmpty(storedValue)) {
            cachedValue = defaultValue;
        } else {
            cachedValue = storedValue;
        }
        return cachedValue;
    }

    private bool TryMatchKey(string firstKey, string secondKey) {
        try {
            // The same substring is removed from both keys before comparing. The second key is
            // optional and skipped when empty.
            firstKey = StringReplacer.Replace(firstKey, StringTable.Get(64980), "");
            if (!StringChecker.IsNullOrEmpty(secondKey)) {
                secondKey = StringReplacer.Replace(secondKey, StringTable.Get(64980), "");
            }

            string[] names = endpointNames;
            for (int i = 0; i < names.Length; i++) {
                string name = names[i];
                // The comparison ignores case, and the method returns true on the first name
                // matching either key. Any exception ends the search with false.
                if (!StringChecker.IsNullOrEmpty(firstKey) && Matcher.Compare(name, firstKey, true) == 0) {
                    return true;
                }
                if (!StringChecker.IsNullOrEmpty(secondKey) && Matcher.Compare(name, secondKey, true) == 0) {
                    return true;
                }
            }
        } catch {
        }
        return false;
    }

    // copies the values of the current license into the given QlmLicense object
    private void SaveLicense(QlmLicenseLib.QlmLicense target) {
        LicenseDataWriter1.Write(target, LicenseDataReader1.Read(license));
        LicenseIdWriter.Write(target, LicenseIdReader.Read(license));
        LicenseDataWriter3.Write(target, LicenseDataReader3.Read(license));
        LicenseDataWriter4.Write(target, LicenseDataReader4.Read(license));
        LicenseDataWriter5.Write(target, LicenseDataReader5.Read(license));
        LicenseDataWriter2.Write(target, LicenseDataReader2.Read(license));
        LicenseKeyWriter2.Write(target, LicenseKeyReader2.Read(license));
    }

    // validates the stored license using the configured parameters
    // returns whether the license is usable
    public bool TryReadLicenseState(string storePath, out string message) {
        bool result = false;
        message = string.Empty;
        try {
            // A new license object is built on each call, so settings made here do not carry over
            // to other calls.
            QlmLicenseLib.QlmLicense license = LicenseFactory.Create(false);
            SaveLicense(license);
            EngineSetter.Set(license, QlmLicenseLib.ELicenseEngineLibrary.DotNet);
            ProductCodeSetter.Set(license, productCode);
            ActivationRequester.Request(license, 10, StringTable.Get(64551), 20, 0, "", StringTable.Get(64719));
            LicenseKeyApplier.Apply(license, StringTable.Get(64756));
            OfflineFlagSetter.Set(license, false);
            KeyStoreWriter.Set(license, QlmLicenseLib.EStoreKeysTo.EFileCommonData);
            ProductKeySetter.Set(license, productKey);
            LicenseNameSetter.Set(license, StringTable.Get(64647));
            LicenseFlagSetter.Set(license, true);
            EncryptionSetter.Set(license, QlmLicenseLib.QlmEncryptionAlgorigthm.None);
            TrialFlagSetter.Set(license, false);
            ComputerBinder.Bind(license, GetMachineCode());
            // The message returned by the file read becomes the caller's message, even when the
            // status below marks the license unusable.
            message = LicenseFileReader2.Read(license, storePath, EmptyTextSource.Get(), true, true);

            int status = (int)HardwareCodeReader.Read(license);
            // Status is a bit set, and any of bits 8, 16, 32, 128 or 256 makes the license
            // unusable whatever else is set.
            bool invalid = HasFlags(status, 8)
                || HasFlags(status, 16)
                || HasFlags(status, 32)
                || HasFlags(status, 256)
                || HasFlags(status, 128);

            if (invalid) {
                result = false;
            } else if (HasFlags(status, 4)) {
                result = !HasFlags(status, 64);
            } else if (HasFlags(status, 512)) {
                result = true;
            } else if (HasFlags(status, 2)) {
                result = true;
            }
        } catch {
        }
        // If an exception is thrown, the result stays false and message keeps any value it already
        // held.
        return result;
    }

    // runs the activation request; when it fails and a retry is allowed, retries with the alternate mode
    public bool ActivateLicense(string firstValue, string secondValue, string thirdValue, bool retry, out bool needsAction, out string message) {
        // The first attempt uses mode 11. On success its needsAction and message are passed back
        // unchanged.
        if (LicenseRequestRunner.Run(this, 11, StringTable.Get(64481), StringTable.Get(64496), StringTable.Get(64399), firstValue, secondValue, thirdValue, out needsAction, out message)) {
            return true;
        }

        if (retry) {
            // The retry uses mode 10 with other strings. A successful retry clears needsAction and
            // message. If it fails, the out values come from the retry and not from the first
            // attempt.
            if (LicenseRequestRunner.Run(this, 10, StringTable.Get(64442), StringTable.Get(36620), StringTable.Get(36660), firstValue, secondValue, thirdValue, out needsAction, out message)) {
                needsAction = false;
                message = string.Empty;
                return true;
            }
        }
        return false;
    }

    // reads the product properties of the given license key and returns the property with the given section and name
    public QlmLicenseLib.IQlmProductProperty GetProductProperty(string licenseKey, string section, string name) {
        // Returns null for an empty key, an empty properties response, a property that is not
        // found, or any exception.
        QlmLicenseLib.IQlmProductProperty property = null;
        if (!StringChecker.IsNullOrEmpty(licenseKey)) {
            try {
                QlmLicenseLib.QlmLicense license = LicenseFactory.Create(false);
                SaveLicense(license);
                EngineSetter.Set(license, QlmLicenseLib.ELicenseEngineLibrary.DotNet);
                ProductCodeSetter.Set(license, productCode);
                ProductKeySetter.Set(license, productKey);
                LicenseNameSetter.Set(license, StringTable.Get(36860));
                string response;
                string propertiesXml = ProductPropertiesReader.Read(license, string.Empty, licenseKey, out response);
                if (!StringChecker.IsNullOrEmpty(propertiesXml)) {
                    ProductProperties properties = ProductPropertiesFactory.Create();
                    ProductPropertiesLoader.Load(properties, propertiesXml);
                    property = ProductPropertyFinder.Find(properties, section, name);
                }
            } catch {
            }
        }
        return property;
    }

    // returns the value of the product property as a number, or the default when it cannot be read
    public int GetLicenseCount(string licenseKey, string section, string name, int defaultValue) {
        int count = defaultValue;
        QlmLicenseLib.IQlmProductProperty property = GetProductProperty(licenseKey, section, name);
        if (property != null) {
            try {
                // If the value cannot be converted to int, the exception is swallowed and the
                // default is returned. For example, a missing property with default 5 gives 5.
                return (int)ProductPropertyValueReader.Read(property);
            } catch {
            }
        }
        return count;
    }
}
