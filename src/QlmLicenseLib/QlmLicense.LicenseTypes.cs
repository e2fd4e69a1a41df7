/*
 * Sorts license types into overlapping families (cloud, trial, subscription, floating and
 * permanent) so callers can ask which family a type or a license key belongs to. Each family has
 * an instance method that goes through an extension method on ELicenseType or string, and a static
 * method that compares against an explicit list of enum members. The key-based static checks first
 * turn the key into an ELicenseType with GetLicenseType and then test the same members as the
 * matching type check. One type can fall into several families; for example, TrialCloudActivation
 * counts as both trial and cloud.
 */
using Microsoft.Win32;
using System;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region IQlmLicense

        /// <summary>
        /// Answers through the IsCloudLicense extension on ELicenseType, not through the static
        /// IsLicenseTypeCloudLicense list below.
        /// </summary>
        public bool IsLicenseTypeACloudLicense(ELicenseType licenseType)
        {
            return licenseType.IsCloudLicense();
        }

        public static bool IsLicenseTypeCloudLicense(ELicenseType licenseType)
        {
            // True for the six cloud members, which are the Activation and ComputerKey forms of
            // permanent, subscription and trial; any other value, floating types included, gives
            // false.
            return licenseType == ELicenseType.PermanentCloudActivation ||
                licenseType == ELicenseType.PermanentCloudComputerKey ||
                licenseType == ELicenseType.SubscriptionCloudActivation ||
                licenseType == ELicenseType.SubscriptionCloudComputerKey ||
                licenseType == ELicenseType.TrialCloudActivation ||
                licenseType == ELicenseType.TrialCloudComputerKey;
        }

        public bool IsLicenseTypeATrialLicense(ELicenseType licenseType)
        {
            return licenseType.IsTrialLicense();
        }

        public static bool IsLicenseTypeTrialLicense(ELicenseType licenseType)
        {
            // The eight trial members include plain Trial and TrialComputerName, which have no
            // Activation or ComputerKey suffix.
            return licenseType == ELicenseType.TrialFloatingComputerKey ||
                licenseType == ELicenseType.TrialComputerKey ||
                licenseType == ELicenseType.TrialCloudComputerKey ||
                licenseType == ELicenseType.Trial ||
                licenseType == ELicenseType.TrialActivation ||
                licenseType == ELicenseType.TrialCloudActivation ||
                licenseType == ELicenseType.TrialFloatingActivation ||
                licenseType == ELicenseType.TrialComputerName;
        }

        public bool IsLicenseTypeASubscriptionLicense(ELicenseType licenseType)
        {
            return licenseType.IsSubscriptionLicense();
        }

        public static bool IsLicenseTypeSubscriptionLicense(ELicenseType licenseType)
        {
            // The six subscription members are the ComputerKey and Activation forms in plain,
            // floating and cloud variants.
            return licenseType == ELicenseType.SubscriptionFloatingComputerKey ||
                licenseType == ELicenseType.SubscriptionComputerKey ||
                licenseType == ELicenseType.SubscriptionCloudComputerKey ||
                licenseType == ELicenseType.SubscriptionFloatingActivation ||
                licenseType == ELicenseType.SubscriptionActivation ||
                licenseType == ELicenseType.SubscriptionCloudActivation;
        }

        public bool IsLicenseKeyACloudLicense(string licenseKey)
        {
            return licenseKey.IsCloudLicense();
        }

        public static bool IsLicenseKeyCloudLicense(string licenseKey)
        {
            // The key is reduced to its ELicenseType first, so the result depends only on the type
            // GetLicenseType returns.
            ELicenseType licenseType = licenseKey.GetLicenseType();
            // Same six members as IsLicenseTypeCloudLicense, listed in a different order.
            bool r1 = licenseType == ELicenseType.PermanentCloudComputerKey ||
                licenseType == ELicenseType.PermanentCloudActivation ||
                licenseType == ELicenseType.TrialCloudActivation ||
                licenseType == ELicenseType.SubscriptionCloudActivation ||
                licenseType == ELicenseType.SubscriptionCloudComputerKey ||
                licenseType == ELicenseType.TrialCloudComputerKey;
            return r1 == true;
        }

        public bool IsLicenseTypeAFloatingLicense(ELicenseType licenseType)
        {
            return licenseType.IsFloatingLicense();
        }

        public static bool IsLicenseTypeFloatingLicense(ELicenseType licenseType)
        {
            // The floating set has the same shape as the cloud set, with ComputerKey and
            // Activation forms for permanent, subscription and trial.
            return licenseType == ELicenseType.PermanentFloatingComputerKey ||
                licenseType == ELicenseType.SubscriptionFloatingComputerKey ||
                licenseType == ELicenseType.TrialFloatingComputerKey ||
                licenseType == ELicenseType.PermanentFloatingActivation ||
                licenseType == ELicenseType.TrialFloatingActivation ||
                licenseType == ELicenseType.SubscriptionFloatingActivation;
        }

        public bool IsLicenseKeyAFloatingLicense(string licenseKey)
        {
            return licenseKey.IsFloatingLicense();
        }

        public static bool IsLicenseKeyFloatingLicense(string licenseKey)
        {
            // Like the cloud key check, the key is turned into a type and then tested against the
            // same six floating members.
            ELicenseType licenseType = licenseKey.GetLicenseType();
            bool r1 = licenseType == ELicenseType.PermanentFloatingComputerKey ||
            licenseType == ELicenseType.TrialFloatingComputerKey ||
            licenseType == ELicenseType.PermanentFloatingActivation ||
            licenseType == ELicenseType.TrialFloatingActivation ||
            licenseType == ELicenseType.SubscriptionFloatingActivation ||
                licenseType == ELicenseType.SubscriptionFloatingComputerKey;
            return r1 == true;
        }

        public bool IsLicenseTypeAPermanentLicense(ELicenseType licenseType)
        {
            return licenseType.IsPermanentLicense();
        }

        public static bool IsLicenseTypePermanentLicense(ELicenseType licenseType)
        {
            // Besides the six members named Permanent, this also counts Activation and
            // ComputerName, which carry no Permanent prefix; PermanentGeneric is permanent but
            // neither cloud nor floating.
            return licenseType == ELicenseType.PermanentFloatingComputerKey ||
                licenseType == ELicenseType.PermanentComputerKey ||
                licenseType == ELicenseType.PermanentCloudComputerKey ||
                licenseType == ELicenseType.PermanentGeneric ||
                licenseType == ELicenseType.Activation ||
                licenseType == ELicenseType.PermanentCloudActivation ||
                licenseType == ELicenseType.PermanentFloatingActivation ||
                licenseType == ELicenseType.ComputerName;
        }

        #endregion IQlmLicense
    }
}
