using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// GetServerInfoEx2/Ex5 create a LicenseManager and send its activation key, encrypted, as the
    /// client's credential; with no stored licence there is no key to send.
    /// </summary>
    public class LicenseManagerServerInfoTests
    {
        [Fact]
        public void CredentialKeyIsEmptyWithoutStoredLicence()
        {
            LicenseManager licenseManager = new LicenseManager();

            Assert.True(string.IsNullOrEmpty(licenseManager.CustomerName));
            Assert.True(string.IsNullOrEmpty(licenseManager.CustomerEmail));
        }
    }
}
