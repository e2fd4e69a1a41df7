/*
 * Classifies license, computer and activation keys by reading only their first character as an
 * ELicenseType, and answers related questions about license models and engine versions. Each
 * public instance method is a thin wrapper that forwards to a static counterpart, so callers with
 * or without a QlmLicense instance get the same answer. The static key checks all go through
 * GetLicenseTypeFromKey and then pass the resulting type to a matching type check. The only state
 * read here is the v6LicenseModels array, and no method here writes any field, so the calls need
 * no particular order.
 */
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Data.OleDb;
using System.Management;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Xml.Serialization;
using System.Linq;



namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        public bool IsLicenseKeyATrialLicense(string licenseKey)
        {
            // Forwards to the static version so instance and static callers share one
            // implementation; the other instance wrappers below follow the same pattern.
            return IsLicenseKeyTrialLicense(licenseKey);
        }

        public static bool IsLicenseKeyTrialLicense(string licenseKey)
        {
            // A null or empty key arrives here as Undefined, so the answer for it depends on how
            // the type check treats Undefined rather than on any key content.
            var licenseType = GetLicenseTypeFromKey(licenseKey);
            return IsLicenseTypeTrialLicense(licenseType);
        }

        public bool IsLicenseKeyASubscriptionLicense(string licenseKey)
        {
            return IsLicenseKeySubscriptionLicense(licenseKey);
        }

        public static bool IsLicenseKeySubscriptionLicense(string licenseKey)
        {
            var licenseType = GetLicenseTypeFromKey(licenseKey);
            return IsLicenseTypeSubscriptionLicense(licenseType);
        }

        public bool IsLicenseKeyAPermanentLicense(string licenseKey)
        {
            return IsLicenseKeyPermanentLicense(licenseKey);
        }

        public static bool IsLicenseKeyPermanentLicense(string licenseKey)
        {
            var licenseType = GetLicenseTypeFromKey(licenseKey);
            return IsLicenseTypePermanentLicense(licenseType);
        }



        /// <summary>
        /// Determines whether a license model id is a v6 license model id
        /// </summary>
        /// <param name="licenseModel">The license model id</param>
        /// <returns>True if it is a v6 license model id</returns>
        public static bool IsV6LicenseModel(ELicenseModel licenseModel)
        {
            // Linear scan that returns on the first match, so a model listed twice changes nothing
            // and an empty array makes every model non-v6.
            for (int i = 0; i < v6LicenseModels.Length; i++)
            {
                if (licenseModel == v6LicenseModels[i])
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the type of the license from key.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <returns>ELicenseType.</returns>
        public ELicenseType GetALicenseTypeFromKey(string licenseKey)
        {
            return GetLicenseTypeFromKey(licenseKey);
        }

        /// <summary>
        /// Gets the type of the license from key.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <returns>ELicenseType.</returns>
        public static ELicenseType GetLicenseTypeFromKey(string licenseKey)
        {
            ELicenseType licenseType = ELicenseType.Undefined;
            // Null and empty keys are rejected before indexing, because reading licenseKey[0] on
            // an empty string would throw.
            bool valid = !string.IsNullOrEmpty(licenseKey);

            if (valid)
            {
                // Only the first character carries the type; the rest of the key is ignored here.
                char l = licenseKey[0];
                try
                {
                    // An enum cast does not check that the value names a member, so a key starting
                    // with 'A' yields the enum value 65 whether or not any member has that value.
                    // The catch only keeps Undefined if the conversion itself throws.
                    licenseType = (ELicenseType)(l);
                }
                catch
                {
                    //eat it
                }
            }

            return licenseType;
        }

        /// <summary>
        /// Gets the engine version based on the computer key license model and type
        /// </summary>
        /// <param name="licenseModel"></param>
        /// <param name="computerKey"></param>
        /// <returns></returns>
        public static string GetEngineVersionFromComputerKey(ELicenseModel licenseModel, string computerKey)
        {
            // Both candidate values are empty strings, so every branch below, like the early
            // return for an empty key, yields string.Empty. The switch only decides which of the
            // two candidates is picked.
            string engineVersion = string.Empty;
            string engineVersionCloud = string.Empty;
            string result = engineVersion;

            bool valid = !string.IsNullOrEmpty(computerKey);

            if (!valid)
            {
                return string.Empty;
            }
            else
            {
                // As in GetLicenseTypeFromKey, the key's first character alone decides its type.
                char l = computerKey[0];
                try
                {
                    var licenseType = (ELicenseType)(l);

                    // For the subscription, floating and cloud models, the cloud value is picked
                    // only when the key's type matches that model's own computer-key type, for
                    // example permanent_cloud with a key read as PermanentCloudComputerKey. A
                    // mismatched type, permanent, trial or any unlisted model falls back to the
                    // plain value.
                    switch (licenseModel)
                    {
                        case ELicenseModel.permanent:
                            result = engineVersion;
                            break;
                        case ELicenseModel.trial:
                            result = engineVersion;
                            break;
                        case ELicenseModel.subscription:
                            result = (licenseType == ELicenseType.SubscriptionComputerKey) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.permanent_floating:
                            result = (licenseType == ELicenseType.PermanentFloatingComputerKey) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.trial_floating:
                            result = (licenseType == ELicenseType.TrialFloatingComputerKey) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.subscription_floating:
                            result = (licenseType == ELicenseType.SubscriptionFloatingComputerKey) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.permanent_cloud:
                            result = (licenseType == ELicenseType.PermanentCloudComputerKey) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.trial_cloud:
                            result = (licenseType == ELicenseType.TrialCloudComputerKey) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.subscription_cloud:
                            result = (licenseType == ELicenseType.SubscriptionCloudComputerKey) ? engineVersionCloud : engineVersion;
                            break;
                        default:
                            result = engineVersion;
                            break;
                    }

                }
                catch
                {
                    //eat it
                }

            }

            return result;
        }

        public static bool IsEngineVersion6OrHigher(string qlmVersion)
        {
            try
            {
                // Version compares Major, Minor, Build and Revision in turn and counts a missing
                // part as -1. So "6.1" and "6.0.0" pass and "5.9.9" fails. "6.0" also fails,
                // because its missing Build of -1 is below 0.
                Version v = new Version("6.0.0");

                // Null, a single number such as "6", or text that does not parse throws here. The
                // catch turns any of those into false.
                Version theLicense = new Version(qlmVersion);
                return (theLicense >= v);
            }
            catch
            {
                //eat it
            }
            return false;
        }

        /// <summary>
        /// Gets the engine version based on the activation key license model and type
        /// </summary>
        /// <param name="licenseModel"></param>
        /// <param name="activationKey"></param>
        /// <returns></returns>
        public static string GetEngineVersionFromActivationKey(ELicenseModel licenseModel, string activationKey)
        {
            // Mirrors GetEngineVersionFromComputerKey, but matches the key's type against the
            // activation types instead of the computer-key types. Both candidates are again empty
            // strings, so every path returns string.Empty.
            string engineVersion = string.Empty;
            string engineVersionCloud = string.Empty;
            string result = engineVersion;

            bool valid = !string.IsNullOrEmpty(activationKey);

            if (!valid)
            {
                return string.Empty;
            }
            else
            {
                char l = activationKey[0];
                try
                {
                    var licenseType = (ELicenseType)(l);

                    // Permanent and trial take the plain value whatever the key type. Each other
                    // listed model takes the cloud value only when its own activation type
                    // matches, so subscription_cloud with a key read as
                    // SubscriptionFloatingActivation still gets the plain value.
                    switch (licenseModel)
                    {
                        case ELicenseModel.permanent:
                            result = engineVersion;
                            break;
                        case ELicenseModel.trial:
                            result = engineVersion;
                            break;
                        case ELicenseModel.subscription:
                            result = (licenseType == ELicenseType.SubscriptionActivation) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.permanent_floating:
                            result = (licenseType == ELicenseType.PermanentFloatingActivation) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.trial_floating:
                            result = (licenseType == ELicenseType.TrialFloatingActivation) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.subscription_floating:
                            result = (licenseType == ELicenseType.SubscriptionFloatingActivation) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.permanent_cloud:
                            result = (licenseType == ELicenseType.PermanentCloudActivation) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.trial_cloud:
                            result = (licenseType == ELicenseType.TrialCloudActivation) ? engineVersionCloud : engineVersion;
                            break;
                        case ELicenseModel.subscription_cloud:
                            result = (licenseType == ELicenseType.SubscriptionCloudActivation) ? engineVersionCloud : engineVersion;
                            break;
                        default:
                            result = engineVersion;
                            break;
                    }
                }
                catch
                {
                    //eat it
                }
            }

            // If the cast throws, result keeps its initial value, which is the plain
            // engineVersion.
            return result;
        }
    }
}
