/*
 * Saves, removes and reads back a product's activation and computer keys, choosing the backing
 * store from the storeKeysTo field: isolated user storage, the registry, or a file in the common
 * data directory. StoreKeys calls StoreKeysEx, which calls StoreKeysEx2, so every save goes
 * through StoreKeysEx2. StoreKeysEx2 joins the keys, plus an optional email, with semicolons, and
 * encrypts that text for the registry and common-data stores when AES is selected. DeleteKeysEx
 * removes a single key by reading both keys through ReadKeys, rebuilding the pair with that slot
 * left empty and saving it back. Instance fields such as guid, storeKeysOption,
 * encryptionAlgorithm and overrideKeyStoreRegistry steer every call.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.Security.Principal;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.XPath;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;
using System.IO.IsolatedStorage;
using System.Management;
using System.DirectoryServices;
using System.Net.NetworkInformation;
using System.Security;
using System.Text.Json;

namespace QlmLicenseLib
{
    #region Provided interfaces

    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Product key

        /// <summary>
        /// Store the activation keys.
        /// </summary>
        /// <param name="activationKey">Activation key.</param>
        /// <param name="computerKey">Comptuer key.</param>
        public virtual void StoreKeys(string activationKey, string computerKey)
        {
            // The local named email only receives the error text from StoreKeysEx, and it is
            // thrown away along with the bool result and both level flags, so callers of StoreKeys
            // cannot tell whether the save worked.
            var email = "";
            bool userLevelResult = true, machineLevelResult = true;
            // No email is passed on this path, so the stored text holds only the activation and
            // computer keys.
            StoreKeysEx(activationKey, computerKey, out userLevelResult, out machineLevelResult, out email);
        } 

        /// <summary>
        /// Store the activation keys.
        /// <returns>True when successful. False when not successful</returns>
        /// </summary>
        /// <param name="activationKey">Activation key.</param>
        /// <param name="computerKey">Comptuer key.</param>
        /// <param name="errorMessage">Error message</param>
        /// <param name="userLevelResult">Result when stored at user/file level</param>
        /// <param name="machineLevelResult">Result when stored at machine level</param>
        public virtual bool StoreKeysEx(string activationKey, string computerKey, out bool userLevelResult, out bool machineLevelResult, out string errorMessage)
        {
            // These defaults are overwritten by the out arguments of StoreKeysEx2, which assigns
            // all three before it returns.
            userLevelResult = false;
            machineLevelResult = false;
            errorMessage = "";

            // This overload hands off to StoreKeysEx2 with an empty email, so it never appends
            // an email to the stored keys.
            var result = StoreKeysEx2(activationKey, computerKey, "", out userLevelResult, out machineLevelResult, out errorMessage);

            // The result of StoreKeysEx2 is passed back unchanged, so true and false mean exactly
            // what they mean there.
            return result;
        }

        /// <summary>
        /// Store the activation keys.
        /// <returns>True when successful. False when not successful</returns>
        /// </summary>
        /// <param name="activationKey">Activation key.</param>
        /// <param name="computerKey">Comptuer key.</param>
        /// <param name="email">Email</param>
        /// <param name="errorMessage">Error message</param>
        /// <param name="userLevelResult">Result when stored at user/file level</param>
        /// <param name="machineLevelResult">Result when stored at machine level</param>
        public virtual bool StoreKeysEx2(string activationKey, string computerKey, string email, out bool userLevelResult, out bool machineLevelResult, out string errorMessage)
        {
            // Starting at true means that a storeKeysTo value matching none of the branches below
            // returns true, even though nothing was written and both level flags stay false.
            bool result = true;
            // Example: activation key "A1" and computer key "C1" give "A1;C1", and with email
            // "user" the line below makes it "A1;C1;user".
            string combined = $"{activationKey};{computerKey}";

            // An email that is null, empty or only whitespace is not appended, so the stored text
            // keeps just two fields.
            if (!StringChecker.IsNullOrWhiteSpace(email))
            {
                combined = $"{combined};{email}";
            }
            
            errorMessage = "";
            userLevelResult = machineLevelResult = false;
            // The elevation check is made for every call but is only consulted by the registry
            // branches, where it decides whether anything is written.
            bool isAdministrator = ElevationChecker.IsElevated(ElevationInfo.GetCurrent());

            if (storeKeysTo == EStoreKeysTo.EFile)
            {
                //Write into the user key store
                EventLogger.Log(4, 60, "StoreKeysEx2", "Storing the keys in the user key store.");

                // In this branch the combined text is handed over without the AES step that the
                // registry and common-data branches apply.
                result = IsolatedStoreHelper.TrySaveKeys(guid, combined, storeKeysOption, out userLevelResult, out machineLevelResult, out errorMessage);
            }
            else if (storeKeysTo == EStoreKeysTo.ERegistry && isAdministrator)
            {
                //Write into the machine registry
                EventLogger.Log(4, 65, "StoreKeysEx2", "Storing the keys in the registry.");

                // Encryption happens after the email has been appended, so the whole joined
                // string, email included, is encrypted as one value.
                if (encryptionAlgorithm == QlmEncryptionAlgorigthm.Aes)
                {
                    combined = wsUtils.Encrypt(combined, wsUtils.EncryptionKey, encryptionEncoding);
                }

                result = RegistryKeyStore.WriteRegistryKeys(guid, combined, storeKeysOption, write32bitRegistryEntries, overrideKeyStoreRegistry, ref userLevelResult, ref machineLevelResult, ref errorMessage);
            }
            else if (storeKeysTo == EStoreKeysTo.ERegistry)
            {
                // A registry store requested without elevation writes nothing and returns false,
                // with errorMessage left empty and both level flags false.
                result = false;
            }
            else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
            {
                //Write into the all-user file

                string filePath = wsUtils.GetSettingsCommonDataDirectoryPath();
                // The common-data file is named from the application GUID read from configuration,
                // and the delete methods build the same folder and name to find it again.
                string fileName = GetOriginalAppGuidFromConfig();
                bool isAes = encryptionAlgorithm == QlmEncryptionAlgorigthm.Aes;

                if (isAes)
                {
                    combined = wsUtils.Encrypt(combined, wsUtils.EncryptionKey, encryptionEncoding);
                }

                // One outcome sets all three values, so in this mode the user-level and
                // machine-level flags always equal the overall result.
                userLevelResult = machineLevelResult = result = FileAccessHelper.TrySecureFolder(filePath, fileName, combined, out errorMessage);
            }


            return result;
        }

        /// <summary>
        /// Delete activation keys
        /// </summary>
        public virtual void DeleteKeys()
        {
            // Each helper call below writes its error text into these locals, which are
            // overwritten in turn and never returned, so this overload reports no failures.
            var regErrMsg = "";
            var isolatedStorageErrMsg = "";

            if (storeKeysTo == EStoreKeysTo.EFile)
            {
                IsolatedStoreHelper.TryRemoveKeys(guid, storeKeysOption, out regErrMsg);
                // A second entry, named from the guid combined with "KeyStore", is removed as well
                // as the plain guid entry.
                IsolatedStoreHelper.TryRemoveKeys(Utils.CombineKeyValues(guid, "KeyStore"), storeKeysOption, out regErrMsg);
            }
            else if (storeKeysTo == EStoreKeysTo.ERegistry)
            {
                if (!PlatformChecker.IsWindows())
                {
                    // On a non-Windows platform the method returns here, which also skips the
                    // README and isolated-storage steps at the end.
                    return;
                }

                RegistryLicenseStore.ValidateStoreKeys(guid, overrideKeyStoreRegistry, storeKeysOption, out regErrMsg);
                RegistryLicenseStore.ValidateStoreKeys(Utils.CombineKeyValues(guid, "KeyStore"), overrideKeyStoreRegistry, storeKeysOption, out regErrMsg);
            }
            else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
            {
                //Delete the all-user files
                string filenameCommon = wsUtils.GetSettingsCommonDataDirectoryPath();
                string filePath = GetOriginalAppGuidFromConfig();

                FileAccessHelper.TryCheckFile(filenameCommon, filePath, out regErrMsg);
                // The floating-settings file, with a ".txt" extension, is passed to the same
                // helper and folder as the key file.
                filePath = GetFilenameFloatingSettings(".txt");
                FileAccessHelper.TryCheckFile(filenameCommon, filePath, out regErrMsg);
            }

            // This README entry is handled for every store mode, unless the non-Windows registry
            // return above was taken.
            IsolatedStoreHelper.TryRemoveKeys(Utils.CombineKeyValues(guid, ".README"), storeKeysOption, out regErrMsg);

            //Delete local isolated storage
            bool useIsolatedStoreage = HasCreateIsolatedStoragePermissions();
            // When the permission check passes, the plain guid entry is removed through the
            // isolated store again, in any store mode, so the EFile mode makes this call twice.
            if (useIsolatedStoreage)
            {
                IsolatedStoreHelper.TryRemoveKeys(guid, storeKeysOption, out isolatedStorageErrMsg);
            }
        }

        /// <summary>
        /// Delete activation keys
        /// </summary>
        public virtual bool DeleteKeys(out string errorMessage)
        {
            // Starting at false means that a storeKeysTo value matching no branch returns false.
            var result = false;
            var readmeErrMsg = "";

            errorMessage = "";

            if (storeKeysTo == EStoreKeysTo.EFile)
            {
                result = IsolatedStoreHelper.TryRemoveKeys(guid, storeKeysOption, out errorMessage);
                // The &= makes the result true only when both the plain guid entry and the
                // "KeyStore" entry are removed.
                result &= IsolatedStoreHelper.TryRemoveKeys(Utils.CombineKeyValues(guid, "KeyStore"), storeKeysOption, out errorMessage);
            }
            else if (storeKeysTo == EStoreKeysTo.ERegistry)
            {
                if (!PlatformChecker.IsWindows())
                {
                    // Returns false before the README step, so on non-Windows nothing is removed
                    // at all in registry mode.
                    return false;
                }

                result = RegistryLicenseStore.ValidateStoreKeys(guid, overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
                result &= RegistryLicenseStore.ValidateStoreKeys(Utils.CombineKeyValues(guid, "KeyStore"), overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
            }
            else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
            {
                //Delete the all-user file
                string filenameCommon = wsUtils.GetSettingsCommonDataDirectoryPath();
                string filePath = GetOriginalAppGuidFromConfig();

                // Unlike the void overload, this branch passes only the key file to the helper and
                // does not touch the floating-settings file.
                result = FileAccessHelper.TryCheckFile(filenameCommon, filePath, out errorMessage);
            }

            // The README step's outcome goes into its own local and does not affect the returned
            // result.
            IsolatedStoreHelper.TryRemoveKeys(Utils.CombineKeyValues(guid, ".README"), storeKeysOption, out readmeErrMsg);

            return result;
        }

        /// <summary>
        /// The four flags choose what to remove. Both key flags remove the whole entry, a single
        /// key flag rewrites the entry with the other key kept, and the floating-settings and proxy
        /// flags act independently of the key flags.
        /// </summary>
        public virtual bool DeleteKeysEx(bool deleteActivationKey, bool deleteComputerKey, bool deleteProxySettings, bool deleteFloatingSettings, out string errorMessage)
        {
            errorMessage = "";
            bool userLevelResult = false;
            bool machineLevelResult = false;
            // A request for neither key starts from true; only a failed floating-settings removal
            // then makes it false.
            var result = !deleteActivationKey && !deleteComputerKey;

            // The three branches follow the same pattern, differing only in the helpers that read
            // and write each store and in whether the remaining key is encrypted.
            if (storeKeysTo == EStoreKeysTo.EFile)
            {
                if (deleteActivationKey && deleteComputerKey)
                {
                    result = IsolatedStoreHelper.TryRemoveKeys(guid, storeKeysOption, out errorMessage);
                }
                else if (deleteActivationKey || deleteComputerKey)
                {
                    string activationKey = String.Empty;
                    string computerKey = String.Empty;
                    // The current keys are read first because a single-key deletion works by
                    // saving the key that remains.
                    ReadKeys(ref activationKey, ref computerKey);

                    // If both keys read back blank, nothing is written and result keeps its
                    // starting value, which is false whenever one key was requested.
                    if (!StringChecker.IsNullOrWhiteSpace(activationKey) || !StringChecker.IsNullOrWhiteSpace(computerKey))
                    {
                        string combined = String.Empty;
                        // Only one of the two flags can be true here, because the case where both
                        // are true is handled by the branch above.
                        if (deleteActivationKey)
                        {
                            // Deleting the activation key keeps only the computer key, in its own
                            // place after an empty activation key.
                            combined = Utils.CombineKeyValues(String.Empty, computerKey);
                        }
                        else if (deleteComputerKey)
                        {
                            combined = Utils.CombineKeyValues(activationKey, String.Empty);
                        }

                        // In the file store the rebuilt pair is saved without the AES step that
                        // the registry and common-data branches apply.
                        result = IsolatedStoreHelper.TrySaveKeys(guid, combined, storeKeysOption, out userLevelResult, out machineLevelResult, out errorMessage);

                    }
                }

                if (deleteFloatingSettings)
                {
                    // The &= keeps an earlier failure, so the result is true only when the key
                    // step and this removal both succeed.
                    result &= IsolatedStoreHelper.TryRemoveKeys($"{guid}-FloatingSettings", storeKeysOption, out errorMessage);
                }

            }
            else if (storeKeysTo == EStoreKeysTo.ERegistry)
            {
                if (!PlatformChecker.IsWindows())
                {
                    // A non-Windows platform returns false here, so the proxy-settings step at the
                    // end is skipped too.
                    return false;
                }

                if (deleteActivationKey && deleteComputerKey)
                {
                    result = RegistryLicenseStore.ValidateStoreKeys(guid, overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
                }
                else if (deleteActivationKey || deleteComputerKey)
                {
                    string activationKey = String.Empty;
                    string computerKey = String.Empty;
                    ReadKeys(ref activationKey, ref computerKey);

                    if (!StringChecker.IsNullOrWhiteSpace(activationKey) || !StringChecker.IsNullOrWhiteSpace(computerKey))
                    {
                        string combined = String.Empty;
                        if (deleteActivationKey)
                        {
                            combined = Utils.CombineKeyValues(String.Empty, computerKey);
                        }
                        else if (deleteComputerKey)
                        {
                            combined = Utils.CombineKeyValues(activationKey, String.Empty);
                        }

                        // Despite its name, this local is true only when AES is selected, and it
                        // decides whether the remaining key is encrypted before it is written.
                        bool write32BitRegistryEntries = encryptionAlgorithm == QlmEncryptionAlgorigthm.Aes;
                        if (write32BitRegistryEntries)
                        {
                            EventLogger.Log(4, 66, "DeleteKeysEx", "Encrypting the remaining key.");
                            combined = wsUtils.Encrypt(combined, wsUtils.EncryptionKey, encryptionEncoding);
                        }

                        result = RegistryKeyStore.WriteRegistryKeys(guid, combined, storeKeysOption, write32bitRegistryEntries, overrideKeyStoreRegistry, ref userLevelResult, ref machineLevelResult, ref errorMessage);
                    }
                }

                if (deleteFloatingSettings)
                {
                    // In the registry the floating-settings entry is named through
                    // CombineKeyValues, whereas the file store above uses the guid followed by
                    // "-FloatingSettings".
                    result &= RegistryLicenseStore.ValidateStoreKeys(Utils.CombineKeyValues(guid, "FloatingSettings"), overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
                }
            }
            else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
            {
                //Delete the all-user file
                string filenameCommon = wsUtils.GetSettingsCommonDataDirectoryPath();
                // Uses the same folder and file name as StoreKeysEx2, so the rewrite below
                // replaces the key file it created.
                string filePath = GetOriginalAppGuidFromConfig();

                if (deleteActivationKey && deleteComputerKey)
                {
                    result = FileAccessHelper.TryCheckFile(filenameCommon, filePath, out errorMessage);
                }
                else if (deleteActivationKey || deleteComputerKey)
                {
                    string activationKey = String.Empty;
                    string computerKey = String.Empty;
                    ReadKeys(ref activationKey, ref computerKey);

                    if (!StringChecker.IsNullOrWhiteSpace(activationKey) || !StringChecker.IsNullOrWhiteSpace(computerKey))
                    {
                        string combined = String.Empty;
                        if (deleteActivationKey)
                        {
                            combined = Utils.CombineKeyValues(String.Empty, computerKey);
                        }
                        else if (deleteComputerKey)
                        {
                            combined = Utils.CombineKeyValues(activationKey, String.Empty);
                        }

                        // As in the registry branch, this flag is simply the AES check, and when
                        // it is true the remaining key is encrypted before it is saved.
                        bool write32BitRegistryEntries = encryptionAlgorithm == QlmEncryptionAlgorigthm.Aes;
                        if (write32BitRegistryEntries)
                        {
                            EventLogger.Log(4, 66, "DeleteKeysEx", "Encrypting the remaining key.");
                            combined = wsUtils.Encrypt(combined, wsUtils.EncryptionKey, encryptionEncoding);
                        }

                        result = FileAccessHelper.TrySecureFolder(filenameCommon, filePath, combined, out errorMessage);
                    }
                }

                if (deleteFloatingSettings)
                {
                    // filePath is reused here, so the floating-settings file name replaces the key
                    // file name for this final step.
                    filePath = GetFilenameFloatingSettings(".txt");
                    result &= FileAccessHelper.TryCheckFile(filenameCommon, filePath, out errorMessage);
                }
            }

            // Proxy settings are removed through the isolated store in every mode. Its error text
            // goes into userFolder and is dropped, so this step never changes result.
            if (deleteProxySettings)
            {
                string userFolder = "";
                IsolatedStoreHelper.TryRemoveKeys(Utils.CombineKeyValues(guid, "ProxySettings"), storeKeysOption, out userFolder);
            }

            return result;
        }

        #endregion

        #region Read keys
        /// <summary>
        /// Read the activation keys.
        /// </summary>
        /// <param name="activationKey">Activation key.</param>
        /// <param name="computerKey">Comptuer key.</param>
        public virtual bool ReadKeys(ref string activationKey, ref string computerKey)
        {
            // This local only satisfies the ref parameter of ReadKeysEx.
            string errorMessage = "";

            // Reading is handed to ReadKeysEx, and any error text it reports is dropped; only the
            // bool and the ref keys return.
            return ReadKeysEx(ref activationKey, ref computerKey, ref errorMessage);

        }

        #endregion
    }
    #endregion
}
