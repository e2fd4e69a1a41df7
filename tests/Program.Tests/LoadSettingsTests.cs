using System;
using System.IO;
using System.Text;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    public class LoadSettingsTests
    {
        private const string SettingsKey = "settings-key";

        private static QlmLicense NewLicense()
        {
            // PrivateKey is also the key that Settings uses to encrypt the product id, so loading
            // decrypts it back to 42.
            return new QlmLicense { PrivateKey = SettingsKey };
        }

        private static string Settings(string extra)
        {
            // The settings file stores the product id encrypted, not as plain digits.
            string productId = new QlmWebServiceUtils().EncryptString("42", SettingsKey, Encoding.UTF8);
            return "<QlmSettings ProductName=\"Demo\"><ProductID>" + productId + "</ProductID><MajorVersion>2</MajorVersion><MinorVersion>1</MinorVersion>"
                + "<DefaultWebServiceUrl>http://127.0.0.1:9/ws/qlmservice.asmx</DefaultWebServiceUrl>" + extra + "</QlmSettings>";
        }

        [Fact]
        public void SettingsXmlDefinesTheProductAndAppliesTheSettings()
        {
            var license = NewLicense();

            license.LoadSettingsXml(Settings("<BindingType>MacAddress</BindingType><ServerCheckFrequency>7</ServerCheckFrequency><ValidateOnline>false</ValidateOnline>"));

            Assert.Equal(42, license.ProductID);
            Assert.Equal("Demo", license.ProductName);
            Assert.Equal(2, license.MajorVersion);
            Assert.Equal(1, license.MinorVersion);
            Assert.Equal("http://127.0.0.1:9/ws/qlmservice.asmx", license.DefaultWebServiceUrl);
            Assert.Equal(ELicenseBinding.MacAddress, license.LicenseBinding);
            Assert.Equal(7, license.ServerCheckFrequency);
            Assert.False(license.ValidateOnServer);
            // These two settings are not in the XML, so the values checked are the defaults:
            // revocation check on and ExitApp.
            Assert.True(license.CheckIfLicenseIsRevoked);
            Assert.Equal(EOfflinePeriodExceededAction.ExitApp, license.OfflinePeriodExceededAction);
        }

        [Fact]
        public void SettingsFileIsLoaded()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // UTF8Encoding(true) writes a byte order mark at the start of the file, so loading
            // from a file must cope with it.
            File.WriteAllText(path, Settings(string.Empty), new UTF8Encoding(true));
            try
            {
                var license = NewLicense();
                license.LoadSettings(path);

                Assert.Equal(42, license.ProductID);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SettingsXmlWithAByteOrderMarkIsLoaded()
        {
            var license = NewLicense();

            // The byte order mark is placed directly in front of the string to check the same for
            // loading from XML text.
            license.LoadSettingsXml("\uFEFF" + Settings(string.Empty));

            Assert.Equal("Demo", license.ProductName);
        }

        [Fact]
        public void EmptySettingsXmlIsRejected()
        {
            var ex = Assert.Throws<Exception>(() => NewLicense().LoadSettingsXml(string.Empty));
            // The exact message text is part of what the test checks.
            Assert.Equal("LoadSettingsXml(Xml)'string' is null or empty.", ex.Message);
        }

        [Fact]
        public void MissingSettingsFileIsRejected()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

            var ex = Assert.Throws<Exception>(() => NewLicense().LoadSettings(path));
            Assert.StartsWith("Qlm Settings XML file not found.", ex.Message);
        }

        [Fact]
        public void BadBooleanStopsTheSettingsThatFollowIt()
        {
            var license = NewLicense();

            // "yes" is not a boolean. Loading stops there without throwing, so ProductID, read
            // earlier, is set and ServerName, read later, stays null.
            license.LoadSettingsXml(Settings("<UseEStoreKeysRegardlessOfLicenseKeyType>yes</UseEStoreKeysRegardlessOfLicenseKeyType><ServerName>licensing</ServerName>"));

            Assert.Equal(42, license.ProductID);
            Assert.Null(license.ServerName);
        }
    }
}
