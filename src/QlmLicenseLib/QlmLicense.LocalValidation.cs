/*
 * Validates license keys locally against a computer identifier, deriving that identifier from a
 * license binding when the caller supplies none. ValidateLicenseEx4 is the entry point. It
 * resolves the ID through GetComputerIDEx1, validates through ValidateLicenseEx2, and may retry:
 * once per reported MAC address when a MAC-bound key fails integrity, then once per configured
 * previous encryption key when flag 8 is set. ValidateLicenseEx2 clears the last error and
 * delegates to netLicenseMgr, whose status and last error the retry logic reads after each call.
 * Duration and Features read straight from netLicenseMgr, so they reflect whatever state it holds.
 */
using IsLicenseNet;
using System;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Principal;

namespace QlmLicenseLib
{
#pragma warning disable 1591

    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Validates the license.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <param name="computerID">The computer identifier.</param>
        /// <param name="licenseBinding">The license binding.</param>
        /// <param name="skipWrites">if set to <c>true</c> [skip writes].</param>
        /// <param name="skipExpiryValidation">if set to <c>true</c> [skip expiry validation].</param>
        /// <param name="usePreviousEncryptionKeys">if set to <c>true</c> [use previous encryption keys].</param>
        /// <returns></returns>
        [System.Security.SecuritySafeCritical]
        public String ValidateLicenseEx4(String licenseKey, String computerID, ELicenseBinding licenseBinding, Boolean skipWrites, Boolean skipExpiryValidation, Boolean usePreviousEncryptionKeys)
        {
            var result = String.Empty;

            // With no caller-supplied ID, one is derived from the binding; for PerFeature this
            // first validates the key against the feature license.
            if (computerID.IsEmpty())
            {
                computerID = GetComputerIDEx1(licenseBinding, licenseKey);
            }

            // Its result is returned unless a retry below replaces it.
            result = ValidateLicenseEx2(licenseKey, computerID, skipWrites, skipExpiryValidation);
            // The error code is captured once here, and each retry below overwrites it. The check
            // on previous encryption keys further down tests whichever call Length last.
            int errorCode = (int)GetLastError();

            try
            {
                // Only MAC-bound keys get this retry: each address from GetMACAddresses(true) is
                // tried alone as the computer ID until one no longer yields an integrity-fail
                // error.
                if (licenseBinding == ELicenseBinding.MacAddress && IsIntegrityFailError(errorCode))
                {
                    // we've a case issue
                    var integrityFailMacAddress = String.Empty;

                    var mac = qlmHardware.GetMACAddresses(true);
                    // RemoveEmptyEntries drops blanks from trailing or doubled separators, so
                    // "A;B;" gives two candidates; an empty list skips the loop and leaves the
                    // first error code in place.
                    var items = mac.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int item = 0; item < items.Length; item++)
                    {
                        integrityFailMacAddress = items[item];

                        result = ValidateLicenseEx2(licenseKey, integrityFailMacAddress, skipWrites, skipExpiryValidation);
                        errorCode = (int)GetLastError();

                        if (IsIntegrityFailError(errorCode) == false)
                        {
                            break;
                        }
                    }

                    // The original ID is replaced only when the integrity error is gone and the
                    // publisher handle is valid, so the previous-key retries below reuse that
                    // single address. If no address matched, integrityFailMacAddress holds the
                    // last one tried but is not used.
                    if (IsIntegrityFailError(errorCode) == false && IsInvalidPublisherHandle(GetPublisherHandle()) == false)
                    {
                        computerID = integrityFailMacAddress;
                    }
                }
            }
            catch (Exception exp)
            {
                // An exception while listing or retrying addresses becomes the returned text,
                // while errorCode keeps the value from the last completed call.
                result = exp.FormatExceptionMessage();
            }

            // Previous-key retries need the caller's opt-in, flag 8 in the latest error code and a
            // non-empty semicolon-separated list of previous keys.
            if (usePreviousEncryptionKeys && QlmConstants.CheckLicenseFlag(errorCode, 8) && PreviousEncryptionKeys.IsEmpty() == false)
            {
                var previousKeys = PreviousEncryptionKeys.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // Captured before the loop because LoadPublicPrivateKey is called with a different
                // key on each pass.
                var currentWebDomain = GetWebActivationDomain();
                try
                {
                    foreach (var key in previousKeys)
                    {
                        // Each previous key is loaded, then the same key and ID are validated
                        // again.
                        LoadPublicPrivateKey(key);

                        result = ValidateLicenseEx2(licenseKey, computerID, skipWrites, skipExpiryValidation);
                        errorCode = (int)GetLastError();

                        // A pass counts as accepted only when none of flags 8, 16, 256 or 128 is
                        // set; status is then set to 32 and the loop stops. Otherwise the last
                        // attempt's result is returned.
                        if (QlmConstants.CheckLicenseFlag(errorCode, 8) == false &&
                            QlmConstants.CheckLicenseFlag(errorCode, 16) == false &&
                            QlmConstants.CheckLicenseFlag(errorCode, 256) == false &&
                            QlmConstants.CheckLicenseFlag(errorCode, 128) == false)
                        {
                            netLicenseMgr.SetQlmLicenseStatus(32);
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }

                // Runs whether a previous key matched, none did, or one threw, passing the value
                // captured before the loop back to LoadPublicPrivateKey.
                LoadPublicPrivateKey(currentWebDomain);
            }

            return result;
        }

        /// <summary>
        /// True when flag 256 or flag 8 is set in e.
        /// </summary>
        private bool HasSpecialLicenseFlags(int e)
        {
            return QlmConstants.CheckLicenseFlag(e, 256) || QlmConstants.CheckLicenseFlag(e, 8);
        }

        /// <summary>
        /// Returns the License Binding from feature.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <returns></returns>
        public ELicenseBinding GetBindingFromFeature(String licenseKey)
        {
            // binding stays None unless a feature entry matches; defaultBinding starts as
            // ComputerName and a fallback entry can override it.
            var binding = ELicenseBinding.None;
            var defaultBinding = ELicenseBinding.ComputerName;

            if (licenseKey.IsEmpty() == false && licenseBindingPerFeature.IsEmpty() == false)
            {
                var license = GetFeatureLicense();
                // Validated with an empty computer ID and both skip flags true, so
                // IsFeatureLicensed can then inspect this feature license.
                license.ValidateLicenseEx2(licenseKey, String.Empty, true, true);

                var arrSeparator = new Char[] { ';' };
                // Each entry reads as feature:status:binding, e.g. "2:1:MacAddress" selects
                // MacAddress when IsFeatureLicensed(license, 2, 1) is true.
                var settings = licenseBindingPerFeature.Split(arrSeparator, StringSplitOptions.RemoveEmptyEntries);
                for (int setting = 0; setting < settings.Length; setting++)
                {
                    var bindingStr = settings[setting];
                    if (bindingStr.IsEmpty() == false)
                    {
                        try
                        {
                            // An entry with fewer than three parts, or a binding name Enum.Parse
                            // rejects, throws and is skipped by the empty catch.
                            var parts = bindingStr.Split(':');
                            var feature = parts[0].GetStringAsInt();
                            var strBinding = parts[2];
                            var statusFlags = parts[1].GetStringAsInt();

                            // Only an entry whose feature and status both read as -1 sets the
                            // fallback; any other entry is tested, and the first licensed match
                            // wins.
                            if (feature != -1 || statusFlags != -1)
                            {
                                if (IsFeatureLicensed(license, feature, statusFlags))
                                {
                                    binding = (ELicenseBinding)Enum.Parse(typeof(ELicenseBinding), strBinding);
                                    break;
                                }
                            }
                            else
                            {
                                defaultBinding = (ELicenseBinding)Enum.Parse(typeof(ELicenseBinding), strBinding);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // With an empty key or empty per-feature setting, and no fallback entry, the result is
            // ComputerName.
            return binding == ELicenseBinding.None ? defaultBinding : binding;
        }

        /// <summary>
        /// Gets the computer identifier.
        /// </summary>
        /// <param name="licenseBinding">The license binding.</param>
        /// <returns></returns>
        public String GetComputerID(ELicenseBinding licenseBinding)
        {
            // Example: with a PerFeature binding, the empty key makes GetBindingFromFeature return
            // ComputerName, which reaches the default case and yields Environment.MachineName.
            var id = GetComputerIDEx1(licenseBinding, String.Empty);

            return id;
        }

        /// <summary>
        /// Gets the computer identifier extension.
        /// </summary>
        /// <param name="licenseBinding">The license binding.</param>
        /// <param name="licenseKey">The license key.</param>
        /// <returns></returns>
        public String GetComputerIDEx1(ELicenseBinding licenseBinding, String licenseKey)
        {
            var id = String.Empty;
            // PerFeature is first replaced by the binding chosen from the feature settings.
            if (licenseBinding == ELicenseBinding.PerFeature)
            {
                licenseBinding = GetBindingFromFeature(licenseKey);
            }

            switch (licenseBinding)
            {
                case ELicenseBinding.UserDefined:
                    // Returns the stored computerID field as is, even when empty.
                    id = this.computerID;
                    break;
                case ELicenseBinding.MacAddress:
                    // A non-empty stored ID takes precedence over the live MAC list.
                    if (this.computerID.IsEmpty())
                    {
                        id = qlmHardware.GetMACAddresses(true);
                    }
                    else
                    {
                        id = this.computerID;
                    }

                    break;
                case ELicenseBinding.VolumeSerialNumber:
                    // Always reads the serial of volume C:.
                    id = qlmHardware.GetVolumeSerialNumber("C:");
                    break;
                case ELicenseBinding.SystemManagementBiosUuid:
                    id = qlmHardware.GetSMBiosUUID();
                    break;
                case ELicenseBinding.MotherBoardSerialNumber:
                    id = qlmHardware.GetMotherBoardSerialNumber();
                    break;
                case ELicenseBinding.QlmUniqueSystemIdentifier1:
                    id = qlmHardware.GetUniqueSystemIdentifier1();
                    break;
                case ELicenseBinding.QlmUniqueSystemIdentifier2:
                    {
                        // A non-empty qlmKey from the out parameter triggers an informational
                        // alert; the returned ID is kept either way.
                        id = qlmHardware.GetUniqueSystemIdentifierEx2(out string qlmKey);
                        if (qlmKey.IsEmpty() == false)
                        {
                            QlmNativeMessage.ShowAlert(4, 685, InteropConstants.CONST_STR_INFORMATION, qlmKey);
                        }
                    }
                    break;
                case ELicenseBinding.ActiveDirectoryComputerDomain:
                    {
                        // Here and in the logged-in user, USB and Docker cases, an empty ID raises
                        // an informational alert, but the empty ID is still returned to the
                        // caller.
                        id = qlmHardware.GetActiveDirectoryComputerDomain(out string computerUuid);
                        if (id.IsEmpty())
                        {
                            QlmNativeMessage.ShowAlert(2, 425, InteropConstants.CONST_STR_INFORMATION, computerUuid);
                        }
                    }
                    break;
                case ELicenseBinding.ActiveDirectoryAppDomain:
                    {
                        id = qlmHardware.GetActiveDirectoryAppDomain(out string appDomainUuid);
                        if (id.IsEmpty())
                        {
                            QlmNativeMessage.ShowAlert(2, 430, InteropConstants.CONST_STR_INFORMATION, appDomainUuid);
                        }
                    }
                    break;
                case ELicenseBinding.LoggedInUser:
                    {
                        id = qlmHardware.GetLoggedInUser(out string userID);
                        if (id.IsEmpty())
                        {
                            QlmNativeMessage.ShowAlert(2, 620, InteropConstants.CONST_STR_INFORMATION, userID);
                        }
                    }

                    break;
                case ELicenseBinding.USBKey:
                    {
                        id = qlmHardware.GetUSBSerialNumber();
                        if (id.IsEmpty())
                        {
                            QlmNativeMessage.ShowAlert(2, 625, InteropConstants.CONST_STR_INFORMATION, InteropConstants.CONST_STR_INFORMATION);
                        }
                    }
                    break;
                case ELicenseBinding.DockerContainer:
                    {
                        id = qlmHardware.GetUniqueSystemIdentifierEx3(ECombinedLicenseBinding.DockerContainer, out string dockerLog);
                        if (id.IsEmpty())
                        {
                            QlmNativeMessage.ShowAlert(2, 675, InteropConstants.CONST_STR_INFORMATION, InteropConstants.CONST_STR_DOCKER);
                        }
                    }
                    break;
                case ELicenseBinding.None:
                    // None yields an empty ID, which then goes to validation unchanged.
                    id = String.Empty;
                    break;
                default:
                    // ComputerName and any binding not listed above use the machine name.
                    id = Environment.MachineName;
                    break;
            }

            return id;
        }

        /// <summary>
        /// Gets the license details.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <param name="computerID">The computer identifier.</param>
        /// <returns></returns>
        [System.Security.SecuritySafeCritical]
        public String GetLicenseDetails(String licenseKey, String computerID)
        {
            // Passes true for both skipWrites and skipExpiryValidation and returns the validation
            // text.
            var result = ValidateLicenseEx2(licenseKey, computerID, true, true);

            return result;
        }

        /// <summary>
        /// Validates the license extension.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <param name="computerID">The computer identifier.</param>
        /// <param name="skipWrites">if set to <c>true</c> [skip writes].</param>
        /// <param name="skipExpiryValidation">if set to <c>true</c> [skip expiry validation].</param>
        /// <returns></returns>
        [System.Security.SecuritySafeCritical]
        public String ValidateLicenseEx2(String licenseKey, String computerID, Boolean skipWrites, Boolean skipExpiryValidation)
        {
            // Cleared first so GetLastError reflects only this call; ValidateLicenseEx4 reads it
            // after each retry.
            ClearLastError();

            var signatureError = String.Empty;
            var result = String.Empty;
            var fixedError = String.Empty;
            var resultStatus = false;

            // With integrity checks on, a bad signature sets status 8 and returns the signature
            // error before SetComputerID runs.
            if (validateIntegrity && IsValidSignature(out signatureError) == false)
            {
                netLicenseMgr.SetQlmLicenseStatus(8);
                return signatureError;
            }

            // Runs before the empty-key check, so it takes effect even when the key is rejected.
            SetComputerID(computerID);

            if (licenseKey.IsEmpty())
            {
                netLicenseMgr.SetQlmLicenseStatus(8);
                // Uses the same status 8 as a bad signature; the text comes from
                // GetEmptyLicenseKeyResult.
                return GetEmptyLicenseKeyResult();
            }

            // Without the library, result stays empty and no status is set here.
            if (IsNetLibraryAvailable())
            {
                var id = NormalizeComputerID(computerID);
                resultStatus = netLicenseMgr.QlmLicenseValidateEx2(licenseKey, id, skipWrites, skipExpiryValidation, ref result);

                // Because of short-circuiting, ValidateBackwardCompatibleLicense is called only
                // when validation failed, backward compatibility is on and the license is not
                // dynamic.
                if (resultStatus || backwardCompatible == false || IsDynamicLicense() || ValidateBackwardCompatibleLicense())
                {
                    // Any text from the integrity check is appended to the validation result.
                    if (IsIntegrityFail(ref fixedError))
                    {
                        result += fixedError;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the duration.
        /// </summary>
        /// <value>
        /// The duration.
        /// </value>
        public Int32 Duration
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                // Read from netLicenseMgr on every access, with no caching here.
                Int32 result = netLicenseMgr.GetQlmLicenseDuration;

                return result;
            }
        }

        /// <summary>
        /// Gets the features.
        /// </summary>
        /// <value>
        /// The features.
        /// </value>
        public Int32 Features
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                // Only the first element of the features array is returned; e.g. {5, 9} yields 5.
                Int32 result = netLicenseMgr.GetQlmLicenseFeatures()[0];

                return result;
            }
        }
    }

#pragma warning restore 1591
}
