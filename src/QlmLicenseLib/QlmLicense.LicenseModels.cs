/*
 * Maps a license model (permanent, subscription or trial, each plain, floating or cloud) to the
 * license type used for activation keys or computer keys, and sorts models by term or by
 * deployment. Both mapping methods compare the caller's engine version with
 * EngineBuilderEncrypt.License.EngineVersion. At or above that version, each model gets its own
 * specific type; below it, or with no version given, models fall back to a few coarser types. The
 * predicates come in instance and static pairs with identical switch bodies, so a change to one
 * belongs in its twin too. No state is kept between calls.
 */
using System;
using System.ComponentModel;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using Application = System.Windows.Forms.Application;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Returns the license type for an activation key. Older engines cannot receive the
        /// per-model types, so the result depends on the engine version as well as the model.
        /// </summary>
        public ELicenseType GetActivationLicenseTypeFromLicenseModel(ELicenseModel licenseModel, string engineVersion)
        {
            // System.Version compares numerically, component by component, so "10.0" ranks above
            // "9.5", unlike a string comparison. Missing components count as lower, so "5.0" is
            // below "5.0.0". A null or empty engineVersion takes the legacy branch, but a
            // malformed non-empty string makes the Version constructor throw.
            if (!string.IsNullOrEmpty(engineVersion) && new System.Version(engineVersion) >= new System.Version(EngineBuilderEncrypt.License.EngineVersion))
            {
                switch (licenseModel)
                {
                    case ELicenseModel.permanent:
                        return ELicenseType.Activation;
                    case ELicenseModel.subscription:
                        return ELicenseType.SubscriptionActivation;
                    case ELicenseModel.trial:
                        return ELicenseType.TrialActivation;
                    case ELicenseModel.permanent_floating:
                        return ELicenseType.PermanentFloatingActivation;
                    case ELicenseModel.subscription_floating:
                        return ELicenseType.SubscriptionFloatingActivation;
                    case ELicenseModel.trial_floating:
                        return ELicenseType.TrialFloatingActivation;
                    case ELicenseModel.permanent_cloud:
                        return ELicenseType.PermanentCloudActivation;
                    case ELicenseModel.subscription_cloud:
                        return ELicenseType.SubscriptionCloudActivation;
                    case ELicenseModel.trial_cloud:
                        return ELicenseType.TrialCloudActivation;

                }
            }
            else
            {
                // Legacy engines only receive Activation or TrialActivation. Floating and cloud
                // models lose their deployment kind, and subscriptions are issued as trial
                // activations.
                switch (licenseModel)
                {
                    case ELicenseModel.permanent:
                    case ELicenseModel.permanent_floating:
                    case ELicenseModel.permanent_cloud:
                        return ELicenseType.Activation;
                    case ELicenseModel.trial:
                    case ELicenseModel.subscription:
                    case ELicenseModel.trial_floating:
                    case ELicenseModel.subscription_floating:
                    case ELicenseModel.trial_cloud:
                    case ELicenseModel.subscription_cloud:
                        return ELicenseType.TrialActivation;
                }
            }

            // Reached only by an enum value that neither switch lists, in either branch, and such
            // a value is treated as a plain permanent activation.
            return ELicenseType.Activation;
        }

        /// <summary>
        /// Returns the license type for a computer-bound key, using the same engine-version split
        /// as the activation mapping but a different set of result types.
        /// </summary>
        public ELicenseType GetComputerKeyLicenseTypeFromLicenseModel(ELicenseModel licenseModel, string engineVersion)
        {
            if (!string.IsNullOrEmpty(engineVersion) && new System.Version(engineVersion) >= new System.Version(EngineBuilderEncrypt.License.EngineVersion))
            {
                switch (licenseModel)
                {
                    case ELicenseModel.permanent:
                        return ELicenseType.PermanentComputerKey;
                    case ELicenseModel.subscription:
                        return ELicenseType.SubscriptionComputerKey;
                    case ELicenseModel.trial:
                        return ELicenseType.TrialComputerKey;
                    case ELicenseModel.permanent_floating:
                        return ELicenseType.PermanentFloatingComputerKey;
                    case ELicenseModel.subscription_floating:
                        return ELicenseType.SubscriptionFloatingComputerKey;
                    case ELicenseModel.trial_floating:
                        return ELicenseType.TrialFloatingComputerKey;
                    case ELicenseModel.permanent_cloud:
                        return ELicenseType.PermanentCloudComputerKey;
                    case ELicenseModel.subscription_cloud:
                        return ELicenseType.SubscriptionCloudComputerKey;
                    case ELicenseModel.trial_cloud:
                        return ELicenseType.TrialCloudComputerKey;

                }

                // Fallback for an unlisted model on a current engine. Unlike the legacy path
                // below, this fallback is permanent, not trial.
                return ELicenseType.PermanentComputerKey;
            }
            else
            {
                // Only the permanent family is mapped to PermanentComputerKey here. The trial
                // models and subscription_cloud are listed explicitly. subscription,
                // subscription_floating and trial_cloud reach the final return, which gives them
                // the same TrialComputerKey result.
                switch (licenseModel)
                {
                    case ELicenseModel.permanent:
                    case ELicenseModel.permanent_floating:
                    case ELicenseModel.permanent_cloud:
                        return ELicenseType.PermanentComputerKey;
                    case ELicenseModel.trial:
                    case ELicenseModel.trial_floating:
                    case ELicenseModel.subscription_cloud:
                        return ELicenseType.TrialComputerKey;
                }
            }

            // Every non-permanent model on an older engine ends up as TrialComputerKey, whether or
            // not it is listed above. For example, subscription_floating with a null engine
            // version skips both switches' matching cases and returns here.
            return ELicenseType.TrialComputerKey;
        }

        /// <summary>
        /// True only for trial, trial_floating and trial_cloud. Every other value, including one
        /// outside the enum, gives false.
        /// </summary>
        public bool IsLicenseModelATrialLicense(ELicenseModel licenseModel)
        {
            switch (licenseModel)
            {
                case ELicenseModel.trial:
                case ELicenseModel.trial_floating:
                case ELicenseModel.trial_cloud:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Static twin of the instance trial check, so callers without a QlmLicense object can
        /// classify a model.
        /// </summary>
        public static bool IsLicenseModelTrialLicense(ELicenseModel licenseModel)
        {
            switch (licenseModel)
            {
                case ELicenseModel.trial:
                case ELicenseModel.trial_floating:
                case ELicenseModel.trial_cloud:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Groups the three subscription variants, whatever their deployment kind. It is
        /// independent of the version-based type mapping above.
        /// </summary>
        public bool IsLicenseModelASubscriptionLicense(ELicenseModel licenseModel)
        {
            switch (licenseModel)
            {
                case ELicenseModel.subscription:
                case ELicenseModel.subscription_floating:
                case ELicenseModel.subscription_cloud:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Static twin of the instance subscription check, with the same three cases.
        /// </summary>
        public static bool IsLicenseModelSubscriptionLicense(ELicenseModel licenseModel)
        {
            switch (licenseModel)
            {
                case ELicenseModel.subscription:
                case ELicenseModel.subscription_floating:
                case ELicenseModel.subscription_cloud:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True for the three permanent variants. The same group maps to Activation and
        /// PermanentComputerKey on every engine version.
        /// </summary>
        public bool IsLicenseModelAPermanentLicense(ELicenseModel licenseModel)
        {
            switch (licenseModel)
            {
                case ELicenseModel.permanent:
                case ELicenseModel.permanent_floating:
                case ELicenseModel.permanent_cloud:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Static twin of the instance permanent check.
        /// </summary>
        public static bool IsLicenseModelPermanentLicense(ELicenseModel licenseModel)
        {
            switch (licenseModel)
            {
                case ELicenseModel.permanent:
                case ELicenseModel.permanent_floating:
                case ELicenseModel.permanent_cloud:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Classifies by deployment instead of term: true for the cloud form of each of the three
        /// terms.
        /// </summary>
        public bool IsLicenseModelACloudLicense(ELicenseModel licenseModel)
        {
            switch (licenseModel)
            {
                case ELicenseModel.permanent_cloud:
                case ELicenseModel.trial_cloud:
                case ELicenseModel.subscription_cloud:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Static twin of the instance cloud check.
        /// </summary>
        public static bool IsLicenseModelCloudLicense(ELicenseModel licenseModel)
        {
            switch (licenseModel)
            {
                case ELicenseModel.permanent_cloud:
                case ELicenseModel.trial_cloud:
                case ELicenseModel.subscription_cloud:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True for the floating form of each term. A model is never both floating and cloud, and
        /// plain models fail both checks.
        /// </summary>
        public bool IsLicenseModelAFloatingLicense(ELicenseModel licenseModel)
        {
            switch (licenseModel)
            {
                case ELicenseModel.permanent_floating:
                case ELicenseModel.trial_floating:
                case ELicenseModel.subscription_floating:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Static twin of the instance floating check, with the same three cases.
        /// </summary>
        public static bool IsLicenseModelFloatingLicense(ELicenseModel licenseModel)
        {
            switch (licenseModel)
            {
                case ELicenseModel.permanent_floating:
                case ELicenseModel.trial_floating:
                case ELicenseModel.subscription_floating:
                    return true;
            }

            return false;
        }
    }
}
