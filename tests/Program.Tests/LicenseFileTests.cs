using System;
using System.IO;
using System.Security.Cryptography;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    public class LicenseFileTests
    {
        /// <summary>
        /// This is a minimal licence document. The tamper test changes Seats after signing.
        /// </summary>
        private const string LicenseXml = "<QlmLicenseResult><ActivationKey>A1B2-C3D4</ActivationKey><Seats>1</Seats></QlmLicenseResult>";
        private const string BadSignature = "Validation_InvalidLicenseSignature";

        // Signs with a key made here, which is not the product's key.
        private static string SignWithFreshKey(RSA key)
        {
            using (var signer = new RsaKeySigner())
            {
                // The signer gets the full key including the private part, since it must sign.
                signer.KeyName = key.ToXmlString(true);
                return signer.ExportKeyXml(LicenseXml, false);
            }
        }

        private static QlmLicense LicenseWithProductKey(RSA productKey)
        {
            // Only the public part becomes the product key.
            return new QlmLicense { RsaPublicKey = productKey.ToXmlString(false) };
        }

        [Fact]
        public void LicenseFileSignedWithAnotherKeyIsRefusedWithTheCodesMessage()
        {
            // The product key and the signing key are two separate RSA.Create() keys, so the
            // signature cannot verify.
            var license = LicenseWithProductKey(RSA.Create());

            var valid = license.ValidateSignature(SignWithFreshKey(RSA.Create()), license.RsaPublicKey, out string error);

            Assert.False(valid);
            Assert.Equal(BadSignature, error);
        }

        [Fact]
        public void UnsignedLicenseFileIsRefused()
        {
            var license = LicenseWithProductKey(RSA.Create());

            Assert.False(license.ValidateSignature(LicenseXml, license.RsaPublicKey, out string error));
            Assert.Equal("Document doesn't appear to be an XMLDSIG Document", error);
        }

        [Fact]
        public void LicenseFileWithTwoSignaturesIsRefused()
        {
            var signed = SignWithFreshKey(RSA.Create());
            // This takes the text from "<Signature" up to the closing root tag and inserts a copy
            // before that tag. The document then holds two Signature elements.
            var start = signed.IndexOf("<Signature", StringComparison.Ordinal);
            var end = signed.IndexOf("</QlmLicenseResult>", StringComparison.Ordinal);
            var doubled = signed.Insert(end, signed.Substring(start, end - start));
            var license = LicenseWithProductKey(RSA.Create());

            Assert.False(license.ValidateSignature(doubled, license.RsaPublicKey, out string error));
            Assert.Equal("Document shows to have more than one Signature node", error);
        }

        [Fact]
        public void TamperedLicenseFileContentIsRefused()
        {
            var key = RSA.Create();
            // The content is signed with the product's own key and changed afterwards, so the
            // change is the only cause of refusal.
            var tampered = SignWithFreshKey(key).Replace("<Seats>1</Seats>", "<Seats>9</Seats>");
            var license = LicenseWithProductKey(key);

            var valid = license.ValidateLicenseFileContent(string.Empty, tampered, string.Empty, "computer-1", ELicenseBinding.ComputerName, out ILicenseInfo info);

            Assert.False(valid);
            Assert.Equal(BadSignature, info.ErrorMessage);
        }

        [Fact]
        public void MissingLicenseFileIsReported()
        {
            var license = LicenseWithProductKey(RSA.Create());
            // A random name in the temp folder is never created.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

            Assert.False(license.ValidateLicenseFile(string.Empty, path, string.Empty, "computer-1", ELicenseBinding.ComputerName, out ILicenseInfo info));
            Assert.Equal("Access_FileNotFound", info.ErrorMessage);
        }

        [Fact]
        public void EmptyLicenseFileContentIsRefusedBeforeTheSignature()
        {
            var license = LicenseWithProductKey(RSA.Create());

            // Empty content is refused with the format message before any signature check.
            Assert.False(license.ValidateLicenseFileContent(string.Empty, string.Empty, string.Empty, "computer-1", ELicenseBinding.ComputerName, out ILicenseInfo info));
            Assert.Equal("Validation_InvalidLicenseFileFormat", info.ErrorMessage);
        }

        [Fact]
        public void ProductPropertiesWithoutAValidSignatureAreNotParsed()
        {
            var license = LicenseWithProductKey(RSA.Create());
            var properties = new ProductProperties();
            properties.AddProductProperty("1", "License", "Edition", "string", string.Empty, "Enterprise");

            // The properties are signed with a fresh key, so parsing returns null rather than a
            // partial list.
            var parsed = license.ParseProductProperties(SignWithFreshKeyXml(properties.Serialize()), out string error);

            Assert.Null(parsed);
            Assert.Equal(BadSignature, error);
        }

        [Fact]
        public void MissingProductPropertiesFileGivesAnEmptyListAndAMessage()
        {
            var license = LicenseWithProductKey(RSA.Create());
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

            var read = license.ReadProductPropertiesFile(path, out string error);

            // A missing file gives an empty list, not null, together with the message.
            Assert.Equal(0, read.Count);
            Assert.Equal("Access_FileNotFound", error);
        }

        private static string SignWithFreshKeyXml(string xml)
        {
            using (var signer = new RsaKeySigner())
            {
                signer.KeyName = RSA.Create().ToXmlString(true);
                return signer.ExportKeyXml(xml, false);
            }
        }
    }
}
