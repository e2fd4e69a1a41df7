using System;
using IsLicenseNet;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The licence object as a caller uses it: define a product, validate a key locally and read the
    /// status. No key here passes validation; each case asserts the message of the branch it
    /// takes: empty key, no product defined, invalid key.
    /// </summary>
    public class QlmLicenseValidationTests
    {
        // A public key of the engine's 5-byte curve is 20 bytes, 32 characters of Base32 text.
        private const string PublicKey = "AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA";

        private static QlmLicense DefineProduct()
        {
            var license = new QlmLicense();
            Assert.True(license.DefineProduct(12, "Demo", 1, 0, "{B6163D99-F46A-4580-BB42-BF276A507A14}", "{24EAA3C1-3DD7-40E0-AEA3-D20AA17A6005}"));
            license.PublicKey = PublicKey;
            return license;
        }

        private static void AssertInvalid(QlmLicense license, string key, string result)
        {
            int status = license.GetStatus();
            Assert.Equal(8 | 512, status);
            Assert.Equal("The license key is invalid.", result);
            Assert.Equal(string.Format("(QLM) Invalid License Key '{0}'.", key), license.GetErrorMessage(key, status));
            Assert.Equal(ELicenseType.PermanentGeneric, license.LicenseType);
            Assert.Equal(-1, license.NumberOfLicenses);
            Assert.Equal(-1, license.DaysLeft);
            Assert.Equal(DateTime.MinValue, license.ExpiryDate);
            Assert.Equal(new int[4], license.GetFeatures());
        }

        [Fact]
        public void FeaturesAreWrittenAsTextThatReadsBack()
        {
            var license = new QlmLicense();

            string text = license.ConvertFeaturesToString(new[] { 3, 0, 5, 0 });

            Assert.Equal("0:3;2:5;", text);
            Assert.Equal(new[] { 3, 0, 5, 0 }, license.ConvertFeaturesToArray(text));
        }

        [Fact]
        public void DefinedProductRejectsAMadeUpKey()
        {
            var license = DefineProduct();
            const string key = "A1B2C3-D4E5F6-G7H8I9-J0K1L2-M3N4";

            string result = license.ValidateLicenseEx2(key, string.Empty, true, false);

            Assert.Equal(12, license.ProductID);
            Assert.Equal(1, license.MajorVersion);
            AssertInvalid(license, key, result);
            Assert.False(license.IsFeatureEnabled(1));
        }

        [Fact]
        public void EmptyKeyIsRejectedBeforeTheEngine()
        {
            var license = DefineProduct();

            string result = license.ValidateLicenseEx2(string.Empty, "PC-1", false, false);

            Assert.Equal("(QLM) License key not set.", result);
            Assert.Equal(8, license.GetStatus());
            Assert.Equal("PC-1", license.ComputerIdentifier);
        }

        [Fact]
        public void UndefinedProductRejectsEveryKey()
        {
            var license = new QlmLicense();

            string result = license.ValidateLicenseEx2("G800011201ABCDEFGHJKMN", string.Empty, true, false);

            Assert.Equal(8 | 512, license.GetStatus());
            Assert.Equal("No product is defined.", result);
        }

        [Fact]
        public void AnEarlierValidationIsForgotten()
        {
            var license = DefineProduct();
            const string key = "G800011201ABCDEFGHJKMN";
            AssertInvalid(license, key, license.ValidateLicenseEx2(key, string.Empty, true, true));

            string result = license.ValidateLicenseEx2(string.Empty, string.Empty, true, true);

            Assert.Equal("(QLM) License key not set.", result);
            Assert.Equal(8, license.GetStatus());
        }
    }
}
