using IsLicenseNet;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Key-type and licence-model helpers of the licence object: the type is read from a key's first
    /// character and sorted into trial, subscription, permanent, floating and cloud.
    /// </summary>
    public class QlmLicenseKeyTypeTests
    {
        [Fact]
        public void KeysAndModelsAreSortedByType()
        {
            var license = new QlmLicense();

            // Only the first character of the key decides its type; the rest is ignored.
            Assert.True(license.IsLicenseKeyATrialLicense("BXXXX-XXXXX"));
            Assert.True(license.IsLicenseKeyASubscriptionLicense("FXXXX-XXXXX"));
            Assert.True(license.IsLicenseKeyAPermanentLicense("AXXXX-XXXXX"));
            Assert.True(license.IsLicenseKeyAFloatingLicense("KXXXX-XXXXX"));
            Assert.True(license.IsLicenseKeyACloudLicense("RXXXX-XXXXX"));
            Assert.False(license.IsLicenseKeyACloudLicense("KXXXX-XXXXX"));
            // 'Y' is a subscription cloud computer key.
            Assert.Equal(ELicenseType.SubscriptionCloudComputerKey, license.GetALicenseTypeFromKey("YXXXX"));
            Assert.True(license.LicenseTypeMatchesLicenseModel(ELicenseType.TrialActivation, ELicenseModel.trial));
            Assert.True(license.IsLicenseModelAFloatingLicense(ELicenseModel.subscription_floating));
        }

        [Theory]
        [InlineData('A', ELicenseType.Activation)]
        [InlineData('B', ELicenseType.TrialActivation)]
        [InlineData('U', ELicenseType.PermanentComputerKey)]
        [InlineData('N', ELicenseType.PermanentFloatingComputerKey)]
        [InlineData('W', ELicenseType.PermanentCloudComputerKey)]
        [InlineData('X', ELicenseType.TrialCloudComputerKey)]
        public void FirstCharacterGivesTheType(char first, ELicenseType expected)
        {
            Assert.Equal(expected, QlmLicense.GetLicenseTypeFromKey(first + "1234-5678"));
        }

        [Fact]
        public void EmptyKeyHasNoTypeAndAnUnknownCharacterAnUnnamedOne()
        {
            Assert.Equal(ELicenseType.Undefined, QlmLicense.GetLicenseTypeFromKey(string.Empty));
            Assert.Equal(ELicenseType.Undefined, QlmLicense.GetLicenseTypeFromKey(null));
            // An unknown first character is cast straight into the enum, so the result is not
            // Undefined. Only empty and null give Undefined.
            Assert.Equal((ELicenseType)'?', QlmLicense.GetLicenseTypeFromKey("?123"));
            Assert.False(QlmLicense.IsLicenseKeyTrialLicense("?123"));
            Assert.False(QlmLicense.IsLicenseKeyPermanentLicense(string.Empty));
        }

        /// <summary>
        /// This is IsLicenseNet's ELicenseType, a different enum from QlmLicenseLib's; both
        /// namespaces are imported, hence the full name. An unknown letter ('Z') reads as generic
        /// evaluation, and an empty key reads as generic non-evaluation.
        /// </summary>
        [Theory]
        [InlineData("G", IsLicenseNet.ELicenseType.PermanentGeneric, false)]
        [InlineData("E", IsLicenseNet.ELicenseType.PermanentGeneric, true)]
        [InlineData("F", IsLicenseNet.ELicenseType.PermanentGeneric, true)]
        [InlineData("A", IsLicenseNet.ELicenseType.PermanentActivation, false)]
        [InlineData("B", IsLicenseNet.ELicenseType.PermanentActivation, true)]
        [InlineData("C", IsLicenseNet.ELicenseType.PermanentComputerName, false)]
        [InlineData("D", IsLicenseNet.ELicenseType.PermanentComputerName, true)]
        [InlineData("U", IsLicenseNet.ELicenseType.PermanentComputerKey, false)]
        [InlineData("V", IsLicenseNet.ELicenseType.PermanentComputerKey, true)]
        [InlineData("Z", IsLicenseNet.ELicenseType.PermanentGeneric, true)]
        [InlineData("", IsLicenseNet.ELicenseType.PermanentGeneric, false)]
        public void DecoderReadsTypeAndEvaluationFromThePrefix(string key, IsLicenseNet.ELicenseType type, bool evaluation)
        {
            // Both refs start at values other than the expected ones, so the test proves
            // ParseLicenseType writes each of them.
            var readType = IsLicenseNet.ELicenseType.Activation;
            bool readEvaluation = !evaluation;

            LicenseInfo3.ParseLicenseType(key, ref readType, ref readEvaluation);

            Assert.Equal(type, readType);
            Assert.Equal(evaluation, readEvaluation);
        }

        [Fact]
        public void SubscriptionIsNotTrialForEitherCheck()
        {
            var license = new QlmLicense();

            Assert.False(license.IsLicenseModelATrialLicense(ELicenseModel.subscription_cloud));
            // The static check and the instance check must agree.
            Assert.False(QlmLicense.IsLicenseModelTrialLicense(ELicenseModel.subscription_cloud));
            Assert.True(license.IsLicenseModelATrialLicense(ELicenseModel.trial_cloud));
        }

        [Fact]
        public void ComputerNameKeyIsPermanent()
        {
            Assert.True(QlmLicense.IsLicenseKeyPermanentLicense("C1234-5678"));
            Assert.False(QlmLicense.IsLicenseKeyTrialLicense("C1234-5678"));
        }

        /// <summary>
        /// A floating type does not match the plain subscription model, and a cloud type does not
        /// match plain permanent. The model none accepts the type shown.
        /// </summary>
        [Theory]
        [InlineData(ELicenseType.SubscriptionComputerKey, ELicenseModel.subscription, true)]
        [InlineData(ELicenseType.SubscriptionFloatingComputerKey, ELicenseModel.subscription, false)]
        [InlineData(ELicenseType.Activation, ELicenseModel.permanent, true)]
        [InlineData(ELicenseType.PermanentCloudActivation, ELicenseModel.permanent, false)]
        [InlineData(ELicenseType.TrialComputerKey, ELicenseModel.trial, true)]
        [InlineData(ELicenseType.PermanentCloudActivation, ELicenseModel.none, true)]
        public void LicenseTypeMustBelongToTheModel(ELicenseType type, ELicenseModel model, bool matches)
        {
            Assert.Equal(matches, new QlmLicense().LicenseTypeMatchesLicenseModel(type, model));
        }

        [Fact]
        public void EngineVersionGatesTheTypeOfAModel()
        {
            var license = new QlmLicense();

            // Version "6.0.00" or "6.1" gives subscription types. "5.0.0", "5.9" and an empty
            // version fall back to the trial types. A permanent model gives the permanent type
            // even with a null version.
            Assert.Equal(ELicenseType.SubscriptionCloudActivation, license.GetActivationLicenseTypeFromLicenseModel(ELicenseModel.subscription_cloud, "6.0.00"));
            Assert.Equal(ELicenseType.TrialActivation, license.GetActivationLicenseTypeFromLicenseModel(ELicenseModel.subscription_cloud, "5.0.0"));
            Assert.Equal(ELicenseType.TrialActivation, license.GetActivationLicenseTypeFromLicenseModel(ELicenseModel.subscription, string.Empty));
            Assert.Equal(ELicenseType.SubscriptionComputerKey, license.GetComputerKeyLicenseTypeFromLicenseModel(ELicenseModel.subscription, "6.1"));
            Assert.Equal(ELicenseType.TrialComputerKey, license.GetComputerKeyLicenseTypeFromLicenseModel(ELicenseModel.subscription, "5.9"));
            Assert.Equal(ELicenseType.PermanentComputerKey, license.GetComputerKeyLicenseTypeFromLicenseModel(ELicenseModel.permanent_cloud, null));
        }
    }
}
