using System;
using IsLicenseNet;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The licence object as a caller uses it: define a product, validate a key locally and read the
    /// status. No key here passes validation: every one is empty, malformed, foreign or wrongly
    /// signed.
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

        [Theory]
        [InlineData("G8")]                                  // shorter than the 17-character minimum
        [InlineData("G8!!000000000000000000")]              // flag field is not hexadecimal
        [InlineData("G803010C01AAAAAAAAAAAAAAAAAAAAAAAA")]  // 24 characters or more: scrambled
        public void MalformedKeysAreInvalid(string key)
        {
            var license = DefineProduct();

            string result = license.ValidateLicenseEx4(key, "PC-1", ELicenseBinding.UserDefined, true, false, false);

            AssertInvalid(license, key, result);
        }

        [Fact]
        public void WrongSignatureIsInvalid()
        {
            // Well formed: generic prefix, format 8, flags 00, counts 01, product 12, version 01;
            // the last 16 characters are no signature the public key accepts.
            var license = DefineProduct();
            const string key = "G8000112014ABCDEFGHJK";

            string result = license.ValidateLicenseEx2(key, string.Empty, true, false);

            AssertInvalid(license, key, result);
        }

        [Fact]
        public void KeyOfAnotherProductIsInvalid()
        {
            // A key laid out for product 99 (its product field) is refused by product 12, as by the
            // product it names when its signature does not hold.
            var ours = DefineProduct();
            var theirs = new QlmLicense();
            theirs.DefineProduct(99, "Other", 1, 0, "{00000000-0000-0000-0000-000000000001}", "{00000000-0000-0000-0000-000000000002}");
            theirs.PublicKey = PublicKey;
            const string key = "G8000199014ABCDEFGHJK";

            AssertInvalid(ours, key, ours.GetLicenseDetails(key, string.Empty));
            AssertInvalid(theirs, key, theirs.GetLicenseDetails(key, string.Empty));
        }

        [Fact]
        public void KeyWithoutPublicKeyIsInvalid()
        {
            var license = new QlmLicense();
            license.DefineProduct(12, "Demo", 1, 0, "k", "p");
            const string key = "G8000112014ABCDEFGHJK";

            AssertInvalid(license, key, license.ValidateLicenseEx2(key, string.Empty, true, true));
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
            license.ValidateLicenseEx2(string.Empty, string.Empty, true, true);
            Assert.Equal(8, license.GetStatus());

            license.ValidateLicenseEx2("G800011201ABCDEFGHJKMN", string.Empty, true, true);

            Assert.Equal(8 | 512, license.GetStatus());
        }
    }
}
