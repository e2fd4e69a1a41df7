using System;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Licence state and queries of the library's own licence before any key is validated.
    /// </summary>
    public class LicenseManagerStateTests
    {
        [Fact]
        public void NoLicenceGivesNoTrialActivationFeatureOrLevel()
        {
            LicenseManager manager = new LicenseManager();

            Assert.False(manager.IsTrial);
            Assert.False(manager.IsActivated);
            Assert.Equal(DateTime.MinValue, manager.ExpiryDate);
            Assert.False(manager.HasBasicFeature());
            Assert.False(manager.HasExtendedFeature());
            Assert.False(manager.HasPremiumFeature());
            Assert.False(manager.HasEnterpriseFeature());
            Assert.Equal(-1, manager.GetLicenseLevel());
        }

        [Fact]
        public void QueryWithoutLicenceObjectGivesEmptyResults()
        {
            LicenseManager manager = new LicenseManager();
            manager.license = null;

            string result = manager.QueryLicense("key", 1, 1, 0, out string status, out string details, out string message);

            Assert.Equal(string.Empty, result);
            Assert.Equal(string.Empty, status + details + message);
            Assert.Equal(-1, manager.DaysRemaining);
            Assert.Null(manager.GetLicenseInfo("source", "key", out string error));
        }
    }
}
